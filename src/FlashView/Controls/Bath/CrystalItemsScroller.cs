/*
 * Fills a panel of crystal slots with items and progress, sets the status text for the slot under
 * the cursor, and drives a library (book) button. SetItem, an override of the base panel, compares
 * each slot's stored Building with the current one to decide on animations. It maps the shared
 * Building's WorkingState to a progress value and lets each talent's finish animation play once.
 * Slot clicks are relayed as CrystalItemClicked. The book button raises CollectTalents when there
 * is something to collect, then opens the hero window on its talents tab. Setting FIlledSlotsCount
 * updates the book counter and its highlight loop.
 */
#region Using

using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Flash.Utils;
using CydeRa;
using FlashView.Windows;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using FlashView.Events;
using FlashView.Utils;
using UILocalization;
using MovieClip = Flash.MovieClip;

#endregion

namespace FlashView.Controls.Bath
{
    internal class CrystalItemsScroller : BuildingItemPanel<CrystalControlItem, CrystalScrollerItem>, IForceEventDispathcer
    {
        #region Fields

        /// <summary>
        /// These three bound children are hidden in Init; _crystalIcon is also handed to
        /// InitVisualItems.
        /// </summary>
        [Bind("hero_mc")] private readonly Control _heroIcon = new Control();
        [Bind("crystal_mc")] private readonly CrystalControlItem _crystalIcon = new CrystalControlItem();
        [Bind("avatar_mc")] private readonly Control _avatarIcon = new Control();

        private readonly LordViewModel _lordViewModel;
        /// <summary>
        /// Records per talent whether its finish animation has played. Entries are only added or
        /// set to true, never removed, so each talent animates at most once while this panel lives.
        /// </summary>
        private readonly Dictionary<Talent, bool> _playedAnimations = new Dictionary<Talent, bool>();
        private int _fIlledSlotsCount;
        /// <summary>
        /// Highlight clip inside the book button; when it is null, FIlledSlotsCount skips all
        /// highlight handling.
        /// </summary>
        private MovieClip _highlightLibraryAnimation;
        /// <summary>
        /// Prevents repeated sets in the Finished state from restarting the highlight loop at frame
        /// 2.
        /// </summary>
        private bool _isPlayingAnimation;

        #endregion

        #region Events

        public event Action<CrystalScrollerItem, int> CrystalItemClicked;

        public event Action CollectTalents;
            
        #endregion

        #region Constructors

        public CrystalItemsScroller(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
        }

        #endregion

        #region Properties

        public int FIlledSlotsCount
        {
            get { return _fIlledSlotsCount; }
            set
            {
                _fIlledSlotsCount = value;
                // Example: 5 filled slots with CurrentLogicItemCount 3 give 2 new talents, and 2
                // filled with 3 give 0. The number is shown only while Finished; otherwise the
                // text is 0.
                int newTalentCount = (_fIlledSlotsCount > CurrentLogicItemCount) ? (_fIlledSlotsCount - CurrentLogicItemCount) : 0;
                BookButton.ValueTxt.Text = Building.WorkingState == WorkingState.Finished ? newTalentCount.ToString() : "0";
                if (_highlightLibraryAnimation != null)
                {
                    if(Building.WorkingState == WorkingState.Finished)
                    {
                        if (!_isPlayingAnimation)
                        {
                            // Finished starts playback from frame 2 once. Any other state parks
                            // the clip on frame 1 and allows a later restart.
                            _highlightLibraryAnimation.GotoAndPlay(2);
                            _isPlayingAnimation = true;
                        }
                    }
                    else{
                        _highlightLibraryAnimation.GotoAndStop(1);
                        _isPlayingAnimation = false;
                    }
                }
            }
        }

        #endregion

        #region Init Button

        protected override void Init()
        {
            base.Init();
            _avatarIcon.Visible = false;
            _crystalIcon.Visible = false;
            _heroIcon.Visible = false;

            BookButton.Visible = true;

            BookButton.Click += OnLibraryClick;
            BookButton.Button.TooltipText = TextResources.TransmutationWindow_LibraryButtonTooltip;

            // A missing highlight is reported through CLI.Assert, and FIlledSlotsCount then works
            // with a null clip.
            _highlightLibraryAnimation = BookButton.Button.GetChildByName("tutorialItemHighlight") as MovieClip;
            if(_highlightLibraryAnimation == null){
                CLI.Assert("cannot find tutorialItemHighlight in TransmutationWindow.LibraryButton");
            }
           
           
            InitVisualItems(_crystalIcon);
        }

        protected override void SetupVisualItem(CrystalControlItem visualItem)
        {
            // Each slot's click reaches CrystalItemClicked through OnCrystalItemClick.
            visualItem.CrystalClicked += OnCrystalItemClick;
        }

