/*
 * Tracks the one current matchmaking match and turns the progress the server reports into client
 * match states that it emits through MatchMaking. The constructor subscribes to the match list's
 * add and remove events, the timer tick and network errors. Adding a match starts tracking and the
 * timer, and removing one stops both. Property changes on the tracked match run UpdateMatchState,
 * which maps each progress value to a state through SwitchMatchState and launches the game client
 * on entering the game. Each synchronized tick reports status to the server, applies the player's
 * pending accept or decline, and cancels a match that has stayed invalid past the configured
 * timeout.
 */
using System;
using System.Linq;
using CydeRa;
using Render;
using UnityEngine;
using ModelData;
using CastleTypes;
using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using Lobby.GameServer;
using Lobby.Configs;
using Hero = ModelData.Hero;

namespace Lobby.Controllers
{
  public class MatchMakingController
  {
    /// <summary>
    /// MapName value that marks a spectator session instead of a played match.
    /// </summary>
    private const string SPECTATE_MODE = "SPECTATE";

    private readonly ComponentsAccessor _accessor;
    private readonly ActionManager _actionManager;

    private MatchMaking _matchMaking;

    private UnityTimer _timer;

    private Hero _hero;

    /// <summary>
    /// Time the tracked match has reported IsValid == 0 in a row, grown by the timer interval on
    /// each tick and reset to zero when it reports valid.
    /// </summary>
    private float _matchValidCheckTime;

    /// <summary>
    /// Player's answer from OnMatchmakingConfirmed, waiting here until the next synchronized tick,
    /// which applies or discards it and resets it to None.
    /// </summary>
    private AcceptType _curMatchAcceptState;
    private MatchState _curMatchState;
    /// <summary>
    /// GameId saved at the last emitted switch; if the match's GameId differs, SwitchMatchState
    /// emits again even when the state is unchanged.
    /// </summary>
    private int _curGameId;

    //current matchmaking in progress
    private Match _curPvPMatch;
    /// <summary>
    /// True while a launched game client runs; UpdateCurMatch ignores match changes meanwhile, and
    /// OnPvxSessionEnd sets it back to false.
    /// </summary>
    private bool _launchPVX = false;

    /// <summary>
    /// party_uid saved when PartyCame was entered or the party became ready, used by
    /// IsStateWasReplaced to notice a different ready party.
    /// </summary>
    private long _lastReadyTamburId;
    private bool _lastTamburReady;

    private ILogicValidator _validator;

    private readonly ViewModel.IGameScreenDispatcher _gameScreenDispatcher;
    private CastleDataDaemon.CastleDataDaemonController _castleDataDaemonController;

    public MatchMakingController(ComponentsAccessor accessor, CastleDataDaemon.CastleDataDaemonController castleDataDaemonController)
    {
      _accessor = accessor;
      _matchMaking = accessor.MatchMaking;
      _validator = _accessor.LogicValidator;

      _castleDataDaemonController = castleDataDaemonController;

      _timer = Accessor.Timer;
      // OnTick only does work while a match is tracked; the timer is started in
      // UpdateMatchmakingStarted and stopped in UpdateMatchmakingClose.
      _timer.TickEvent += OnTick;

      _actionManager = Accessor.ActionManager;
      _matchMaking.MatchList.OnAddObjectEvent += OnMatchmakingAdd;
      _matchMaking.MatchList.OnRemoveObjectEvent += OnMatchmakingRemoved;
      Accessor.ActionManager.OnErrorReceivedEvent += OnNetErrorRequestResponse;

      _gameScreenDispatcher = accessor.GameScreenDispatcher;

      CLI.Debug("MatchMakingController:MatchMakingController:OK");
    }

    /// <summary>
    /// Picks up a match already present in the list when Init is called and starts tracking it,
    /// after calling ResetProgress on it.
    /// </summary>
    public void Init()
    {
      Match match = _matchMaking.GetSingleMatch();
      if (match != null) {
        match.ResetProgress();
        UpdateMatchmakingStarted(match);
      }
    }

