namespace ViewModel
{
    public interface ISelectFractionDispatcher
    {
    }
}
