/*
 * Shows a loading background image near the bottom centre of the screen. It uses a GUITexture that
 * Awake adds to this object and OnDestroy removes again. Awake also prepares two GUI styles, one
 * with a half-transparent grey one-pixel background.
 */
using UnityEngine;

public class LoadingScreenBlocker : MonoBehaviour
{
	private Texture2D _backTexture;
	private GUIStyle _style;
	private GUIStyle _textStyle;
	private Color _color;
	private Texture2D _texture;
	private GUITexture _guiTexture;
	
	void Awake()
	{
		_textStyle = new GUIStyle();
		_textStyle.fontSize = 25;
		_textStyle.alignment = TextAnchor.MiddleCenter;

		_style = new GUIStyle();
		_style.fontSize = 24;
		_backTexture = new Texture2D(1, 1);
		_color = Color.grey;
		_color.a = 0.5f;
		_style.normal.background = _backTexture;
		_style.alignment = TextAnchor.MiddleCenter;

		_backTexture.SetPixel(0, 0, _color);
		_backTexture.Apply();
		// loading image from resources and adding it to GUITexture
		_texture = Resources.Load("Textures/LoadingBackground") as Texture2D;
		_guiTexture = gameObject.AddComponent<GUITexture>();
		_guiTexture.texture = _texture;
		// setting position and scale of the GUITexture
		_guiTexture.transform.localScale = new Vector3(0,0,1);
		_guiTexture.transform.position = new Vector3(0.5f,  0.06f, -1);
		// The negative half-width x offset centres the image on the x=0.5 anchor, and its bottom
		// edge sits at the y anchor.
		_guiTexture.pixelInset=new Rect(_texture.width / -2, 0, _texture.width, _texture.height);
	}

	void OnDestroy()
	{
		// destroying GUITexture on removal
		Destroy(_guiTexture);
	}
}
