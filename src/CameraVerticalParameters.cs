/// <summary>
/// The overhead view of the castle.
/// </summary>
[System.Serializable]
public class CameraVerticalParameters : CameraPlaneParameters
{
	/// <summary>
	/// Heading of the camera, degrees.
	/// </summary>
	public float Direction = 0f;

	public override void Reset()
	{
		_x = Direction;
		_y = 90f;
	}
}
