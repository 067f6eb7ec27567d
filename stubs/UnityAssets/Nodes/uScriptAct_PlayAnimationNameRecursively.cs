// Stand-in of a stock uScript node: plays a named animation on a hierarchy.
using UnityEngine;

/// <summary>
/// Plays the named clip on every Animation under each target (the target included) that has it,
/// with the given speed and wrap mode. Out fires at once; Finished fires from the first Update in
/// which none of those animations is playing the clip any more.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play Animation By Name (Recursive)", "Plays a named animation on a GameObject and its children.")]
public class uScriptAct_PlayAnimationNameRecursively : uScriptAct_PlayAnimations
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Animation")] string Animation, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		Begin(Animation);
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (Animation animation in target.GetComponentsInChildren<Animation>())
			{
				Play(animation, SpeedFactor, AnimWrapMode, StopOtherAnimations);
			}
		}
	}
}
