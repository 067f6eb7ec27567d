/*
 * Shows a hero level in a text field and stores it only as that text.
 */
using System;
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	class HeroPanelLevel : Control
	{
		public HeroPanelLevel()
		{
			
		}

		[Bind("level_txt")]
		private readonly TextField _txtLevel = new TextField();

		protected override void Init()
		{
			base.Init();
		}

		public int Level
		{
			get
			{
				// Parses the text back, so text that is not a number makes Convert.ToInt32 throw.
				return Convert.ToInt32(_txtLevel.Text);
			}
			set
			{
				_txtLevel.Text = value.ToString();
			}
		}
	}
}
