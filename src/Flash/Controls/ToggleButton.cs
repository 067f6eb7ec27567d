using System;

namespace Flash.Controls
{
	/// <summary>
	/// A button that stays pressed while checked. With AutoCheck a left click turns it over;
	/// without, only the code sets Checked.
	/// </summary>
	public class ToggleButton : Button
	{
		private const int CheckedFrame = 3;

		private bool _checked;
		private bool _autoCheck = true;

		public event EventHandler CheckedChanged;

		public virtual bool Checked
		{
			get { return _checked; }
			set
			{
				if (_checked == value)
				{
					return;
				}
				_checked = value;
				ShowState();
				OnCheckedChanged();
			}
		}

		public bool AutoCheck
		{
			get { return _autoCheck; }
			set { _autoCheck = value; }
		}

		protected virtual void OnCheckedChanged()
		{
			if (CheckedChanged != null)
			{
				CheckedChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// A left click checks or unchecks the button first, then raises Click.
		/// </summary>
		protected override void OnMouseClick(MouseEvent args)
		{
			if (args.Button == MouseButton.Left && ChecksOnClick)
			{
				CheckByClick();
			}
			base.OnMouseClick(args);
		}

		internal virtual bool ChecksOnClick
		{
			get { return _autoCheck; }
		}

		internal virtual void CheckByClick()
		{
			Checked = !Checked;
		}

		internal override int StateFrame()
		{
			return _checked ? CheckedFrame : base.StateFrame();
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			ToggleButton button = source as ToggleButton;
			if (button != null)
			{
				_checked = button._checked;
				_autoCheck = button._autoCheck;
			}
		}
	}
}
