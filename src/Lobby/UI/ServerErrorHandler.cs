/*
 * Routes server error messages, whether raised by the ActionManager's unhandled-error event or
 * passed to ShowError, to the current screen handler. While a loading handler is set, errors go to
 * it. With UseRedirect on, non-fatal errors are queued instead, and fatal ones also set a flag.
 * RedirectErrors switches to the game handler and replays the queue to it in arrival order.
 */
using System.Collections.Generic;
using Lobby.GameServer;
using ViewModel;

namespace Lobby.UI
{
	internal class ServerErrorHandler
	{
		private class Error
		{
			public string ErrorMessage
			{
				get;
				private set;
			}

			public bool IsFatal
			{
				get;
				private set;
			}

			public Error(string message, bool isFatal)
			{
				this.ErrorMessage = message;
				this.IsFatal = isFatal;
			}
		}

		private readonly ActionManager _actionManager;

		/// <summary>
		/// Holds non-fatal errors deferred in redirect mode until RedirectErrors drains them, first
		/// in, first out.
		/// </summary>
		private readonly Queue<Error> _errors;

		public bool IgnoreFatalErrors { get; set; }

		public IErrorHandler LoadingHandler { get; private set; }

		public IErrorHandler GameHandler { get; private set; }

		public bool CriticalErrorReceivedInRedirect { get; private set; }

		public bool UseRedirect { get; set; }

		public ServerErrorHandler(ActionManager actionManager, IErrorHandler screenInited)
		{
			this._errors = new Queue<Error>();
			this._actionManager = actionManager;
			this._actionManager.OnUnhandledErrorEvent += this.OnError;
			this.LoadingHandler = screenInited;
			this.UseRedirect = false;
		}

		public void ReplaceLoadingHandler(IErrorHandler loadingHandler)
		{
			this.LoadingHandler = loadingHandler;
		}

		public void RedirectErrors(IErrorHandler screenRedirected)
		{
			// Clearing the loading handler makes later errors take the game-handler branch in
			// ProcessError.
			this.LoadingHandler = null;
			this.GameHandler = screenRedirected;
			while (this._errors.Count != 0)
			{
				Error error = this._errors.Dequeue();
				// If the game handler is null, queued errors are still dequeued and so discarded.
				if (this.GameHandler != null)
				{
					this.ShowGameHandlerError(error.ErrorMessage, error.IsFatal);
				}
			}
		}

		private void OnError(object sender, OnUnhandledErrorReceivedArgs e)
		{
			this.ProcessError(e.Error, e.IsFatal);
		}

		private void ProcessError(string errorText, bool isFatalError)
		{
			// When both handlers are null, the error is dropped.
			if (this.LoadingHandler != null)
			{
				if (this.UseRedirect && !isFatalError)
				{
					this._errors.Enqueue(new Error(errorText, isFatalError));
				}
				else
				{
					if (this.UseRedirect && isFatalError)
					{
						// Once set, the flag stays true, since nothing here resets it.
						this.CriticalErrorReceivedInRedirect = true;
					}
					this.LoadingHandler.ShowError(errorText, isFatalError);
				}
			}
			else if (this.GameHandler != null)
			{
				this.ShowGameHandlerError(errorText, isFatalError);
			}
		}

		private void ShowGameHandlerError(string errorText, bool isFatalError)
		{
			// With IgnoreFatalErrors true, every error reaches the game handler as non-fatal.
			this.GameHandler.ShowError(errorText, (!this.IgnoreFatalErrors) ? isFatalError : false);
		}

		public void ShowError(string errorText, bool isFatalError)
		{
			this.ProcessError(errorText, isFatalError);
		}
	}
}
