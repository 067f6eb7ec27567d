using UnityEngine;

[NodePath("Castle/Camera")]
[FriendlyName("SLerp Positioning On Start", "Sets whether CameraModeSwitcher glides into place when it starts.")]
public class uScriptAct_SLerpPositioningOnStart : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	/// <summary>
	/// Writes Active to SLerpPositioningOnStart of the CameraModeSwitcher on each target. The
	/// switcher reads it in its Start, so this is set before the switcher is turned on.
	/// </summary>
	public void In([FriendlyName("Target")] GameObject[] Target, [FriendlyName("Active")] bool Active)
	{
		foreach (GameObject target in Target)
		{
			if (target == null)
			{
				continue;
			}
			CameraModeSwitcher switcher = target.GetComponent<CameraModeSwitcher>();
			if (switcher != null)
			{
				switcher.SLerpPositioningOnStart = Active;
			}
		}
	}
}
