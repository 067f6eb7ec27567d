namespace ViewModel.Entities
{
    public class ChannelDescription
    {
    }
}
