/// <summary>
/// A short shaking of the camera looking at a point, as when a building is hit.
/// </summary>
[System.Serializable]
public class CameraShakeParameters : CameraParameters
{
	/// <summary>
	/// The point the shaking camera looks at.
	/// </summary>
	[UnityEngine.HideInInspector]
	public UnityEngine.Vector3 LookPoint;
	/// <summary>
	/// Seconds the shaking lasts.
	/// </summary>
	public float Duration = 1f;
	/// <summary>
	/// How far the camera strays, at the start of the shaking.
	/// </summary>
	public float Amplitude = 2f;

	public override void Reset()
	{
		_x = 0f;
		_y = 0f;
	}

	/// <summary>
	/// Takes the point the camera looked at before the shaking.
	/// </summary>
	public void Adapt(UnityEngine.Vector3 target)
	{
		_target = target;
	}
}
