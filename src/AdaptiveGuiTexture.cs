/*
 * Sets a GUITexture's pixel inset from its texture size and the Offset field, and redoes that
 * layout whenever the screen size differs from the one last recorded.
 */
using UnityEngine;

public class AdaptiveGuiTexture : MonoBehaviour
{
    public Vector2 Offset;

    private int _width;
    private int _height;

	void Start ()
	{
        if (guiTexture == null)
        {
            Destroy(this);
            return;
        }
        Adapt();
	}

    void Adapt()
    {
        _width = Screen.width;
        _height = Screen.height;
        int width = guiTexture.texture.width;
        int height = guiTexture.texture.height;
        // With Offset zero and a 64x32 texture, the inset is (-32, -32, 64, 32). That centres the
        // image horizontally on its anchor and puts it just below the anchor.
        guiTexture.pixelInset = new Rect(-1*width/2 -  Offset.x, -1*height -  Offset.y, width, height);
    }

    void Update()
    {
        if (Screen.width != _width || Screen.height != _height)
            Start();
    }
}
