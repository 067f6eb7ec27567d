/*
 * An overlay, toggled with F11, that shows frame rate and version text and survives scene loads.
 * While enabled, Update counts frames and, once per updateInterval, computes fps, the minimum and
 * maximum over a window, and the frame time in milliseconds. Non-shipping builds also show the
 * active request count and the heap sections. OnGUI draws the performance text top-left and the
 * version text top-centre.
 */
using UnityEngine;

using Native;

using ModelData.Utils;

using Lobby.Tools;

public class ShowVersionAndFPS : MonoBehaviour
{
    /// <summary>
    /// Static, so once the native heap query throws, every instance stops calling it.
    /// </summary>
    private static bool tryToShowHeapSections = true;
    
	private float updateInterval = 1f;
    private float lastInterval;
    private int frames;
	
	private float _minFps = float.MaxValue;
	private float _maxFps;

	/// <summary>
	/// The time at which the min and max window restarts. It is initially 0, so the first sample
	/// starts a new window.
	/// </summary>
	private float _extrCheckTime;
	
	private float _extrUpdateInterval = 4.0f;
	
	private string _performanceInfo;
	private string _versionInfo;
	
	private GUIStyle _performanceStyle = new GUIStyle();
	private GUIStyle _versionStyle = new GUIStyle();
	
	public Font Font;
	
	private bool _enabled = false;
	
	private void Start()
	{
		if (AssemblyUtils.IsShippingAssembly)
		{
			this._versionInfo = string.Format("{0}-{1}-{2}", AssemblyInfoAccessor.Title, AssemblyInfoAccessor.Configuration, AssemblyInfoAccessor.FullVersion);
		}
		else
		{
			this._versionInfo = string.Format("{0}-{1}-{2}\nData: {3}", AssemblyInfoAccessor.Title, AssemblyInfoAccessor.Configuration, AssemblyInfoAccessor.FullVersion, AssemblyInfoAccessor.DataVersion);
		}

		DontDestroyOnLoad(gameObject);
		
		//style for Performance (FPS, Memory etc...)
		//color
		this._performanceStyle.normal.textColor = Color.white;
		//font
		if(this.Font != null)
			this._performanceStyle.font = this.Font;
		//size
		this._performanceStyle.fontSize = 30;
		//position
		this._performanceStyle.alignment = TextAnchor.UpperLeft;
	
		
		//style for version
		//color
		this._versionStyle.normal.textColor = Color.white;
		//font
		if(this.Font != null)
			this._versionStyle.font = this.Font;
		//size
		this._versionStyle.fontSize = 20;
		//position
		this._versionStyle.alignment = TextAnchor.UpperCenter;		
	}
	
    void OnGUI()
    {
		if (this._enabled)
		{
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), this._performanceInfo, this._performanceStyle);
			GUI.Label(new Rect(0, 0, Screen.width, Screen.height), this._versionInfo, this._versionStyle);	
		}
    }
	
    void Update()
    {
		if (Input.GetKeyDown(KeyCode.F11))
		{
			this._enabled = !this._enabled;
		}
		
		if (!this._enabled)
		{
			return;
		}

        // Frames are counted only while the overlay is enabled.
        ++frames;
        var timeNow = Time.realtimeSinceStartup;

        if (timeNow > lastInterval + updateInterval)
        {
            // Example: 55 frames over 1.1 seconds gives 50 fps, shown as 20.0 ms.
            float fps = frames / (timeNow - lastInterval);
			
			// Every _extrUpdateInterval seconds (4 by default), the minimum and maximum restart
			// from the current sample.
			if (Time.realtimeSinceStartup > this._extrCheckTime)
			{
				this._extrCheckTime = Time.realtimeSinceStartup + this._extrUpdateInterval;			
				this._minFps = fps;
				this._maxFps = fps;
			}

			if (fps < this._minFps)
			{
				this._minFps = fps;
			}
			
			if (fps > this._maxFps)
			{
				this._maxFps = fps;
			}
			
			// The lower bound keeps the division finite when fps is zero.
			float ms = 1000.0f / Mathf.Max (fps, 0.00001F);
			
			string newline = System.Environment.NewLine;
			
			if (!AssemblyUtils.IsShippingAssembly)
			{
				this._performanceInfo = string.Format("FPS: {0} ({1}, {2})", fps.ToString("f0"), this._minFps.ToString("f0"), this._maxFps.ToString("f0")) + newline;
				this._performanceInfo += "ms: " + ms.ToString("f1") + newline;
				
				if (Accessor.HttpSocketComponent != null)
				{
					this._performanceInfo += "active www requests: " + Accessor.HttpSocketComponent.RequestsCount + newline;
				}
			
				try
				{
					if (tryToShowHeapSections)
						this._performanceInfo += "heap sections: " + Native.NativeCode.mono_gc_get_heap_sections() + newline;
				}
				catch (System.Exception)
				{
					tryToShowHeapSections = false;
				}
			}
			else
			{
				this._performanceInfo = string.Format("FPS: {0}", fps.ToString("f0"));
			}
            
			frames = 0;
            lastInterval = timeNow;
        }
    }
}
