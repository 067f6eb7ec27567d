/*
 * Asks the player to accept or decline a matchmaking offer under a countdown, with an optional map
 * icon and tooltip. Show fills the text and opens the window at alarm priority. It also starts the
 * timer, hooks the timer label to render updates and moves the dialog to its parent's top child
 * index. Accept, decline, the close button and the public Close all end in Close(bool). That
 * method stops the timer, unhooks the label and raises AcceptResult, which is true only for
 * accept.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using CydeRa.NameMaps;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Events;
using FlashView.Utils;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using Logger = CydeRa.CLI;

namespace FlashView.Windows
{
	internal class MatchMakingAcceptDialog:GameScreenWindow, ITopMostWindow
	{
		public MatchMakingAcceptDialog()
		{
			_btnAccept.Click += OnAccept;
			_btnCancel.Click += OnCancel;
			_btnClose.Click += OnCancel;
		}

		/// <summary>
		/// Raised on every close; the argument is true only when the accept button was used.
		/// </summary>
		public event Action<bool> AcceptResult;

		[Bind("close")]
		private readonly Button _btnClose = new Button();
		[Bind("text")]
		private readonly TextField _txtMessage = new TextField();

		[Bind("matchmakingTimer_txt")]
		private readonly TextField _timerText = new TextField();

		[Bind("accept_btn")]
		private readonly TextButton _btnAccept = new TextButton();

		[Bind("cancel_btn")]
		private readonly TextButton _btnCancel = new TextButton();

		[Bind("eliteHero_mc")]
		private readonly MatchMakingMapIcon _guardIcon = new MatchMakingMapIcon();

		[Bind("title")]
		private readonly TextField _title = new TextField();

		protected override void Init()
		{
			base.Init();
			_btnAccept.Text = UILocalization.TextResources.MatchMakingAccept;
			_btnCancel.Text = UILocalization.TextResources.MatchMakingDecline;
			_btnAccept.ClickSound = "Click";
			_btnCancel.ClickSound = "Click";
			_txtMessage.Align = TextAlignment.MiddleCenter;
		}

		public float YOffSet { private get; set; }

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			X = (width - Width) / 2;
			// The dialog is centred and shifted up by half of YOffSet. Unlike the other windows
			// here, Y is not clamped at zero.
			Y = (height - YOffSet - Height) / 2;
		}

		private readonly ReversedUITimer _timer = new ReversedUITimer();

		public void Show(string text, float seconds, bool acceptEnabled, Map map = null)
		{
			_guardIcon.Visible = map != null;
			if(map != null)
			{
				_guardIcon.Image = map.Icon;
				_guardIcon.TooltipText = map.Tooltip;
			}
			Logger.Debug("Show MatchMakingAcceptDialog " + text);
			_txtMessage.Text = text;
			_btnAccept.Enabled = acceptEnabled;
			_title.Text = UILocalization.TextResources.MatchmakingAcceptDialogTitleNormal;
			DispatchEvent(new WindowEvent<MatchMakingAcceptDialog>(WindowActionType.Open) { WindowPriority = WindowManager.WindowPriority.ALARM });
			// Fractional seconds are truncated, so 9.8 gives a 9-second countdown.
			_timer.StartValue = new TimeSpan(0, 0, (int)seconds);
			_timer.StartTimer();
			// This handler is removed again in Close(bool).
			_timerText.Render += OnRenderTimer;

			// Moving the dialog to the last child index draws it above its siblings. This requires
			// the dialog to already have a Parent.
			Parent.SetChildIndex(this, Parent.NumChildren - 1);
		}

		public override void Close()
		{
			// Closing through the base path counts as a decline.
			Close(false);
		}

		private void Close(bool success)
		{
			base.Close();
			_timer.StopTimer();
			_timerText.Render -= OnRenderTimer;
			EventHelper.Invoke(AcceptResult, success);
		}

		private void OnAccept(object sender, MouseEvent e)
		{
			Close(true);
		}

		private void OnCancel(object sender, MouseEvent e)
		{
			Close(false);
		}

		private void OnRenderTimer(object sender, Event e)
		{
			// The label is refreshed from the timer on each render of the field.
			_timerText.Text = _timer.FormattedTime;
		}

	}

	/// <summary>
	/// A tooltip control whose Image property reads and writes the bound img box.
	/// </summary>
	class MatchMakingMapIcon : SystemTooltipControl
	{
		public MatchMakingMapIcon()
		{
		}

		public string Image
		{
			get { return Icon.Image;  }
			set { Icon.Image = value; }
		}

		[Bind("img")]
		protected readonly ImageBox Icon = new ImageBox();
	}

}
