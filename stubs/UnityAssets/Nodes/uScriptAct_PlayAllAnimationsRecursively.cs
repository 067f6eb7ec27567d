// Stand-in of a stock uScript node: plays the default clips of a hierarchy.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the default clip of every Animation under each target, with the given speed and wrap
/// mode; ignoreBase leaves out the target's own Animation. Out fires at once; Finished fires from
/// the first Update in which none of them is playing.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play All Animations (Recursive)", "Plays the animations of a GameObject and its children.")]
public class uScriptAct_PlayAllAnimationsRecursively : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private List<Animation> _playing = new List<Animation>();
	private bool _waiting;

	[FriendlyName("Finished")]
	public event uScriptEventHandler Finished;

	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Ignore Base")] bool ignoreBase, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		_playing.Clear();
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (Animation animation in target.GetComponentsInChildren<Animation>())
			{
				if (ignoreBase && animation.gameObject == target)
				{
					continue;
				}
				if (animation.clip == null)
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
