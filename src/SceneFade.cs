/*
 * A full-screen black overlay whose alpha rises from 0 to 1 when fading in, or falls from 1 to 0
 * when fading out, over a given time. FadeComplete fires once at the end. Update advances the
 * alpha, and OnGUI stretches a 1x1 black texture over the screen tinted by that alpha.
 */
using UnityEngine;

using CydeRa;

public class SceneFade : MonoBehaviour
{	
	private float _alphaFadeValue = 0f;
	private Texture2D _texture;
	
	private bool _active = false;
	private bool _isFadeIn = true;
	
	private float _fadeTime = 3.0f;

	public event System.Action<SceneFade> FadeComplete;
	
	public void StartFadeIn(float time)
	{
		this._fadeTime = time;
		this._alphaFadeValue = 0.0f;
		this._isFadeIn = true;
		this._active = true;
	}

	public void StartFadeOut(float time)
	{
		this._fadeTime = time;
		this._alphaFadeValue = 1.0f;
		this._isFadeIn = false;
		this._active = true;
	}
	
	private void Start()
	{
		this._texture = new Texture2D(1, 1);
		Color color = Color.black;
		color.a = 1.0f;
		this._texture.SetPixel(0, 0, color);
		this._texture.Apply();
	}

	private void Update()
	{
		if (!this._active)
		{
			return;
		}

		if (this._isFadeIn)
		{
			// Each frame adds deltaTime divided by fadeTime, clamped to at most 1. Example: with a
			// time of 1 at 60 fps, the step is about 0.0167, so the fade takes about 60 frames.
			// The alpha can pass its target by up to one step.
			this._alphaFadeValue += Mathf.Clamp01(Time.deltaTime / this._fadeTime);
			
			if (this._alphaFadeValue >= 1f)
			{
				this._active = false;
				
				if (this.FadeComplete != null)
				{
					this.FadeComplete(this);
				}
			}
		}
		else
		{
			this._alphaFadeValue -= Mathf.Clamp01(Time.deltaTime / this._fadeTime);
			
			if (this._alphaFadeValue <= 0f)
			{
				this._active = false;

				if (this.FadeComplete != null)
				{
					this.FadeComplete(this);
				}
			}
		}		
	}
        
	private void OnGUI()
	{
		GUI.color = new Color(0, 0, 0, this._alphaFadeValue);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), this._texture);
	}
}
