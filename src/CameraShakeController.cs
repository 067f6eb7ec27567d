using UnityEngine;

/// <summary>
/// Shakes the camera in place, looking at the mode's LookPoint, less and less for the mode's
/// Duration; then the switcher goes back to the mode before the shaking.
/// </summary>
public class CameraShakeController : CameraController
{
	private CameraShakeParameters _parameters;
	private Vector3 _position;
	private float _time;

	public void SetParameters(CameraShakeParameters parameters, CameraModeSwitcher switcher)
	{
		_parameters = parameters;
		_switcher = switcher;
		_position = transform.position;
		_time = 0f;
	}

	public override CameraParameters GetOriginalParameters()
	{
		return _parameters;
	}

	/// <summary>
	/// Starts the shaking again from its full strength.
	/// </summary>
	public void Reset()
	{
		_time = 0f;
	}

	private void Update()
	{
		if (_parameters == null)
			return;
		_time += Time.deltaTime;
		if (_time >= _parameters.Duration)
		{
			transform.position = _position;
			_parameters = null;
			_switcher.ReloadLastMode();
			return;
		}
		float strength = _parameters.Amplitude * (1f - _time / _parameters.Duration);
		transform.position = _position + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * strength;
		transform.LookAt(_parameters.LookPoint);
	}
}
