/*
 * Three faction values, 0, 1 and 2, each reachable under several alias names.
 */
namespace ViewModel.Entities
{
    /// <summary>
    /// The player's faction.
    /// </summary>
    public enum FractionType
    {
        /// <summary>No faction chosen.</summary>
        None = 0,
        Neutral = None,
        NonFraction = None,

        /// <summary>
        /// Every name in this group equals 1, so they compare equal and a switch can take only one
        /// of them as a case label.
        /// </summary>
        Doct = 1,
        Doctrine = Doct,
        Hierophant = Doct,
        Dwarf = Doct,
        Dwarfs = Doct,
        Knight = Doct,
        Titans = Doct,
        Eternals = Doct,
        Federation = Doct,

        Adorn = 2,
        Adornian = Adorn,
        Brute = Adorn,
        Elfs = Adorn,
        Alliance = Adorn
    }
}
