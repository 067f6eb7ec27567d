/*
 * Captures the screen as PNG and writes it to disk. Render reads either the current screen at
 * screen size or, for real size, a 4096x2304 render of the main camera into a texture, and returns
 * PNG bytes. Save creates the directory if needed, picks an unused file name, and converts the PNG
 * bytes to BMP or JPEG with System.Drawing. For any other format it writes the bytes unchanged.
 * Both entry points return the written file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

using UnityEngine;

namespace Unity.Tools
{
	public class ScreenShotsTool
	{		
		private class CameraDepthComparer : IComparer<Camera>
		{
		    public int Compare(Camera x, Camera y)
		    {
		        if (x.depth > y.depth)
		        {
		            return 1;
				}
				
		        return -1;
		    }
		}		
		
		private const int _fullWidth = 4096;
		private const int _fullHeight = 2304;
		
		private static object _lock = new object();
		
		public static string Shot(String path, String format)
		{
			byte[] bytes = Render(false);
			return Save(path, bytes, format);
		}

		public static string ShotRealSize(String path, String format)
		{
			byte[] bytes = Render(true);
			return Save(path, bytes, format);
		}		
		
		private static byte[] Render(bool fullSize)
		{			
			List<Camera> sortedCameras = new List<Camera>(UnityEngine.Object.FindObjectsOfType(typeof(Camera)) as Camera[]);
			sortedCameras.Sort(new CameraDepthComparer());

			int width = UnityEngine.Screen.width;
			int height = UnityEngine.Screen.height;
			
			if (fullSize)
			{
				width = _fullWidth;
				height = _fullHeight;				
			}

			// Render requires a camera tagged as main. Without one it logs an error and returns
			// null bytes.
			Camera mainCamera = Camera.mainCamera;
			
			if (mainCamera == null)
			{
				UnityEngine.Debug.LogError("Can't take screenshot, because maincamera is null");
				return null;
			}

			RenderTexture fullSizeRT = null;
			
			// For real size, the main camera is rendered into an offscreen target, which is made
			// active so that ReadPixels reads from it. Afterwards the camera and the active target
			// are reset.
			if (fullSize)
			{
				fullSizeRT = new RenderTexture(width, _fullHeight, 24, RenderTextureFormat.ARGB32);            
				mainCamera.targetTexture = fullSizeRT;
		        mainCamera.Render();
		        RenderTexture.active = fullSizeRT;
			}
			
            Texture2D newTex = new Texture2D(width, height, TextureFormat.RGB24, false);
            // Without real size, no render texture is active, so ReadPixels reads the current
            // screen at its own size.
            newTex.ReadPixels(new Rect(0, 0, newTex.width, newTex.height), 0, 0, false);

			if (fullSize)
			{
	            RenderTexture.active = null;
	            UnityEngine.Object.Destroy(fullSizeRT);
	            mainCamera.targetTexture = null;            
			}

	        byte[] bytes = newTex.EncodeToPNG();
	        UnityEngine.Object.Destroy(newTex);
			
			return bytes;
    	}

		private static string Save(String path, byte[] bytes, String format)
		{
			string dir = Path.GetDirectoryName(path);
			
			if (!String.IsNullOrEmpty(dir) && !Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			
			// Example: for path "shots/a" and format "png", if a.png and a-(1).png already exist,
			// the result is a-(2).png.
			string fileName = String.Format("{0}.{1}", path, format);
			int index = 0;
			
			while (File.Exists(fileName))
			{
				index++;
				fileName = String.Format("{0}-({1}).{2}", path, index, format);
			}
			
			// Serialises the System.Drawing decode and save between concurrent callers.
			lock (_lock)
			{
				using (System.Drawing.Image im = System.Drawing.Image.FromStream(new MemoryStream(bytes)))
				{					
					// Formats are compared case-insensitively. Any format other than bmp, jpg or
					// jpeg, including png, writes the PNG bytes under the given extension.
					switch(format.ToLower())
					{
						case "bmp":
						{
							im.Save(fileName, System.Drawing.Imaging.ImageFormat.Bmp);
							break;
						}
						
						case "jpg":
						case "jpeg":
						{
							im.Save(fileName, System.Drawing.Imaging.ImageFormat.Jpeg);
							break;
						}
						
						default:
						{
							File.WriteAllBytes(fileName, bytes);
							break;
						}						
					}
				}
			}
			
			return fileName;
		}
	}
}
