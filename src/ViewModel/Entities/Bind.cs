namespace ViewModel.Entities
{
    public class Bind
    {
    }
}
