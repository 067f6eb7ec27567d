/// <summary>
/// The slanted view over the castle.
/// </summary>
[System.Serializable]
public class CameraHorizontalParameters : CameraPlaneParameters
{
	/// <summary>
	/// Pitch of the camera, degrees down from the horizon.
	/// </summary>
	public float Angle = 45f;
	/// <summary>
	/// Heading of the camera, degrees.
	/// </summary>
	public float Direction = 0f;

	public override void Reset()
	{
		_x = Direction;
		_y = Angle;
	}
}
