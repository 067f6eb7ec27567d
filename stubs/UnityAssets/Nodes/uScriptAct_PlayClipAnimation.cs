// Stand-in of a stock uScript node: plays each target's default clip.
using UnityEngine;

/// <summary>
/// Plays the default clip of each target's Animation with the given speed and wrap mode.
/// Finished fires from the first Update in which none of them is playing.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Play Clip Animation", "Plays the default animation clip of the target GameObjects.")]
public class uScriptAct_PlayClipAnimation : uScriptAct_PlayAnimations
{
	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Speed Factor")] float SpeedFactor, [FriendlyName("Wrap Mode")] WrapMode AnimWrapMode, [FriendlyName("Stop Other Animations")] bool StopOtherAnimations)
	{
		Begin(null);
		foreach (GameObject target in Target)
		{
			if (target != null && target.animation != null)
			{
				Play(target.animation, SpeedFactor, AnimWrapMode, StopOtherAnimations);
			}
		}
	}
}
