namespace ViewModel
{
    public interface IQueueForLoginDispatcher
    {
    }
}
