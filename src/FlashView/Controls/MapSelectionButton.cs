/*
 * A map-picker toggle button that shows a map's icon, name and optional first-win badge, and plays
 * a looping selection glow while checked. Init must run before SetMap or Checked is used, because
 * it wraps the label for enable/disable colouring, finds the glow clip and wires the badge's hover
 * events. SetMap fills the icon, label, badge and badge tooltip text in one call. Hovering the
 * button or the badge sets its own flag, and UpdateTooltip reads both flags to decide which
 * tooltip text to send.
 */
using Flash;
using Flash.Controls;
using ViewModel.Entities;

namespace FlashView.Controls
{
	internal class MapSelectionButton : ImageSelectionButton
	{
		/// <summary>
		/// Child name looked up at runtime; if the clip has no child with this name the glow is
		/// skipped everywhere.
		/// </summary>
		private const string Glow = "selection_mc";

		[Bind("label_txt")]
		private readonly TextField _txtLabel = new TextField();

		[Bind("noMapImg_mc")]
		private readonly Control _imgNoMap = new Control();

		[Bind("firstWin")]
		private readonly ImageBox _firstWin = new ImageBox();
		private Control _selectionGlow;
		private bool _isOverFirstWinMouse;
		private bool _isOver;
		private string _firstWinTooltipText;
		private TextColorDisable _setText;


		public string DefaultLabel { get; set; }

		protected override void Init()
		{
			base.Init();
			_setText = new TextColorDisable(_txtLabel);
			// A failed cast or a missing child leaves the glow null, and Checked then only updates
			// the base state.
			_selectionGlow = GetChildByName(Glow) as Control;
			if (_selectionGlow != null)
			{
				_selectionGlow.GotoAndStop(1);
			}
			// The badge has to take mouse input itself so its hover can show a separate tooltip.
			_firstWin.MouseEnabled = true;
			_firstWin.MouseChildren = true;
			_firstWin.MouseOver += OnFirstWinMouseOver;
			_firstWin.MouseOut += OnFirstWinMouseOut;
		}

		public override bool Checked
		{
			get { return base.Checked; }
			set
			{
				base.Checked = value;
				if (_selectionGlow == null)
				{
					return;
				}
				// Checking restarts the glow from frame 1 together with its nested clips;
				// unchecking halts both in place.
				if (value)
				{
					_selectionGlow.GotoAndPlay(1);
					_selectionGlow.PlayChildren();
				}
				else
				{
					_selectionGlow.Stop();
					_selectionGlow.StopChildren();
				}
			}
		}

		/// <summary>
		/// A null map hides the icon and shows the no-map placeholder; the previous Image is left
		/// as it was.
		/// </summary>
		private void SetMapImage(Map map)
		{
			Icon.Visible = map != null;
			_imgNoMap.Visible = map == null;
			if (map == null)
			{
				return;
			}
			Image = map.Icon;
		}

		public void SetMap(Map currentMap)
		{
			SetMapImage(currentMap);
			// With a null map the label falls back to DefaultLabel, the badge is hidden and its
			// tooltip text is cleared.
			_txtLabel.Text = currentMap == null ? DefaultLabel : currentMap.Name;
			_firstWin.Visible = currentMap != null && currentMap.IsFirstWinAvaliable;
			_firstWin.Image = currentMap != null ? currentMap.FirstWinIcon : string.Empty;
			_firstWinTooltipText = currentMap != null ? currentMap.FirstWinTooltip : string.Empty;
		}

		private void OnFirstWinMouseOver(object sender, MouseEvent e)
		{
			_isOverFirstWinMouse = true;
			UpdateTooltip();
		}

		private void OnFirstWinMouseOut(object sender, MouseEvent e)
		{
			_isOverFirstWinMouse = false;
			UpdateTooltip();
		}

		private void UpdateTooltip()
		{
			// The badge tooltip takes precedence over the button's own TooltipText; an empty badge
			// text falls through to the button check.
			if (_isOverFirstWinMouse && !string.IsNullOrEmpty(_firstWinTooltipText))
			{
				DispatchEvent(new SystemTooltipFillEvent(_firstWinTooltipText));
				DispatchEvent(new VisibilityTooltipEvent(true, this, TooltipPosition.Default));
				return;
			}
			if ( _isOver && !string.IsNullOrEmpty(TooltipText))
			{
				DispatchEvent(new SystemTooltipFillEvent(TooltipText));
				DispatchEvent(new VisibilityTooltipEvent(true, this, TooltipPosition.Default));
			}
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			_isOver = true;
			UpdateTooltip();
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			_isOver = false;
			UpdateTooltip();
		}

		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			set
			{
				base.Enabled = value;
				// Enabled also drives the label's enabled colouring.
				_setText.Enable(value);
			}
		}
	}
}
