// Stand-in of the maker's native library: the sound output's DSP buffer settings.
namespace Native
{
	/// <summary>
	/// Keeps the DSP buffer length and count it is given; the defaults are 1024 and 4.
	/// </summary>
	public static class AudioSettings
	{
		private static int _bufferLength = 1024;
		private static int _numBuffers = 4;

		public static void GetDSPBufferSize(out int bufferLength, out int numBuffers)
		{
			bufferLength = _bufferLength;
			numBuffers = _numBuffers;
		}

		public static void SetDSPBufferSize(int bufferLength, int numBuffers)
		{
			_bufferLength = bufferLength;
			_numBuffers = numBuffers;
		}
	}
}
