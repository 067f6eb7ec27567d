/*
 * Shows the active hero's talent grid next to a talent library, with six level filter toggles, a
 * might readout and the upgrade, unsoulbound and delete mode buttons. When the heroes view model
 * reports a new active hero, the panel moves its talent-set subscriptions to that hero and reloads
 * the grid, accordion, action bar and library. TalentContextController reports which mode is
 * active, and while any mode is set, quick drops are ignored and overtips stay on. A library
 * control is attached and detached through ILibraryContainer and shares the panel's LibraryFilter,
 * whose level flags the toggles write. Row highlights come from tooltips and from dragging, and
 * the drag request wins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.Library;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.NewHeroManageControls.Controls;
using FlashView.Utils;
using UI.FlashView.Windows;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using UILocalization;
using UnityEngine;
using Event = Flash.Event;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using IEventListener = Flash.IEventListener;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.NewHeroManageControls
{
    internal class TalentsPanel : TalentSetControl, IEventListener, IForceEventDispathcer, IDropTalentLevelHighlighter, ILibraryContainer
    {
        /// <summary>
        /// Remembers one highlight request, meaning the row and whether it is shown, together with
        /// the fixed alpha used to draw it. The panel keeps one instance for tooltips at 0.6 and
        /// one for dragging at 1.
        /// </summary>
        private class TalentLevelHighlight
        {
            public TalentLevelHighlight(float alpha)
            {
                Alpha = alpha;
            }

            public float Alpha { get; private set; }

            public int Level { get; set; }

            public bool Show { get; set; }
        }

        #region Fields

        [Bind("might")]
        private readonly TextField _txtMight = new TextField();

        [Bind("optimize_btn")]
        private readonly TextButton _btnOptimize = new TextButton();

        [Bind("DropList_scr")]
        private readonly ScrollBar _accordionScrollBar = new ScrollBar();

        [Bind("item_1")]
        private readonly ToggleTextButton _btnLevel1 = new ToggleTextButton();

        [Bind("item_2")]
        private readonly ToggleTextButton _btnLevel2 = new ToggleTextButton();

        [Bind("item_3")]
        private readonly ToggleTextButton _btnLevel3 = new ToggleTextButton();

        [Bind("item_4")]
        private readonly ToggleTextButton _btnLevel4 = new ToggleTextButton();

        [Bind("item_5")]
        private readonly ToggleTextButton _btnLevel5 = new ToggleTextButton();

        [Bind("item_6")]
        private readonly ToggleTextButton _btnLevel6 = new ToggleTextButton();

        [Bind("talentLine")]
        private readonly TalentHighLight _highlightLine1 = new TalentHighLight();

        [Bind("talentLine_2")]
        private readonly TalentHighLight _highlightLine2 = new TalentHighLight();

        [Bind("talentLine_3")]
        private readonly TalentHighLight _highlightLine3 = new TalentHighLight();

        [Bind("talentLine_4")]
        private readonly TalentHighLight _highlightLine4 = new TalentHighLight();

        [Bind("talentLine_5")]
        private readonly TalentHighLight _highlightLine5 = new TalentHighLight();

        [Bind("talentLine_6")]
        private readonly TalentHighLight _highlightLine6 = new TalentHighLight();

        [Bind("talentUpgrade_btn")]
        private readonly ToggleButton _btnTalentUpgrade = new ToggleButton();

        [Bind("unsoulbound_tb")]
        private readonly ToggleButton _btnUnsoulBound = new ToggleButton();

        [Bind("recycle_tb")]
        private readonly ToggleButton _btnDeleteTalents = new ToggleButton();

        [Bind("talentManageActionBarActive_pnl")]
        private readonly TalantPanelActiveActionBar _actionBar = new TalantPanelActiveActionBar();

        [Bind("status")] 
        private readonly TextField _talentStatusMessage = new TextField();

        [Bind("error")] 
        private readonly TextField _talentErrorMessage = new TextField();

        [Bind("library")]
        private readonly MovieClip _libraryContainer = new MovieClip();

        private readonly List<TalentHighLight> _talentHighLights = new List<TalentHighLight>();

        /// <summary>
        /// Assigned in the constructor rather than inline because it needs the library view model.
        /// </summary>
        [Bind("dropMenuContainer_mc")]
        private readonly AccordionButtonsContainer _accordionContainer;

        private readonly HeroesViewModel _heroes;
        private readonly LibraryViewModel _libraryViewModel;
        private readonly LordViewModel _lord;

        /// <summary>
        /// Wraps the six level toggles; its ButtonsUpdated event is the only writer of
        /// _filter.Levels in this panel.
        /// </summary>
        private readonly FilterButtonsGroup _levelFilterButtons;

        /// <summary>
        /// The hero whose talent-set events are currently subscribed; kept so those handlers can be
        /// removed when the active hero changes.
        /// </summary>
        private Hero _lastActiveHero;
        /// <summary>
        /// Null while no library control is attached; every use checks for null first.
        /// </summary>
        private LibraryControl _library;
        private readonly LibraryFilter _filter;

        private readonly TalentPanelState _deleteState;
        private readonly TalentPanelState _unsoulboundState;
        private readonly TalentPanelState _upgradeTalentState;
        private readonly TalentContextController _talentContextController;

        private readonly TalentLevelHighlight _toolTipHighlight = new TalentLevelHighlight(0.6f);

        private readonly TalentLevelHighlight _dragHighlight = new TalentLevelHighlight(1f);

        #endregion

        public bool IsTalentPannelOpening { get; set; }

        public TalentsPanel(HeroesViewModel heroes, 
            LibraryViewModel libraryViewModel, 
            LordViewModel lord,
            EventsViewModel marketingEvents, 
            ICursorDescriptorFabric cursorDescriptorFabric) : base(libraryViewModel)
        {
            _heroes = heroes;
            _libraryViewModel = libraryViewModel;
            _lord = lord;

            // Built from a filter over the library config with hero filtering turned off; the same
            // instance is handed to the library on attach.
            _filter = new LibraryFilter(new LibraryFilter(libraryViewModel.LibraryConfig) {IsFilteredByHero = false});

            _accordionContainer = new AccordionButtonsContainer(libraryViewModel);

            _heroes.ActiveHeroChanged += OnActiveHeroChanged;
            _heroes.ActiveHeroParamsChanged += OnActiveHeroParamsChanged;

            // Array order fixes toggle i to level i, which OnLevelButtonsUpdated relies on when
            // copying checked states.
            var buttons = new[] { _btnLevel1, _btnLevel2, _btnLevel3, _btnLevel4, _btnLevel5, _btnLevel6 };
            _levelFilterButtons = new FilterButtonsGroup(buttons, TextResources.TalentWindowOverFilterStatus, TextResources.TalentWindowOverSingleFilterStatus);
            _levelFilterButtons.ButtonsUpdated += OnLevelButtonsUpdated;
            _levelFilterButtons.StatusMessageChanged += SetStatusMessage;

            // Fires for drops that reach the panel itself, such as a talent released over the
            // background.
            AddEventListener<DropEvent>(OnDrop);

            AddEventListener<QuickDropLibraryEvent>(OnQuickDropFromLibrary);
            AddEventListener<QuickDropTalentSetEvent>(OnQuickDropFromTalentSet);

            // Hovering an action bar slot shows its position in the status line; leaving clears
            // it, which lets the error line reappear.
            _actionBar.ActionBarItemOver += (i) => { SetStatusMessage(string.Format(TextResources.TalentWindowStatusActionBarTalentPosition, i)); };
            _actionBar.ActionBarItemOut += () => { SetStatusMessage(string.Empty); };

            // A lord config change can switch tournament mode or the required level, so both
            // buttons are rechecked; an RPG update only affects the level-gated upgrade button.
            _lord.LordConfig.Changed += (x) =>
            {
                UpdateUpgradeTalAvaliability();
                UpdateDeleteTalAvaliability();
            };
            
            _lord.RPGUpdated += UpdateUpgradeTalAvaliability;

            // The controller drives the three mode buttons and raises StateChanged; a null
            // CurrentState means no mode is active.
            _talentContextController = new TalentContextController(this, cursorDescriptorFabric,
                _btnTalentUpgrade, _btnUnsoulBound, _btnDeleteTalents, marketingEvents, lord, libraryViewModel);

            _talentContextController.StateChanged += ChangeState;
        }

        /// <summary>
        /// Copies each toggle into the matching filter level. For example, with only II and IV
        /// checked, Levels[1] and Levels[3] become true and the rest false, and the attached
        /// library then reapplies the filter.
        /// </summary>
        private void OnLevelButtonsUpdated()
        {
            for (int i = 0; i < _levelFilterButtons.Buttons.Length; i++)
            {
                _filter.Levels[i] = _levelFilterButtons.Buttons[i].Checked;
            }

            ApplyLibraryFilter();
        }

        protected override void Init()
        {
            base.Init();
            _btnLevel1.Text = "I";
            _btnLevel2.Text = "II";
            _btnLevel3.Text = "III";
            _btnLevel4.Text = "IV";
            _btnLevel5.Text = "V";
            _btnLevel6.Text = "VI";

            _btnLevel1.TooltipText = TextResources.LibraryFilterLevel1;
            _btnLevel2.TooltipText = TextResources.LibraryFilterLevel2;
            _btnLevel3.TooltipText = TextResources.LibraryFilterLevel3;
            _btnLevel4.TooltipText = TextResources.LibraryFilterLevel4;
            _btnLevel5.TooltipText = TextResources.LibraryFilterLevel5;
            _btnLevel6.TooltipText = TextResources.LibraryFilterLevel6;

            // The panel starts hidden and is shown from outside.
            Visible = false;
            _talentHighLights.Add(_highlightLine1);
            _talentHighLights.Add(_highlightLine2);
            _talentHighLights.Add(_highlightLine3);
            _talentHighLights.Add(_highlightLine4);
            _talentHighLights.Add(_highlightLine5);
            _talentHighLights.Add(_highlightLine6);
            // Each highlight learns its own row index so it matches its position in the list.
            for (int i = 0; i < _talentHighLights.Count; i++)
            {
                _talentHighLights[i].Index = i;
            }

            // The scroll bar and accordion reference each other, and one scroll line equals one
            // accordion step.
            _accordionScrollBar.ScrollableItem = _accordionContainer;
            _accordionScrollBar.LineHeight = (int) _accordionContainer.ScrollStepSize;
            _accordionContainer.ScrollBar = _accordionScrollBar;
            
            _btnTalentUpgrade.TooltipText = TextResources.TooltipUpgradeTalent;
            _btnUnsoulBound.TooltipText = TextResources.TooltipUnsoulboundTalent;
            _btnDeleteTalents.TooltipText = TextResources.TooltipDeleteTalentButton;
            _btnOptimize.Text = TextResources.TalentWindowOptimizeButton;
            _btnOptimize.Enabled = false;

            // Makes the drag-and-drop controller call HightlightLevel on this panel while a talent
            // is dragged.
            DnDController.TalentLevelHighlighter = this;
            AddEventListener<TalentLevelTooltipEvent>(OnTalentLevelTooltip);

            _talentStatusMessage.Text = string.Empty;
            _txtMight.AddSystemTooltip(TextResources.TooltipForce, this);
        }

        /// <summary>
        /// The upgrade button is on only when the lord's level reaches the required level and
        /// tournament mode is off. For example, with a requirement of 10 and lord level 9, it is
        /// disabled with a tooltip built from 10; in tournament mode the tooltip is empty.
        /// Returning early when the state is unchanged leaves the current tooltip alone.
        /// </summary>
        private void UpdateUpgradeTalAvaliability()
        {
            bool isActive = _lord.Level >= _lord.LordConfig.RequiredLevelForTalentUpgrade && !_lord.LordConfig.IsTournamentMode;

            if (isActive == _btnTalentUpgrade.Enabled)
                return;

            _btnTalentUpgrade.Enabled = isActive;

            if (_btnTalentUpgrade.Enabled)
            {
                _btnTalentUpgrade.TooltipText = TextResources.TooltipUpgradeTalent;
            }
            else
            {
                _btnTalentUpgrade.TooltipText = _lord.LordConfig.IsTournamentMode ? 
                    string.Empty : 
                    string.Format(TextResources.TooltipUpgradeTalentLowLordLevel, _lord.LordConfig.RequiredLevelForTalentUpgrade);
            }
        }

        /// <summary>
        /// Deleting is allowed only outside tournament mode; a disabled button gets an empty
        /// tooltip.
        /// </summary>
        private void UpdateDeleteTalAvaliability()
        {
            var isActive = !_lord.LordConfig.IsTournamentMode;

            if (isActive == _btnDeleteTalents.Enabled)
                return;

            _btnDeleteTalents.Enabled = isActive;
            _btnDeleteTalents.TooltipText = isActive ? 
                TextResources.TooltipDeleteTalentButton : 
                string.Empty;
        }

        /// <summary>
        /// Acts only while a mode is active and the sender is a TalentSetButton. For a hero in
        /// matchmaking who already owns the clicked talent, the upgrade mode still receives the
        /// click, and other modes show an OK dialog saying talents are disabled.
        /// </summary>
        protected override void OnTalentButtonClick(object sender, MouseEvent e)
        {
            if (_talentContextController.CurrentState == null)
                return;

            var btn = sender as TalentSetButton;
            if (btn == null)
                return;

            if (_heroes.ActiveHero.InMatchmaking && _heroes.ActiveHero.TalentSet.HasTalent(btn.Talent))
            {
                if (_talentContextController.CurrentState is UpgradeTalentsState)
                    _talentContextController.CurrentState.DoClickAction(new ClickToTalentEvent(btn.Talent, btn));
                else
                    DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.TalentWindowTalentsDisabled), WindowPriority.Important));

                return;
            }
        }

        /// <summary>
        /// Sends a drag released over the panel background to a back-drop context, then ends the
        /// drag; nothing happens if no drag is in progress.
        /// </summary>
        private void OnDrop(DropEvent obj)
        {
            if (!DnDController.IsDragging) return;
            DnDController.DragObject.DropTo(new TalentWindowBackDropContext(this));
            DnDController.EndDrag();
        }

        private void OnActiveHeroParamsChanged()
        {
            if (_heroes.ActiveHero == null)
                return;

            // Talent slots and the action bar are locked while the hero is in matchmaking or not
            // hired.
            bool areTalentsDisabled = _heroes.ActiveHero.InMatchmaking || !_heroes.ActiveHero.IsHired;
            EnableTalentButtons(!areTalentsDisabled);
            _actionBar.Enabled = !areTalentsDisabled;

            // The might text is the budget label followed by the hero's force value.
            _txtMight.Text = TextResources.StatisticWindowBudget + " " + _heroes.ActiveHero.Force;
            _accordionContainer.UpdateHeroTalents();
        }

        private void EnableTalentButtons(bool enabled)
        {
            // The error line is refreshed first because matchmaking and hiring state feed into it.
            SetTalantErrorMessage();

            foreach (var b in Talents)
                b.Enabled = enabled;
        }

        /// <summary>
        /// Unsubscribes from the previous hero before anything else so its talent-set events stop
        /// reaching this panel; a null new hero ends here with the grid left as it was.
        /// </summary>
        private void OnActiveHeroChanged()
        {
            if (_lastActiveHero != null)
            {
                _lastActiveHero.TalentSet.TalentSetted -= OnTalentSetChanged;
                _lastActiveHero.TalentSet.TalentSetReloaded -= OnTalentSetReloaded;
            }

            var activeHero = _heroes.ActiveHero;

            if (activeHero == null) return;

            _lastActiveHero = activeHero;

            _accordionContainer.Load(activeHero);

            // Subscriptions go on before loading so later set changes on this hero are not missed.
            activeHero.TalentSet.TalentSetted += OnTalentSetChanged;
            activeHero.TalentSet.TalentSetReloaded += OnTalentSetReloaded;

            _actionBar.Load(activeHero);
            LoadTalentSet(activeHero);

            if (_library != null)
            {
                _library.ActiveHero = activeHero;
            }

            SetTalantErrorMessage();
        }

        /// <summary>
        /// Reloads only the changed level column, while a full reload event rebuilds the whole set.
        /// </summary>
        private void OnTalentSetChanged(LevelColumn levelColumn)
        {
            SetTalantErrorMessage();
            LoadTalent(_lastActiveHero, levelColumn);
        }

        private void OnTalentSetReloaded()
        {
            LoadTalentSet(_lastActiveHero);
        }

        /// <summary>
        /// Status and error share one rule: a non-empty status hides the error, so the error is
        /// recomputed after every status change.
        /// </summary>
        private void SetStatusMessage(string message)
        {
            _talentStatusMessage.SetFormatedText(message);

            SetTalantErrorMessage();
        }

        /// <summary>
        /// Shows the first matching reason in a fixed order: status present, not hired, in
        /// matchmaking, invalid set, missing primary talent, library overflow, then new items
        /// hidden by the library. For example, a hero both unhired and in matchmaking shows only
        /// the not-hired error.
        /// </summary>
        private void SetTalantErrorMessage()
        {
            if (_talentStatusMessage.Text != string.Empty)
            {
                _talentErrorMessage.Text = string.Empty;
                return;
            }

            if (!_heroes.ActiveHero.IsHired)
            {
                _talentErrorMessage.Text = TextResources.TalentWindowHeroNotHiredError;
                return;
            }

            if (_heroes.ActiveHero.InMatchmaking)
            {
                _talentErrorMessage.Text = TextResources.TalentWindowTalentsDisabled;
                return;
            }

            if (!_heroes.ActiveHero.TalentSet.IsValid)
            {
                _talentErrorMessage.Text = TextResources.TalentSetIsNotValidError;
                return;
            }

            if (_heroes.ActiveHero.TalentSet.IsHeroPrimaryTalentMissing)
            {
                _talentErrorMessage.Text = TextResources.TalentSetUpgradeTalentIsNotValidError;
                return;
            }

            if (_libraryViewModel.IsLibraryOverflowed)
            {
                _talentErrorMessage.Text = TextResources.TalentPanelErrorLibraryIsFilled;
                return;
            }

            if (_library != null && _library.NewItemsNotVisible)
            {
                _talentErrorMessage.Text = TextResources.TalentWindowNewTallentsNotShowingStatus;
                return;
            }

            _talentErrorMessage.Text = string.Empty;
        }

        private void OnTalentLevelTooltip(TalentLevelTooltipEvent evt)
        {
            // The previous tooltip row is saved so it can be hidden when another row takes over.
            var isLastShowTooltip = _toolTipHighlight.Show;
            var lastShowLevel = _toolTipHighlight.Level;

            // The request is stored even during a drag, so UpdateLevelHightlight can restore it
            // once the drag highlight goes.
            _toolTipHighlight.Level = evt.Level;
            _toolTipHighlight.Show = evt.Show;

            if (DnDController.IsDragging) return;

            if (_talentHighLights[evt.Level] == null)
            {
                return;
            }

            // For example, moving the tooltip from row 2 to row 4 fades row 4 in at 0.6 and hides
            // row 2.
            if (evt.Show)
            {
                _talentHighLights[evt.Level].StartShowingAnimation(_toolTipHighlight.Alpha);
                if (isLastShowTooltip && lastShowLevel != evt.Level)
                    _talentHighLights[lastShowLevel].StartHidingAnimation();
            }
            else
            {
                _talentHighLights[evt.Level].StartHidingAnimation();
            }
        }

        /// <summary>
        /// Called by the drag-and-drop controller; rows outside 0..5 are ignored. Showing uses full
        /// alpha. On hide, if the tooltip points at the same row, the row fades down to 0.6 while
        /// the tooltip is shown, or to 0 otherwise; a different row is hidden and the tooltip
        /// highlight is redrawn.
        /// </summary>
        public void HightlightLevel(bool show, int level)
        {
            if (level < 0 || level >= _talentHighLights.Count)
                return;

            _dragHighlight.Level = level;
            _dragHighlight.Show = show;

            if (show)
            {
                _talentHighLights[level].StartShowingAnimation(_dragHighlight.Alpha);
            }
            else
            {
                if (_toolTipHighlight.Level == level)
                {
                    _talentHighLights[level]
                        .StartHidingAnimation(_toolTipHighlight.Show ? _toolTipHighlight.Alpha : 0f);
                }
                else
                {
                    _talentHighLights[level].StartHidingAnimation();
                    UpdateLevelHightlight();
                }
            }
        }

        /// <summary>
        /// Redraws whichever request is active, preferring the drag one; if neither is shown, the
        /// tooltip's last row is hidden.
        /// </summary>
        private void UpdateLevelHightlight()
        {
            var highlight = _dragHighlight.Show ? _dragHighlight : _toolTipHighlight;
            if (highlight.Show)
            {
                _talentHighLights[highlight.Level].StartShowingAnimation(highlight.Alpha);
            }
            else
            {
                _talentHighLights[highlight.Level].StartHidingAnimation();;
            }
        }

        /// <summary>
        /// Explicit IEventListener implementation that forwards registration to the base control.
        /// </summary>
        void IEventListener.AddEventListener<T>(Action<T> action)
        {
            base.AddEventListener(action);
        }

        /// <summary>
        /// Lets other objects raise an event as if this panel had dispatched it.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            base.DispatchEvent(evt);
        }

        private void OnQuickDropFromLibrary(QuickDropLibraryEvent evt)
        {
            //запрет на перемещение при состоянии удаления или анлока

            if (_talentContextController.CurrentState != null)
                return;

            // Stopped here so no outer listener handles the same quick drop.
            evt.StopPropagation();

            // Picks a column in the row matching the talent's level; -1 means no column fits and
            // the drop is skipped.
            var colid = _lastActiveHero.TalentSet.FindBestColumnForTalent(evt.Level);
            if (colid == -1)
                return;

            var button = Talents[evt.Level, colid];
            var isDropSuccess = button.DoDrop(evt.DragObject);

            // The sound plays only when the slot accepted the drop.
            if (isDropSuccess && evt.SoundToPlay != null)
            {
                SoundsManager.Sound.PlayUI(evt.SoundToPlay);
            }
        }

        private void OnQuickDropFromTalentSet(QuickDropTalentSetEvent evt)
        {
            //вернуть в либу, если она не в состоянии переноса

            if (_talentContextController.CurrentState != null)
                return;

            evt.StopPropagation();

            var libraryDropContext = new LibraryDropContext(_libraryViewModel, this);
            evt.DragObject.DropTo(libraryDropContext);

            // CanDropTo is checked after DropTo, so the sound depends on the context's answer at
            // that point.
            if (evt.SoundToPlay != null && evt.DragObject.CanDropTo(libraryDropContext))
                SoundsManager.Sound.PlayUI(evt.SoundToPlay);
        }

        private void ChangeState(TalentPanelState state)
        {
            if (state == null)
            {
                //выключаем подсветку талантов, когда выходим из режимов анлока и удаления
                ShowAlwaysTalentsOvertips(OvertipState.None);
                return;
            }

            // Every mode turns on upgrade overtips, and the unsoulbound mode adds the UnsoulBound
            // flag to them.
            var overtipState = OvertipState.Upgrade;
            if (state is UnsoulboundState)
                overtipState = overtipState |= OvertipState.UnsoulBound;
            //включаем подсветку талантов, когда входим в режимы анлока и удаления
            ShowAlwaysTalentsOvertips(overtipState);
        }

        /// <summary>
        /// Returns false when no mode is active; otherwise it hands the current state back to the
        /// controller's ChangeState and returns true.
        /// </summary>
        public bool CancelActiveState()
        {
            if (_talentContextController.CurrentState == null)
                return false;

            _talentContextController.ChangeState(_talentContextController.CurrentState);
            return true;
        }

        /// <summary>
        /// Applies the same overtip state to every grid slot and to the attached library, if one is
        /// attached.
        /// </summary>
        public void ShowAlwaysTalentsOvertips(OvertipState overtipState)
        {
            foreach (var b in Talents)
                b.OvertipState = overtipState;

            if (_library != null)
                _library.ShowAlwaysTalentsOvertips(overtipState);
        }

        public void Highlight(List<Talent> itemType)
        {
            if (_library != null)
            {
                _library.Highlight(itemType);
            }
        }

        public void ClearTutorialHighlight()
        {
            if (_library != null)
            {
                _library.ClearTutorialHighlight();
            }
        }

#region ILibraryContainer Members

        /// <summary>
        /// Puts the library on top of the container's children, resets its scale and position, and
        /// gives it the active hero and the shared filter. It syncs the toggles from the filter's
        /// levels and subscribes the handlers that DetachLibraryControl removes.
        /// </summary>
        public void AttachLibraryControl(LibraryControl library)
        {
            _library = library;

            _libraryContainer.AddChild(_library);
            _libraryContainer.SetChildIndex(_library, _libraryContainer.NumChildren - 1);
            _library.ShowAlwaysTalentsOvertips(OvertipState.None);
            _library.Scale = new Vector3(1, 1, 1);
            _library.X = 0;
            _library.Y = 0;
            _library.ActiveHero = _heroes.ActiveHero;
            _library.HeroFilterEnabled = true;
            _library.IsCounterVisible = true;
            _library.Filter = _filter;
            _library.UpdateLibraryHeight(false);
            _library.SkipNextAnimation();
            _levelFilterButtons.UpdateButtons(_filter.Levels);

            _library.AddEventListener<MouseOverLibraryItemEvent>(OnMouseOverLibraryItem);
            _library.StatusMessageChanged += SetStatusMessage;
            _library.FilterReseted += OnFilterReseted;
            _library.FilterUpdated += SetTalantErrorMessage;

            SetTalantErrorMessage();
        }

        /// <summary>
        /// Only a hovered talent marked new produces status text; leaving an item clears the
        /// status.
        /// </summary>
        private void OnMouseOverLibraryItem(MouseOverLibraryItemEvent evt)
        {
            var s = string.Empty;
            if (evt.IsOver && evt.Talent != null && evt.Talent.IsNew)
                s = TextResources.TalentWindowStatusTalentIsNew;
            SetStatusMessage(s);
        }

        /// <summary>
        /// Does nothing when no library is attached. Otherwise it removes the same handlers that
        /// were added on attach, clears overtips and the hero, and takes the library out of the
        /// container.
        /// </summary>
        public void DetachLibraryControl()
        {
            if (_library == null)
                return;

            _library.RemoveEventListener<MouseOverLibraryItemEvent>(OnMouseOverLibraryItem);
            _library.StatusMessageChanged -= SetStatusMessage;
            _library.FilterReseted -= OnFilterReseted;
            _library.FilterUpdated -= SetTalantErrorMessage;

            _library.ShowAlwaysTalentsOvertips(OvertipState.None);
            SetTalantErrorMessage();
            _library.ActiveHero = null;
            _libraryContainer.RemoveChild(_library);
            _library = null;
        }

#endregion

        private void ApplyLibraryFilter()
        {
            if (_library != null)
                _library.ApplyFilter();
        }

        /// <summary>
        /// After the library resets the filter, the toggles are redrawn from the filter's levels.
        /// </summary>
        private void OnFilterReseted()
        {
            _levelFilterButtons.UpdateButtons(_filter.Levels);
        }

        /// <summary>
        /// Maps the three mode item types to their buttons for tutorial highlighting; any other
        /// type yields null.
        /// </summary>
        public MovieClip GetHighlightElement(HighlightItemType itemType)
        {
            switch (itemType)
            {
                case HighlightItemType.Unsoulbound:
                    return _btnUnsoulBound;
                case HighlightItemType.Remove:
                    return _btnDeleteTalents;
                case HighlightItemType.UpgradeTalent:
                    return _btnTalentUpgrade;
                default:
                    return null;
            }
        }

    }
}
