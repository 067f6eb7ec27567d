namespace ViewModel.Entities
{
    /// <summary>
    /// The lord's gender.
    /// </summary>
    public enum Gender
    {
        Male = 0,
        Female = 1
    }
}
