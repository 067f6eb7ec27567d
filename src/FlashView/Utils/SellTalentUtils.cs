/*
 * Asks the dispatcher to delete a list of talents. It first shows an error dialog for a talent of
 * rarity None, or a yes/no confirmation when one is required.
 */
using FlashView.Controls;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using System;
using System.Collections.Generic;
using ViewModel.Entities;
using System.Linq;

namespace FlashView.Utils
{
	static class SellTalentUtils
	{
		static void SendDropOutsideEvent(IForceEventDispathcer eventDispathcer, List<Talent> talents)
		{
			eventDispathcer.ForceDispatchEvent(new DeleteTalentsEvents(talents));
		}

		public static void DeleteTalents(List<Talent> talents, IForceEventDispathcer eventDispathcer, bool needConfirmationOnLower)
		{
			if (talents == null || talents.Count == 0)
				return;

			// Only the first talent is checked, so the rarity, name and cost used below all come
			// from it.
			var talent = talents.First();

			if (talent == null)
				return;

			if (talent.Rarity == TalentRarity.None)
			{
				eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.TalentDropFromLibraryClassTalentError), WindowPriority.Important));
				return;
			}

			// Confirmation is shown when the caller asks for it or the rarity is Epic or above in
			// enum order; otherwise the deletion is dispatched immediately.
			if (needConfirmationOnLower || talent.Rarity >= TalentRarity.Epic)
			{
				string message;
				// The total in the multiple-talent message is the first talent's cost times the
				// count, so a cost of 20 with 3 talents gives 60.
				if (talents.Count > 1)
					message = string.Format(UILocalization.TextResources.TalentDropFromLibraryConfirmMultipileText, talents.Count, talent.Name, talent.Cost * talents.Count);
				else
					message = string.Format(UILocalization.TextResources.TalentDropFromLibraryConfirmText, talent.Name, talent.Cost);

				Action yesAction = () =>
				{
					SendDropOutsideEvent(eventDispathcer, talents);
				};
				eventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(message, yesAction), WindowPriority.Important));
			}
			else
			{
				SendDropOutsideEvent(eventDispathcer, talents);
			}
		}
	}
}
