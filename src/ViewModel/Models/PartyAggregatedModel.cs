namespace ViewModel.Models
{
    /// <summary>
    /// The lord's party and the tambur together.
    /// </summary>
    public class PartyAggregatedModel
    {
        public PartyAggregatedModel()
        {
            Party = new PartyViewModel();
            Tambur = new PartyViewModel();
        }

        public PartyViewModel Party { get; private set; }

        public PartyViewModel Tambur { get; private set; }
    }
}
