using Lobby.Configs;
using UnityEngine;

/// <summary>
/// Steers the camera in one mode: CameraModeSwitcher adds it to the camera with the mode's
/// parameters and destroys it when the mode changes.
/// </summary>
public abstract class CameraController : MonoBehaviour
{
	/// <summary>
	/// When set, a new target is taken at once; otherwise the camera glides to it.
	/// </summary>
	public bool JumpToChangingTarget = true;

	protected CameraModeSwitcher _switcher;
	private CustomInput _input;

	/// <summary>
	/// The parameters the mode was given; the controller steers them in place.
	/// </summary>
	public abstract CameraParameters GetOriginalParameters();

	/// <summary>
	/// The scene's input, found on the Tools object.
	/// </summary>
	protected CustomInput CInput
	{
		get
		{
			if (_input == null)
			{
				GameObject tools = GameObject.FindGameObjectWithTag("Tools");
				if (tools != null)
					_input = tools.GetComponent<CustomInput>();
			}
			return _input;
		}
	}

	/// <summary>
	/// Steering from the arrow keys and the screen border: x to the right, y forward, each -1 to 1.
	/// </summary>
	protected Vector2 GetKeysMove()
	{
		Vector2 move = Vector2.zero;
		if (Input.GetKey(HotKeysConfig.ArrowUp)) move.y += 1f;
		if (Input.GetKey(HotKeysConfig.ArrowDown)) move.y -= 1f;
		if (Input.GetKey(HotKeysConfig.ArrowRight)) move.x += 1f;
		if (Input.GetKey(HotKeysConfig.ArrowLeft)) move.x -= 1f;
		if (CInput != null)
		{
			move.x += CInput.Horizontal;
			move.y += CInput.Vertical;
		}
		move.x = Mathf.Clamp(move.x, -1f, 1f);
		move.y = Mathf.Clamp(move.y, -1f, 1f);
		return move;
	}

	/// <summary>
	/// The mouse drag of this frame in pixels, opposite to the mouse's way; zero while a window is open.
	/// </summary>
	protected Vector2 GetDragMove()
	{
		if (CInput == null || Flash.UniFlashPlayer.IsWindowOpened)
			return Vector2.zero;
		return new Vector2(CInput.MouseHorizontal, CInput.MouseVertical);
	}
}
