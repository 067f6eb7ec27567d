namespace ViewModel.Entities
{
    /// <summary>
    /// A set of talents that gives a bonus when a hero carries all of them.
    /// </summary>
    public class TalentsKit
    {
        public string Name { get; set; }

        /// <summary>
        /// How many talents the kit has.
        /// </summary>
        public int Size { get; set; }
    }
}