    /// <summary>
    /// Begins tracking a match. A spectator match that is already canceled is canceled again on the
    /// server, other spectator matches go to WatchMatch, and all other matches start Unconfirmed.
    /// </summary>
    private void UpdateMatchmakingStarted(Match match)
    {
      _curPvPMatch = match;
      _curPvPMatch.OnPropertiesChangeEvent += OnMatchChange;

      _timer.Run(2f);

      //init start state
      _curMatchAcceptState = AcceptType.None;

      // Zeroing the saved game id makes SwitchMatchState emit the first state even if
      // _curMatchState already equals it, as long as the match's GameId is nonzero.
      _curGameId = 0;
      if (_curPvPMatch.MapName == SPECTATE_MODE) {
        if (_curPvPMatch.Progress == (int)MatchProgress.Canceled) {
          CancelMatchmaking("SpectateReconnect0");
        } else {
          SwitchMatchState(MatchState.WatchMatch);
        }
      } else {
        SwitchMatchState(MatchState.Unconfirmed);
      }

      _matchValidCheckTime = 0;
      _launchPVX = false;
    }

    private void UpdateMatchmakingClose()
    {
      _matchValidCheckTime = 0;
      _launchPVX = false;
      // The None state is emitted before _curPvPMatch is cleared, because SwitchMatchState does
      // nothing while no match is tracked.
      SwitchMatchState(MatchState.None);
      _curPvPMatch = null;

      _timer.Stop();
    }

    private void OnMatchmakingAdd(Match match)
    {
      UpdateMatchmakingStarted(match);
    }

    private void OnMatchmakingRemoved(Match match)
    {
      UpdateMatchmakingClose();
    }

    private void OnMatchmakingClear()
    {
      UpdateMatchmakingClose();
    }

    /// <summary>
    /// The stored answer counts only in WaitSessionConfirm. In any other state it is dropped by the
    /// reset at the end, so a click made before confirmation is asked for is lost.
    /// </summary>
    private void UpdateAcceptState()
    {
      if (_curMatchState == MatchState.WaitSessionConfirm)
      {
        if (_curMatchAcceptState == AcceptType.Accept)
        {
          CLI.Debug("Matchmaking: accept session. MatchID = " + _curPvPMatch.MatchID);
          // Accept is sent for the list's single match, not through _curPvPMatch.
          _actionManager.AcceptMatch(_matchMaking.GetSingleMatch().MatchID);
        }
        else if (_curMatchAcceptState == AcceptType.Decline)
        {
          CLI.Debug("Matchmaking: denied session. MatchID = " + _curPvPMatch.MatchID);
          CancelMatchmaking();
        }
      }

      _curMatchAcceptState = AcceptType.None;
    }

    private void OnNetErrorRequestResponse(object sender, OnErrorReceivedArgs args)
    {
      // Closes locally when the server says no session exists, and marks the error handled even
      // when no match is tracked.
      if (args.ErrorCode == (int)NetErrorCode.NoActiveMatchmakingSessions)
      {
        if (_curPvPMatch != null)
        {
          CLI.Debug("Matchmaking: error no active matchmaking sessions");
          _matchMaking.MatchList.Clear();
          UpdateMatchmakingClose();
        }

        args.Done();
      }
    }

    private void OnTick()
    {
      if (_curPvPMatch != null)
      {
        // Example: if Interval were 2 and the timeout 10, five invalid ticks in a row reach 10 and
        // cancel the match; one valid tick in between starts the count again.
        if (_curPvPMatch.IsValid == 0)
          _matchValidCheckTime += _timer.Interval;
        else
          _matchValidCheckTime = 0;

        // Invalid time keeps adding up while unsynchronized, so the timeout check can fire on the
        // first synchronized tick.
        if (_actionManager.SynchState == SynchronizationState.Synchronized) {   //update only when synchronized
          // More than one match in the list is not handled as a match: the list is cleared,
          // tracking stops, status is reported with match id "0", and the tick ends.
          if (_matchMaking.MatchList.Count > 1) {
            _matchMaking.MatchList.Clear();
            UpdateMatchmakingClose();

            Accessor.ActionManager.UpdateMatchStatus(
              "0",
              Native.NativeCode.IsWindowActiveNative(),
              Flash.UniFlashPlayer.IsDeviceActive);
            return;
          }

          // Sent every synchronized tick with the window and device activity flags.
          _actionManager.UpdateMatchStatus(
            _curPvPMatch.MatchID,
            Native.NativeCode.IsWindowActiveNative(),
            Flash.UniFlashPlayer.IsDeviceActive);

          UpdateAcceptState();

          if (_matchValidCheckTime >= Config.MatchmaikingValidCheckTimeout) {
            CLI.Debug("Matchmaking: session not valid. MatchID = " + _curPvPMatch.MatchID);

            ClearStateProperties();
            _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingSessionNotValid);
            CancelMatchmaking();
          }
        }
      }
    }

