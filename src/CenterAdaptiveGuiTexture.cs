/*
 * Scales a GUITexture so that its image covers the whole screen while keeping the texture's aspect
 * ratio, and centres it horizontally. The layout is redone whenever the screen size differs from
 * the one stored in _width and _height. Start removes the component when there is no GUITexture.
 * Update calls Start again on a size change, which runs AdaptByFixedPoint.
 */
using UnityEngine;

public class CenterAdaptiveGuiTexture : MonoBehaviour
{
    private int _width;
    private int _height;

	void Start ()
	{
        if (guiTexture == null)
        {
            Destroy(this);
            return;
        }
	    AdaptByFixedPoint();
	}

    /// <summary>
    /// Подгоняет размер перкативки
    /// Учитывая центр экрана и его размер
    /// </summary>
    void AdaptByFixedPoint()
    {
        _width = Screen.width;
        _height = Screen.height;
        this.transform.position = new Vector3(0,0,-5);
        int width = guiTexture.texture.width;
        int height = guiTexture.texture.height;
        // The two checks only ever enlarge the image. For example, a 1024x512 texture (factor 2)
        // on a 1280x1024 screen first becomes 1280x640, then, still too short, becomes 2048x1024.
        // An image already larger than the screen in both directions keeps its size.
        float factor = (float)width/height;
        if (width < _width)
        {
            width = _width;
            height = Mathf.CeilToInt(width/factor);
        }
        if (height < _height)
        {
            height = _height;
            width = Mathf.CeilToInt(factor*height);
        }
        // The x offset centres the image, cropping equal parts on both sides; for 2048 on a
        // 1280-wide screen it is -384. The y offset stays 0.
        guiTexture.pixelInset = new Rect((_width - width)/2,         0 , width , height);
    }

    /// <summary>
    /// Якорит перкативку к центру экрана.
    /// </summary>
    void AdaptByFill()
    {
        _width = Screen.width;
        _height = Screen.height;
        this.transform.position = new Vector3(0,0,-5);
        // A texture wider than the screen keeps its pixel size, is centred horizontally and has
        // its top edge at the top of the screen.
        if (guiTexture.texture.width > Screen.width)
        {
            guiTexture.pixelInset = new Rect(
                -1 * (guiTexture.texture.width - Screen.width) / 2,
                Screen.height - guiTexture.texture.height,
                guiTexture.texture.width,
                guiTexture.texture.height);
        }
        else
        {
            // Otherwise the image is stretched to screen width, with height taken from the aspect
            // ratio and the top edge aligned. The reused factor variable holds the new width, so
            // the x offset works out to 0.
            int factor = guiTexture.texture.width;
            int height = guiTexture.texture.height;
            float coef = (float)factor/height;
            factor = Screen.width;
            height = (int)(factor/coef);
            guiTexture.pixelInset = new Rect(-1 * (factor - Screen.width) / 2, Screen.height - height, factor, height);
        }
    }

    void Update()
    {
        if (Screen.width != _width || Screen.height != _height)
            Start();
    }
}
