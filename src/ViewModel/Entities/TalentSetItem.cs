namespace ViewModel.Entities
{
    /// <summary>
    /// A cell of a hero's talent set and the talent in it (null when empty).
    /// </summary>
    public class TalentSetItem
    {
        public LevelColumn Pos { get; set; }

        public Talent Talent { get; set; }
    }
}
