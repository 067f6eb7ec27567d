/*
 * Shows the login-queue Flash screen and runs the long-poll loop that keeps it current until the
 * server reports that the queue has ended. The constructor loads the swf, hides the queue info
 * and, when configured, starts a timer that counts the estimated wait down locally between server
 * updates. StartQueuePolling subscribes to ActionManager events and sends the first queue request;
 * each response in OnResponse sends the next poll while polling is active. Cancelation and queue
 * end both stop the loop. Queue end also unsubscribes, passes the server, token and secret on, and
 * raises OnQueueEnded. UnloadQueueScreen is a separate call that removes the swf and the timer.
 */
using Lobby.Configs;
using Lobby.GameServer;
using Lobby.Tools;
using CydeRa;
using FlashView.Dispatchers;
using System;
using UnityEngine;
using Flash;
using Profiler = CydeRa.Profiler;

namespace Lobby.UI
{
    class LoginQueueManager
    {
        /// <summary>
        /// Marks count and time as not yet received; OnTick does not count down while the time
        /// holds this value.
        /// </summary>
        public const int UNKNOWN_VALUE = -1;

        private QueueForLogin _loginQueueScreen;
        private ILoadingScreen _loadingScreen;
        private ActionManager _actionManager;
        private UnityTimer _timer;
        private int _updateInterval;

        private bool _isPollingActive;
        private bool _isCancelationProcessing;
        private bool _isInfoVisible = true;

        public event Action OnQueueEnded;

        private int _time = UNKNOWN_VALUE;
        private int _length = UNKNOWN_VALUE;

        public LoginQueueManager(ILoadingScreen loadingScreen, ActionManager actiomManager)
        {
            _actionManager = actiomManager;
            _loadingScreen = loadingScreen;

            CLI.Debug("ShowLoadingQueue");

            Profiler.Start("loginQueue Swf", "Флешка очереди логина");

            UniFlashPlayer.Init();
            _loginQueueScreen = UniFlashPlayer.PushSwf<QueueForLogin>("FlashUI/loginQueue");

            // Both values are still UNKNOWN_VALUE at this point.
            _loginQueueScreen.SetQueueCountAndTime(_length, _time);
            
            Profiler.Stop("loginQueue Swf");

            UpdateQueueInfoVisibility(false);

            if (Config.EmulateQueueTimer)
            {
                // The timer repeats at this interval, and OnTick subtracts the same interval from
                // the time.
                _updateInterval = Config.LoginQueueUIUpdateInterval;
                _timer = UnityTimer.Create();
                _timer.TickEvent += OnTick;
                _timer.Run(_updateInterval, true);
            }
        }

        public QueueForLogin Screen
        {
            get
            {
                return _loginQueueScreen;
            }
        }

        public void StartQueuePolling()
        {
            _actionManager.OnGetQueueInfoEvent -= OnQueueStatusUpdated;
            _actionManager.OnGetQueueEndedEvent -= OnGetQueueEnded;
            _actionManager.QueueCancelationStarted -= OnQueueCancelationStarted;
            _actionManager.OnGetQueueInfoEvent += OnQueueStatusUpdated;
            _actionManager.OnGetQueueEndedEvent += OnGetQueueEnded;
            // Handlers are removed before being added, so each call leaves one of each.
            _actionManager.QueueCancelationStarted += OnQueueCancelationStarted;

            // Both flags are reset, so polling can restart after a cancelation.
            _isPollingActive = true;
            _isCancelationProcessing = false;
            _actionManager.QueueLoginRequest(OnResponse);
        }

        private void OnQueueCancelationStarted()
        {
            CLI.Debug("Queue cancelation started. Stop polling and start ignoring received data.");
            _isPollingActive = false;
            _isCancelationProcessing = true;
        }

