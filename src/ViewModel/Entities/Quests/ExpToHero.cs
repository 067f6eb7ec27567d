namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// The experience a hero gets.
    /// </summary>
    public class ExpToHero
    {
        public Hero Hero { get; set; }

        public int Expirience { get; set; }
    }
}
