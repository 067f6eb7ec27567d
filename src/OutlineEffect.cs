/*
 * Draws an outline around one static target object as an image effect on the attached camera. Each
 * frame OnRenderImage copies this camera's settings into a hidden camera and moves the target's
 * hierarchy onto a dedicated layer. It then renders that layer with an alpha replacement shader
 * into a temporary texture and blits the screen through a material that reads that texture.
 * Finally it restores the saved layers. Start must run before rendering, since it creates the
 * shaders, material and hidden camera. A non-clear color override replaces the per-component color
 * and adds extra renders of the target.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutlineEffect : MonoBehaviour
{
    /// <summary>
    /// The effect camera's culling mask is 1 &lt;&lt; 2 = 4, so it sees only objects moved onto
    /// this layer.
    /// </summary>
    private const int LAYER = 2;

	/// <summary>
	/// Static, so every OutlineEffect instance outlines the same object.
	/// </summary>
	private static GameObject _outlinedObject;
    public static GameObject OutlinedObject {
        set {
            if (_outlinedObject != value) {
				_outlinedObject = value;
            }
        }
        get {
			return _outlinedObject;
        }
    }

	private static int _outlineWidth = 2;
	public static int OutlineWidth {
		set {
			_outlineWidth = value;
		}
		get {
			return _outlineWidth;
		}
	}

	/// <summary>
	/// Maps each object of the outlined hierarchy to the layer it had before being moved onto
	/// LAYER.
	/// </summary>
	private static Dictionary<GameObject, int> _layerMap = new Dictionary<GameObject, int>();
	/// <summary>
	/// Records the current layer, overwriting any earlier record for that object, then sets the new
	/// layer and recurses depth-first into the children.
	/// </summary>
	private static void SetLayerRecursively(Transform transform, int layer)
	{
		if (_layerMap.ContainsKey (transform.gameObject)) {
			_layerMap [transform.gameObject] = transform.gameObject.layer;
		} else {
			_layerMap.Add(transform.gameObject, transform.gameObject.layer);
		}
		transform.gameObject.layer = layer;

		foreach(Transform child in transform)
		{
			SetLayerRecursively(child, layer);
		}
	}

	/// <summary>
	/// Only objects with a recorded layer are changed, but all children are still visited.
	/// </summary>
	private static void RestoreLayerRecursively(Transform transform)
	{
		if (_layerMap.ContainsKey(transform.gameObject))
			transform.gameObject.layer = _layerMap[transform.gameObject];

		foreach (Transform child in transform) {
			RestoreLayerRecursively(child);
		}
	}


    /// <summary>
    /// Use this if you want custom color
    /// Use Color.clear to reset custom color
    /// </summary>
    private static Color _outlineColorOverride = Color.clear;
    public static Color OutlineColorOverride {
        set {
            _outlineColorOverride = value;
        }

        get {
            return _outlineColorOverride;
        }
    }

    /// <summary>
    /// Per-instance color, used only while the static override equals Color.clear.
    /// </summary>
    public Color _outlineColor = Color.white;

    

    private GameObject _effectObject;

    private Camera _effectCamera;
    private Shader _alphaShader;
    private Shader _outlineShade;
    private Material _applyMat;

    /// <summary>
    /// The hidden camera is disabled so it renders only when called explicitly from OnRenderImage.
    /// </summary>
    void Start()
    {
        _alphaShader = Shader.Find("Lobby/OutlineAlpha");
        _outlineShade = Shader.Find("Lobby/OutlineShade");
        _applyMat = new Material(Shader.Find("Lobby/OutlineApply"));

        _effectObject = new GameObject("__OUTLINE_EFFECT");

        _effectCamera = _effectObject.AddComponent<Camera>();
        _effectCamera.enabled = false;
    }

    void OnDestroy()
    {
        Destroy(_effectObject);
        Destroy(_applyMat);
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        _effectObject.transform.position = transform.position;
        _effectObject.transform.rotation = transform.rotation;
        // CopyFrom takes this camera's settings; the background and culling mask are overridden
        // afterwards.
        _effectCamera.CopyFrom(camera);

        _effectCamera.backgroundColor = Color.clear;

        _effectCamera.cullingMask = 1 << LAYER;

        if (_outlinedObject != null)
            SetLayerRecursively(_outlinedObject.transform, LAYER);


        RenderTexture temporary;
        try {
            // Screen-sized with a 16-bit depth buffer; it is released after the finally block.
            temporary = RenderTexture.GetTemporary(Screen.width, Screen.height, 16);

            _effectCamera.targetTexture = temporary;
            // Renders the target alone into the temporary texture, giving the apply material its
            // alpha mask.
            _effectCamera.RenderWithShader(_alphaShader, "Outline");
            _applyMat.SetTexture("_AlphaTex", temporary);
            _applyMat.SetFloat("_OutlineWidth", _outlineWidth);
            _applyMat.color = _outlineColorOverride != Color.clear ? _outlineColorOverride : _outlineColor;
            // Blitting to null writes to the screen rather than to destination.
            Graphics.Blit(source, (RenderTexture)null, _applyMat);

            // With an override set, the target is drawn again straight to the screen without
            // clearing, first normally and then with the shade shader tinted by the global color.
            if (_outlineColorOverride != Color.clear) {
                _effectCamera.clearFlags = CameraClearFlags.Nothing;
                _effectCamera.targetTexture = null;
                _effectCamera.Render();
                Shader.SetGlobalColor("_outlineShadeColor", _outlineColorOverride);
                _effectCamera.RenderWithShader(_outlineShade, "Outline");
            }
        } finally {
            // Runs even if rendering throws, so the target never stays on the outline layer.
            if (_outlinedObject != null)
                RestoreLayerRecursively(_outlinedObject.transform);
        }

        RenderTexture.ReleaseTemporary(temporary);
    }
}
