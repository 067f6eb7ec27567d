namespace ViewModel
{
    public class ViewModels
    {
    }
}
