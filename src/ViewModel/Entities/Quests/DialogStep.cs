namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A step of a quest dialog.
    /// </summary>
    public class DialogStep
    {
    }
}
