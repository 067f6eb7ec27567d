/*
 * A right-aligned, single-line statistic label with an optional star that marks important
 * statistics and carries a tooltip; the star sits just left of the rendered text.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	public class StatisticTextWithBitmap : Control
	{
		[Bind("txt")]
		private readonly TextField _txtStatName = new TextField();
		[Bind("star_mc")]
		private readonly SystemTooltipControl _star = new SystemTooltipControl();
		private bool _isImportant;

		public StatisticTextWithBitmap()
		{
		}

		public TextField TextField
		{
			get
			{
				return _txtStatName;
			}
		}

		public bool IsImportant
		{
			get
			{
				return _isImportant;
			}
			set
			{
				_isImportant = value;
				_star.Visible = value;
			}
		}

		protected override void Init()
		{
			base.Init();
			_star.Visible = false;
			_txtStatName.MultiLine = false;
			_txtStatName.Align = TextAlignment.MiddleRight;
			_star.TooltipText = UILocalization.TextResources.StatisticWindowImportantStatTooltip;
			FontStorage.FontsDataWasReseted += UpdateStarPosition;
		}

		public void Text(string value)
		{
			_txtStatName.Text = value;
			UpdateStarPosition();
		}

		private void UpdateStarPosition()
		{
			// The field's right edge minus the rendered text width gives where the text starts,
			// and the star goes its own width plus 6 units further left. This is recomputed on
			// each Text call and on font data reset, because the rendered width depends on both.
			_star.X = _txtStatName.X + _txtStatName.Width - _txtStatName.TextFieldViewData.Width - _star.Width - 6;
		}
	}
}
