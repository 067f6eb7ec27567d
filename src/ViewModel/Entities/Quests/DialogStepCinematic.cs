namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A dialog step that plays a scene script.
    /// </summary>
    public class DialogStepCinematic : DialogStep
    {
        public string CinematicScript { get; set; }
    }
}
