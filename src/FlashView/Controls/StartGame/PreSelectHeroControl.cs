/*
 * Shows a countdown and a chat during hero preselection. SetTambur clears the chat and starts or
 * restarts a LordTimer for the whole selection time. The shown time first counts down the hero
 * pick phase and then the remainder. Each tick decrements a local second counter, raises
 * TimePickHeroEnded when the counter reaches the pick limit, and turns the text red from then on.
 * TimerEnded is raised when the LordTimer finishes, and the chat methods forward to an embedded
 * chat control.
 */
using FlashView.Controls.Chat;
using FlashView.Utils;
using System;
using Flash;
using Flash.Controls;
using UnityEngine;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.StartGame
{
	internal class PreSelectHeroControl : Control
	{
		[Bind("chat_mc")]
		private readonly BaseChatControl _chatControl;
		[Bind("timerText")]
		private readonly TextField _txtTimer = new TextField();
		[Bind("timerBack")]
		private readonly Control _timerBack = new Control();

		private LordTimer _timer;
		private int _currentTime;
		private readonly LordViewModel _lordViewModel;
		private int _restrictPickTime;
		/// <summary>
		/// Captured in Init so that each SetTambur restores the original colour after a red phase.
		/// </summary>
		private Color _initialTextColor;

		public event Action TimerEnded;
		public event Action TimePickHeroEnded;

		public PreSelectHeroControl(FriendsViewModel friendsViewModel, IgnoredPlayersViewModel ignoredPlayersViewModel, LordViewModel lordViewModel, PartyViewModel partyViewModel )
		{
			_lordViewModel = lordViewModel;
			_chatControl = new BaseChatControl(lordViewModel, friendsViewModel, ignoredPlayersViewModel, partyViewModel);
		}

		protected override void Init()
		{
			base.Init();
			_initialTextColor = _txtTimer.TextColor;
		}

		public void SetTambur(float tamburSelectTime, float tamburSelectHeroTime)
		{
			_chatControl.ClearChat();
			_currentTime = (int)tamburSelectTime;

			var selectHeroValue = (int) tamburSelectHeroTime;

			// Remaining total seconds at which picking ends; for example, 60 seconds in total with
			// 20 for picking gives 40.
			_restrictPickTime = _currentTime - selectHeroValue;
			
			var timeToShow = GetTimeToShow(_currentTime, _restrictPickTime);

			_txtTimer.Text = TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, timeToShow));
			_txtTimer.TextColor = _initialTextColor;

			// The timer is created and subscribed only once; later calls reuse it with a new
			// duration, so OnTick is not attached twice.
			if (_timer == null)
			{
				_timer = new LordTimer(_lordViewModel, _currentTime, OnTimerEnded);
				_timer.TimerTick += OnTick;
				_timer.Start();
			}
			else
			{
				_timer.Stop();
				_timer.Duration = _currentTime;
				_timer.Start();
			}
		}

		private void OnTick()
		{
			_currentTime--;
			// Clamped so that extra ticks never drive the counter below zero.
			if (_currentTime < 0)
			{
				_currentTime = 0;
			}

			if (_currentTime == _restrictPickTime)
			{
				EventHelper.Invoke(TimePickHeroEnded);
			}

			var timeToShow = GetTimeToShow(_currentTime, _restrictPickTime);

			_txtTimer.Text = TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, timeToShow));
			var txtColor = _currentTime <= _restrictPickTime ? Color.red : _initialTextColor;
			_txtTimer.TextColor = txtColor;
		}

		private static int GetTimeToShow(int currentTime, int restrictPickTime)
		{
			// Before the limit this shows the seconds left to pick, and after it the seconds left
			// overall. With a limit of 40, a current time of 50 shows 10 and a current time of 40
			// shows 40.
			return currentTime <= restrictPickTime ? currentTime : currentTime - restrictPickTime;
		}

		private void OnTimerEnded()
		{
			_txtTimer.Text = TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, 0));
			EventHelper.Invoke(TimerEnded);
		}

		public void StopTimer()
		{
			if (_timer != null)
			{
				_timer.Stop();
			}
		}

		public void RemoveChannel(int channelId)
		{
			_chatControl.RemoveChannel(channelId);
		}


		public void AddChatChannel(ChannelDescription channelDescription, ChannelUsageType usageType)
		{
			_chatControl.AddChannel(channelDescription, usageType);
		}

		public void AddChatMessage(int channelId, string playerId, string playerName, string message)
		{
			_chatControl.AddMessage(channelId, playerId, playerName, message, false);
		}

		public void ClearChat()
		{
			_chatControl.ClearChat();
		}
	}
}
