using UnityEngine;

/// <summary>
/// Moves the camera over the castle at its mode's height and angles: the arrow keys and the screen
/// border push it, a mouse drag pulls the ground along; the look point stays in the mode's rectangle.
/// </summary>
public abstract class CameraPlaneController : CameraController
{
	protected CameraPlaneParameters _parameters;
	private Vector3 _goal;

	public override CameraParameters GetOriginalParameters()
	{
		return _parameters;
	}

	protected void SetPlaneParameters(CameraPlaneParameters parameters, CameraModeSwitcher switcher)
	{
		_parameters = parameters;
		_switcher = switcher;
		_parameters._target = _parameters.Clamp(_parameters._target);
		_goal = _parameters._target;
		camera.fieldOfView = _parameters.FOV;
		Place();
	}

	/// <summary>
	/// Makes the point the new look point, at once or gliding as JumpToChangingTarget says.
	/// </summary>
	public void AdaptToTarget(Vector3 target)
	{
		target.y = _parameters._target.y;
		_goal = _parameters.Clamp(target);
		if (JumpToChangingTarget)
		{
			_parameters._target = _goal;
			Place();
		}
	}

	/// <summary>
	/// Looks at the ground point under the screen point as the camera stands now.
	/// </summary>
	public void AdaptToScreenPoint(Vector2 screenPoint)
	{
		Vector3 point;
		if (GroundHit(camera.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f)), out point))
			AdaptToTarget(point);
	}

	/// <summary>
	/// Looks at the ground point a camera at the position would see with this mode's angles.
	/// </summary>
	public void AdaptToPosition(Vector3 position)
	{
		Vector3 point;
		if (GroundHit(new Ray(position, Quaternion.Euler(_parameters._y, _parameters._x, 0f) * Vector3.forward), out point))
			AdaptToTarget(point);
		else
			AdaptToTarget(position);
	}

	private bool GroundHit(Ray ray, out Vector3 point)
	{
		Plane ground = new Plane(Vector3.up, _parameters._target);
		float enter;
		if (ground.Raycast(ray, out enter))
		{
			point = ray.GetPoint(enter);
			return true;
		}
		point = Vector3.zero;
		return false;
	}

	private void Update()
	{
		if (_parameters == null)
			return;

		Quaternion heading = Quaternion.Euler(0f, _parameters._x, 0f);
		Vector3 forward = heading * Vector3.forward;
		Vector3 right = heading * Vector3.right;

		Vector2 keys = GetKeysMove();
		Vector3 move = (right * keys.x + forward * keys.y) * _parameters.Speed * Time.deltaTime;

		// A pixel of drag moves the ground by as much as a pixel covers at the look point.
		Vector2 drag = GetDragMove();
		float distance = _parameters.Height / Mathf.Sin(Mathf.Clamp(_parameters._y, 1f, 90f) * Mathf.Deg2Rad);
		float perPixel = 2f * distance * Mathf.Tan(camera.fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Max(Screen.height, 1);
		move += (right * drag.x + forward * drag.y) * perPixel;

		_goal = _parameters.Clamp(_goal + move);
		_parameters._target = _parameters.Clamp(_parameters._target + move);
		_parameters._target = Vector3.MoveTowards(_parameters._target, _goal, _parameters.Speed * 2f * Time.deltaTime);
		Place();
	}

	private void Place()
	{
		Vector3 position;
		Quaternion rotation;
		_parameters.GetPoint(out position, out rotation);
		transform.position = position;
		transform.rotation = rotation;
	}
}
