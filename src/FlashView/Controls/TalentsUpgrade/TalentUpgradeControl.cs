/*
 * Shows a talent's icon next to a star count; setting Talent to null clears the icon, and
 * StarsCount prints the plain number.
 */
using Flash;
using Flash.Controls;
using ViewModel.Entities;

namespace FlashView.Controls.TalentsUpgrade
{
	internal class TalentUpgradeControl : Control
	{
		[Bind("icon")]
		private readonly ImageBox _icoTalent = new ImageBox();
		[Bind("count")]
		private readonly TextField _txtCount = new TextField();

		private Talent _talent;

		private int _starsCount;
		public TalentUpgradeControl()
		{
		}

		public Talent Talent
		{
			get
			{
				return _talent;
			}
			set
			{
				_talent = value;
				_icoTalent.Image = _talent != null ? _talent.Image : null;
			}
		}

		public int StarsCount
		{
			get
			{
				return _starsCount;
			}
			set
			{
				_starsCount = value;
				_txtCount.Text = _starsCount.ToString();
			}
		}
	}
}
