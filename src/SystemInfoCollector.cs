/*
 * Builds a multi-line text block of Unity SystemInfo values between two marker lines. The values
 * are read fresh on each access of FullInfo.
 */
using UnityEngine;

public static class SystemInfoCollector
{
	public static string FullInfo
	{
		get
		{
			var result = string.Format(
				@"---SystemInfo---
operatingSystem:{0}
systemMemorySize:{1}
processorType:{2}
processorCount:{3}
graphicsDeviceID:{4}
graphicsDeviceName:{5}
graphicsDeviceVendorID:{6}
graphicsDeviceVendor:{7}
graphicsDeviceVersion:{8}
graphicsMemorySize:{9}
graphicsPixelFillrate:{10}
graphicsShaderLevel:{11}
supportsRenderTextures:{12}
supportsShadows:{13}
supportsVertexPrograms:{14}
---SystemInfo---",
				SystemInfo.operatingSystem,
				SystemInfo.systemMemorySize,
				SystemInfo.processorType,
				SystemInfo.processorCount,
				SystemInfo.graphicsDeviceID,
				SystemInfo.graphicsDeviceName,
				SystemInfo.graphicsDeviceVendorID,
				SystemInfo.graphicsDeviceVendor,
				SystemInfo.graphicsDeviceVersion,
				SystemInfo.graphicsMemorySize,
				SystemInfo.graphicsPixelFillrate,
				SystemInfo.graphicsShaderLevel,
				SystemInfo.supportsRenderTextures,
				SystemInfo.supportsShadows,
				SystemInfo.supportsVertexPrograms);

			return result;
		}
	}
}
