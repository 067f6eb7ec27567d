namespace ViewModel.Models
{
    public class PartyViewModel
    {
    }
}
