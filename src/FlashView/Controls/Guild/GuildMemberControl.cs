/*
 * Draws one row of the guild members table for a single GuildMember: rank icon and tooltip, name,
 * level, online status, best and average hero ratings, best hero class icon and invested
 * resources. Assigning GuildMember redraws the whole row. SetCurrentTime refreshes only the
 * status, which for offline members shows the time since logout and greys the row. Hovering fades
 * a glow in or out and shows the player options button for the lord's own row or when ImOwner is
 * set. ForseHighlight keeps the glow on through mouse-out, a right click raises ContextMenu, and
 * the options button raises PlayerOptionsClick.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Utils;
using EventHelper = Flash.Utils.EventHelper;
using UILocalization;
using ViewModel.Entities.Guild;
using ViewModel.Entities;

namespace FlashView.Controls.Guild
{
	class GuildMemberControl : Control, IForceEventDispathcer
	{
		/// <summary>
		/// The glow fade time is used both for showing and for hiding; OVER_ALPHA is the glow's
		/// alpha while highlighted.
		/// </summary>
		private const float DURATION = 0.2f;
		private const float OVER_ALPHA = 1.0f;

		/// <summary>
		/// Frame numbers in the rank icon clip, whose field constraint requires three frames.
		/// </summary>
		private enum RankIconFrame
		{
			Master = 1,
			Officer = 2,
			Newbie = 3
		}

		[Bind("rankIcon"), FramesCountConstraint(3)]
		private readonly SystemTooltipControl _rank = new SystemTooltipControl();
		[Bind("name")]
		private readonly TrimmedTooltipText _name = new TrimmedTooltipText();
		[Bind("level")]
		private readonly TextField _level = new TextField();
		[Bind("status")]
		private readonly TextField _status = new TextField();
		[Bind("maxRating")]
		private readonly TextField _maxHeroRating = new TextField();
        [Bind("classIcon")]
        private readonly FrameImageBox _classIcon = new FrameImageBox();
		[Bind("acticity")]
		private readonly TextField _invested = new TextField();
		[Bind("glow")]
		private readonly MovieClip _glow = new MovieClip();
		[Bind("averageRating")]
		private readonly TextField _average = new TextField();
		[Bind("playerOptions_btn")]
		private readonly Button _playerOptions = new Button();
		private readonly AnimationContext _animationContext = new AnimationContext();
		/// <summary>
		/// Reference time for the offline text; GetOfflineText subtracts the member's logout time
		/// from it.
		/// </summary>
		private int _currentTime;
		private GuildMember _guildMember;
		private bool _forseHightlight;

		public event Action<GuildMemberControl> ContextMenu;
		public event Action<GuildMemberControl> PlayerOptionsClick;

		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		public GuildMember GuildMember
		{
			get { return _guildMember; }
			// Setting a member redraws the row at once, so it must not be null: UpdateVisual reads
			// its rank and player directly.
			set
			{
				_guildMember = value;
				UpdateVisual();
			}
		}

		/// <summary>
		/// Compared with the member's UserId to decide whether the options button may appear.
		/// </summary>
		public long LordId { get; set; }
		public bool ImOwner { get; set; }

		public void SetCurrentTime(int currentTime)
		{
			_currentTime = currentTime;
			UpdateOnlineStatus();
		}

		public void UpdateVisual()
		{
			// A rank other than these three leaves the icon frame and tooltip as they were.
			switch (_guildMember.Rank)
			{
				case GuildRank.Master:
					_rank.GotoAndStop((int) RankIconFrame.Master);
					_rank.TooltipText = TextResources.GuildWnd_MasterRankTooltip;
					break;
				case GuildRank.Officer:
					_rank.GotoAndStop((int) RankIconFrame.Officer);
					_rank.TooltipText = TextResources.GuildWnd_OfficerRankTooltip;
					break;
				case GuildRank.NewBie:
					_rank.GotoAndStop((int) RankIconFrame.Newbie);
					_rank.TooltipText = TextResources.GuildWnd_NewbieRankTooltip;
					break;
			}

			_name.Text = _guildMember.Player.ShortNickName;
			_level.Text = _guildMember.Player.Level.ToString();
			UpdateOnlineStatus();

			// Ratings are floored before display, so 153.7 shows 153.
			_maxHeroRating.Text = ((int) Math.Floor(_guildMember.BestHeroRaitingToday)).ToString();
			_classIcon.Image = _guildMember.BestHeroClassIcon;
			// The class icon is hidden when the member has no best hero icon name.
			_classIcon.Visible = !String.IsNullOrEmpty(_guildMember.BestHeroClassIcon);
			_classIcon.TooltipText = _guildMember.BestHeroClassName;

			_average.Text = ((int) Math.Floor(_guildMember.AveragePeriodRaiting)).ToString();
			_invested.Text = FormattingUtils.GetCostFormattedText(_guildMember.InvestedResources);

			// Re-applies the hover state, so a row redrawn under the cursor keeps its glow and
			// options button.
			AnimateSelection(IsMouseOver());
		}

		private void UpdateOnlineStatus()
		{
			// Offline and Undefined grey the row (filters on) and show a logout-based text. Every
			// other status shows the row normally with the status name.
			if (_guildMember.Player.Status == PlayerStatus.Offline || _guildMember.Player.Status == PlayerStatus.Undefined)
			{
				EnableFilters = EnableColorTransform = true;
				_status.Text = GetOfflineText(_guildMember, _currentTime);
			}
			else
			{
				EnableFilters = EnableColorTransform = false;
				_status.Text = _guildMember.Player.Status.GetAsText();
			}
		}

		#region Overrides of MovieClip

		protected override void Init()
		{
			base.Init();
			// The row starts without glow and without the options button until hovered.
			_glow.Alpha = 0.0f;
			_playerOptions.Visible = false;
			_playerOptions.Click += (s, e) => EventHelper.Invoke(PlayerOptionsClick, this);
			
			_name.TrimOverflow = true;
			_name.TrimOverflowLength = 3;
		}

		#endregion

		protected override void OnMouseClick(MouseEvent args)
		{
			base.OnMouseClick(args);
			if (args.Button == MouseButton.Right)
			{
				EventHelper.Invoke(ContextMenu, this);
			}
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			AnimateSelection(true);
		}
		
		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			// A forced highlight keeps the glow when the cursor leaves.
			if (!_forseHightlight)
				AnimateSelection(false);
		}
		
		private void AnimateSelection(bool show)
		{
			float desireAlpha = show ? OVER_ALPHA : 0.0f;
			// The fade starts from the glow's current alpha, so reversing mid-fade continues from
			// where it is rather than jumping.
			GeneralAnimations.Fade(_glow, DURATION, _glow.Alpha, desireAlpha, null, _animationContext);
			// Options appear only with the highlight, and only for the lord's own row or when
			// ImOwner is set.
			_playerOptions.Visible = show && (GuildMember.Player.UserId == LordId || ImOwner);
		}

		private string GetOfflineText(GuildMember member, int currentTime)
		{
			if (member == null)
			{
				return string.Empty;
			}

			// Seconds since logout: a current time of 1000 and a logout at 940 give 60, and a
			// logout later than the current time is clamped to 0.
			int secondsAgo = currentTime - member.Player.LastLogoutTime;
			if (secondsAgo < 0)
			{
				secondsAgo = 0;
			}

			// With no time elapsed, the plain status text is shown instead of a duration.
			return (secondsAgo == 0)
			       	? _guildMember.Player.Status.GetAsText()
			       	: TimeFormat.ConvertSecondsToStopedTime(TimeSpan.FromSeconds(secondsAgo), true);
		}

		public void ForseHighlight(bool show)
		{
			// Recorded before animating so that a later mouse-out respects it.
			_forseHightlight = show;
			AnimateSelection(show);
		}
	}
}
