// Stand-in of a stock uScript node: plays a named animation on a hierarchy.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the named clip on every Animation under each target (the target included) that has it,
/// with the given speed and wrap mode. Out fires at once; Finished fires from the first Update in
/// which none of those animations is playing the clip any more.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play Animation By Name (Recursive)", "Plays a named animation on a GameObject and its children.")]
public class uScriptAct_PlayAnimationNameRecursively : uScriptLogic
{
	public delegate void uScriptEventHandler(object sender, System.EventArgs args);

	private List<Animation> _playing = new List<Animation>();
	private string _animation;
	private bool _waiting;

	[FriendlyName("Finished")]
	public event uScriptEventHandler Finished;

	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Animation")] string Animation, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		_playing.Clear();
		_animation = Animation;
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (Animation animation in target.GetComponentsInChildren<Animation>())
			{
				AnimationState state = animation[Animation];
				if (state == null)
				{
					continue;
				}
				state.speed = SpeedFactor;
				state.wrapMode = AnimWrapMode;
				if (StopOtherAnimations)
				{
					animation.Stop();
				}
				animation.Play(Animation);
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
			if (animation != null && animation.IsPlaying(_animation))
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
