// Stand-in of a stock uScript node: parents one GameObject to another.
using UnityEngine;

/// <summary>
/// Makes Attachment a child of Target, keeping its world placement unless a relative offset or
/// rotation is asked for.
/// </summary>
[NodePath("Actions/GameObjects")]
[FriendlyName("Attach To GameObject", "Makes the attachment a child of the target.")]
public class uScriptAct_AttachToGameObject : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Attachment")] GameObject Attachment, [FriendlyName("Use Relative Offset")] bool UseRelativeOffset, [FriendlyName("Relative Offset")] Vector3 RelativeOffset, [FriendlyName("Use Relative Rotation")] bool UseRelativeRotation, [FriendlyName("Relative Rotation")] Vector3 RelativeRotation)
	{
		if (Target == null || Attachment == null)
		{
			return;
		}
		Attachment.transform.parent = Target.transform;
		if (UseRelativeOffset)
		{
			Attachment.transform.localPosition = RelativeOffset;
		}
		if (UseRelativeRotation)
		{
			Attachment.transform.localEulerAngles = RelativeRotation;
		}
	}
}
