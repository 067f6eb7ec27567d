using System;
using Flash.Controls;
using Flash.Utils;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// Plays the video at a URL: Seed loads it, PlayMovie plays it once loaded, and Finished is
	/// raised when it has played to its end. Nothing is drawn.
	/// </summary>
	public class MediaPlayer : Control
	{
		private string _url;
		private MovieTexture _movie;
		private bool _isPlaying;
		private float _playedTime;

		public MediaPlayer()
		{
			EnterFrame += OnEnterFrame;
		}

		public event EventHandler<WWWErrorEventArgs> OnError;

		public event MediaPlayerEventHandler Finished;

		public bool FullScreenMode { get; set; }

		public bool IsPlaying
		{
			get { return _isPlaying; }
		}

		/// <summary>
		/// Starts loading the video at the URL; the one shown before is dropped.
		/// </summary>
		public void Seed(string url)
		{
			_url = url;
			_movie = null;
			_playedTime = 0f;
			new MovieLoader(url, OnLoaded, OnStreamed);
		}

		public void PlayMovie()
		{
			_isPlaying = true;
			if (_movie != null)
			{
				_movie.Play();
			}
		}

		public void PauseMovie()
		{
			_isPlaying = false;
			if (_movie != null)
			{
				_movie.Pause();
			}
		}

		/// <summary>
		/// Stops and goes back to the video's beginning.
		/// </summary>
		public void StopMovie()
		{
			_isPlaying = false;
			_playedTime = 0f;
			if (_movie != null)
			{
				_movie.Stop();
			}
		}

		private void OnLoaded(WWWLoader loader)
		{
			if (loader.Error != null && OnError != null)
			{
				OnError(this, new WWWErrorEventArgs(loader.Error));
			}
		}

		private void OnStreamed(MovieLoader loader)
		{
			if (loader.Url != _url)
			{
				return;
			}
			_movie = loader.Movie;
			if (_isPlaying)
			{
				_movie.Play();
			}
		}

		private void OnEnterFrame(object sender, Event e)
		{
			if (!_isPlaying || _movie == null)
			{
				return;
			}
			_playedTime += Time.deltaTime;
			if (_playedTime < _movie.duration)
			{
				return;
			}
			_isPlaying = false;
			_movie.Stop();
			if (Finished != null)
			{
				Finished(this, _url);
			}
		}
	}
}
