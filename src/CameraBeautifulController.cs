using UnityEngine;

/// <summary>
/// The close-up camera: circles the mode's Target at its distance, turned by the keys and a mouse
/// drag within the mode's angles; the fog follows the distance.
/// </summary>
public class CameraBeautifulController : CameraController
{
	/// <summary>
	/// Degrees a second the keys turn the camera.
	/// </summary>
	private const float KEYS_SPEED = 45f;
	/// <summary>
	/// Degrees a pixel of drag turns the camera.
	/// </summary>
	private const float DRAG_SPEED = 0.2f;

	private CameraBeautifulParameters _parameters;

	public void SetParameters(CameraBeautifulParameters parameters, CameraModeSwitcher switcher)
	{
		_parameters = parameters;
		_switcher = switcher;
		Place();
	}

	public CameraBeautifulParameters GetParameters()
	{
		return _parameters;
	}

	public override CameraParameters GetOriginalParameters()
	{
		return _parameters;
	}

	private void Update()
	{
		if (_parameters == null)
			return;
		Vector2 keys = GetKeysMove();
		Vector2 drag = GetDragMove();
		_parameters._x += -keys.x * KEYS_SPEED * Time.deltaTime + drag.x * DRAG_SPEED;
		_parameters._y += keys.y * KEYS_SPEED * Time.deltaTime + drag.y * DRAG_SPEED;
		Place();
	}

	private void Place()
	{
		CameraBeautifulParameters p = _parameters;
		p._x = Mathf.Clamp(p._x, p.minHAngle, p.maxHAngle);
		p._y = Mathf.Clamp(p._y, p.minVAngle, p.maxVAngle);
		p._distance = Mathf.Clamp(p._distance, p.minDistance, p.maxDistance);

		Quaternion origin = Quaternion.identity;
		if (p.Target != null)
		{
			p._target = p.Target.position;
			origin = p.Target.rotation;
		}
		Quaternion rotation = origin * Quaternion.Euler(p._y, p._x, 0f);
		transform.rotation = rotation;
		transform.position = p._target - rotation * Vector3.forward * p._distance;

		RenderSettings.fogDensity = Mathf.Lerp(p.minFOGDensity, p.maxFOGDensity, Mathf.InverseLerp(p.minDistance, p.maxDistance, p._distance));
	}
}
