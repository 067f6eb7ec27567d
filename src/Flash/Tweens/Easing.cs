namespace Flash.Tweens
{
	/// <summary>
	/// Which end of a tween the easing curve shapes: the start, the end or both.
	/// </summary>
	public enum Easing
	{
		EaseIn,
		EaseOut,
		EaseInOut
	}
}
