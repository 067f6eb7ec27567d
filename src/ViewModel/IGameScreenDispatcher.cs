namespace ViewModel
{
    public interface IGameScreenDispatcher
    {
    }
}
