namespace ModelData
{
    /// <summary>
    /// The side a friend plays for.
    /// </summary>
    public enum FriendSide
    {
        Light,
        Dark,
    }
}
