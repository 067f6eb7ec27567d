namespace ViewModel.Utils
{
    public class NameMapText
    {
    }
}
