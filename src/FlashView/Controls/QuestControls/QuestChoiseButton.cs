/*
 * A quest answer button that shows a Decision's text and grows its background to fit the wrapped
 * text.
 */
using Flash;
using Flash.Controls;
using ViewModel.Entities.Quests;
using UnityEngine;

namespace FlashView.Controls.QuestControls
{
	internal class QuestChoiseButton : Control
	{
		[Bind("back")] 
		private readonly Button _btnBack = new Button();

		[Bind("text")]
		private readonly TextField _txtChoise = new TextField();

		private float _textOffset;
		private Decision _decision;

		public QuestChoiseButton() { }

		public Decision Decision
		{
			get { return _decision; }
			private set { _decision = value; }
		}

		public float BackHeight
		{
			get { return _btnBack.Height; }
		}

		protected override void Init()
		{
			base.Init();
			_txtChoise.AutoHeight = true;
			_txtChoise.MultiLine = true;
			// The text's starting Y is reused as padding above and below it when the background is
			// sized.
			_textOffset = _txtChoise.Y;
			_txtChoise.MouseEnabled = false;
		}

		public void SetQuestionData(Decision decision)
		{
			// A null decision leaves the previous text and Decision unchanged.
			if (decision == null)
			{
				return;
			}
			Decision = decision;
			_txtChoise.Text = decision.Text;
			_txtChoise.UpdateLocalBounds();
			// Example: text height 40 and offset 8 give a background 56 high.
			_btnBack.Height = _txtChoise.Height + _textOffset * 2;
			UpdateLocalBounds();
			_txtChoise.MouseEnabled = false;
		}
	}
}
