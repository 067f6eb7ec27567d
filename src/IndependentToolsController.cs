/*
 * Keeps a static reference to the scene's controller, set in Start, so that the static Unload can
 * start a coroutine that frees unused assets. Each frame it checks hotkeys. The screenshot key
 * saves a normal capture, or a high-quality one if the HQ key or either Shift is held. In the
 * editor only, a separate key saves a real-size capture. All captures go to the personal
 * screenshots folder.
 */
using System.Collections;
using CydeRa;
using Unity.Tools;
using UnityEngine;

using Lobby.Configs;
using Lobby.Tools;

public class IndependentToolsController : MonoBehaviour
{
	private static IndependentToolsController _instance;

	public static void RegisterInstance(IndependentToolsController s) { _instance = s; }

	/// <summary>
	/// Needs an instance whose Start has already run; until then _instance is null.
	/// </summary>
	public static void Unload() { _instance.UnloadResources(); }

	private void UnloadResources()
	{
		StartCoroutine(ClearMemory());
	}

	IEnumerator ClearMemory()
	{
		AsyncOperation aop = Resources.UnloadUnusedAssets();
		yield return aop;
	}

	private void Start()
	{
		RegisterInstance(this);
	}

	public void Update()
	{
		if (Input.GetKeyDown(HotKeysConfig.TakeScreenshot))
		{
			if (Input.GetKey(HotKeysConfig.TakeHQScreenshot) || Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
				CLI.Info("Screenshot HQ: " + ScreenShotsTool.Shot(EnvironmentUtils.PersonalScreenShotsFolder + GetScreenshotName(), Config.HQScreenshotExt));
			else
				CLI.Info("Screenshot: " + ScreenShotsTool.Shot(EnvironmentUtils.PersonalScreenShotsFolder + GetScreenshotName(), Config.ScreenshotExt));
		}
		else if (Application.isEditor && Input.GetKeyDown(HotKeysConfig.TakeScreenshotFullSize))
		{
			CLI.Info("Screenshot RS: " + ScreenShotsTool.ShotRealSize(EnvironmentUtils.PersonalScreenShotsFolder + GetScreenshotName(), Config.HQScreenshotExt));
		}
	}

	string GetScreenshotName()
	{
		// The name is the product name, then the local time as day-month-year-hour-minute-second,
		// joined by dashes.
		return string.Format("{0}-{1}", EnvironmentUtils.ProductName, System.DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss"));
	}
}
