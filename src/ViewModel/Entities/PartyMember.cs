namespace ViewModel.Entities
{
    public class PartyMember
    {
    }
}
