/*
 * Label that shows a level number and only changes its text when the number differs.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls.QuestControls
{
    internal class QuestRewardLevelControl : Control
    {
        [Bind("level_txt")]
        private readonly TextField _text = new TextField();

        public void SetLevel(int level)
        {
            if (_text.Text == level.ToString())
                return;
            _text.Text = level.ToString();
        }
    }
}
