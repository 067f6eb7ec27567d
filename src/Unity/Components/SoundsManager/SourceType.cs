/*
 * Five audio source kinds valued 0 to 4, with NotSetted first at 0.
 */
namespace Unity.Components.SoundsManager
{
	public enum SourceType
	{
		NotSetted,

		Music,
		MusicAvoidingFade,
		UI,
		Voice
	}
}
