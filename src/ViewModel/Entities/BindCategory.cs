namespace ViewModel.Entities
{
    public enum BindCategory
    {
    }
}
