using UnityEngine;

/// <summary>
/// What every camera mode keeps: the point it looks at, its two angles and its fog range.
/// </summary>
[System.Serializable]
public abstract class CameraParameters
{
	/// <summary>
	/// The point the camera looks at.
	/// </summary>
	[HideInInspector]
	public Vector3 _target;
	/// <summary>
	/// Horizontal angle, degrees.
	/// </summary>
	[HideInInspector]
	public float _x;
	/// <summary>
	/// Vertical angle, degrees.
	/// </summary>
	[HideInInspector]
	public float _y;

	public float defaultFOGDensity = 0.001f;
	[HideInInspector]
	public float minFOGDensity;
	[HideInInspector]
	public float maxFOGDensity;

	/// <summary>
	/// Puts the mode back to its start values.
	/// </summary>
	public abstract void Reset();
}
