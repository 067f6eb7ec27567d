using UnityEngine;

/// <summary>
/// The slanted camera.
/// </summary>
public class CameraHorizontalController : CameraPlaneController
{
	/// <summary>
	/// A place and a turn of the camera.
	/// </summary>
	public struct CameraPoint
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	/// <summary>
	/// Where the mode puts the camera for its look point, kept within its rectangle.
	/// </summary>
	public static CameraPoint CalculatePoint(CameraHorizontalParameters parameters)
	{
		parameters._target = parameters.Clamp(parameters._target);
		CameraPoint point;
		parameters.GetPoint(out point.position, out point.rotation);
		return point;
	}

	public void SetParameters(CameraHorizontalParameters parameters, CameraModeSwitcher switcher)
	{
		SetPlaneParameters(parameters, switcher);
	}

	public CameraHorizontalParameters GetParameters()
	{
		return (CameraHorizontalParameters)_parameters;
	}
}