    private void OnMatchChange()
    {
      UpdateCurMatch();
    }

    private void ClearStateProperties()
    {
      // clear properties here
    }

    /// <summary>
    /// Ready means party data exists and its party_uid is nonzero.
    /// </summary>
    private bool IsTaburReady()
    {
      return _accessor.TamburData != null && _actionManager.TamburData.party_uid != 0;
    }

    /// <summary>
    /// Returns true only while the state stays PartyCame and a ready party's uid differs from the
    /// saved one. Entering PartyCame saves the current party as the baseline. Trace: enter with a
    /// party that is not ready, saving 0 and false; later the party is ready with uid 42, which is
    /// saved and returns false; later uid 57 returns true and saves 57.
    /// </summary>
    private bool IsStateWasReplaced(MatchState matchState)
    {
      if (_curMatchState == MatchState.PartyCame &&
          _curMatchState == matchState)  //wait super state
      {
        PartyData tamburData = _accessor.TamburData;
        if (IsTaburReady())  //tambur ready
        {
          CLI.Debug("MMController: Checking ready tambur status: savedId={0} newId={1}", _lastReadyTamburId,
                    tamburData.party_uid);

          //check if tambur was not ready before
          //and now this tambur is ready. This means
          //that we should accept new tambur

          if (!_lastTamburReady) {
            _lastReadyTamburId = tamburData.party_uid;
            _lastTamburReady = true;
            CLI.Debug("MMController: Tambur was not ready on creation, but now is ready, savedId={0}.", _lastReadyTamburId);
            return false;
          }

          if (tamburData.party_uid != _lastReadyTamburId) {
            CLI.Debug("MMController: Tambur was replaced: savedId={0}, newId={1}", _lastReadyTamburId,
                      tamburData.party_uid);
            _lastReadyTamburId = tamburData.party_uid;
            return true;
          }

          CLI.Debug("MMController: Tambur was not replaced: savedId={0}, newId={1}",
                    _lastReadyTamburId, tamburData.party_uid);


        } else {
          CLI.Debug("MMController: Tambur is not ready yet, TamburData is null or id=0");
        }
      }
      else if (matchState == MatchState.PartyCame)
      {
        if (IsTaburReady())            //tambur is ready
        {
          _lastReadyTamburId = _accessor.TamburData.party_uid;
          _lastTamburReady = true;
          CLI.Debug("MMController: New Tambur created and ready, savedId={0}", _lastReadyTamburId);
        } else {            //tambur is created but not ready
          _lastReadyTamburId = 0;
          _lastTamburReady = false;
          CLI.Debug("MMController: New Tambur was created, but is not ready yet, savedId={0}", _lastReadyTamburId);
        }
      }

      return false;
    }

