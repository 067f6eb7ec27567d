// Stand-in of a stock uScript node: plays each target's default clip.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the default clip of each target's Animation with the given speed and wrap mode.
/// Finished fires from the first Update in which none of them is playing.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play Clip Animation", "Plays the default animation clip of the target GameObjects.")]
public class uScriptAct_PlayClipAnimation : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private List<Animation> _playing = new List<Animation>();
	private bool _waiting;

	[FriendlyName("Finished")]
	public event uScriptEventHandler Finished;

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		_playing.Clear();
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			Animation animation = target.animation;
			if (animation == null || animation.clip == null)
			{
				continue;
			}
			AnimationState state = animation[animation.clip.name];
			if (state != null)
			{
				state.speed = SpeedFactor;
				state.wrapMode = AnimWrapMode;
			}
			if (StopOtherAnimations)
			{
				animation.Stop();
			}
			animation.Play();
			_playing.Add(animation);
		}
		_waiting = true;
	}

	public void Update()
	{
		if (!_waiting)
		{
			return;
		}
		foreach (Animation animation in _playing)
		{
			if (animation != null && animation.isPlaying)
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
