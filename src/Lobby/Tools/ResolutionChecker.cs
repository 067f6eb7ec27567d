/*
 * Compares the current screen size with Config.MinScreenWidth and Config.MinScreenHeight. If
 * either side is too small, it requests a resolution with that side raised, keeping the other side
 * and the current fullscreen state, and returns true.
 */
using UnityEngine;

using CydeRa;

using Lobby.Configs;

namespace Lobby.Tools
{
	
	public static class ResolutionChecker
	{
		public static bool CheckMinResolution()
		{
			int actualWidth = Screen.width;
			int actualHeight = Screen.height;
			
			bool badResolution = false;
			// Zero in a field means "not corrected" and is filled from the actual size. Example: a
			// 1280x700 screen with minimums 1024x768 gives a request of 1280x768.
			Resolution correctResolution = new Resolution();
			
			if(actualWidth < Config.MinScreenWidth)
			{
				badResolution = true;
				correctResolution.width = Config.MinScreenWidth;
			}

			if(actualHeight < Config.MinScreenHeight)
			{
				badResolution = true;
				correctResolution.height = Config.MinScreenHeight;
			}
			
			if(correctResolution.width == 0)
			{
				correctResolution.width = actualWidth;
			}
			
			if(correctResolution.height == 0)
			{
				correctResolution.height = actualHeight;
			}
			
			CLI.Debug("Resolution check: {0} {1}x{2}", badResolution, correctResolution.width, correctResolution.height);
			
			if(badResolution)
			{
				Screen.SetResolution(correctResolution.width, correctResolution.height, Screen.fullScreen);
				return badResolution;
			}
			
			return badResolution;
		}
	}
}
