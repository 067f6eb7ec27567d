/*
 * A vertical context menu built from pooled rows that are cloned from a template row bound as
 * "line_btn". SetMenuItems recycles the active rows, fills one row per item and sizes every row to
 * the widest one. ShowItems then stacks the rows: items that are not negative come first, then the
 * template row as a toggle, then the negative items. Negative items are shown only while the menu
 * is expanded, or when no other items exist. Init must run before SetMenuItems, because it reads
 * the start position and row height from the template; subclasses place the menu through
 * CorrectPosition and react to clicks through OnRowClicked.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using ViewModel.Utils;
using System.Collections.Generic;
using FlashView.Utils;

namespace FlashView.Controls
{
	internal class BaseContextMenu : Control 
	{
        /// <summary>
        /// Running Y of the next free slot during layout; after ShowItems it holds the bottom edge
        /// of the last placed row.
        /// </summary>
        private float _currentPosY;
        /// <summary>
        /// The factory clones the template and subscribes OnRowClicked once per created row, so a
        /// row reused from the pool keeps exactly that one subscription.
        /// </summary>
        private readonly ObjectPool<ContextMenuRow> _rowsPool;

        /// <summary>
        /// Serves as the clone source for every row and also as the in-menu toggle between the two
        /// groups; clicking it flips whether negative items are shown.
        /// </summary>
        [Bind("line_btn")]
        private readonly ContextMenuRow _negativSeparator = new ContextMenuRow();
        /// <summary>
        /// Frame whose height and width are recomputed to enclose the laid-out rows.
        /// </summary>
        [Bind("frame")]
        protected readonly Control Back = new Control();

	    public BaseContextMenu()
            {
                _rowsPool = new ObjectPool<ContextMenuRow>(() =>
                    {
                        var newRow = DisplayObject.Instantiate<ContextMenuRow>(_negativSeparator);
                        newRow.RowClicked += OnRowClicked;
                        return newRow;
                    });
            }

			protected override void Init()
			{
	            base.Init();

                // Giving the template a description makes it measurable; its label is what shows
                // when it appears as the toggle row.
                _negativSeparator.SetRowDescription(new ContextMenuItem("..."));
                // Offsets and height are captured from the template's designed placement, so they
                // define the margins and row pitch for every later layout.
                _startRowX = (int)_negativSeparator.X;
                _currentPosY = _startRowY = _negativSeparator.Y;
                _rowHeight = _negativSeparator.Height;
                Visible = false;
                _negativSeparator.Visible = false;
                // Only the template's click toggles; pooled rows report through OnRowClicked
                // instead.
                _negativSeparator.RowClicked += OnNegativeShowingChanged;
			}

            public virtual void SetMenuItems(List<ContextMenuItem> menuItems, System.Action closeContextAction)
            {
                // A null list leaves the current rows and callback untouched.
                if (menuItems == null)
                {
                    return;
                }

                CloseContextAction = closeContextAction;
                // Released rows are parked at the top and hidden so a later reuse does not flash
                // at a stale position.
                _rowsPool.ClearAllActiveItems(row =>
                {
                    row.Y = _startRowY;
                    row.Visible = false;
                });

                // Tracks the widest row; for row widths 80 and 120 the menu width becomes 120.
                _maxWidth = 0;
                foreach (ContextMenuItem item in menuItems)
                {
                    ContextMenuRow row = _rowsPool.GetNew();
                    row.SetRowDescription(item);
                    row.Y = _startRowY;
                    // Rows stay hidden until ShowItems decides their slot and visibility.
                    row.Visible = false;
                    if (_maxWidth < row.Width)
                    {
                        _maxWidth = (int)row.Width;
                    }
                }

                CorrectMenuWidth(_maxWidth);

                // Each new item list starts collapsed, with negative items hidden when other items
                // exist.
                ShowItems(false);
            }

            /// <summary>
            /// Example with start Y 5 and row height 20, two ordinary items and one negative item,
            /// collapsed: rows at 5 and 25, toggle at 45, negative row hidden at 5, frame height 65
            /// + 5 = 70; expanded, the negative row goes to 65 and the frame height becomes 90.
            /// With no ordinary items the toggle stays hidden and the negative rows are always
            /// shown.
            /// </summary>
            private void ShowItems(bool showNegative)
            {
                _isNegativeShowing = showNegative;
                _negativSeparator.Visible = false;
                _negativSeparator.Y = _startRowY;
                _currentPosY = _startRowY;
                foreach(var item in _rowsPool.ActiveItems.Where(i => !i.IsNegative) )
                {
                    item.Visible = true;
                    item.Y = _currentPosY;
                    _currentPosY += _rowHeight;
                }

                var isPositiveExists = _rowsPool.ActiveItems.Count(i => !i.IsNegative) > 0;
                _negativSeparator.Visible = _rowsPool.ActiveItems.Any(i => i.IsNegative) && isPositiveExists;
                 if(_rowsPool.ActiveItems.Any(i => i.IsNegative) && isPositiveExists)
                 {
                     _negativSeparator.Y = _currentPosY;
                     _currentPosY += _rowHeight;
                 }
                foreach (var item in _rowsPool.ActiveItems.Where(i => i.IsNegative))
                {
                    item.Y = showNegative || !isPositiveExists ? _currentPosY : _startRowY;
                    item.Visible = showNegative || !isPositiveExists;
                    if (showNegative || !isPositiveExists)
                    {
                        _currentPosY += _rowHeight;
                    }
                }

                // Adding the start Y again gives a bottom margin equal to the top margin.
                Back.Height = _currentPosY + _startRowY;

                UpdateLocalBounds();
                // Runs after the bounds update so that subclasses position the menu using its
                // final size.
                CorrectPosition();
            }

            protected virtual void OnRowClicked()
            {
            }

            protected virtual void CorrectPosition()
            {
            }

            /// <summary>
            /// Subclasses set this in Init, before any SetMenuItems, since CorrectMenuWidth reads
            /// it for every row.
            /// </summary>
            protected bool IsNeedToCentrateRows;
            /// <summary>
            /// Callback stored by SetMenuItems for subclasses to invoke when the menu closes; it
            /// may be null.
            /// </summary>
            protected Action CloseContextAction;
            private float _startRowX;
            private float _startRowY;
            private float _rowHeight;
            private int _maxWidth;
            private bool _isNegativeShowing;

            protected virtual void CorrectMenuWidth(int newWidth)
            {
                foreach (ContextMenuRow row in _rowsPool.ActiveItems)
                {
                    row.SetWidth(newWidth);
                    row.UpdateLocalBounds();
                    row.CentrateRaw(IsNeedToCentrateRows);
                }
                _negativSeparator.SetWidth(newWidth);
                _negativSeparator.UpdateLocalBounds();
                _negativSeparator.CentrateRaw(IsNeedToCentrateRows);

                // The frame keeps the template's left offset as a margin on both sides, e.g. 120 +
                // 2 * 4 = 128.
                Back.Width = newWidth + 2 * _startRowX;
            }

	    private void OnNegativeShowingChanged()
	    {
	        ShowItems(!_isNegativeShowing);
	    }
	}
}
