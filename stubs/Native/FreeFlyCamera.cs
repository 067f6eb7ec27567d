// Stand-in of the maker's native library: the free-flying debug camera.
using UnityEngine;

namespace Native
{
	/// <summary>
	/// Flies the camera it is added to with W, A, S and D.
	/// </summary>
	public class FreeFlyCamera : MonoBehaviour
	{
		public float Speed = 50f;

		private void Update()
		{
			Vector3 move = Vector3.zero;
			if (Input.GetKey(KeyCode.W))
			{
				move += transform.forward;
			}
			if (Input.GetKey(KeyCode.S))
			{
				move -= transform.forward;
			}
			if (Input.GetKey(KeyCode.D))
			{
				move += transform.right;
			}
			if (Input.GetKey(KeyCode.A))
			{
				move -= transform.right;
			}
			transform.position += move * Speed * Time.deltaTime;
		}
	}
}
