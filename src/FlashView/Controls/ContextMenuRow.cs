/*
 * A single menu row that displays a ContextMenuItem and follows its Changed event to refresh text,
 * colour, action and the negative flag. Hovering over an enabled row shows its highlight line, and
 * a mouse press on it runs the item's action and then raises RowClicked. A disabled row is greyed
 * out and ignores both. Width and text alignment are set by the owning menu through SetWidth and
 * CentrateRaw.
 */
using System;
using Flash;
using Flash.Controls;
using UnityEngine;

namespace FlashView.Controls
{
	internal class ContextMenuRow : Control
	{
        [Bind("txt")]
        private readonly TextField _textField = new TextField();
        [Bind("backLine")]
        private readonly Control _back = new Control();
        [Bind("clickLine")]
        private readonly MovieClip _clickLine = new MovieClip();
	    private Action _clickAction;
        /// <summary>
        /// Designed text X, restored when rows are not centred.
        /// </summary>
        private float _startTextPosition;
        private ContextMenuItem _curDescription;
        private bool _enabled;
        /// <summary>
        /// Captured in Init so that enabling an item after it was greyed restores the designed
        /// colour.
        /// </summary>
        private Color _initialColor;
        public event Action RowClicked;
        public bool IsNegative { get; private set; }
        public ContextMenuRow()
            {
            }


            

	    protected override void Init()
	    {
	        base.Init();

            _startTextPosition = _textField.X;
            _textField.AutoWidth = true;
            _textField.MultiLine = false;
            _back.Visible = false;
            // Forwarding lets the hit area drive the same enabled check and highlight as the row.
            _clickLine.MouseOver += (s, e) => OnMouseOver(e);
            _clickLine.MouseOut += (s, e) => OnMouseOut(e);
            _initialColor = _textField.TextColor;
	    }

            public void SetRowDescription(ContextMenuItem description)
            {
                // Detaching from the previous item matters for pooled rows, otherwise an old
                // item's changes would overwrite the new text.
                if (_curDescription != null)
                {
                    _curDescription.Changed -= DescriptionChanged;
                }
                _curDescription = description;
                // The description must not be null, since it is subscribed and read immediately.
                _curDescription.Changed += DescriptionChanged;
                DescriptionChanged();
                // The row is made visible here, but BaseContextMenu hides it again until ShowItems
                // places it.
                Visible = true;
                UpdateLocalBounds();
            }

            private void DescriptionChanged()
            {
                _textField.Text = _curDescription.ItemName;
                _textField.UpdateLocalBounds();
                // Widths first fit the text; the menu later widens all rows to one width via
                // SetWidth.
                _back.Width = _clickLine.Width = _textField.Width;
                _clickAction = _curDescription.ItemAction;
                _enabled = _curDescription.Enabled;
                _textField.TextColor = _curDescription.Enabled ? _initialColor : Color.grey;
                IsNegative = _curDescription.IsNegative;
            }

            protected override void OnMouseDown(MouseEvent args)
            {
                if (!_enabled)
                {
                    return;
                }
                base.OnMouseDown(args);
                // The highlight is cleared before the action runs, so it does not persist if the
                // menu hides.
                _back.Visible = false;
                if (_clickAction != null)
                {
                    // The item's action runs before RowClicked, so the menu hides only after the
                    // action has executed.
                    _clickAction();
                }
                ViewModel.Utils.EventHelper.Invoke(RowClicked);
            }

            public void SetWidth(float value)
            {
                // Unchanged widths are skipped to avoid resizing both child controls again.
                if (_back.Width == value)
                {
                    return;
                }
                _back.Width = _clickLine.Width = value;
            }

            protected override void OnMouseOver(MouseEvent args)
            {
                if (!_enabled)
                {
                    return;
                }
                _back.Visible = true;
                base.OnMouseOver(args);
            }

            protected override void OnMouseOut(MouseEvent args)
            {
                _back.Visible = false;
                base.OnMouseOut(args);
            }

            public void CentrateRaw(bool isNeedToCentrateRows)
            {
                _textField.UpdateLocalBounds();
                // Example: a back width of 120 and a text width of 60 give X = (120 - 60) / 2 - 1
                // = 29.
                _textField.X = isNeedToCentrateRows ? (_back.Width - _textField.TextFieldViewData.Width) / 2 - 1 : _startTextPosition;
            }
        }
}
