/*
 * Checks in order whether the selected hero may enter a game on the selected map: team size,
 * talent set, hero force, whether the hero is busy in a building, energy, and finally a rank force
 * warning. Each check is registered on a ConditionalExecutor built around the start action. Each
 * check reports its outcome through the callback it receives. It reports at once when the check
 * passes, or after a dialog when it does not. Dialogs go out through the force event dispatcher at
 * important priority, so the answer can arrive later than the check itself.
 */
using System;
using System.Linq;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using FlashView.WindowManager;
using FlashView.Controls;

namespace FlashView.Utils
{
    internal class StartGameHelper
    {
        private readonly IForceEventDispathcer _forceEventDispathcer;
        private readonly PartyViewModel _party;
        private readonly HeroesViewModel _heroes;

        /// <summary>
        /// Holds the dispatcher, party and heroes models that the checks read each time a start is
        /// attempted.
        /// </summary>
        public StartGameHelper(IForceEventDispathcer forceEventDispathcer, PartyViewModel party, HeroesViewModel heroes)
        {
            _forceEventDispathcer = forceEventDispathcer;
            _party = party;
            _heroes = heroes;
        }

        /// <summary>
        /// Registers the checks on a new executor on every call and then runs it; startAction is
        /// handed to the executor and is not invoked directly here.
        /// </summary>
        public void TryStartGame(Hero selectedHero, Map selectedMap, bool playWithBots, bool isEnemyTeamVisible, Action startAction)
        {
            var conditionalExecutor = new ConditionalExecutor(startAction);
            conditionalExecutor.AddCondition(executeNextCondition =>
            {
                var partyMembersCount = _party.Count;

                // The party lists the player too and is empty when solo. The check passes when
                // that team reaches the map's MinTeamSize, or with no map.
                if (selectedMap != null && selectedMap.MinTeamSize > Math.Max(partyMembersCount, 1))
                {
                    // When the map has a fixed team size (MinTeamSize equal to TeamSize) the
                    // needed-size text is used. Otherwise the too-small text is used. Both formats
                    // receive TeamSize as {0} and MinTeamSize as {1}; for example, sizes 5 and 3
                    // fill "{0}" with 5 and "{1}" with 3.
                    var messageFormat = selectedMap.MinTeamSize == selectedMap.TeamSize
                        ? UILocalization.TextResources.MatchMakingWidget_NeededTeamSize
                        : UILocalization.TextResources.MatchMakingWidget_TeamIsTooSmall;

                    var message = string.Format(messageFormat, selectedMap.TeamSize, selectedMap.MinTeamSize);

                    // The callback is passed false only when the player dismisses the OK dialog,
                    // so this check stays pending while the dialog is open.
                    _forceEventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(message, () => executeNextCondition(false)), WindowPriority.Important));
                }
                else
                {
                    executeNextCondition(true);
                }
            });
            conditionalExecutor.AddCondition(executeNextCondition =>
                                             {
                                                 // An invalid talent set reports false after the OK
                                                 // dialog. There is no option to continue from here.
                                                 if (!selectedHero.TalentSet.IsValid)
                                                 {
                                                     _forceEventDispathcer.ForceDispatchEvent(new ShowDialogEvent(
                                                         new OkDialogState(UILocalization.TextResources.TalentSetCantAchiveLevelError,
                                                                           () => executeNextCondition(false)),
                                                                                                                      WindowPriority.Important));
                                                 }
                                                 else
                                                 {
                                                     executeNextCondition(true);
                                                 }
                                             });
            conditionalExecutor.AddCondition(executeNextCondition =>
            {
                // With no map selected the force requirement is skipped; otherwise a hero whose
                // Force is below RequiredHeroForce gets the OK dialog and the check reports false.
                if (selectedMap != null && selectedHero.Force < selectedMap.RequiredHeroForce)
                {
                    _forceEventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.MatchMakingWidget_NotEnoughtHeroForce,
                                                                                                   () => executeNextCondition(false)),
                                                             WindowPriority.Important));
                }
                else
                {
                    executeNextCondition(true);
                }
            });
            conditionalExecutor.AddCondition(executeNextCondition =>
                                             {
                                                 if (selectedHero.IsBusyInBuilding)
                                                 {
                                                     // A hero in a Tavern gets an OK dialog that is given
                                                     // no callback, so this branch never reports a
                                                     // result. For any other building the Yes/No dialog
                                                     // receives executeNextCondition itself, so the
                                                     // player's answer becomes the check's result.
                                                     _forceEventDispathcer.ForceDispatchEvent(
                                                         selectedHero.BusyInBuilding is Tavern ?
                                                            new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.StartGameWindowHeroIsInTavern)
                                                                                                , WindowPriority.Important)
                                                            : new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.ProductionPanelHeroRestWillBeStopped
                                                                                                        , executeNextCondition)
                                                                                                       , WindowPriority.Important));
                                                 }
                                                 else
                                                 {
                                                     executeNextCondition(true);
                                                 }
                                             });
            conditionalExecutor.AddCondition(executeNextCondition =>
            {
                // The energy threshold comes from the map's EnduranceGain, or from the heroes
                // model's per-session requirement when no map is chosen.
                float requiredEnergy = selectedMap != null ? selectedMap.EnduranceGain : _heroes.RequiredEnergyForSession;

                // A tired hero is asked through a Yes/No dialog whose answer is passed straight to
                // the callback, so answering yes lets the start continue.
                if (selectedHero.Energy < requiredEnergy)
                {
                    _forceEventDispathcer.ForceDispatchEvent(
                        new ShowDialogEvent(new YesNoDialogState(UILocalization.TextResources.HeroChoiceHeroIsTired
                                                                    , executeNextCondition)
                                                                   , WindowPriority.Important));
                }
                else
                {
                    executeNextCondition(true);
                }
            });
            conditionalExecutor.AddCondition(executeNextCondition =>
                                             {
                                                 // The rank check applies only to PvP maps where the
                                                 // party has no OwnerEnemies, and not when the map
                                                 // allows bots and the enemy team is visible. For
                                                 // example, a PvP map with no enemies,
                                                 // CanBePlayedWithBots true and isEnemyTeamVisible
                                                 // false gives true.
                                                 bool checkForBots =
                                                    selectedMap != null && selectedMap.PartyMode == PartyMode.PvP && !_party.OwnerEnemies.Any() &&
                                                    !(selectedMap.CanBePlayedWithBots && isEnemyTeamVisible);

                                                 // The dialog here is only a notice and has no
                                                 // callback.
                                                 if (checkForBots && selectedHero.ForceIsTooLow)
                                                 {
                                                     _forceEventDispathcer.ForceDispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.StartGameWindow_notEnoughForceForRank),
                                                                                                                  WindowPriority.Important));
                                                 }

                                                 // This check reports true in every branch, so a low
                                                 // force never stops the start at this point.
                                                 executeNextCondition(true);
                                             });

            // Starts the registered checks.
            conditionalExecutor.Execute();
        }
    }
}
