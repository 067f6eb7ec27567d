/*
 * Shows one line of quest dialogue: an NPC portrait, the NPC's name and the phrase text inside a
 * frame that grows with the text. Init records how far the frame's bottom edge sits below the text
 * and the frame's starting height. SetPhrase uses both to resize the frame after filling the text,
 * never letting it shrink below the starting height. Clicks on the frame are passed on through
 * FrameClick, and GetControlHeight reports the frame's current height.
 */
using System;
using Flash;
using Flash.Controls;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
    internal class QuestPhraseControl : AnimatedQuestDialogControl
    {
        #region Инициализация объектов анимаций

        [Bind("icon")] private readonly ImageBox _imgPortret = new ImageBox();

        [Bind("frame")] private readonly Control _frame = new Control();

        [Bind("npcName")] private readonly TextField _txtName = new TextField();

        [Bind("text")] private readonly TextField _txtPhrase = new TextField();
        #endregion

        public event Action FrameClick;

        public bool IsRight;

        private float _bottomTextOffset;

        private float _startBackHeight;

        protected override void Init()
        {
            base.Init();

            _txtName.MouseEnabled = false;
            _txtPhrase.MouseEnabled = false;
            // Gap between the bottom of the text and the bottom of the frame, kept so SetPhrase
            // can keep the same margin. Example: frame Y 0, height 100, text Y 20, height 50 gives
            // 30.
            _bottomTextOffset = _frame.Y + _frame.Height - _txtPhrase.Y - _txtPhrase.Height;
            _startBackHeight = _frame.Height;
            // Turned on after both measurements are taken, so they use the layout height and later
            // text heights follow the content.
            _txtPhrase.AutoHeight = true;
            _frame.Click += OnFrameClick;
        }

        private void OnFrameClick(object sender, MouseEvent e)
        {
            Flash.Utils.EventHelper.Invoke(FrameClick);
        }

        public void SetPhrase(Phrase phrase)
        {
            // A null phrase leaves the previous portrait, name and text as they were.
            if (phrase == null)
                return;
            _imgPortret.Image = phrase.NPC.Icon;
            _txtName.Text = phrase.NPC.Name;
            _txtPhrase.Text = string.Empty;
            _txtPhrase.SetFormatedText(phrase.Text);
            // With the Init example (offset 30), text height 80 gives 20 + 80 + 30 - 0 = 130. Text
            // height 30 gives 80, which the next check raises back to 100.
            _frame.Height = _txtPhrase.Y + _txtPhrase.Height + _bottomTextOffset - _frame.Y;
            if (_frame.Height < _startBackHeight)
                _frame.Height = _startBackHeight;
            UpdateLocalBounds();
        }

        public override float GetControlHeight()
        {
            return _frame.Height;
        }
    }
}
