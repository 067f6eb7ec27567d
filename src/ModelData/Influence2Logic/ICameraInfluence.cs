namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on the castle's camera and the screen.
    /// </summary>
    public interface ICameraInfluence
    {
        void SwitchCameraMode(int direction);
        void SwitchFullscreen(bool val);
    }
}
