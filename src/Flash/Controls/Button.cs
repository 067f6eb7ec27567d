namespace Flash.Controls
{
	/// <summary>
	/// A push button. A button movie of three frames shows them as its states: 1 up, 2 under the
	/// pointer, 3 pressed. Right clicks count only when allowed; the wheel likewise. The whole of
	/// its bounds takes the pointer, as a button's face does.
	/// </summary>
	public class Button : SystemTooltipControl
	{
		private const int UpFrame = 1;
		private const int OverFrame = 2;
		private const int DownFrame = 3;

		private string _clickSound = "Click";
		private bool _isPressed;

		/// <summary>
		/// The interface sound a click plays; empty for none.
		/// </summary>
		public string ClickSound
		{
			get { return _clickSound; }
			set { _clickSound = value; }
		}

		public bool AllowRightClicks { get; set; }

		public bool AllowMouseWheel { get; set; }

		public override bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				base.Enabled = value;
				ShowState();
			}
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			ShowState();
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			_isPressed = false;
			base.OnMouseOut(args);
			ShowState();
		}

		protected override void OnMouseDown(MouseEvent args)
		{
			if (args.Button == MouseButton.Left)
			{
				_isPressed = true;
				ShowState();
			}
			base.OnMouseDown(args);
		}

		protected override void OnMouseUp(MouseEvent args)
		{
			if (args.Button == MouseButton.Left)
			{
				_isPressed = false;
				ShowState();
			}
			base.OnMouseUp(args);
		}

		protected override void OnMouseClick(MouseEvent args)
		{
			if (args.Button == MouseButton.Right && !AllowRightClicks)
			{
				return;
			}
			if (!string.IsNullOrEmpty(_clickSound))
			{
				Unity.Components.SoundsManager.Sound.PlayUI(_clickSound);
			}
			base.OnMouseClick(args);
		}

		protected override void OnMouseWheel(MouseEvent args)
		{
			if (AllowMouseWheel)
			{
				base.OnMouseWheel(args);
			}
		}

		internal override UnityEngine.Rect HitRect()
		{
			UnityEngine.Rect bounds = MouseBounds;
			if (bounds.width > 0f && bounds.height > 0f)
			{
				return bounds;
			}
			return OwnRect();
		}

		/// <summary>
		/// The state frame the button shows now.
		/// </summary>
		internal virtual int StateFrame()
		{
			if (!Enabled)
			{
				return UpFrame;
			}
			if (_isPressed && IsMouseOver())
			{
				return DownFrame;
			}
			return IsMouseOver() ? OverFrame : UpFrame;
		}

		internal void ShowState()
		{
			if (TotalFrames >= DownFrame)
			{
				GotoAndStop(StateFrame());
			}
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			Button button = source as Button;
			if (button != null)
			{
				_clickSound = button._clickSound;
				AllowRightClicks = button.AllowRightClicks;
				AllowMouseWheel = button.AllowMouseWheel;
			}
		}
	}
}
