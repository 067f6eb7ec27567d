namespace Flash.Tweens
{
	/// <summary>
	/// A running tween as the player moves it on each frame.
	/// </summary>
	internal interface ITween
	{
		/// <summary>
		/// Moves the tween on; false once it no longer runs.
		/// </summary>
		bool Advance(float deltaTime);
	}
}
