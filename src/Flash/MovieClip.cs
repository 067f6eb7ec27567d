using System;
using System.Collections.Generic;

namespace Flash
{
	/// <summary>
	/// A container with a timeline of frames numbered from 1. A playing clip moves on one frame each
	/// player frame and starts over after the last; a new clip stands still on frame 1.
	/// </summary>
	public class MovieClip : Sprite
	{
		private readonly List<Frame> _frames = new List<Frame>();
		private int _currentFrame = 1;
		private bool _playing;

		public MovieClip()
		{
			_frames.Add(new Frame());
		}

		/// <summary>
		/// Raised each player frame while the clip is on the stage, after its frame moved on.
		/// </summary>
		public event EventHandler<Event> EnterFrame;

		public int TotalFrames
		{
			get { return _frames.Count; }
			internal set
			{
				while (_frames.Count < value)
				{
					_frames.Add(new Frame());
				}
				while (_frames.Count > value && _frames.Count > 1)
				{
					_frames.RemoveAt(_frames.Count - 1);
				}
				if (_currentFrame > _frames.Count)
				{
					_currentFrame = _frames.Count;
				}
			}
		}

		/// <summary>
		/// Setting it shows that frame, kept within 1 and TotalFrames, and leaves playing as it is.
		/// </summary>
		public int CurrentFrame
		{
			get { return _currentFrame; }
			set { _currentFrame = ClampFrame(value); }
		}

		internal bool IsPlaying
		{
			get { return _playing; }
		}

		public void Play()
		{
			_playing = true;
		}

		public void Stop()
		{
			_playing = false;
		}

		/// <summary>
		/// Shows the frame, kept within 1 and TotalFrames, and stops there.
		/// </summary>
		public void GotoAndStop(int frame)
		{
			_currentFrame = ClampFrame(frame);
			_playing = false;
		}

		public void GotoAndPlay(int frame)
		{
			_currentFrame = ClampFrame(frame);
			_playing = true;
		}

		/// <summary>
		/// Plays every clip inside this one, at any depth; this clip itself is left as it is.
		/// </summary>
		public void PlayChildren()
		{
			SetChildrenPlaying(this, true);
		}

		public void StopChildren()
		{
			SetChildrenPlaying(this, false);
		}

		/// <summary>
		/// The number of the frame with that label, or -1 when no frame has it.
		/// </summary>
		public int GetFrameByName(string name)
		{
			for (int i = 0; i < _frames.Count; i++)
			{
				if (_frames[i].Label == name)
				{
					return i + 1;
				}
			}
			return -1;
		}

		internal void AdvanceFrame()
		{
			if (_playing)
			{
				_currentFrame = _currentFrame >= _frames.Count ? 1 : _currentFrame + 1;
			}
			if (EnterFrame != null)
			{
				EnterFrame(this, new Event(string.Empty, false));
			}
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			MovieClip clip = source as MovieClip;
			if (clip != null)
			{
				TotalFrames = clip.TotalFrames;
				_currentFrame = clip._currentFrame;
				_playing = clip._playing;
			}
		}

		private int ClampFrame(int frame)
		{
			return Math.Max(1, Math.Min(frame, _frames.Count));
		}

		private static void SetChildrenPlaying(DisplayObjectContainer container, bool playing)
		{
			foreach (DisplayInstance instance in container.Children)
			{
				MovieClip clip = instance.DisplayObject as MovieClip;
				if (clip != null)
				{
					clip._playing = playing;
				}
				DisplayObjectContainer child = instance.DisplayObject as DisplayObjectContainer;
				if (child != null)
				{
					SetChildrenPlaying(child, playing);
				}
			}
		}
	}
}
