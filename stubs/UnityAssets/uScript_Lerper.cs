// Stand-in of the uScript runtime: the interpolation helper's loop setting.
/// <summary>
/// Holds the loop kinds that the interpolation nodes take as a socket value.
/// </summary>
public class uScript_Lerper
{
	public enum LoopType
	{
		None,
		Repeat,
		PingPong
	}
}
