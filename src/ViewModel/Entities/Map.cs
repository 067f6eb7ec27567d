namespace ViewModel.Entities
{
    public class Map
    {
    }
}
