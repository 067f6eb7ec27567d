namespace ViewModel.Entities
{
    public class ImageStyle
    {
    }
}
