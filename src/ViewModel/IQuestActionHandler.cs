namespace ViewModel
{
    public interface IQuestActionHandler
    {
    }
}
