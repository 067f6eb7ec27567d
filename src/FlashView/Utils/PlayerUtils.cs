/*
 * Builds a player's context menu and decides whether the player may be invited to the lord's party
 * or to its enemy side. FillContextMenu rebuilds the menu with actions that dispatch events
 * through the given dispatcher. It uses CanInvite and CanInviteToEnemy to decide which invite
 * entries appear. GetAsText maps a player status to its localized tooltip text.
 */
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.PlayersIvents;
using CydeRa;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Utils
{
	public static class PlayerUtils
	{
		public static string GetAsText(this PlayerStatus status)
		{
			switch (status)
			{
				// None and Offline share one text; any status not listed yields an empty string.
				case PlayerStatus.None:
				case PlayerStatus.Offline:
					return UILocalization.TextResources.TooltipFriendNotInGame;

				case PlayerStatus.InCastle:
					return UILocalization.TextResources.TooltipFriendInCastle;

				case PlayerStatus.InBattle:
					return UILocalization.TextResources.TooltipFriendInBattle;

				case PlayerStatus.Slave:
					return UILocalization.TextResources.TooltipFriendInTraining;

				case PlayerStatus.Dragon:
					return UILocalization.TextResources.TooltipFriendOnDragonRide;

				case PlayerStatus.WebConnection:
					return UILocalization.TextResources.TooltipFriendLoadingStatus;

				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Rebuilds the menu from scratch. Order: message, party invites, friend or favourite
		/// entry, then ignore. A null friends or ignore model skips its entries (a null friends
		/// model the invites too); the invite checks still dereference party.
		/// </summary>
		public static void FillContextMenu(this Player player, List<ContextMenuItem> menu, FriendsViewModel friends, LordViewModel lord, IgnoredPlayersViewModel ignoredPlayers, PartyViewModel party, FlashView.Controls.IForceEventDispathcer dispathcer)
		{
			menu.Clear();

			menu.Add(new ContextMenuItem(() => dispathcer.ForceDispatchEvent(new StartWriteToPersonEvent(player)), UILocalization.TextResources.ContextMenuPrivateMessage));
			if (CanInvite(player, friends, lord, party))
			{
				menu.Add(new ContextMenuItem(() => dispathcer.ForceDispatchEvent(new InviteToPartyEvent(player)), UILocalization.TextResources.ContextMenuAddInGroup));
			}

			// The enemy invite is also hidden when the lord's configuration disables enemy
			// portraits, even if the player qualifies.
			if (CanInviteToEnemy(player, friends, party, lord) && !lord.LordConfig.IsEnemyPortaitsDisabled)
			{
				menu.Add(new ContextMenuItem(() => dispathcer.ForceDispatchEvent(new InviteToEnemyPartyEvent(player)), UILocalization.TextResources.ContextMenu_AddToEnemyGroup));
			}

			if (friends != null)
			{
				// Friends are matched by UserId. A player who is not a friend gets an
				// add-to-friends entry, sent by nickname, instead of the favourite entries.
				Friend friend = friends.FirstOrDefault(x => x.UserId == player.UserId);
				if (friend != null)
				{
					if (friend.IsFavorite)
					{
						Action action = () => dispathcer.ForceDispatchEvent(new RemoveFromFavoriteEvent(friend));
						menu.Add(new ContextMenuItem(action, UILocalization.TextResources.ContextMenuRemoveFromFavorite, true));
					}
					else
					{
						Action action = () => dispathcer.ForceDispatchEvent(new AddToFavoriteEvent(friend));
						menu.Add(new ContextMenuItem(action, UILocalization.TextResources.ContextMenuAddToFavorite));
					}
				}
				else
				{
					Action action = () => dispathcer.ForceDispatchEvent(new RequestFriendshipEvent(player.NickName));
					menu.Add(new ContextMenuItem(action, UILocalization.TextResources.ContextMenuAddToFriends));
				}
			}
			else
			{
				CLI.Warning("Not set Friends in GuildMemberPanelItem");
			}

			if (ignoredPlayers != null)
			{
				if (ignoredPlayers.Any(p => p.UserId == player.UserId))
				{
					Action action = () =>
					{
						// The ignored entry is looked up again when the action runs, so if it is
						// gone by then, nothing is dispatched.
						IgnoredPlayer ignoredPlayer = ignoredPlayers.FirstOrDefault(p => p.UserId == player.UserId);
						if (ignoredPlayer != null)
							dispathcer.ForceDispatchEvent(new RemoveIgnorEvent(ignoredPlayer));
					};
					menu.Add(new ContextMenuItem(action, UILocalization.TextResources.ContextMenuUnIgnoreUser));
				}
				else
				{
					// Ignoring is requested by IrcId and nickname, while the ignored check above
					// matches on UserId.
					menu.Add(new ContextMenuItem(() => dispathcer.ForceDispatchEvent(new IgnorePlayerByIrcIdEvent(player.IrcId, player.NickName)), UILocalization.TextResources.ContextMenuIgnoreUser, true));
				}
			}
		}

		static bool IsPlayerPending(Friend friend)
		{
			// A friend entry counts as pending while its party status is Invitation or Delivering.
			return friend.PartyStatus == PlayerPartyStatus.Invitation || friend.PartyStatus == PlayerPartyStatus.Delivering;
		}

		public static bool CanInvite(this Player friend, FriendsViewModel friends, LordViewModel lord, PartyViewModel party)
		{
			if (friend == null || friends == null)
			{
				return false;
			}

			// All of these must hold: invites are allowed, the player is online, the fraction
			// matches unless tournament mode is on, the player is not already in the party, the
			// status is InCastle or WebConnection, and no pending friend entry has the same
			// UserId.
			return friends.CanInviteToParty &&
			       friend.IsOnline &&
			       (friend.Fraction == lord.Fraction || lord.LordConfig.IsTournamentMode) &&
			       party.All(p => p.Player.UserId != friend.UserId) &&
				   (friend.Status == PlayerStatus.InCastle || friend.Status == PlayerStatus.WebConnection) &&
			       !friends.Any(f => IsPlayerPending(f) && (f.UserId == friend.UserId));
		}

		public static bool CanInviteToEnemy(this Player friend, FriendsViewModel friends, PartyViewModel party, LordViewModel lord)
		{
			if (friend == null || friends == null)
			{
				return false;
			}

			// Outside tournament mode, any friend with Delivering status blocks the invite if that
			// friend is of another fraction or is this player. In tournament mode, only a pending
			// entry for this player blocks it.
			bool result = friends.CanInviteToEnemyParty &&
			              friend.IsOnline &&
			              party.All(p => p.Player.UserId != friend.UserId) &&
						  (friend.Status == PlayerStatus.InCastle || friend.Status == PlayerStatus.WebConnection) &&
			              !friends.Any(
				              f =>
					              (!lord.LordConfig.IsTournamentMode && (f.PartyStatus == PlayerPartyStatus.Delivering) && ((f.Fraction != friend.Fraction) || (f.UserId == friend.UserId)))
									  || (lord.LordConfig.IsTournamentMode && IsPlayerPending(f) && (f.UserId == friend.UserId)));

			// When the party has members, an owner and existing enemies, the candidate must match
			// the first enemy's fraction; otherwise the result becomes false.
			if (result && (party.Count > 0) && (party.Owner != null) && party.OwnerEnemies.Any() && (party.OwnerEnemies.First().Player.Fraction != friend.Fraction))
			{
				result = false;
			}

			return result;
		}
	}
}
