namespace ViewModel
{
    public interface IErrorHandler
    {
    }
}
