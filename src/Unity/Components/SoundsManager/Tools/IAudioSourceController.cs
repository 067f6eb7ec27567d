namespace Unity.Components.SoundsManager.Tools
{
	/// <summary>
	/// A sound that is playing, for its caller to stop.
	/// </summary>
	public interface IAudioSourceController
	{
		/// <summary>
		/// Stops at once; the sound's end callback is not called.
		/// </summary>
		void Stop();

		/// <summary>
		/// Fades to silence over the given seconds, then stops.
		/// </summary>
		void FadeOut(float duration);
	}
}
