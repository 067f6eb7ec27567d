/*
 * Portrait button for one quest that shows the quest giver's icon and the quest title as a
 * tooltip, and plays animations for its progress. Assigning Quest subscribes to the quest's
 * Changed event, and every change runs UpdateVisual. UpdateVisual compares the stored objective
 * count and state with the quest's current ones and only animates what differs.
 * ShowChangeStateAnimation rewinds every clip to its resting first frame and then starts the clip
 * for the new state. A click raises QuestClick with the current quest.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Animations;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
    public class QuestPortret : SystemTooltipControl
    {
        #region Инициализация объектов анимаций

        [Bind("quest_btn")] private readonly ImageButton _btnIcon = new ImageButton();

        [Bind("attention")] private readonly MovieClip _animAttension = new MovieClip();

        [Bind("complete")] private readonly MovieClip _animComplete = new MovieClip();

        [Bind("expArrow")] private readonly MovieClip _animArrow = new MovieClip();

        [Bind("dialog")] private readonly MovieClip _animDialog = new MovieClip();

        [Bind("glow_anim")] private readonly BlinkinAnimation _glowAnimation = new BlinkinAnimation();
        #endregion

        #region Constants

        /// <summary>
        /// Frame 1 of each clip is its idle frame. Playback starts here.
        /// </summary>
        private const int StartFrame = 2;

        #endregion

        #region Fields

        private int _lastCompleteObjectiveCount;

        private Quest _quest;

        private QuestState _currentQuestState;

        #endregion

        #region Events

        public event Action<Quest> QuestClick;

        #endregion

        #region .ctor

        protected override void Init()
        {
            base.Init();
            TooltipPosition = TooltipPosition.CentrateVerticle;
            // Overlay clips ignore the mouse so clicks and hovers reach the portrait and its
            // tooltip.
            _animAttension.MouseEnabled = _animAttension.MouseChildren = false;
            _animComplete.MouseEnabled = _animComplete.MouseChildren = false;
            _animDialog.MouseEnabled = _animDialog.MouseChildren = false;
            _animArrow.MouseEnabled = _animArrow.MouseChildren = false;

            _glowAnimation.GotoAndStop(1);
            _glowAnimation.BlinkDuration = 0.5f;
        }

        #endregion

        #region Mouse events

        protected override void OnMouseClick(MouseEvent args)
        {
            EventHelper.Invoke(QuestClick, _quest);
        }

        #endregion

        #region Public

        #region Properties

        public Quest Quest
        {
            get
            {
                return _quest;
            }
            set
            {
                // Detaches from the old quest first, so a replaced quest no longer drives this
                // portrait. A null value stops here: _quest still holds the old quest, but that
                // quest no longer triggers updates.
                if (_quest != null)
                    _quest.Changed -= UpdateVisual;
                if (value == null)
                    return;
                _quest = value;
                _quest.Changed += UpdateVisual;
                // Taken before UpdateVisual so assignment does not count as progress and does not
                // play the arrow.
                _lastCompleteObjectiveCount = _quest.GetCompleteObjectiveCount();
                // Forced, because _currentQuestState may already equal the new quest's state, for
                // example the enum default on first use. The state animation still has to play.
                UpdateVisual(true);
            }
        }

        #endregion

        #endregion

        #region Private

        private void UpdateVisual(bool forcePlayAnim)
        {
            _btnIcon.Image = _quest.NPC.Icon;
            TooltipText = _quest.Title;
            var newCompleteObjectiveCount = _quest.GetCompleteObjectiveCount();
            // The arrow plays whenever the completed count changes in either direction, for
            // example from 1 to 2 complete objectives.
            if (newCompleteObjectiveCount != _lastCompleteObjectiveCount)
            {
                _lastCompleteObjectiveCount = newCompleteObjectiveCount;
                _animArrow.GotoAndPlay(StartFrame);
            }
            // Runs after the arrow check. ShowChangeStateAnimation stops the arrow on frame 1, so
            // a state change in the same update cancels the arrow that was just started.
            if (forcePlayAnim || _currentQuestState != _quest.State)
            {
                _currentQuestState = _quest.State;
                ShowChangeStateAnimation(_currentQuestState);
            }
        }

        /// <summary>
        /// Parameterless overload used as the Changed handler, so state animations play only when
        /// the state really differs.
        /// </summary>
        private void UpdateVisual()
        {
            UpdateVisual(false);
        }

        private void ShowChangeStateAnimation(QuestState questState)
        {
            _animDialog.GotoAndStop(1);
            _animAttension.GotoAndStop(1);
            _animComplete.GotoAndStop(1);
            _animArrow.GotoAndStop(1);
            // The glow is shown only for a completed quest. Every other state hides it.
            _glowAnimation.Visible = questState == QuestState.QuestCompleted;
            switch (questState)
            {
                case QuestState.QuestReceived:
                    _glowAnimation.StopBlinking();
                    // With no pre-steps the attention clip plays. Otherwise the dialog clip plays.
                    if (_quest.PreSteps.Count == 0)
                        _animAttension.GotoAndPlay(StartFrame);
                    else
                        _animDialog.GotoAndPlay(StartFrame);
                    break;
                case QuestState.QuestCompleted:
                    SoundsManager.Sound.PlayUI("QuestActorChecked");
                    _animComplete.GotoAndPlay(StartFrame);
                    // Frame 2 is the glow frame for the completed state. Init left it on frame 1.
                    _glowAnimation.GotoAndStop(2);
                    _glowAnimation.StartBlinking();
                    break;
            }
        }

        #endregion

        public float GetHeight()
        {
            return _btnIcon.Height;
        }
    }
}