        /// <summary>
        /// Responses are ignored once cancelation has begun. NoConnectionToHost is marked done and
        /// polling continues, while any other error stops the loop. A success or a tolerated error
        /// both lead to another poll with the configured timeout.
        /// </summary>
        private void OnResponse(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
        {
            if (_isCancelationProcessing)
            {
                return;
            }

            if (errorArgs != null)
            {
                CLI.Debug(string.Format("LoginQueueManager: ec={0}, error={1}", errorArgs.ErrorCode, errorArgs.Error));

                var ec = (EC) errorArgs.ErrorCode;
                if (ec == EC.NoConnectionToHost)
                {
                    // Requests fail with this code when timeout expires
                    // because of server delays with sending poll response.
                    // Retry connection in this case to avoid exit
                    // because of logout by timeout.
                    errorArgs.Done();
                }
                else
                {
                    _isPollingActive = false;
                }
            }

            if (_isPollingActive)
            {
                _actionManager.QueuePollRequest(Config.LoginQueuePollTimeOut, OnResponse);
            }
        }

        private void OnQueueStatusUpdated(int length, int time)
        {
            if (!_isInfoVisible)
            {
                UpdateQueueInfoVisibility(true);
            }

            SetQueueCountAndTime(length, time);
        }

        /// <summary>
        /// Ignored during cancelation. Otherwise it stops polling and removes all three handlers
        /// added by StartQueuePolling before handing over the credentials.
        /// </summary>
        private void OnGetQueueEnded(string server, string sntoken, string secret)
        {
            if (_isCancelationProcessing)
            {
                return;
            }

            _isPollingActive = false;

            _actionManager.OnGetQueueInfoEvent -= OnQueueStatusUpdated;
            _actionManager.OnGetQueueEndedEvent -= OnGetQueueEnded;
            _actionManager.QueueCancelationStarted -= OnQueueCancelationStarted;

            CommandLineUtilities.DisableLoginQueue(server, sntoken, secret);

            if (OnQueueEnded != null)
            {
                OnQueueEnded();
            }
        }

        public void UnloadQueueScreen()
        {
            if (_loginQueueScreen != null)
            {
                UniFlashPlayer.UnloadSwf(_loginQueueScreen);
                _loginQueueScreen = null;
                _loadingScreen.ShowBottomCopyrightAndLogo();

                if (_timer != null)
                {
                    _timer.Stop();
                    _timer.TickEvent -= OnTick;
                    GameObject.Destroy(_timer.gameObject);
                }
            }
            else
            {
                CLI.Warning("LoginQueueManager: queueScreen is null but HideQueueScreen was called");
            }
        }

        private void UpdateQueueInfoVisibility(bool isVisible)
        {
            CLI.Debug("LoginQueueManager: Info visiblitiy changed {0} -> {1}", _isInfoVisible, isVisible);
            _isInfoVisible = isVisible;

            if (_loginQueueScreen != null)
            {
                _loginQueueScreen.SetInfoElementsVisibility(_isInfoVisible);
            }
            if (_isInfoVisible)
            {
                _loadingScreen.HideBottomCopyrightAndLogo();
            }
            else
            {
                _loadingScreen.ShowBottomCopyrightAndLogo();
            }
        }

        public void SetQueueCountAndTime(int length, int time)
        {
            if (_loginQueueScreen != null)
            {
                // Values are stored only while the screen exists, so ticks after unloading change
                // nothing.
                _time = time;
                _length = length;
                _loginQueueScreen.SetQueueCountAndTime(_length, _time);
            }
            else
            {
                CLI.Warning("LoginQueueManager: queueScreen is null but SetQueueCountAndTime was called");
            }
        }

        /// <summary>
        /// Subtracts the interval directly from the time and never goes below zero: a time of 30
        /// with an interval of 5 becomes 25, and a time of 3 becomes 0.
        /// </summary>
        private void OnTick()
        {
            if (_time != UNKNOWN_VALUE)
            {
                _time = Math.Max(_time - _updateInterval, 0);
                SetQueueCountAndTime(_length, _time);
            }
        }
    }
}
