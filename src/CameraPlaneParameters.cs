using UnityEngine;

/// <summary>
/// A mode that looks down on the castle from a fixed height and moves over it within a rectangle.
/// </summary>
[System.Serializable]
public abstract class CameraPlaneParameters : CameraParameters
{
	/// <summary>
	/// Corners of the area the look point stays in.
	/// </summary>
	public RectanglePoints LimitRect = new RectanglePoints();
	public float FOV = 40f;
	/// <summary>
	/// Height of the camera above the look point.
	/// </summary>
	public float Height = 300f;
	/// <summary>
	/// Units a second the keys move the camera.
	/// </summary>
	public float Speed = 400f;

	/// <summary>
	/// The point moved into the rectangle on the ground plane; the height is kept.
	/// </summary>
	public Vector3 Clamp(Vector3 point)
	{
		if (LimitRect.pointLL == null || LimitRect.pointRU == null)
			return point;
		Vector3 ll = LimitRect.pointLL.position + LimitRect.OffsetLL;
		Vector3 ru = LimitRect.pointRU.position + LimitRect.OffsetRU;
		point.x = Mathf.Clamp(point.x, Mathf.Min(ll.x, ru.x), Mathf.Max(ll.x, ru.x));
		point.z = Mathf.Clamp(point.z, Mathf.Min(ll.z, ru.z), Mathf.Max(ll.z, ru.z));
		return point;
	}

	/// <summary>
	/// Where the camera looks from: rotation from the angles, position Height above the look point.
	/// </summary>
	public void GetPoint(out Vector3 position, out Quaternion rotation)
	{
		rotation = Quaternion.Euler(_y, _x, 0f);
		float sin = Mathf.Sin(Mathf.Clamp(_y, 1f, 90f) * Mathf.Deg2Rad);
		position = _target - rotation * Vector3.forward * (Height / sin);
	}
}
