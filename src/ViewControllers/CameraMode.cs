namespace ViewControllers
{
    /// <summary>
    /// The camera's view as the interface sees it.
    /// </summary>
    public enum CameraMode
    {
        None,
        /// <summary>The close-up view around the castle.</summary>
        Broken360,
        Near360,
        Far360,
        Horizontal,
        /// <summary>The overhead view.</summary>
        Vertical,
        /// <summary>A view with no interface counterpart, such as the shaking camera.</summary>
        NonMatching
    }
}