    /// <summary>
    /// Returns whether it emitted, which callers use to run launches, error events and cancels only
    /// on the first switch into a state. The party baseline in IsStateWasReplaced is updated even
    /// when nothing is emitted.
    /// </summary>
    private bool SwitchMatchState(MatchState nextMatchState)
    {
      if (_curPvPMatch == null)
        return false;

      bool tamburWasReplaced = IsStateWasReplaced(nextMatchState);

      if (_curMatchState != nextMatchState                                    //state changed
          || _curGameId != _curPvPMatch.GameId                                //game_id changed
          || tamburWasReplaced)                                               //tambur was replaced
      {
        CLI.Debug("Matchmaking: switch to " + nextMatchState + " state. MatchID = " + _curPvPMatch.MatchID);

        _curMatchState = nextMatchState;

        ClearStateProperties();

        // Emitting None first lets listeners treat the replaced party's PartyCame as a fresh one.
        if (tamburWasReplaced)
          _matchMaking.EmitMatchmakingChangeStateEvent(MatchState.None);

        _matchMaking.EmitMatchmakingChangeStateEvent(nextMatchState);

        _curGameId = _curPvPMatch.GameId;

        return true;
      }
      return false;
    }

    /// <summary>
    /// Flashes the desktop player window only while the state is still one from before
    /// confirmation, so callers run it before switching into a wait state, and later updates in
    /// that wait state do not flash again.
    /// </summary>
    private void InformUserAboutMatchFound()
    {
      if (_curMatchState == MatchState.None ||
          _curMatchState == MatchState.Unconfirmed ||
          _curMatchState == MatchState.Found)
      {
        if (UnityEngine.Application.platform == RuntimePlatform.WindowsPlayer ||       // If unity player
            UnityEngine.Application.platform == RuntimePlatform.OSXPlayer)
        {
          Native.NativeCode.FlashCastleWindow(Screen.width, Screen.height);   // if windows player we can flash castle window
        }
      }
    }

