/*
 * A visual-scripting action node that looks up the AnimationState for a named clip on the target's
 * legacy Animation component. It returns the state's blend weight, normalized time, length, speed,
 * layer and wrap mode through out parameters.
 */
using UnityEngine;


[FriendlyName("Get Animation State", "Returns AnimationState properties of the specified animation attached to the target GameObject.")]
[NodeCopyright("Copyright 2011 by Detox Studios LLC")]
[NodeToolTip("Returns the machine's IP address as a string")]
[NodeAuthor("Detox Studios LLC. Original node by forum_member on the uScript Community Forum", "http://www.detoxstudios.com")]
[NodePath("Actions/Animation")]

[NodeHelp("http://www.uscript.net/docs/index.php?title=Node_Reference_Guide")]
public class uScriptAct_GetAnimationState : uScriptLogic
{
	/// <summary>
	/// Always true, so the node's output fires every time In runs.
	/// </summary>
	public bool Out { get { return true; } }

	public void In([FriendlyName("Target", "The GameObject containing the animtion clip.")] GameObject target,
		[FriendlyName("Animation", "The animation clip name you wish to get information on.")] string animationName,
		[FriendlyName("Blend Weight", "Weight of the animation for blending (0.0 to 1.0).")][SocketState(false, false)] out float weight,
		[FriendlyName("Normalized Position", "The current frame of the animation as a percentage (0.0 to 1.0).")][SocketState(false, false)] out float normalizedPosition,
		[FriendlyName("Length", "The length of the animation in seconds.")]out float animLength,
		[FriendlyName("Speed Factor", "The current animation speed (default is 1).")]out float speed,
		[FriendlyName("Layer", "The current layer of the animation (default is 0).")]out int layer,
		[FriendlyName("Wrap Mode", "The current wrap mode of the animation.")][SocketState(false, false)] out WrapMode wrapMode)
	{
		// The state is looked up again for each property. The target must have an Animation
		// component with a state named animationName; otherwise reading from the missing component
		// or state throws.
		weight = target.animation[animationName].weight;
		// normalizedTime is the state's current time divided by its length.
		normalizedPosition = target.animation[animationName].normalizedTime;
		speed = target.animation[animationName].speed;
		layer = target.animation[animationName].layer;
		wrapMode = target.animation[animationName].wrapMode;
		// Length comes from the clip and does not depend on the speed factor.
		animLength = target.animation[animationName].length;
	}
}