        /// <summary>
        /// Closed slots get the upgrade text. Open slots get text chosen by WorkingState and
        /// emptiness; for example, Stopped, empty and 0 crystals give the not-enough-crystals text,
        /// while Stopped and filled give the take-crystal text. Any other WorkingState leaves
        /// StatusText unchanged.
        /// </summary>
        protected override void SetStatusTextForSlot(CrystalControlItem crystalControl)
        {
            if (!crystalControl.IsSlotOpened)
            {
                StatusText = TextResources.BuildingItemScrollerStatusTextUpgradeBuilding;
                return;
            }

            switch (Building.WorkingState)
            {
                case WorkingState.InProcess:
                    StatusText = crystalControl.IsSlotEmpty()
                        ? TextResources.BuildingItemScrollerStatusEmptySlotWaitTransmutationProcess
                        : TextResources.BuildingItemScrollerStatusWaitTransmutationProcess;
                    break;
                case WorkingState.Finished:
                    StatusText = crystalControl.IsSlotEmpty()
                        ? TextResources.BuildingItemScrollerStatusClickToPutCrystalHere
                        : TextResources.BuildingItemScrollerStatusClickToTakeTalent;
                    break;
                case WorkingState.Stopped:
                    if (crystalControl.IsSlotEmpty())
                    {
                        StatusText = _lordViewModel.Resources.Crystal <= 0
                            ? TextResources.BuildingItemScrollerStatusEmptySlotNotEoughCrystals
                            : TextResources.BuildingItemScrollerStatusClickToPutCrystalHere;
                    }
                    else
                    {
                        StatusText = TextResources.BuildingItemScrollerStatusClickToTakeCrystal;
                    }
                    break;
            }
        }

        #endregion

        #region Overriden Methods
        /// <summary>
        /// Empty, so the base panel's scroller visibility handling does not run for this panel.
        /// </summary>
        protected override void UpdateVisibilityScroller()
        { }
        #endregion

        #region Setup Events

        private void OnCrystalItemClick(CrystalScrollerItem crystalItem, int slot)
        {
            EventHelper.Invoke(CrystalItemClicked, crystalItem, slot);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The Building is stored on the slot only after SetCrystal, so the next call can detect a
        /// building switch and suppress take and drop effects. The status text is refreshed if the
        /// cursor is on the slot, and a null logicItem stops before any progress is set.
        /// </summary>
        protected override void SetItem(CrystalControlItem visualItem, CrystalScrollerItem logicItem, bool isBuildingVisible)
        {
            
            var isNewBuilding = visualItem.Building != Building;
            visualItem.SetCrystal(logicItem, isNewBuilding);
            visualItem.Building = Building;
            if (visualItem.IsMouseOverCrystalControl())
                SetStatusTextForSlot(visualItem);

            if (logicItem == null)
            {
                return;
            }

            // Stopped gives 1, Finished gives 100, and InProcess gives ProcessProgress times 100
            // truncated to an int; a result of 0, from InProcess or any other state, is raised to
            // 1. Example: 0.456 gives 45 and 0.004 gives 0, then 1.
            int progress = 0;
            switch (Building.WorkingState)
            {
                case WorkingState.Stopped:
                    progress = 1;
                    break;
                case WorkingState.InProcess:
                    progress = (int)(Building.ProcessProgress * 100f);
                    break;
                case WorkingState.Finished:
                    progress = 100;
                    break;
            }
            if (progress == 0)
            {
                progress = 1;
            }

            // Animation needs a talent, the Finished state, a visible building and no earlier
            // play. A talent first seen before Finished gets a false entry and can still animate
            // later.
            bool needAnimate = false;
            if (logicItem.Talent != null)
            {
                if (!_playedAnimations.ContainsKey(logicItem.Talent))
                {
                    _playedAnimations.Add(logicItem.Talent, false);
                }
                if (Building.WorkingState == WorkingState.Finished && !_playedAnimations[logicItem.Talent] && isBuildingVisible)
                {
                    needAnimate = true;
                    _playedAnimations[logicItem.Talent] = true;
                }
            }

            visualItem.SetProgress(progress, needAnimate, Building.WorkingState);
        }

        /// <summary>
        /// The hero window opens on every click. Talents are collected first only when
        /// FIlledSlotsCount is above 0 and the building has Finished.
        /// </summary>
        private void OnLibraryClick(object sender, MouseEvent e)
        {
            if(FIlledSlotsCount > 0 && Building.WorkingState == WorkingState.Finished)
            {
                EventHelper.Invoke(CollectTalents);
            }
            
            DispatchEvent(new WindowEvent<NewHeroManageWindow>(WindowActionType.Open, w=>w.SwitchToTalents()));
        }

        #endregion

        #region IForceEventDispathcer members

        /// <summary>
        /// Public route to DispatchEvent for callers that hold this panel as IForceEventDispathcer.
        /// </summary>
        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }

        #endregion
    }
}
