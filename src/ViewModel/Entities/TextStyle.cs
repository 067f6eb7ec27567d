namespace ViewModel.Entities
{
    public class TextStyle
    {
    }
}
