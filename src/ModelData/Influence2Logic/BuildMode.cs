namespace ModelData.Influence2Logic
{
    /// <summary>
    /// What a click on the castle's buildings does. None is another name of NONE.
    /// </summary>
    public enum BuildMode
    {
        NONE,
        None = NONE,

        /// <summary>
        /// A building follows the cursor to be placed.
        /// </summary>
        DRAW,
        NEW_PLACE,
        DESTROY,
        ROTATE,
        REPLACE,
        MOVE_TO_POCKET,
    }
}
