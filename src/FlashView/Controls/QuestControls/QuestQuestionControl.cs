/*
 * Lists the answer choices of a quest question as buttons stacked down a background frame. A
 * hidden button in the layout serves as the template: Init builds an object pool that clones it
 * and measures the margins above the first button and below the last. SetDecisions returns the
 * previous buttons to the pool and takes one per decision. It stacks them with a 2-unit gap and
 * sizes the frame to fit. A clicked button raises DecisionSelected with its decision's index.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using ViewModel.Entities.Quests;
using ViewModel.Utils;

namespace FlashView.Controls.QuestControls
{
    internal class QuestQuestionControl : AnimatedQuestDialogControl
    {
        #region Инициализация объектов анимаций

        [Bind("choice_btn")]
        private readonly QuestChoiseButton _questChoiseButton = new QuestChoiseButton();

        [Bind("frame")] private readonly Control _backFrame = new Control();
        #endregion

        public event Action<int> DecisionSelected;

        private ObjectPool<QuestChoiseButton> _buttonsPool;

        private List<QuestChoiseButton> _choisButtons = new List<QuestChoiseButton>();

        private float _topOffset;

        private float _bottomOffset;

        protected override void Init()
        {
            base.Init();
            _buttonsPool = new ObjectPool<QuestChoiseButton>(() => DisplayObject.Instantiate(_questChoiseButton));
            // The template itself is never shown. Only its pooled clones are.
            _questChoiseButton.Visible = false;
            _topOffset = _questChoiseButton.Y;
            _questChoiseButton.UpdateLocalBounds();
            // Space left under the template button inside the layout's frame, kept as the bottom
            // margin below the last real button.
            _bottomOffset = _backFrame.Height - (_questChoiseButton.Y + _questChoiseButton.BackHeight);
        }

        /// <summary>
        /// The list must not be null, because the foreach would throw. An empty list leaves a frame
        /// of top margin plus bottom margin.
        /// </summary>
        public void SetDecisions(List<Decision> decisions)
        {
            var currentY = _topOffset;
            ClearDecisionsList();
            foreach (var decision in decisions)
            {
                var button = _buttonsPool.GetNew();
                button.Visible = true;
                button.SetQuestionData(decision);
                button.Y = currentY;
                button.Click += OnDecisionClicked;
                button.UpdateLocalBounds();
                // Example: top offset 10 and two buttons 30 high put them at Y 10 and 42 and leave
                // currentY at 74, so the frame becomes 74 plus the bottom margin.
                currentY += button.Height + 2;
                _choisButtons.Add(button);
            }
            _backFrame.Height = currentY + _bottomOffset;
            UpdateLocalBounds();
        }

        private void OnDecisionClicked(object sender, MouseEvent e)
        {
            var button = sender as QuestChoiseButton;
            // Clicks from anything other than a choice button are ignored.
            if (button == null)
                return;
            Flash.Utils.EventHelper.Invoke<int>(DecisionSelected, button.Decision.DesicionIndex);
        }

        private void ClearDecisionsList()
        {
            foreach (var choisButton in _choisButtons)
            {
                // Each button is reset to the template position, hidden and unsubscribed before it
                // returns to the pool. Otherwise a reused button would raise DecisionSelected
                // twice.
                choisButton.Y = _questChoiseButton.Y;
                choisButton.Visible = false;
                choisButton.Click -= OnDecisionClicked;
                _buttonsPool.ReleaseObject(choisButton);
            }
            _choisButtons.Clear();
        }
    }
}
