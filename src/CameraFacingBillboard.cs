/*
 * Each frame, turns the object so its forward axis points against the main camera's view
 * direction, with the camera's up as its up.
 */
using UnityEngine;

public class CameraFacingBillboard : MonoBehaviour
{
	
	private Camera _camera;
	
	void Start()
	{
		_camera = Camera.mainCamera;
	}
	
	void Update()
	{
		transform.LookAt(transform.position + _camera.transform.rotation * Vector3.back,
            _camera.transform.rotation * Vector3.up);
	}
}