    /// <summary>
    /// Spectator checks come first: a canceled spectator match is canceled on the server, and a
    /// spectator match in any progress but Idle or Game goes to WatchMatch. A spectator match in
    /// Idle or Game falls through to the same handling as a played match.
    /// </summary>
    private void UpdateMatchState()
    {
      if (_curPvPMatch.MapName == SPECTATE_MODE && _curPvPMatch.Progress == (int)MatchProgress.Canceled)
      {
        CancelMatchmaking("SpectateReconnect1");
      }
      else if (_curPvPMatch.MapName == SPECTATE_MODE &&
               _curPvPMatch.Progress != (int)MatchProgress.Idle &&
               _curPvPMatch.Progress != (int)MatchProgress.Game)
      {
        SwitchMatchState(MatchState.WatchMatch); // "restart state"
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.WaitSessionId)
      {
        InformUserAboutMatchFound();
        SwitchMatchState(MatchState.WaitSessionConfirm);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.SessionIdCollected)
      {
        InformUserAboutMatchFound();
        SwitchMatchState(MatchState.WaitSessionResult);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.Game)
      {
        // Only the first switch into InGame launches the client, so repeated Game updates do not
        // start a second one.
        if (SwitchMatchState(MatchState.InGame))
        {
          // A match in Game that still has this SessionID throws before anything is launched.
          if(_curPvPMatch.SessionID == "INVALID_ID")
            throw new InvalidOperationException("Matchmaking: in WaitSessionID state not receive SessionID!");

          InformUserAboutMatchFound();
          Accessor.SceneEvents.CallEndMatchSessionEvent();
          LaunchPvP();
        }
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.WaitClient)
      {
        // Do Nothing
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.GameStarted)
      {
        // Do Nothing
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.PvXEndSession)
      {
        SwitchMatchState(MatchState.SessionPveComplete);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.PvPEndSession ||
               _curPvPMatch.Progress == (int)MatchProgress.PvEndSession)
      {
        SwitchMatchState(MatchState.SessionComplete);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.Canceled)
      {
        SwitchMatchState(MatchState.Canceled);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.Generating)
      {
        SwitchMatchState(MatchState.MatchSessionError);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.Disbanded)
      {
        SwitchMatchState(MatchState.Disbanded);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.PartyCame)
      {
        SwitchMatchState(MatchState.PartyCame);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.SessionAcceptTimedOut)
      {
        if (SwitchMatchState(MatchState.SessionAcceptTimedOut))
        {
          _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingSessionAccetTimedOut);
          CancelMatchmaking("SessionAcceptTimedOut");
        }
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.AnyPartyDeclined)
      {
        if (SwitchMatchState(MatchState.AnyPartyDeclined))
        {
          _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingAnyPartyDeclined);
        }
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.PartyLeaved)
      {
        if (SwitchMatchState(MatchState.PartyCameApart))
        {
          _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingPartyCameApart);
          CancelMatchmaking("PartyCameApart");
        }
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.WaitStart ||
              _curPvPMatch.Progress == (int)MatchProgress.Queueing)
      {
        // Falling back to WaitStart or Queueing from a confirmation wait or PartyCame reports a
        // confirmation timeout before the state returns to Found.
        if (_curMatchState == MatchState.WaitSessionConfirm ||
            _curMatchState == MatchState.WaitSessionResult ||
            _curMatchState == MatchState.PartyCame)
        {
          _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingConfirmationTimedOut);
        }

        SwitchMatchState(MatchState.Found);
      }
      else if (_curPvPMatch.Progress == (int)MatchProgress.Idle)
      {
        // Falling back to Idle from a confirmation wait reports the party as broken up.
        if (_curMatchState == MatchState.WaitSessionConfirm || _curMatchState == MatchState.WaitSessionResult)
          _validator.EmitLogicErrorEvent(LogicValidatorError.MatchmakingPartyCameApart);

        SwitchMatchState(MatchState.Unconfirmed);
      }
    }

    /// <summary>
    /// Match changes are ignored while the match is invalid or while the game client runs.
    /// </summary>
    private void UpdateCurMatch()
    {
      CLI.Debug("Matchmaking update. Progress: " + _curPvPMatch.Progress);
      if (_curPvPMatch.IsValid > 0 &&
        !_launchPVX)
        UpdateMatchState();
    }

    /// <summary>
    /// Only sends the request; tracking begins when the server adds the match to the list. A map
    /// that overrides the own hero uses the owned hero whose class_name equals the override's
    /// persistentId, and otherwise the passed hero, even if that hero is null.
    /// </summary>
    public void StartMatchMaking(AdvMapDescription mapDesc, Hero hero, bool playWithBots)
    {
      CLI.Debug("MatchMakingController:StartMatchMaking:");

      if (_curPvPMatch != null)
      {
        CLI.Debug("Matchmaking: Allready in matchmaking. MatchID = " + _curPvPMatch.MatchID);
        return;
      }

      _hero = hero;
      if (_hero == null)
      {
        CLI.Error("Matchmaking: hero is null");
      }

      Hero ownedHero = null;
      // Search a hero with playing hero class name in the heroes list and store it into ownedHero variable
      if (mapDesc != null && mapDesc.heroesOverride != null && mapDesc.heroesOverride.singlePlayer != null && mapDesc.heroesOverride.singlePlayer.ownHero != null && mapDesc.heroesOverride.singlePlayer.ownHero.hero != null)
      {
        ownedHero = _actionManager.ModelData.Heroes.FirstOrDefault(ownedHeore => ownedHeore.class_name == mapDesc.heroesOverride.singlePlayer.ownHero.hero.persistentId);
      }
      //if ownedHero is not null pass it over to StartMatch method
      _actionManager.StartMatch(mapDesc, ownedHero ?? hero, true, playWithBots);   //AntiHack: matchmaking always with own heroes
      CLI.Debug("MatchMakingController:StartMatchMaking:OK");
    }

    /// <summary>
    /// Leave, guard-ready and reconnect each send a request for the tracked match id, and only log
    /// an error when no match is tracked.
    /// </summary>
    public void LeaveMatch()
    {
      if (_curPvPMatch == null) {
        CLI.Error("Currnt matchmmaking is null!");
        return;
      }

      CLI.Debug("Matchmaking: Leave match. MatchID = " + _curPvPMatch.MatchID);
      _actionManager.LeaveMatch(_curPvPMatch.MatchID);
    }

    public void ReadyToPlayGuard()
    {
      if (_curPvPMatch == null)
      {
        CLI.Error("Current matchmmaking is null!");
        return;
      }

      CLI.Debug("Matchmaking: Ready to play guard. MatchID = " + _curPvPMatch.MatchID);
      _actionManager.ReadyToPlayGuard(_curPvPMatch.MatchID);
    }

    public void ReconnectToMatch()
    {
      if (_curPvPMatch == null)
      {
        CLI.Error("Currnt matchmmaking is null!");
        return;
      }

      CLI.Debug("Matchmaking: Reconnect to match. MatchID = " + _curPvPMatch.MatchID);
      _actionManager.ReconnectToMatch(_curPvPMatch.MatchID);
    }

    /// <summary>
    /// Only records the answer; UpdateAcceptState sends it on the next synchronized tick.
    /// </summary>
    public void OnMatchmakingConfirmed(bool wantToPlay)
    {
      if (wantToPlay)
        _curMatchAcceptState = AcceptType.Accept;
      else
        _curMatchAcceptState = AcceptType.Decline;
    }

    /// <summary>
    /// Marks the match canceled and sends the cancel with info as a tag. The local state is left as
    /// it is until the match list or the match's progress changes.
    /// </summary>
    public void CancelMatchmaking(string info)
    {
      if (_curPvPMatch != null)
      {
        CLI.Debug("Matchmaking: Cancel matchmaking. MatchID = {0} ({1})", _curPvPMatch.MatchID, info);

        _curPvPMatch.Canceled = true;
        _actionManager.CancelMatch(_curPvPMatch.MatchID, info);
      }
    }

    public void CancelMatchmaking()
    {
      CancelMatchmaking(null);
    }

    /// <summary>
    /// Starts the game client through a new PWLauncher object. The launch flag is set before the
    /// launch so match updates are paused while it runs, and a spectator session gets an empty map
    /// name.
    /// </summary>
    private void LaunchPvP()
    {
      GameObject pwObj = new GameObject("PWLauncher");
      PWLauncher pwLauncher = pwObj.AddComponent<PWLauncher>();
      pwLauncher.SetCastleDataDaemonController(_castleDataDaemonController);

      pwLauncher.PvxSessionEndEvent += OnPvxSessionEnd;
      pwLauncher.FadeInCompleted += OnFadeInCompleted;

      _launchPVX = true;

      Lobby.Model.Auth.UserInfo userInfo = _actionManager.UserInfo;
      if(_curPvPMatch.MapName == SPECTATE_MODE)
        pwLauncher.LaunchSpectatorMode(
          _curPvPMatch.SessionID,
          string.Empty,
          WindowsStandAlonePerfConfigLoader.PerfConfigPath,
          userInfo.ServerName,
          userInfo.Uid,
          userInfo.LoginKey,
          _actionManager.LoginInfo.Secret);
      else
        pwLauncher.Launch(
          _curPvPMatch.SessionID,
          _curPvPMatch.MapName,
          WindowsStandAlonePerfConfigLoader.PerfConfigPath,
          userInfo.ServerName,
          userInfo.Uid,
          userInfo.LoginKey,
          _actionManager.LoginInfo.Secret);
    }

    private void OnFadeInCompleted(PWLauncher pwLauncher)
    {
      // One-shot handler: it unsubscribes itself before closing the lobby windows.
      pwLauncher.FadeInCompleted -= OnFadeInCompleted;
      _gameScreenDispatcher.CloseAllWindows();
    }

    /// <summary>
    /// Runs when the game client session ends: it unsubscribes, resumes match updates, and sends a
    /// keepalive with the current activity flags.
    /// </summary>
    private void OnPvxSessionEnd(PWLauncher pwLauncher)
    {
      CLI.Debug("Matchmaking: Pvx session end!");

      pwLauncher.PvxSessionEndEvent -= OnPvxSessionEnd;
      _launchPVX = false;
      // A match still in game is told again, so the screens offer to join its battle again.
      if (_curPvPMatch != null && _curPvPMatch.Progress == (int)MatchProgress.Game)
        _matchMaking.EmitMatchmakingChangeStateEvent(MatchState.InGame);

      _actionManager.KeepaliveRequest(
        Native.NativeCode.IsWindowActiveNative(),
        Flash.UniFlashPlayer.IsDeviceActive,
        0);
    }
  }//end of class MatchMakingController
}//end of namespace Controllers
