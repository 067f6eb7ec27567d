/*
 * Two fade directions: In is 0 and Out is 1.
 */
namespace Unity.Components.SoundsManager
{
	public enum FadeType
	{
		In,
		Out
	}
}
