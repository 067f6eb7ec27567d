/*
 * A dropdown picker that lists friends who can be invited, filtered by a typed name prefix, and
 * dispatches an invite event for the one chosen. Show clears the input and builds the list, and
 * each real text change rebuilds it through ShowFriends, which takes rows from a pool, stacks them
 * and resizes the frame. Arrow keys and mouse hover share _currentSelectionPosition, and
 * UpdateCheckedState mirrors it on the rows. Enter, a row click, Escape or a click outside all end
 * in Hide. SetModels must run before Show, since filtering reads all four view models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.Chat;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using FlashView.Utils;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using Unity.Components.SoundsManager;
using UILocalization;
using UnityEngine;
using TextAlignment = Flash.TextAlignment;
using ViewModel.Entities;
using FlashView.Windows.DialogStates;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls
{
	internal class PartyBox : SystemTooltipControl
	{
		/// <summary>
		/// The frame is sized for at least this many rows, even when fewer friends match (see
		/// UpdateBack).
		/// </summary>
		private const int MIN_NUM_OF_FRIENDS = 5;

		/// <summary>
		/// GetSortedFriends checks Count &gt; MAX only after adding, so the list stops at MAX + 1
		/// entries, i.e. 11.
		/// </summary>
		private const int MAX_NUM_OF_FRIENDS = 10;

		[Bind("inputText")]
		private readonly InputTextControl _inputTextBox = new InputTextControl();

		[Bind("hintText")]
		private readonly TextField _tooltipText = new TextField();

		[Bind("frame")]
		private readonly Control _back = new Control();

		[Bind("row_btn")]
		private readonly ComboBoxRow<Friend> _rowBtn = new ComboBoxRow<Friend>();

		[Bind("noFriendsOnline_txt")]
		private readonly TextField _noFriendsOnline = new TextField();

		/// <summary>
		/// Gap from the template row's bottom to the frame's bottom, measured once and kept when
		/// the frame is resized.
		/// </summary>
		private float _endOffset;
		/// <summary>
		/// Set by this control's own mouse over/out overrides, so a stage click inside the box does
		/// not close it.
		/// </summary>
		private bool _isMouseOver;
		private ObjectPool<ComboBoxRow<Friend>> _rows;

		private string _currentFilterText;

		/// <summary>
		/// Index into _rows.ActiveItems of the highlighted row; -1 means no selection.
		/// </summary>
		private int _currentSelectionPosition = -1;

		private FriendsViewModel _friendsViewModel;
		private PartyViewModel _partyViewModel;
		private LordViewModel _lordViewModel;
		private GuildViewModel _guildViewModel;

		public PartyBox()
		{
		}

		public bool IsEnemy { get; set; }

		protected override void Init()
		{
			base.Init();
			// Read before any resize. Example: frame 200, row Y 40, row height 30 gives 130.
			_endOffset = _back.Height - _rowBtn.Y - _rowBtn.Height;
			// The bound row is only a template; the rows shown are pooled clones of it.
			_rowBtn.Visible = false;
			_rows = new ObjectPool<ComboBoxRow<Friend>>(
				() =>
					{
						// AutoCheck is off so that only UpdateCheckedState decides which row is
						// checked.
						var item = Instantiate(_rowBtn);
						item.AutoCheck = false;
						return item;
					});

			_inputTextBox.TextFieldType = TextFieldType.Input;
			_inputTextBox.Align = TextAlignment.MiddleLeft;
			_inputTextBox.MultiLine = _inputTextBox.MultilineText = false;
			_inputTextBox.CarriageColor = Color.white;

			_inputTextBox.GetEventEnd += OnTextChanged;
			_inputTextBox.DownKeyPressed += OnDownKeyPressed;
			_inputTextBox.UpKeyPressed += OnUpKeyPressed;
			_inputTextBox.EnterPress += OnEnterPressed;
			_inputTextBox.GetEvent += (o, e) => e.StopImmediatePropagation();
			_inputTextBox.EscPressed += Hide;
			// Clicking the frame gives focus back to the input, so typing and arrow keys keep
			// working.
			_back.Click += (s, e) => Stage.Focus = _inputTextBox;
			_inputTextBox.UpdateLocalBounds();
			_tooltipText.Text = TextResources.MatchMakingWidget_EnterNameTooltip;
			_tooltipText.MouseEnabled = false;
			_tooltipText.TextColor = Color.gray;
			_noFriendsOnline.Visible = false;
			_noFriendsOnline.Text = TextResources.MatchMakingWidget_NoFriendsAvailible;
		}

		/// <summary>
		/// Can run twice (OnStageClick also removes the handler); removing a handler that is not
		/// subscribed is harmless for C# events.
		/// </summary>
		private void Hide()
		{
			Visible = false;
			Stage.MouseDown -= OnStageClick;
			Stage.Focus = null;
		}

		public void Show()
		{
			// A repeated Show while open keeps the current filter and rows.
			if (Visible)
			{
				return;
			}

			Visible = true;

			Stage.Focus = _inputTextBox;
			_inputTextBox.Text = string.Empty;
			_currentFilterText = string.Empty;
			_tooltipText.Visible = true;
			ShowFriends();

			Stage.MouseDown += OnStageClick;
		}

		public void SetModels(FriendsViewModel friendsViewModel, PartyViewModel partyViewModel, LordViewModel lordViewModel, GuildViewModel guildViewModel)
		{
			_friendsViewModel = friendsViewModel;
			_partyViewModel = partyViewModel;
			_lordViewModel = lordViewModel;
			_guildViewModel = guildViewModel;
		}

		private void OnTextChanged()
		{
			_tooltipText.Visible = string.IsNullOrEmpty(_inputTextBox.Text);

			// Skips rebuilding when the text has not really changed, which would also drop the
			// selection.
			if (_currentFilterText == _inputTextBox.Text)
			{
				return;
			}

			_currentFilterText = _inputTextBox.Text;
			ShowFriends();
		}

		private void OnUpKeyPressed()
		{
			// With no selection (-1) or at the top row, Up does nothing.
			if (_currentSelectionPosition <= 0)
			{
				return;
			}

			_currentSelectionPosition--;
			DispatchEvent(new VisibilityTooltipEvent(false, this));
			UpdateCheckedState();
		}

		private void OnDownKeyPressed()
		{
			// With 3 rows the index stops at 2; with no rows the limit is -1, so Down is ignored.
			if (_currentSelectionPosition >= _rows.ActiveItems.Count() - 1)
			{
				return;
			}

			_currentSelectionPosition++;
			DispatchEvent(new VisibilityTooltipEvent(false, this));
			UpdateCheckedState();
		}

		private void UpdateCheckedState()
		{
			// Every row is reset to unchecked and frame 1 first, so at most one row ends up
			// checked.
			_rows.ActiveItems.ToList().ForEach(x =>
				{
					x.Checked = false;
					x.GotoAndStop(1);
				});

			if (!IsValidSelectionPosition())
			{
				return;
			}
			
			var selectedItem = _rows.ActiveItems.ElementAt(_currentSelectionPosition);
			
			if (selectedItem != null)
			{
				selectedItem.Checked = true;
			}
		}

		private bool IsInOurGuild(Friend friend)
		{
			if (_guildViewModel.Members.Count == 0)
			{
				return false;
			}

			return _guildViewModel.Members.Any(x => Equals(x.Player.UserId, friend.UserId));
		}

		/// <summary>
		/// An empty filter matches everyone; otherwise the nickname must start with it, ignoring
		/// case, e.g. "ar" matches "Arthur".
		/// </summary>
		private bool IsNameStartsWithInputText(Friend friend)
		{
			if (!string.IsNullOrEmpty(_currentFilterText))
			{
				return friend.ShortNickName.StartsWith(_currentFilterText, StringComparison.OrdinalIgnoreCase);
			}

			return true;
		}

		private bool CanInvite(Friend friend)
		{
			return IsEnemy ? friend.CanInviteToEnemy(_friendsViewModel, _partyViewModel, _lordViewModel) : friend.CanInvite(_friendsViewModel, _lordViewModel, _partyViewModel);
		}

		/// <summary>
		/// Orders matches in three passes, favourites, then guild members, then everyone else,
		/// skipping those already added; the lord's own id is filtered out.
		/// </summary>
		private List<Friend> GetSortedFriends()
		{
			var sortedFriends = new List<Friend>();

			var friends = _friendsViewModel.Where(
				friend => IsNameStartsWithInputText(friend) && CanInvite(friend) && friend.UserId != _lordViewModel.UserId).ToList();

			foreach (var friend in friends.Where(friend => friend.IsFavorite))
			{
				sortedFriends.Add(friend);

				if (sortedFriends.Count > MAX_NUM_OF_FRIENDS)
				{
					return sortedFriends;
				}
			}

			foreach (var ourGuildMember in friends.Where(friend => IsInOurGuild(friend)))
			{
				if (!sortedFriends.Contains(ourGuildMember))
				{
					sortedFriends.Add(ourGuildMember);
				}

				if (sortedFriends.Count > MAX_NUM_OF_FRIENDS)
				{
					return sortedFriends;
				}
			}

			foreach (var friend in friends)
			{
				if (!sortedFriends.Contains(friend))
				{
					sortedFriends.Add(friend);
				}

				if (sortedFriends.Count > MAX_NUM_OF_FRIENDS)
				{
					return sortedFriends;
				}
			}

			return sortedFriends;
		}

		private void ShowFriends()
		{
			ClearAllItems();
			// Rebuilding invalidates row indices, so the selection is cleared.
			_currentSelectionPosition = -1;
			var currY = _rowBtn.Y;
			var sortedFriends = GetSortedFriends();

			// ClearAllItems hides this text again on the next rebuild.
			if (sortedFriends.Count == 0)
			{
				_noFriendsOnline.Visible = true;
			}

			foreach (var friend in sortedFriends)
			{
				var row = _rows.GetNew();
				row.RowID = friend;
				row.Text = friend.ShortNickName;
				row.Y = currY;
				row.Visible = true;
				row.TooltipPosition = TooltipPosition.CentrateVerticle;

				currY += _rowBtn.Height;
				// These handlers are removed in ClearAllItems when the row returns to the pool, so
				// reused rows do not pile up subscriptions.
				row.Click += OnRowClick;
				row.MouseOver += OnRowMouseOver;
				row.MouseOut += OnRowMouseOut;
			}

			UpdateBack();
		}

		private void UpdateBack()
		{
			// Example: 2 rows still size for 5; 8 rows size for 8.
			var tmpActiveItemsCount = _rows.ActiveItemsCount < MIN_NUM_OF_FRIENDS ? MIN_NUM_OF_FRIENDS : _rows.ActiveItemsCount;
			// Example: row Y 40, row height 30, 5 rows and end offset 130 give 40 + 150 + 130 =
			// 320.
			_back.Height = _rowBtn.Y + (tmpActiveItemsCount * _rowBtn.Height) + _endOffset;
			UpdateLocalBounds();
		}

		private void OnRowClick(object sender, MouseEvent e)
		{
			var row = sender as ComboBoxRow<Friend>;

			if (row == null)
			{
				return;
			}

			InviteToParty(row.RowID);
		}

		private void InviteToParty(Friend friend)
		{
			if (!IsEnemy)
			{
				DispatchEvent(new InviteToPartyEvent(friend));
			}
			else
			{
				DispatchEvent(new InviteToEnemyPartyEvent(friend));				
			}
			Hide();
		}

		private void ClearAllItems()
		{
			// Each released row gets its position, visibility, handlers and check state reset
			// before it is reused.
			_rows.ClearAllActiveItems(row =>
				{
					row.Y = 0;
					row.Visible = false;
					row.Click -= OnRowClick;
					row.MouseOver -= OnRowMouseOver;
					row.MouseOut -= OnRowMouseOut;
					row.Checked = false;
				});

			_noFriendsOnline.Visible = false;
		}

		private void OnRowMouseOut(object sender, MouseEvent e)
		{
			// Leaving any row drops the highlight, including one set with the keyboard.
			_currentSelectionPosition = -1;
			UpdateCheckedState();
		}

		private void OnRowMouseOver(object sender, MouseEvent e)
		{
			var row = sender as ComboBoxRow<Friend>;

			if (row == null)
			{
				return;
			}

			// Finds the hovered row's index by reference; if there is no match, the old index
			// stays.
			for (var i = 0; i < _rows.ActiveItemsCount; i++)
			{
				if (ReferenceEquals(row, _rows.ActiveItems.ElementAt(i)))
				{
					_currentSelectionPosition = i;
				}
			}

			UpdateCheckedState();
		}

		private void OnEnterPressed()
		{
			// A case-insensitive exact nickname match among the listed rows wins over the
			// highlighted row.
			var itemWithInstantLeftInput = _rows.ActiveItems.FirstOrDefault(
				row => row.RowID.ShortNickName.Equals(_currentFilterText, StringComparison.OrdinalIgnoreCase));

			if (itemWithInstantLeftInput != null && itemWithInstantLeftInput.RowID != null)
			{
				InviteToParty(itemWithInstantLeftInput.RowID);
				SoundsManager.Sound.PlayUI("Click");
				return;	
			}
			
			
			// With no exact match and no valid highlight, the box closes and a dialog reports the
			// typed name as not found.
			if (!IsValidSelectionPosition() || _rows.ActiveItems.ElementAt(_currentSelectionPosition).RowID == null)
			{
				Hide();

				var txt = string.Format(TextResources.PlayerNotFound, _currentFilterText);
				DispatchEvent(new ShowDialogEvent(new OkDialogState(txt), WindowManager.WindowPriority.Important));

				return;
			}

			InviteToParty(_rows.ActiveItems.ElementAt(_currentSelectionPosition).RowID);
			SoundsManager.Sound.PlayUI("Click");
		}

		private bool IsValidSelectionPosition()
		{
			return _currentSelectionPosition >= 0 && _currentSelectionPosition < _rows.ActiveItemsCount;
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			_isMouseOver = true;
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			_isMouseOver = false;
		}

		private void OnStageClick(object sender, MouseEvent e)
		{
			if (_isMouseOver)
			{
				return;
			}

			Stage.MouseDown -= OnStageClick;
			Hide();
		}
	}
}
