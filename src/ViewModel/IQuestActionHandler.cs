namespace ViewModel
{
    /// <summary>
    /// The side of the UI that carries out what quests ask of it (the game screen).
    /// </summary>
    public interface IQuestActionHandler
    {
    }
}
