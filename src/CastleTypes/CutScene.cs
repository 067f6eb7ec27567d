namespace CastleTypes
{
    /// <summary>
    /// A scripted camera scene.
    /// </summary>
    public class CutScene
    {
        public string CutsceneScriptName;
    }
}
