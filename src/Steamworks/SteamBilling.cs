/*
 * Tracks one purchase as a state plus a flag that says whether Steam's answer is still awaited.
 * The timer, Steam's answer, a server error and a rise in gold all move it on. Every way back to
 * Default goes through Reset, which stops the timer, and StateChanged reports each real change of
 * state.
 */
using System;
using CydeRa;
using Lobby.GameServer;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewControllers.Controllers.MarketingEventsHandler;
using ViewModel.Entities.MarketingEvents;

namespace Steamworks
{
    /// <summary>
    /// Buys gold through Steam, one purchase at a time: the server starts the purchase, Steam asks
    /// the player and answers, the answer goes back to the server, and the gold arriving ends it.
    /// No answer from Steam within a minute is a window timeout; no gold a minute later, a payment
    /// timeout. A refusal by the server or the player ends the purchase unpaid.
    /// </summary>
    public class SteamBilling : ISteamBilling
    {
        private const float TIMEOUT = 60f;

        private readonly SteamInterface _steam;
        private readonly IAccountInfluence _influence;
        private readonly ModelData.ModelData _model;
        private readonly UnityTimer _timer;
        private SteamTransactionState _state = SteamTransactionState.Default;
        private bool _waitingForSteam;
        private int _lastGold;

        public SteamBilling(SteamInterface steamInterface, IAccountInfluence influence, ModelData.ModelData modelData)
        {
            _steam = steamInterface;
            _influence = influence;
            _model = modelData;
            _lastGold = _model.Resources.Gold;
            _model.Resources.OnPropertiesChangeEvent += OnResourcesChanged;
            _steam.PurchaseAnswered += OnPurchaseAnswered;
            _timer = UnityTimer.Create();
            _timer.TickEvent += OnTimeout;
        }

        public event Action<SteamTransactionState> StateChanged;

        public void Buy(int itemId)
        {
            // Any state but Default, a timeout state included, refuses a new purchase until Reset
            // runs.
            if (_state != SteamTransactionState.Default)
            {
                CLI.Warning("Steam purchase of item {0} refused: a purchase is under way ({1}).", itemId, _state);
                return;
            }
            CLI.Info("Buying item {0} through Steam", itemId);
            _waitingForSteam = true;
            SetState(SteamTransactionState.AwaitingUserInput);
            _timer.Run(TIMEOUT, true);
            _influence.BuySteamItem(itemId, OnServerAnswer);
        }

        private void OnServerAnswer(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
        {
            // A successful answer changes nothing; the purchase ends when the gold arrives.
            if (errorArgs == null)
                return;
            CLI.Warning("Steam purchase refused by the server: ec={0} em={1}", errorArgs.ErrorCode, errorArgs.Error);
            Reset();
        }

        private void OnPurchaseAnswered(ulong orderId, bool authorized)
        {
            // An answer that comes with no purchase open is ignored and not confirmed.
            if (_state == SteamTransactionState.Default)
                return;
            // Steam's answer goes to the server whether or not the player authorized it.
            _influence.ConfirmSteamItem(orderId, authorized, OnServerAnswer);
            if (!authorized)
            {
                Reset();
                return;
            }
            _waitingForSteam = false;
            _timer.Run(TIMEOUT, true);
            // This is usually already the state, so no event fires; after a window timeout it
            // brings the state back to AwaitingUserInput.
            SetState(SteamTransactionState.AwaitingUserInput);
        }

        private void OnResourcesChanged(ModelDataObject resources)
        {
            int gold = _model.Resources.Gold;
            // Any rise in gold counts, whatever its source: going from 100 to 150 during a
            // purchase ends it, while a drop does not. _lastGold follows every change.
            if (gold > _lastGold && _state != SteamTransactionState.Default)
                Reset();
            _lastGold = gold;
        }

        private void OnTimeout()
        {
            if (_waitingForSteam)
            {
                _waitingForSteam = false;
                SetState(SteamTransactionState.SteamWindowTimeOut);
                return;
            }
            // With the flag already cleared, listeners see TimeOut and then Default.
            SetState(SteamTransactionState.TimeOut);
            Reset();
        }

        private void Reset()
        {
            _timer.Stop();
            _waitingForSteam = false;
            SetState(SteamTransactionState.Default);
        }

        private void SetState(SteamTransactionState state)
        {
            // Skipping equal states keeps StateChanged from firing twice for the same state.
            if (_state == state)
                return;
            CLI.Debug("Steam purchase: {0} -> {1}", _state, state);
            _state = state;
            if (StateChanged != null)
                StateChanged(state);
        }
    }
}
