using System;

namespace Flash
{
	/// <summary>
	/// Marks the class a movie is built from, the one UniFlashPlayer.PushSwf makes.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RootAttribute : Attribute
	{
	}
}
