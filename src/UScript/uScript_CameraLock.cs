using UnityEngine;

[NodePath("Castle/Camera")]
[FriendlyName("Camera Lock", "Takes the main camera from the player's control, or gives it back.")]
public class uScript_CameraLock : uScriptLogic
{
	public bool Out
	{
		get { return true; }
	}

	/// <summary>
	/// With unLockCamera true, the CameraModeSwitcher on the MainCamera stops steering, so a graph
	/// can move the camera itself; with false it takes over again. Without such a camera it does
	/// nothing.
	/// </summary>
	public void In([FriendlyName("Unlock Camera", "True frees the camera for the graph, false hands it back.")] bool unLockCamera)
	{
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		if (camera == null)
		{
			return;
		}
		CameraModeSwitcher switcher = camera.GetComponent<CameraModeSwitcher>();
		if (switcher == null)
		{
			return;
		}
		if (unLockCamera)
		{
			switcher.DeactivateCamera();
		}
		else
		{
			switcher.ActivateCamera();
		}
	}
}
