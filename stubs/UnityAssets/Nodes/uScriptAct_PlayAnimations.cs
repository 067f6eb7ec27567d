// Stand-in of the stock uScript animation nodes: what playing clips and waiting for their end share.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays clips on Animations with a speed and wrap mode; Finished fires from the first Update in
/// which none of them is playing any more.
/// </summary>
public abstract class uScriptAct_PlayAnimations : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private readonly List<Animation> _playing = new List<Animation>();
	private string _clipName;
	private bool _waiting;

	[FriendlyName("Finished")]
	public event uScriptEventHandler Finished;

	/// <summary>Starts a new round; a null clip name waits for the default clips.</summary>
	protected void Begin(string clipName)
	{
		_playing.Clear();
		_clipName = clipName;
		_waiting = true;
	}

	/// <summary>Plays the round's clip (or the default clip) on the animation, if it has it.</summary>
	protected void Play(Animation animation, float speed, WrapMode wrapMode, bool stopOthers)
	{
		string clipName = _clipName ?? (animation.clip == null ? null : animation.clip.name);
		AnimationState state = clipName == null ? null : animation[clipName];
		if (state == null && (_clipName != null || animation.clip == null))
		{
			return;
		}
		if (state != null)
		{
			state.speed = speed;
			state.wrapMode = wrapMode;
		}
		if (stopOthers)
		{
			animation.Stop();
		}
		if (_clipName == null)
		{
			animation.Play();
		}
		else
		{
			animation.Play(_clipName);
		}
		_playing.Add(animation);
	}

	public void Update()
	{
		if (!_waiting)
		{
			return;
		}
		foreach (Animation animation in _playing)
		{
			if (animation != null && (_clipName == null ? animation.isPlaying : animation.IsPlaying(_clipName)))
			{
				return;
			}
		}
		_waiting = false;
		_playing.Clear();
		if (Finished != null)
		{
			Finished(this, new System.EventArgs());
		}
	}
}
