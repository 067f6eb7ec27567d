// Stand-in of a stock uScript node: plays the default clips of a hierarchy.
using UnityEngine;

/// <summary>
/// Plays the default clip of every Animation under each target, with the given speed and wrap
/// mode; ignoreBase leaves out the target's own Animation. Out fires at once; Finished fires from
/// the first Update in which none of them is playing.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play All Animations (Recursive)", "Plays the animations of a GameObject and its children.")]
public class uScriptAct_PlayAllAnimationsRecursively : uScriptAct_PlayAnimations
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Ignore Base")] bool ignoreBase, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		Begin(null);
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			foreach (Animation animation in target.GetComponentsInChildren<Animation>())
			{
				if (!ignoreBase || animation.gameObject != target)
				{
					Play(animation, SpeedFactor, AnimWrapMode, StopOtherAnimations);
				}
			}
		}
	}
}
