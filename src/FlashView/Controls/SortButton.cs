/*
 * Toggle text button with an arrow clip that shows its sort order, where descending uses arrow
 * frame 5 and any other order frame 1. Init sizes and centres the arrow, hides it and applies the
 * default order.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	internal class SortButton : ToggleTextButton
	{
		private SortOrder _sortOrder;

		[Bind("arr")]
		private readonly MovieClip _arrow = new MovieClip();


		public SortButton(SortOrder defaultSortOrder)
		{
			DefaultSortOrder = defaultSortOrder;
		}

		public SortOrder DefaultSortOrder { get; private set; }

		public SortOrder SortOrder
		{
			get
			{
				return _sortOrder;
			}

			set
			{
				_sortOrder = value;
				_arrow.GotoAndStop(_sortOrder == SortOrder.Desc ? 5 : 1);
			}
		}

		public bool ShowArrow
		{
			get
			{
				return _arrow.Visible;
			}

			set
			{
				_arrow.Visible = value;
			}
		}

		protected override void Init()
		{
			base.Init();
			_arrow.MouseEnabled = _arrow.MouseChildren = false;
			_arrow.Width = 20;
			_arrow.Height = 16;
			// Centring offset divided by the horizontal scale; e.g. width 100, arrow 20 and scale
			// 2 give (100 - 20) / 2 / 2 = 20.
			_arrow.X = ((Width - _arrow.Width)/2)/Scale.x;
			ShowArrow = false;

			SortOrder = DefaultSortOrder;
		}
	}
}
