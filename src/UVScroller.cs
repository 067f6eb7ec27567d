using UnityEngine;

/// <summary>
/// Скрипт движения текстуры
/// </summary>
public class UVScroller : MonoBehaviour
{
	/// <summary>
	/// Материал
	/// </summary>
	public Material material;
	/// <summary>
	/// Скорость смещения
	/// </summary>
    public float speed = 0.1f;

	/// <summary>
	/// Смещение для пены
	/// </summary>
    Vector2 Offset = new Vector2(-7, 10);

    private void Start()
    {
		if (material == null)
		{
			// Unity's renderer.material gives this renderer its own material instance, so
			// scrolling does not touch other objects.
			material = this.renderer.material;
		}
        // The main camera's depth texture is turned on only when this shader can run.
        if (material.shader.isSupported)
            Camera.main.depthTextureMode |= DepthTextureMode.Depth; 
    }

    private void MoveTexture()
    {
		if (material == null)
		{
			return;
		}

		float offset = Time.time * speed;
		// With speed 0.1 at 10 seconds, offset is 1: the main texture moves by (1, -0.143) and the
		// foam by (1, 0.1).
		material.SetTextureOffset("_MainTex", new Vector2(offset, offset / Offset.x));
		material.SetTextureOffset("_FoamTex", new Vector2(offset, offset / Offset.y));
    }

    private void Update()
    {
        MoveTexture();
    }
}
