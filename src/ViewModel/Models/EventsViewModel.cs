namespace ViewModel.Models
{
    public class EventsViewModel
    {
    }
}
