/*
 * Base class for draggable payloads. It maps each drop-context type to a validator and a drop
 * action. Subclasses register pairs through SetDropBehavior in their constructors. CanDropTo looks
 * up the validator by the context's exact runtime type, clears Error and runs the validator.
 * DropTo validates first and runs the drop action only when allowed. On refusal it shows an OK
 * dialog when the validator left an error message and the context has a dispatcher.
 */
namespace FlashView.DragNDrop
{
    using System;
    using System.Collections.Generic;
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Events;
    using FlashView.Windows;
    using FlashView.Windows.DialogStates;
    using FlashView.WindowManager;

    internal abstract class DragObject
    {
        /// <summary>
        /// Keyed by exact context type, so a subclass of a registered context type finds no entry.
        /// </summary>
        private readonly Dictionary<Type, Delegate> _validators = new Dictionary<Type, Delegate>();
        private readonly Dictionary<Type, Delegate> _droppers = new Dictionary<Type, Delegate>();

        protected DragObject(IDragIcon dragIcon)
        {
            this.DragIcon = dragIcon;
        }

        public IDragIcon DragIcon { get; private set; }

        public bool CanDropTo<T>(T dropTargetContext) where T : DropTargetContext
        {
            Delegate deleg;
            // An unregistered context type is refused without touching Error.
            if (!_validators.TryGetValue(dropTargetContext.GetType(), out deleg))
            {
                return false;
            }

            // Error is cleared before the validator runs, so any message DropTo reads afterwards
            // comes from this validation.
            dropTargetContext.Error = string.Empty;
            // The stored delegate is a Predicate of the registered type, so T at the call site
            // must be that exact type for the cast to work.
            var func = deleg as Predicate<T>;
            return func.Invoke(dropTargetContext);
        }

        public bool DropTo<T>(T dropTargetContext) where T : DropTargetContext
        {
            if (!this.CanDropTo(dropTargetContext))
            {
                if (!string.IsNullOrEmpty(dropTargetContext.Error) && dropTargetContext.EventDispathcer != null)
                {
                    dropTargetContext.EventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(dropTargetContext.Error), WindowPriority.Important));
                }
                return false;
            }

            Delegate deleg;
            if (!_droppers.TryGetValue(dropTargetContext.GetType(), out deleg))
            {
                return false;
            }

            // Runs the drop action registered for the same type; DropTo returns true only after it
            // has run.
            var func = deleg as Action<T>;
            func.Invoke(dropTargetContext);
            return true;
        }

        protected void SetDropBehavior<T>(Predicate<T> validate, Action<T> drop) where T : DropTargetContext
        {
            // Registering the same context type again replaces both delegates.
            _validators[typeof(T)] = validate;
            _droppers[typeof(T)] = drop;
        }

        protected void SetDropBehavior<T>(Action<T> drop) where T : DropTargetContext
        {
            // The one-argument form always accepts the drop.
            Predicate<T> predicate = c => true;
            this.SetDropBehavior(predicate, drop);
        }

        public virtual int GetDropLevelHighlight()
        {
            // -1 means no talent level; DnDController highlights only levels of zero or more.
            return -1;
        }
    }
}
