/*
 * Adapts the shared talent context controller to the guild bank. Talents held in the bank are
 * refused for upgrade and unsoulbound, with a message asking to move them to the library first.
 * Deleting goes through a guild-specific delete state, and DeleteTalents first checks that the
 * lord's own member entry is GuildMaster or Officer, showing a dialog otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Flash.Controls;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using UI.FlashView.Windows;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
	internal class GuildTalentContextController : TalentContextController, ITalentDeleter
	{

		private readonly GuildViewModel _guild;
		private readonly GuildBank _bank;
		public GuildTalentContextController(IEventListener guildBankPanel, ICursorDescriptorFabric cursorDescriptorFabric,
			ToggleButton btnTalentUpgrade, ToggleButton btnUnsoulBound, ToggleButton btnDeleteTalents,
			EventsViewModel marketingEvents, LordViewModel lord, LibraryViewModel libraryView, GuildViewModel guild)
			: base(guildBankPanel, cursorDescriptorFabric, btnTalentUpgrade, btnUnsoulBound, btnDeleteTalents, 
				marketingEvents, lord, libraryView)
		{
			_guild = guild;
			// The bank is taken once from the guild and used for every Contains check.
			_bank = guild.GuildBank;
		}

		protected override TalentPanelState GetDeleteTalentState(ToggleButton button, ICursorDescriptorFabric cursorDescriptorFabric)
		{
			// This controller is passed to the delete state together with a small delete cursor.
			return new GuildDeleteTalentsState(button, cursorDescriptorFabric.Create(CursorType.DeleteSmall), this);
		}

		protected override string GetUnsoulboundError(Talent talent)
		{
			string errorMsg = string.Empty;
			// Bank talents get a bank-specific message, and any other talent uses the base rule.
			errorMsg = _bank.Contains(talent) ? UILocalization.TextResources.GuildBankMoveTalentToLibraryForUnsoulbound : base.GetUnsoulboundError(talent);
			return errorMsg;
		}

		protected override void DoUpgrade(Talent talent)
		{
			// Upgrading a bank talent stops with an OK dialog. Otherwise the upgrade window opens
			// with GuildManageWindow as its type argument and the talent set.
			if (_bank.Contains(talent))
			{
				EventListener.ForceDispatchEvent(new ShowDialogEvent(
					new OkDialogState(UILocalization.TextResources.GuildBankMoveTalentToLibraryForUpgrade),
					WindowManager.WindowPriority.Important));
				return;
			}

			EventListener.ForceDispatchEvent<WindowEvent>(new WindowEvent<TalentUpgradeWindow>(WindowActionType.Open,
				typeof (GuildManageWindow),
				w => w.SetTalentToUpgrade(talent)));
		}

		public void DeleteTalents(List<Talent> talents, bool needMessageBox)
		{
			// True only if the lord's own entry has rank GuildMaster or Officer; other members'
			// ranks do not count, and with no entry for the lord the dialog is shown.
			var hasMasters = _guild.Members.Any(m => m.Player.UserId == Lord.UserId 
				&& (m.Rank == GuildRank.GuildMaster || m.Rank == GuildRank.Officer));

			if (!hasMasters)
			{
				EventListener.ForceDispatchEvent(new ShowDialogEvent(
					new OkDialogState(UILocalization.TextResources.GuildBankOnlyMastersCanReturnTalents),
					WindowManager.WindowPriority.Important));
				return;
			}
		}
	}
}
