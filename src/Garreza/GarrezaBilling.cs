/*
 * Tracks a single Garreza purchase through None, Processing and then Succeed or Failed, which
 * returns to None at once. Buy starts Processing and a timer. A gold increase counts as success,
 * while a timeout or a server error counts as failure. Separately, changes to the billing status
 * are relayed as availability changes.
 */
using System;
using System.Collections.Generic;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ModelData.Utils;
using Lobby.Configs;
using Lobby.GameServer;
using CydeRa;
using ViewModel.Entities.MarketingEvents;

namespace Garreza
{
	// Немножко костыльное решение - пробиваем библиотечные классы, чтобы проп. транзакции :(
	class GarrezaBilling : ViewControllers.Controllers.MarketingEventsHandler.IGarrezaBilling
	{
		IAccountInfluence _influence;
		ModelData.ModelData _model;

		ModelData.Billing _lastStatus;
		int _lastGoldAmount;
		GarrezaTransactionState _state = GarrezaTransactionState.None;
		/// <summary>
		/// Reaching either of these states triggers an immediate Reset back to None.
		/// </summary>
		List<GarrezaTransactionState> _finishStates = new List<GarrezaTransactionState> { GarrezaTransactionState.Failed, GarrezaTransactionState.Succeed };

		UnityTimer _timer;

		public GarrezaBilling( IAccountInfluence influence, ModelData.ModelData modeldata )
		{
			_influence = influence;
			_model = modeldata;

			_lastStatus = _model.LordInfo.GarrezaBillingStatus;
			_lastGoldAmount = _model.Resources.Gold;

			_model.LordInfo.OnPropertiesChangeEvent += OnLordInfoChanged;
			_model.Resources.OnPropertiesChangeEvent += OnResourcesChanged;

			_timer = UnityTimer.Create();
			_timer.TickEvent += OnTimeout;
		}

		void OnResourcesChanged( object obj )
		{
			var gold = _model.Resources.Gold;
			if ( _lastGoldAmount != gold )
			{
				var diff = gold - _lastGoldAmount;
				CLI.Debug( "Gold amount changed: {0} -> {1}", _lastGoldAmount, gold );
				_lastGoldAmount = gold;

				// сумма увеличилась - транза пропала, видимо, ОК
				if ( diff > 0 && _state == GarrezaTransactionState.Processing )
				{
					UpdateState( GarrezaTransactionState.Succeed );
				}
			}
		}

		void OnLordInfoChanged( object obj )
		{
			if ( _model.LordInfo.GarrezaBillingStatus != _lastStatus )
			{
				CLI.Debug( "GarrezaBillingStatus status changed: {0} -> {1}", _lastStatus, _model.LordInfo.GarrezaBillingStatus );
				_lastStatus = _model.LordInfo.GarrezaBillingStatus;

				if ( GarrezaAvailabilityChanged != null )
					GarrezaAvailabilityChanged();
			}
		}

		void OnTimeout()
		{
			if ( _state == GarrezaTransactionState.Processing )
			{
				UpdateState( GarrezaTransactionState.Failed );
			}
		}

		/// <summary>
		/// Only errors are handled here; on a successful response the state waits for a gold
		/// increase or the timeout. Error 412 is marked done and raises OnAPRefillRequired.
		/// </summary>
		void OnSSResponse( OnReceivedArgs args, OnErrorReceivedArgs errorArgs )
		{
			if ( errorArgs != null )
			{
				if ( _state == GarrezaTransactionState.Processing )
				{
					CLI.Warning( "Garreza operation failed: ec={0} em={1}.", errorArgs.ErrorCode, errorArgs.Error );
					// Sorry, no AP
					if ( errorArgs.ErrorCode == 412 )
					{
						errorArgs.Done();
						if ( OnAPRefillRequired != null )
							OnAPRefillRequired();
					}
				}

				// Returns to None even when no transaction was processing.
				Reset();
			}
		}

		#region IGarrezaBilling implementation

		public event Action<GarrezaTransactionState> StateChanged;
		public event Action OnAPRefillRequired;
		public event Action GarrezaAvailabilityChanged;

		/// <summary>
		/// Only one transaction may run at a time; calls made outside None are logged and dropped.
		/// </summary>
		public void Buy( int itemId )
		{
			if ( _state != GarrezaTransactionState.None )
			{
				CLI.Warning( "Trying to execute BuyGarrezaItem for itemId={0}, but current transation state is {1}", itemId, _state );
				return;
			}

			CLI.Info( "Executing GarrezaBilling.BuyGarrezaItem for itemId={0}", itemId );
			UpdateState( GarrezaTransactionState.Processing );
			_influence.BuyGarrezaItem( itemId, OnSSResponse );
		}

		public bool IsGarrezaAvailable
		{
			get
			{
				// The && binds first: the emulation flag in non-shipping builds, or an Active
				// billing status, makes Garreza available.
				return Config.EmulateGarreza && !AssemblyUtils.IsShippingAssembly || _model.LordInfo.GarrezaBillingStatus == ModelData.Billing.Active;
			}
		}

		#endregion

		void Reset()
		{
			UpdateState( GarrezaTransactionState.None );
		}

		/// <summary>
		/// A finish state fires StateChanged twice. Example: Processing to Succeed stops the timer
		/// and notifies Succeed, then Reset notifies None.
		/// </summary>
		void UpdateState( GarrezaTransactionState state )
		{
			if ( _state != state )
			{
				CLI.Debug( "Garreza transaction state changed: {0} -> {1}", _state, state );
				_state = state;

				if ( _state == GarrezaTransactionState.Processing )
					_timer.Run( Config.GarrezaTransTimeout, true );
				else
					_timer.Stop();

				if ( StateChanged != null )
					StateChanged( _state );

				if ( _finishStates.Contains( _state ) )
				{
					Reset();
				}
			}
		}
	}
}
