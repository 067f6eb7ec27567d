/*
 * Builds the guild window's main panel, which shows guild rating figures, member count, guild
 * level and an editable message of the day above a sortable members table. The constructor
 * subscribes to the guild view model so that OnGuildChanged, FillMemberCounter and the level label
 * follow model changes. Init fills labels and tooltips, wires the scroll bars and message
 * handlers, draws the current values once and applies the initial Status sort. Rank changes
 * reported by the table decide whether the message can be edited, and leaving the field sends an
 * edited message out as a SetMessageOfTheDayEvent. Sorting keeps one active column, whose arrow
 * shows the direction.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using UILocalization;
using UnityEngine;
using Event = Flash.Event;
using ViewModel;
using ViewModel.Entities.Guild;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;
using FlashView.Utils;

namespace FlashView.Controls.Guild
{
	class GuildMainPanel : Control, IForceEventDispathcer
	{
		private readonly GuildViewModel _guildViewModel;
		/// <summary>
		/// Assigned in the constructor because the table needs the guild, lord, friends,
		/// ignored-players and party view models.
		/// </summary>
		[Bind("guildMembers")]
		readonly GuildMembersTable _membersTable;
		[Bind("gRating_txt")]
		readonly TextField _raitingText = new TextField();
		[Bind("gRating")]
		readonly TextField _raitingValue = new TextField();
		[Bind("gToday_txt")]
		readonly TextField _raitingTodayText = new TextField();
		[Bind("gToday")]
		readonly TextField _raitingTodayValue = new TextField();
		[Bind("gRatingYesterday_txt")]
		readonly TextField _raitingYesterdayText = new TextField();
		[Bind("gRatingYesterday")]
		readonly TextField _raitingYesterdayValue = new TextField();
		[Bind("gWorld_txt")]
		readonly TextField _worldPlaceText = new TextField();
		[Bind("gWorld")]
		readonly TextField _worldPlaceValue = new TextField();
		[Bind("gPlayersCount_txt")]
		readonly TextField _playersCountText = new TextField();
		[Bind("gPlayersCount")]
		readonly TextField _playersCountValue = new TextField();
		[Bind("level_txt")]
		readonly TextField _guildLevel = new TextField();
		[Bind("levelValue")]
		readonly TextField _guildLevelValue = new TextField();
		/// <summary>
		/// Multiline so the message of the day can span several lines; it starts read-only, and
		/// only OnRankChanged makes it editable.
		/// </summary>
		[Bind("message_txt")]
		readonly Chat.InputTextControl _messageValue = new Chat.InputTextControl() { MultilineText = true };
		[Bind("msgScroll")]
		readonly ScrollBar _messageScroll = new ScrollBar();
		[Bind("guildAccept_btn")]
		readonly Button _acceptMessageBtn = new Button();
		[Bind("messageTitle_txt")]
		readonly TextField _messageOfTheDayTitle = new TextField();
		[Bind("RankIcon")]
		readonly MovieClip _rankIcon = new MovieClip();
		[Bind("sort_rank")]
		readonly SortButton _colRank = new SortButton(SortOrder.Descending);
		[Bind("sort_heroName")]
		readonly SortButton _colName = new SortButton(SortOrder.Ascending);
		[Bind("sort_level")]
		readonly SortButton _colLevel = new SortButton(SortOrder.Descending);
		[Bind("sort_status")]
		readonly SortButton _colStatus = new SortButton(SortOrder.Ascending);
		[Bind("sort_maxRating")]
		readonly SortButton _colMaxRating = new SortButton(SortOrder.Descending);
		[Bind("sort_averageRating")]
		readonly SortButton _colAvgRating = new SortButton(SortOrder.Descending);
		[Bind("sort_activity")]
		readonly SortButton _colInvestedRes = new SortButton(SortOrder.Descending);
		[Bind("scr")]
		readonly ScrollBar _scrollBar = new ScrollBar();
		
		/// <summary>
		/// Subscriptions made here keep the labels in step with later model changes, and Init draws
		/// the values already present.
		/// </summary>
		public GuildMainPanel(GuildViewModel guildViewModel, LordViewModel lord, IgnoredPlayersViewModel ignoredPlayers, FriendsViewModel friends, PartyViewModel party)
		{
			_guildViewModel = guildViewModel;
			_playersCountText = new TextField();
			_guildViewModel.Changed += OnGuildChanged;
			// Any change to the member list refreshes only the counter text.
			_guildViewModel.Members.ListChanged += (s, a) => FillMemberCounter();
			_membersTable = new GuildMembersTable(_guildViewModel, lord, friends, ignoredPlayers, party);
			// The level is shown one higher than stored, so Level 4 appears as 5.
			_guildViewModel.GuildExperienceInfo.Changed += () => _guildLevelValue.Text = (_guildViewModel.GuildExperienceInfo.Level + 1).ToString();
		}
#region Overrides of Control

		public event Action LeaveGuildRequest;
		public event Action<GuildRank> MyRankChanged;

		/// <summary>
		/// Explicit interface implementation that lets code holding an IForceEventDispathcer
		/// dispatch an event through this control.
		/// </summary>
		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		protected override void Init()
		{
			base.Init();
			_raitingText.Text = TextResources.GuildWnd_GuildRaiting;
			_raitingTodayText.Text = TextResources.GuildWnd_GuildRaitingToday;
			_raitingYesterdayText.Text = TextResources.GuildWnd_GuildRaitingYesterday;
			_worldPlaceText.Text = TextResources.GuildWnd_GuildRaitingWorld;
			_playersCountText.Text = TextResources.GuildWnd_PlayersCount;
			_messageOfTheDayTitle.Text = TextResources.GuildWnd_MessageTitle;

			SystemTooltipHelper.AddSystemTooltip(_raitingText, TextResources.GuildWnd_GuildRaitingTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_raitingValue, TextResources.GuildWnd_GuildRaitingTooltip, this);
			// The method itself is passed rather than a string, so the tooltip text can be built
			// from the model values when it is requested.
			SystemTooltipHelper.AddSystemTooltip(_raitingTodayText, GetTodayRaitingTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_raitingTodayValue, GetTodayRaitingTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_raitingYesterdayText, TextResources.GuildWnd_GuildRaitingYesterdayTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_raitingYesterdayValue, TextResources.GuildWnd_GuildRaitingYesterdayTooltip, this);
			Func<string> memberCounterTooltip = () => String.Format(TextResources.GuildWindow_AddNewMemberTooltip,
			                                                        _guildViewModel.TopPlayersCount);
			SystemTooltipHelper.AddSystemTooltip(_playersCountText, memberCounterTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_playersCountValue, memberCounterTooltip, this);

			// The rank icon takes no mouse input itself, for the icon or its children.
			_rankIcon.MouseEnabled = false;
			_rankIcon.MouseChildren = false;
			
			_guildLevel.Text = TextResources.GuildWnd_GuildLevel;
			_colName.Text = TextResources.GuildWnd_NameColumn;
			_colLevel.Text = TextResources.GuildWnd_LevelColumn;
			_colMaxRating.Text = TextResources.GuildWnd_MaxRaitingColumn;
			SystemTooltipHelper.AddSystemTooltip(_colMaxRating, TextResources.GuildWnd_MaxRaitingColumnTooltip, this);
			_colAvgRating.Text = TextResources.GuildWnd_AverageRaitingColumn;
			SystemTooltipHelper.AddSystemTooltip(_colAvgRating, TextResources.GuildWnd_AverageRaitingColumnTooltip, this);
			_colInvestedRes.Text = TextResources.GuildWnd_InvestedResourcesColumn;
			SystemTooltipHelper.AddSystemTooltip(_colInvestedRes, TextResources.GuildWnd_InvestedResourcesColumnTooltip, this);
			_colStatus.Text = TextResources.GuildWnd_StatusColumn;

			_acceptMessageBtn.TooltipText = TextResources.GuildWnd_AcceptMessageButtonTooltip;
			_acceptMessageBtn.Visible = false;

			_messageValue.EmptyText = TextResources.GuildWindow_EnterMessadgeOfTheDay;

			_scrollBar.ScrollableItem = _membersTable;
			// One scroll line is half the table's height, so a table 300 units high scrolls 150
			// per line.
			_scrollBar.LineHeight = (int)_membersTable.Height / 2;
			_messageScroll.ScrollableItem = _messageValue;
			// The line height is the field's height divided by its line count, measured before
			// AutoHeight is switched on so it reflects the laid-out size.
			_messageScroll.LineHeight = (int)(_messageValue.Height / _messageValue.LineCount);
			
			// Fills the value labels and the message once, since the Changed subscription only
			// reacts to later changes.
			OnGuildChanged();

			_membersTable.LeaveGuildRequest += () => EventHelper.Invoke(LeaveGuildRequest);
			// MinHeight is captured before AutoHeight is enabled, so the field can grow with its
			// text but is held at its laid-out height as a minimum.
			_messageValue.MinHeight = _messageValue.Height;
			_messageValue.AutoHeight = true;
			_messageValue.CarriageColor = Color.white;
			_messageValue.LostFocus += OnFocusLost;
			_messageValue.GetFocus += OnFocusRecieved;
			_messageValue.OnCarriagePositionChanged += OnCarriagePositionChanged;
			_messageValue.GetEvent += OnMessageEvent;
			// The field stays read-only until the table reports the local rank through
			// MyRankChanged.
			_messageValue.TextFieldType = TextFieldType.ReadOnly;

			_membersTable.MyRankChanged += OnRankChanged;

			_colRank.Click += (s, a) => SetSortStatus(GuildSortOrder.Rank, _colRank);
			_colName.Click += (s, a) => SetSortStatus(GuildSortOrder.Name, _colName);
			_colLevel.Click += (s, a) => SetSortStatus(GuildSortOrder.Level, _colLevel);
			_colMaxRating.Click += (s, a) => SetSortStatus(GuildSortOrder.Rating, _colMaxRating);
			_colAvgRating.Click += (s, a) => SetSortStatus(GuildSortOrder.MidRating, _colAvgRating);
			_colStatus.Click += (s, a) => SetSortStatus(GuildSortOrder.Status, _colStatus);
			_colInvestedRes.Click += (s, a) => SetSortStatus(GuildSortOrder.Invested, _colInvestedRes);
			// Applies the initial sort by status through the same path that a column click takes.
			SetSortStatus(GuildSortOrder.Status, _colStatus);
		}

		private void OnMessageEvent(object sender, Event e)
		{
			// Return key events stop here, so listeners further along do not receive them.
			if (e.UnityEvent.keyCode == KeyCode.Return)
			{
				e.StopImmediatePropagation();
			}
		}

       	private void OnCarriagePositionChanged(Vector2 position)
       	{
       		// Only while the field is editable, the caret's line, from y minus the caret height up
       		// to y, is scrolled into view.
       		if (_messageValue.TextFieldType == TextFieldType.Input)
				_messageScroll.ScrollToCoverFragment(position.y - _messageValue.CarriageHeight, position.y);
       	}

		private void OnFocusLost(object sender, EventArgs e)
		{
			_acceptMessageBtn.Visible = false;
			// The event goes out only when the text differs from the stored message, so focusing
			// and leaving without an edit sends nothing.
			if (_messageValue.Text != _guildViewModel.MessageOfTheDay)
				DispatchEvent(new Events.Guild.SetMessageOfTheDayEvent(_messageValue.Text));
			_messageScroll.ScrollToBegin();
		}
		
		private void OnFocusRecieved(object sender, EventArgs e)
		{
			// The accept button appears only for ranks that may edit; a read-only focus leaves it
			// hidden.
			if (_messageValue.TextFieldType == TextFieldType.Input)
				_acceptMessageBtn.Visible = true;
		}

		void OnRankChanged(GuildRank rank)
		{
			EventHelper.Invoke(MyRankChanged, rank);
			// A NewBie gets a read-only message, and any other rank can edit it.
			_messageValue.TextFieldType = rank == GuildRank.NewBie ? TextFieldType.ReadOnly : TextFieldType.Input;
		}

		private string GetTodayRaitingTooltip()
		{
			// The tooltip lists the two parts of today's figure, which OnGuildChanged adds
			// together for the label.
			return String.Format(TextResources.GuildWnd_GuildRaitingTodayTooltip, _guildViewModel.RaitingToday, _guildViewModel.ClanWarRaiting);
		}
		
		private void OnGuildChanged()
		{
			_raitingValue.Text = _guildViewModel.Raiting.ToString();
			// Today's value is the sum of regular and clan war rating, so 120 + 30 shows 150.
			_raitingTodayValue.Text = (_guildViewModel.RaitingToday + _guildViewModel.ClanWarRaiting).ToString();
			_raitingYesterdayValue.Text = _guildViewModel.RaitingYesterday.ToString();
			_worldPlaceValue.Text = _guildViewModel.Place.ToString();
			// Replaces the field's text with the stored message on every guild change.
			_messageValue.Text = _guildViewModel.MessageOfTheDay;
			FillMemberCounter();
		}

		private void FillMemberCounter()
		{
			// Shows current over maximum members, so 12 members of 20 reads "12/20".
			_playersCountValue.Text = _guildViewModel.Members.Count + "/" + _guildViewModel.MaxGuildSize;
		}

		#endregion

		public void OnWindowOpened()
		{
			// Forwards the window-open notification to the members table.
			_membersTable.OnWindowOpened();
		}
		
		private void SetSortStatus(GuildSortOrder sortOrder, SortButton button)
		{
			// Clicking the column that already shows its arrow flips the direction, so a second
			// click turns Ascending into Descending; any other column starts from its button's
			// DefaultSortOrder.
			if (button.ShowArrow)
				button.SortOrder = button.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			else
				button.SortOrder = button.DefaultSortOrder;
			// The table receives true for ascending and false for descending.
			_membersTable.OrderBy(sortOrder, button.SortOrder == SortOrder.Ascending);
			// Only the chosen column keeps its arrow, and the next call uses that arrow to
			// recognise the active column.
			_colRank.ShowArrow = sortOrder == GuildSortOrder.Rank;
			_colName.ShowArrow = sortOrder == GuildSortOrder.Name;
			_colLevel.ShowArrow = sortOrder == GuildSortOrder.Level;
			_colStatus.ShowArrow = sortOrder == GuildSortOrder.Status;
			_colMaxRating.ShowArrow = sortOrder == GuildSortOrder.Rating;
			_colAvgRating.ShowArrow = sortOrder == GuildSortOrder.MidRating;
			_colInvestedRes.ShowArrow = sortOrder == GuildSortOrder.Invested;
		}
	}
}
