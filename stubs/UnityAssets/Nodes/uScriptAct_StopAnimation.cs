// Stand-in of a stock uScript node: stops animations.
using UnityEngine;

/// <summary>
/// Stops the named animation on each target, or all its animations when the name is empty.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Stop Animation", "Stops an animation on the target GameObjects.")]
public class uScriptAct_StopAnimation : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Animation")] string AnimationName)
	{
		foreach (GameObject target in Target)
		{
			if (target == null || target.animation == null)
			{
				continue;
			}
			if (string.IsNullOrEmpty(AnimationName))
			{
				target.animation.Stop();
			}
			else
			{
				target.animation.Stop(AnimationName);
			}
		}
	}
}
