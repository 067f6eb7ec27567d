using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The server's matchmaking settings, handed on to the matchmaking screens.
    /// </summary>
    public class MatchmakingSettings : ModelDataObject
    {
    }
}
