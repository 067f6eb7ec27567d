/*
 * Handles dragging a talent out of the guild bank. Dropping on the library is gated by a check
 * that writes its reason to the context's Error, then asks for confirmation before dispatching
 * TakeFromBankTalentEvent. The unsoulbind, guild-trash and upgrade targets pass the talent
 * straight to the service their context carries.
 */
using System;
using System.Collections.Generic;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using FlashView.Events.Guild;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.DragNDrop
{

	internal class GuildBankDragObject : DragObject
	{
		private readonly Talent _talent;

		/// <summary>
		/// Fixed at construction, so the take check uses the count from when the drag object was
		/// created, not a live value.
		/// </summary>
		private readonly int _transactionLeft;

		public GuildBankDragObject(Talent talent, int transactionLeft, IDragIcon icon)
			: base(icon)
		{
			_talent = talent;
			_transactionLeft = transactionLeft;
			SetDropBehavior<LibraryDropContext>(CanBeDroppedToLibrary, DropToLibrary);
			SetDropBehavior(delegate(UnsoulBoundDropContext c)
			{
				c.Unsoulbounder.UnsoulboundTalent(_talent);
			});
            SetDropBehavior(delegate(GuildTalentsTrashDropContext c)
			{
				// Wraps the single talent in a new list because the deleter takes a list.
				c.Deleter.DeleteTalents(new List<Talent>() {talent}, false);
			});
			SetDropBehavior(delegate(UpgradetalentDropContext c)
			{
				c.TalentUpgrader.UpgradeTalent(talent, true);
			});
		}
		

		private void DropToLibrary(LibraryDropContext dropContext)
		{
			IForceEventDispathcer eventDispathcer = dropContext.EventDispathcer;
			Action action = delegate
			{
				eventDispathcer.ForceDispatchEvent(new TakeFromBankTalentEvent(_talent));
			};
			ConditionalExecutor conditionalExecutor = new ConditionalExecutor(action);
			conditionalExecutor.AddCondition(delegate(Action<bool> reportResult)
			{
				eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(string.Format(UILocalization.TextResources.GuildWindow_AreYouSureWantToTakeTalent, _talent.Name), reportResult)));
			});
			conditionalExecutor.Execute();
		}

		private bool CanBeDroppedToLibrary(LibraryDropContext dropContext)
		{
			// Library fullness is checked before the transaction count, so a full library reports
			// that error even when no takes remain.
			if (dropContext.Library.IsLibraryFull)
			{
				dropContext.Error = UILocalization.TextResources.LibraryFullErrorText;
				return false;
			}
			if (_transactionLeft <= 0)
			{
				dropContext.Error = string.Format(UILocalization.TextResources.GuildWindow_CantTakeMoreFromBank, _talent.Name);
				return false;
			}
			return true;
		}

		private bool DeleteTalents(IForceEventDispathcer eventDispathcer, bool needConfirmation)
		{
			return false;
		}
	}
}
