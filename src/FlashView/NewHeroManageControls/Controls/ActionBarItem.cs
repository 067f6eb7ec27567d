/*
 * Action bar slot that shows a talent icon and a number and takes part in drag and drop. Pressing
 * a filled, enabled slot starts a drag that carries its level, column, index and hero. A drop onto
 * the slot hands the drag object an action-bar context and ends the drag. When the talent belongs
 * to a kit and a hero is set, the tooltip uses a kit name map.
 */
namespace FlashView.NewHeroManageControls.Controls
{
    using System;
    using Flash.Controls;
    using Flash;
    using FlashView.DragNDrop;
    using FlashView.Events;
    using FlashView.Utils;
    using ViewModel.Entities;
    using FlashView.Controls;

    internal class ActionBarItem : BaseTalentItem, IForceEventDispathcer
    {
        /// <summary>
        /// Slot index, passed into both the drag object and the drop context.
        /// </summary>
        private int _index;

        public ActionBarItem()
        {
            AddEventListener<DropEvent>(OnDrop);
        }

        public Int32 TextNumber
        {
            set { _txtNumber.Text = value.ToString(); }
        }

        public Int32 Index
        {
            get { return _index; }
            set { _index = value; }
        }

        public Hero Hero;

        [Bind("number_txt")]
        private readonly TextField _txtNumber = new TextField();

        protected override void Init()
        {
            base.Init();
            Icon.SetImageSize(Width, Height);
        }

        protected override void OnMouseDown(MouseEvent args)
        {
            // An empty slot cannot start a drag.
            if (Icon.Image == null)
            {
                return;
            }

            if (!Enabled)
            {
                return;
            }

            var dragObj = new ActionBarDragObject(TalentPosition.Level, TalentPosition.Column, _index, Hero, Icon);
            DnDController.TryStartDrag(dragObj);
        }

        private void OnDrop(DropEvent obj)
        {
            if (!DnDController.IsDragging)
            {
                return;
            }

            // An empty slot reports position -1, and a filled slot reports the set position of its
            // talent's level and column.
            var position = Icon.Image != null ? ViewTalentSet.GetTalentPos(TalentPosition.Level, TalentPosition.Column) : -1;
            var dropContext = new ActionBarDropContext(this, _index, position);
            DnDController.DragObject.DropTo(dropContext);
            DnDController.EndDrag();
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }

        protected override DynamicTooltipFillEvent CreateToolTipEvent()
        {
            var dynamicTooltipFillEvent = base.CreateToolTipEvent();

            // Without a talent, a kit or a hero, the base tooltip event is returned unchanged.
            if (Talent != null && Talent.TalentsKit != null && Hero != null)
            {
                dynamicTooltipFillEvent.OverrideNameMap = new KitNameMap(Hero.TalentSet, Talent.TalentsKit);
            }

            return dynamicTooltipFillEvent;
        }
    }
}
