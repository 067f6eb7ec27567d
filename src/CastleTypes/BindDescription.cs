namespace CastleTypes
{
    /// <summary>
    /// A command the player can bind keys to.
    /// </summary>
    public class BindDescription
    {
        public string command;
        public string caption;
        public string category;
    }
}
