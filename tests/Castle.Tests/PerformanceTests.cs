/*
 * Round-trips the graphics and music levels through the performance options file once the login
 * scene has loaded. Any existing file's bytes are kept, and the finally block writes them back or
 * deletes the new file, so the file ends as it was found.
 */
using System.IO;
using Render;
using Xunit;

namespace Castle.Tests
{
	public class PerformanceTests : EngineTest
	{
		[Fact]
		public void GraphicsOptionsAreSavedToTheOptionsFileAndLoadedBack()
		{
			UnityEngine.Application.LoadLevel("LoginScene");
			Frames(1);
			string path = WindowsStandAlonePerfConfigLoader.PerfConfigPath;
			byte[] kept = File.Exists(path) ? File.ReadAllBytes(path) : null;
			try
			{
				PerformanceController.LoadSettings();
				PerformanceController.GraphicsLevel = 1;
				PerformanceController.MusicLevel = 0.25f;
				PerformanceController.SaveSettings();
				// The levels are changed after saving, so the later load must bring back 1 and
				// 0.25 from the file.
				PerformanceController.GraphicsLevel = 3;
				PerformanceController.MusicLevel = 1f;

				PerformanceController.LoadSettings();

				Assert.Equal(1, PerformanceController.GraphicsLevel);
				Assert.Equal(0.25f, PerformanceController.MusicLevel);
			}
			finally
			{
				if (kept == null)
				{
					File.Delete(path);
				}
				else
				{
					File.WriteAllBytes(path, kept);
				}
			}
		}
	}
}
