/*
 * Plays the video at MediaUrl full screen. Opening the window mutes all sound, seeds the player
 * with the URL, stops it and starts playback. Closing stops the movie and unmutes. While
 * rendering, the space key toggles between pause and play. An error or the end of the movie closes
 * the window, and an error also shows an OK dialog.
 */
using System;
using Flash;
using Flash.Utils;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using Unity.Components.SoundsManager;
using CydeRa;
using UnityEngine;
using FlashView.Windows;

namespace FlashView.Windows
{
	internal class MediaPlayerWindow:GameScreenWindow, ITopMostWindow
	{
		public MediaPlayerWindow()
		{
		}

		public string MediaUrl
		{
			get { return _mediaUrl; }
			set { _mediaUrl = value; }
		}

		public bool FullScreen 
		{
			get{
				return _mediaPlayer.FullScreenMode;
			}
			set{
				_mediaPlayer.FullScreenMode=value;
			}
		}

		protected override void Init()
		{
			base.Init();

			FullScreen = true;

			X = 0;
			Y = 0;

			_mediaPlayer.Render += OnRender;
			_mediaPlayer.OnError += OnError;
			_mediaPlayer.Finished += OnFinished;
		}

		public override void OnOpened()
		{
			base.OnOpened();
			Sound.MuteAll();
			// Seed reads MediaUrl, so the URL must be set before the window opens.
			_mediaPlayer.Seed(MediaUrl);
			_mediaPlayer.StopMovie();
			_mediaPlayer.PlayMovie();
			Debug.Log("MoviePlayed");
		}

		public override void OnClosed()
		{
			_mediaPlayer.StopMovie();
			Debug.Log("MovieStopped");
			Sound.UnmuteAll();
		}

		private void OnRender(object sender, EventArgs args)
		{
			// Checked on every render of the player, using the key code of the current input
			// event.
			if(Flash.FlashInput.Input.Event.keyCode == KeyCode.Space)
			{
				if(_mediaPlayer.IsPlaying)
				{
					_mediaPlayer.PauseMovie();
					Debug.Log("MoviePaused");
				}
				else
				{
					_mediaPlayer.PlayMovie();
					Debug.Log("MoviePlayed");
				}
			}
		}

		private void OnError(object sender, WWWErrorEventArgs e)
		{
			CLI.Error("MediaPlayer error:"+ e.Error);
			// The error is logged first, then an OK dialog with the localized message is shown at
			// Important priority before the window closes.
			this.DispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.MediaPlayerError), WindowManager.WindowPriority.Important));
			Close();
		}

		private void OnFinished(MediaPlayer sender, string video)
		{
			Debug.Log("MovieFinished");
			Close();
		}
		
		[Bind("mediaPlayer")]
		private readonly MediaPlayer _mediaPlayer = new MediaPlayer();
		
		private string _mediaUrl;
	}
}
