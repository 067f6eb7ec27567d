namespace ViewModel.Models
{
    /// <summary>
    /// The lord's standing in the game.
    /// </summary>
    public class LordStats
    {
        public float Raiting { get; set; }
    }
}
