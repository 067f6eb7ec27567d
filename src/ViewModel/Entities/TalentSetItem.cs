namespace ViewModel.Entities
{
    /// <summary>
    /// A cell of a hero's talent set and the talent in it (null when empty); a value, as its
    /// users take the default of a search that finds none.
    /// </summary>
    public struct TalentSetItem
    {
        public LevelColumn Pos { get; set; }

        public Talent Talent { get; set; }
    }
}
