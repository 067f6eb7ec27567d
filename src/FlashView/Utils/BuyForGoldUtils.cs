/*
 * Extension helpers that guard a gold purchase and route the player to top-up options, each
 * dispatching its dialogs through the given dispatcher with Important priority.
 * AskGoldConfirmation first compares the price with the lord's gold. On a shortage it opens a
 * refill dialog; otherwise it shows a yes/no dialog or runs okAction directly, depending on the
 * lord's confirmation setting.
 */
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using FlashView.Events;
using FlashView.Controls;
using FlashView.Windows;
using FlashView.Windows.DialogStates;

namespace FlashView.Utils
{
    using System;
    using UnityEngine;

    internal static class BuyForGoldUtils
    {
        public static void AskGoldConfirmation(this IForceEventDispathcer forceEventDispatcher, LordViewModel lord, EventsViewModel events, string text, int price, Action okAction)
        {
            // Same check with no action on refusal.
            AskGoldConfirmation(forceEventDispatcher, lord, events, text, price, okAction, null);
        }

        public static void AskGoldConfirmation(this IForceEventDispathcer forceEventDispatcher, LordViewModel lord, EventsViewModel events, string text, int price, Action okAction, Action failAction)
        {
            // A price equal to the balance passes. On a shortage neither okAction nor failAction
            // is run here, because only the refill dialog is shown.
            if (price > lord.Resources.Gold)
            {
                forceEventDispatcher.ForceDispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(price, lord, events, forceEventDispatcher), FlashView.WindowManager.WindowPriority.Important));
                return;
            }

            // When no confirmation is needed, okAction runs synchronously inside this call.
            if (lord.IsNeedToShowBuyConfirmation)
            {
                forceEventDispatcher.ForceDispatchEvent(new ShowDialogEvent(new YesNoDialogState(text, okAction, failAction), FlashView.WindowManager.WindowPriority.Important));
            }
            else
            {
                okAction();
            }
        }

        /// <summary>
        /// Top-up routes in order: the Steam gold event, then the Garreza gold event, then the
        /// lord's PayUrl in the system browser. Only the first route whose event is not hidden is
        /// used.
        /// </summary>
        public static void RefillBalance(this IForceEventDispathcer forceEventDispatcher, LordViewModel lord, EventsViewModel events)
        {
            if (!events.BuySteamGoldEvent.Hidden)
            {
                forceEventDispatcher.ForceDispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, (w) => w.Prepare(events.BuySteamGoldEvent)));
            }
            else if (!events.BuyGarrezaGoldEvent.Hidden)
            {
                forceEventDispatcher.ForceDispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, (w) => w.Prepare(events.BuyGarrezaGoldEvent)));
            }
            else
            {
                Application.OpenURL(lord.PayUrl);
            }
        }

        public static void ShowNotEnoughGarrezaPointsDialog(this IForceEventDispathcer forceEventDispatcher, LordViewModel lord)
        {
            // Only dispatches the dialog; nothing else changes.
            forceEventDispatcher.ForceDispatchEvent(new ShowDialogEvent(new NotEnoughGarrezaPointsDialogState(lord), FlashView.WindowManager.WindowPriority.Important));
        }
    }
}
