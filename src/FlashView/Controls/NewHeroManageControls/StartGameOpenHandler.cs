/*
 * Opens and closes the start-game window by dispatching window events through the injected
 * dispatcher, in either the tambur state or the regular start-game state. It remembers whether it
 * opened the window and in which state, so CloseTambur acts only when the tambur state was the
 * last one opened. OpenStartGame first checks the lord's guard ban and then library overflow, and
 * shows a dialog instead of opening when either applies.
 */
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using ViewModel;
using ViewModel.Models;

namespace FlashView.Controls.NewHeroManageControls
{
	internal class StartGameOpenHandler : ICloseStartGameListener
	{
		private readonly IForceEventDispathcer _dispathcer;
		private readonly LordViewModel _lord;
		private readonly LibraryViewModel _library;
		private bool _isOpened;
		private StartGameWindowState _stateOpened;

		public StartGameOpenHandler(IForceEventDispathcer dispathcer, LordViewModel lord, LibraryViewModel library)
		{
			_dispathcer = dispathcer;
			_lord = lord;
			_library = library;
		}

		void ICloseStartGameListener.NotifyClose()
		{
		}

		public void OpenTambur()
		{
			Open(StartGameWindowState.Tambur);
		}

		private void Open(StartGameWindowState state)
		{
			// A window this handler already opened is closed first, so the new state replaces the
			// old one.
			if (_isOpened)
			{
				Close();
			}
			_isOpened = true;
			_stateOpened = state;
			// The lambda assigns the requested state to the targeted window instance; ForceOpen is
			// set only for the tambur state.
			_dispathcer.ForceDispatchEvent(new Events.WindowEvent<StartGameWindow>(Events.WindowActionType.Open, w => w.WindowState = state)
			{
				ForceOpen = state == StartGameWindowState.Tambur
			});
		}

		public void CloseTambur()
		{
			if (!_isOpened || _stateOpened != StartGameWindowState.Tambur)
			{
				return;
			}
			Close();
		}

		private void Close()
		{
			_dispathcer.ForceDispatchEvent(new Events.WindowEvent<StartGameWindow>(Events.WindowActionType.Close));
		}

		public void OpenStartGame()
		{
			// если у игрока guard-ban, показываем сообщение и не открываем окно
			if (_lord.GuardModeInfo.ReleaseTime > _lord.CurrentTime)
			{
				var state = new OkDialogState(UILocalization.TextResources.GuardLeaveErrorTooltipYouBanned);
				_dispathcer.ForceDispatchEvent(new Events.ShowDialogEvent(state, WindowManager.WindowPriority.General));
				return;
			}

			//Нельзя начинать бой, пока инвентарь переполнен.
			if (_library.IsLibraryOverflowed)
			{
				var state = new LibraryOverLimitDialogState(_dispathcer, UILocalization.TextResources.LibraryOverLimitForBattle);
				_dispathcer.ForceDispatchEvent(new Events.ShowDialogEvent(state, WindowManager.WindowPriority.General));
				return;
			}
			Open(StartGameWindowState.StartGame);
		}
	}
}
