/*
 * Unity component that, on Start, initializes the Flash player, pushes the guild test swf as a
 * PrilerenScreen, and logs an error if it comes back null.
 */
using FlashViewTests.ForPrileren;
using Flash;
using UnityEngine;

public class PrilerenTestSceen : MonoBehaviour {

	private PrilerenScreen _myScreen;
	
	public PrilerenTestSceen()
	{}

	public void Start () {
		UniFlashPlayer.Init();
		_myScreen = UniFlashPlayer.PushSwf<PrilerenScreen>("FlashUI/Guild_2");
		if (_myScreen == null)
		{
			Debug.LogError("MyScreen is null");
		}
	}
}
