namespace ViewModel
{
    public interface IUScriptProvider
    {
    }
}
