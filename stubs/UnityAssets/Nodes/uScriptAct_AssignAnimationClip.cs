// Stand-in of a stock uScript node: gives GameObjects an animation clip from Resources.
using UnityEngine;

/// <summary>
/// Loads the clip at animationClipPath from Resources and makes it the default clip of each
/// target, adding an Animation component where there is none. ismat marks a clip that animates
/// material values; it is loaded and assigned the same way.
/// </summary>
[NodePath("Actions/Animation")]
[FriendlyName("Assign Animation Clip", "Loads an animation clip and assigns it to the target GameObjects.")]
public class uScriptAct_AssignAnimationClip : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Clip Path", "Resources path of the clip.")] string animationClipPath, [FriendlyName("Is Material Clip")] bool ismat)
	{
		AnimationClip clip = Resources.Load(animationClipPath, typeof(AnimationClip)) as AnimationClip;
		if (clip == null)
		{
			Debug.LogWarning("Assign Animation Clip: no clip at '" + animationClipPath + "'.");
			return;
		}
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			Animation animation = target.animation;
			if (animation == null)
			{
				animation = target.AddComponent<Animation>();
			}
			animation.AddClip(clip, clip.name);
			animation.clip = clip;
		}
	}
}
