/*
 * Coordinates three talent-panel modes (upgrade, unsoulbind and delete), each tied to a toggle
 * button and a cursor, and carries out the unsoulbind and upgrade actions they trigger. Button
 * clicks go through ChangeState, which keeps no more than one mode switched on. A
 * ClickToTalentEvent from the listener is forwarded to the active mode's DoClickAction, which
 * calls back into UnsoulboundTalent or UpgradeTalent here. Dropping a dragged talent onto a button
 * skips the modes and hands the drag object to a drop context instead. Unsoulbinding shows an
 * error, a lamp dialog or a normal priced or free dialog, and only the dialog buttons' actions
 * dispatch UnsoulBoundEvent.
 */
using System;
using System.Linq;
using Flash.Controls;
using FlashView.Animations;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using CydeRa.NameMaps;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using UnityEngine;
using UI.FlashView.Windows;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class TalentContextController : IUnsoulbounder, ITalentUpgrader
    {
        protected readonly IEventListener EventListener;
        private readonly ToggleButton _btnTalentUpgrade;
        private readonly ToggleButton _btnUnsoulBound;
        private readonly ToggleButton _btnDeleteTalents;
        protected readonly LordViewModel Lord;
        private readonly EventsViewModel _marketingEvents;
        private readonly LibraryViewModel _libraryViewModel;
        private readonly TalentPanelState _upgradeTalentState;
        private readonly TalentPanelState _unsoulboundState;
        private readonly TalentPanelState _deleteState;
        private readonly TooltipResolver _tooltipResolver;
        /// <summary>
        /// Active mode, or null when none is switched on; it changes only through ChangeState.
        /// </summary>
        private TalentPanelState _currentState;

        public TalentContextController(IEventListener eventListener, ICursorDescriptorFabric cursorDescriptorFabric, 
            ToggleButton btnTalentUpgrade, ToggleButton btnUnsoulBound, ToggleButton btnDeleteTalents, EventsViewModel marketingEvents, 
            LordViewModel lord, LibraryViewModel libraryViewModel)
        {
            EventListener = eventListener;
            _btnTalentUpgrade = btnTalentUpgrade;
            _btnUnsoulBound = btnUnsoulBound;
            _btnDeleteTalents = btnDeleteTalents;
            _marketingEvents = marketingEvents;
            Lord = lord;
            _libraryViewModel = libraryViewModel;

            eventListener.AddEventListener<ClickToTalentEvent>(OnClickToTalent);

            btnTalentUpgrade.AddEventListener<DropEvent>(OnDropToUpgrade);
            // The lambda reads _upgradeTalentState at click time, so subscribing before the field
            // is assigned on the next line still passes the created state.
            btnTalentUpgrade.Click += (s, a) => ChangeState(_upgradeTalentState);
            _upgradeTalentState = new UpgradeTalentsState(btnTalentUpgrade, cursorDescriptorFabric.Create(CursorType.FORTUNE), this);

            btnUnsoulBound.AddEventListener<DropEvent>(OnDropToUnsoulBound);
            _unsoulboundState = new UnsoulboundState(btnUnsoulBound, cursorDescriptorFabric.Create(CursorType.BROOM), this);
            btnUnsoulBound.Click += (s, a) => ChangeState(_unsoulboundState);

            btnDeleteTalents.AddEventListener<DropEvent>(OnDropToTalentTrash);
            _deleteState = GetDeleteTalentState(btnDeleteTalents, cursorDescriptorFabric);
            btnDeleteTalents.Click += (s, a) => ChangeState(_deleteState);
            _tooltipResolver = new TooltipResolver(lord);
        }

        /// <summary>
        /// Virtual so a derived controller can supply its own delete mode; it is called from the
        /// constructor, so an override runs before the derived class's own constructor body.
        /// </summary>
        protected virtual TalentPanelState GetDeleteTalentState(ToggleButton button, ICursorDescriptorFabric cursorDescriptorFabric)
        {
            return new DeleteTalentsState(button, cursorDescriptorFabric.Create(CursorType.RAKE), EventListener);
        }

        /// <summary>
        /// Drop handlers act only while a drag is in progress: the dragged object decides what to
        /// do with the drop context, and then the drag is ended. This handler and OnDropToUpgrade
        /// also ignore drops while their button is disabled.
        /// </summary>
        private void OnDropToTalentTrash(DropEvent obj)
        {
            if (!DnDController.IsDragging || !_btnDeleteTalents.Enabled)
                return;

            DnDController.DragObject.DropTo(new TalentsTrashDropContext(EventListener));

            DnDController.EndDrag();
        }

        private void OnDropToUnsoulBound(DropEvent obj)
        {
            if (!DnDController.IsDragging)
                return;

            DnDController.DragObject.DropTo(new UnsoulBoundDropContext(this));
            DnDController.EndDrag();
        }

        private void OnDropToUpgrade(DropEvent obj)
        {
            if (!DnDController.IsDragging || !_btnTalentUpgrade.Enabled)
                return;

            DnDController.DragObject.DropTo(new UpgradetalentDropContext(this));
            DnDController.EndDrag();
        }

        private void OnClickToTalent(ClickToTalentEvent evt)
        {
            // фильтруем событие в котором клик по таланту, т.к. оно могло быть кликом по сету
            if (evt.Talent == null)
                return;
            // With no mode active, talent clicks do nothing here.
            if (_currentState != null)
                _currentState.DoClickAction(evt);
        }

        public event Action<TalentPanelState> StateChanged;

        public TalentPanelState CurrentState
        {
            get { return _currentState; }
        }

        /// <summary>
        /// Choosing the active mode again switches it off. E.g. with upgrade active, clicking
        /// unsoulbind runs upgrade.Switch() to uncheck it, then unsoulbind.Switch() checks it and
        /// it becomes current; clicking unsoulbind again skips the first step, Switch() unchecks it
        /// and current becomes null. StateChanged is raised every time with the new current value.
        /// </summary>
        public void ChangeState(TalentPanelState state)
        {
            if (!ReferenceEquals(_currentState, state) && _currentState != null)
                _currentState.Switch();

            _currentState = state.Switch() ? state : null;

            EventHelper.Invoke(StateChanged, _currentState);
        }

        /// <summary>
        /// Overload without a target control, so no talent icon animation runs.
        /// </summary>
        public void UnsoulboundTalent(Talent talent)
        {
            UnsoulboundTalent(talent, null);
        }

        public void UnsoulboundTalent(Talent talent, Control target)
        {
            var error = GetUnsoulboundError(talent);
            if (!string.IsNullOrEmpty(error))
                EventListener.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(error), WindowManager.WindowPriority.Important));
            else if (_marketingEvents.Events.OfType<GoldenLampEvent>().Any(e => !e.Hidden && e.UnsoulboundRarity >= talent.Rarity))
                ShowLampUnsoulBoundDialog(talent, target);
            else
                ShowNormalUnsoulboundDialog(talent, target);

            // If unsoulbind mode is active, switching the same state again turns it off, so each
            // click handles one talent; this runs whichever branch was taken above.
            if (ReferenceEquals(_unsoulboundState, _currentState))
                ChangeState(_unsoulboundState);
        }

        /// <summary>
        /// Offers paying UnSoulBoundedCost or using the lamp; both buttons end in DoUnsoulbound
        /// with the matching useLamp flag, and the cancel button has no action.
        /// </summary>
        private void ShowLampUnsoulBoundDialog(Talent talent, Control target)
        {
            var message = TooltipResolver.ResolveNameMapText(
                string.Format(TextResources.LampUnsoulbound_MessageText, talent.Name, talent.SoulboundForHero.Name), talent);

            var state = new ThreeButtonsDialogState
                            {
                                TitleText = TextResources.LampUnsoulbound_Title,
                                MessageText = message,
                                Price = talent.UnSoulBoundedCost,
                                PayButtonText = TextResources.LampUnsoulbound_PayButtonText,
                                AlternateButtonText = TextResources.LampUnsoulbound_UseLampButtonText,
                                NoButtonText = TextResources.LampUnsoulbound_CancelButtonText,
                                PayButtonAction = () => DoUnsoulbound(talent, target, false),
                                AlternateButtonAction = () => DoUnsoulbound(talent, target, true)
                            };

            EventListener.ForceDispatchEvent(new WindowEvent<ThreeButtonsMessageBox>(WindowActionType.Open, 
                w => w.SetVisual(state)){WindowPriority = WindowManager.WindowPriority.General});
        }

        private void ShowNormalUnsoulboundDialog(Talent talent, Control target)
        {
            DialogState state;
            // When the cost includes gold, the refill dialog is shown for that gold amount;
            // otherwise only a not-enough-resources message appears.
            if (!Lord.CanBuy(talent.UnSoulBoundedCost))
            {
                if (talent.UnSoulBoundedCost.Gold > 0)
                    state = new RefillAccountDialogState(talent.UnSoulBoundedCost.Gold, Lord, _marketingEvents, EventListener);
                else
                {
                    var msg = _tooltipResolver.UnsoulboundTalentText(TextResources.NotEnoughResourceForUnsoulbound, talent);
                    state = new OkDialogState(msg);
                }
            }
            else
            {
                string str;
                // A cost with gold or silver gets the priced message, resolved through the name
                // map; a zero cost gets the free text with the same talent and hero names.
                if (talent.UnSoulBoundedCost.Gold != 0 || talent.UnSoulBoundedCost.Silver != 0)
                {
                    str = TooltipResolver.ResolveNameMapText(
                        string.Format(TextResources.LibraryDragObjectSoulboundedToHero, talent.Name, talent.SoulboundForHero.Name), talent);
                }
                else
                    str = string.Format(TextResources.LibraryDragObjectSoulboundedToHeroFree, talent.Name, talent.SoulboundForHero.Name);

                // Only the Yes answer unsoulbinds, and never with the lamp.
                state = new YesNoDialogState(str, () => DoUnsoulbound(talent, target, false));
            }

            EventListener.ForceDispatchEvent(new ShowDialogEvent(state, WindowManager.WindowPriority.Important));
        }

        /// <summary>
        /// Returns an empty string when unsoulbinding is allowed, else the text of the first
        /// failing rule. The checks run in order, so a full library is reported before rarity or
        /// binding problems. A talent already in the library passes the library check even when the
        /// library is full.
        /// </summary>
        protected virtual string GetUnsoulboundError(Talent talent)
        {
            var error = string.Empty;
            if (_libraryViewModel.IsLibraryFull && !_libraryViewModel.Contains(talent))
                error = TextResources.LibraryFullErrorText;
            else if (talent.Rarity == TalentRarity.UNKNOWN)
                error = TextResources.TalentIsHeroClassAndCantBeReturn;
            else if (talent.SoulboundForHero == null)
                error = TextResources.TalentIsNotSoulBounded;

            return error;
        }

        private void DoUnsoulbound(Talent talent, Control target, bool useLamp)
        {
            // Target is null when called through the single-argument overload.
            if (target != null)
                TalentWindowAnimations.AnimateUnsoulbound(target);

            TalentWindowAnimations.AnimateUnsoulboundButton(_btnUnsoulBound);

            SoundsManager.Sound.PlayUI("ResourcesGathering");

            // The dispatched event records whether the lamp path was chosen.
            EventListener.ForceDispatchEvent(new UnsoulBoundEvent(talent, useLamp));
        }

        public void UpgradeTalent(Talent talent, bool needMessageBox)
        {
            // Talents with UNKNOWN rarity are rejected with the class-talent error, the same
            // rarity rule GetUnsoulboundError applies.
            if (talent.Rarity == TalentRarity.UNKNOWN)
            {
                EventListener.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.UpgradeClassTalentsError), WindowManager.WindowPriority.Important));
                return;
            }

            DoUpgrade(talent);
        }

        /// <summary>
        /// Virtual hook; the default opens TalentUpgradeWindow and passes it the talent through
        /// SetTalentToUpgrade.
        /// </summary>
        protected virtual void DoUpgrade(Talent talent)
        {
            EventListener.ForceDispatchEvent<WindowEvent>(new WindowEvent<TalentUpgradeWindow>(WindowActionType.Open, typeof(NewHeroManageWindow),
                        w => w.SetTalentToUpgrade(talent)));
        }

    }
}
