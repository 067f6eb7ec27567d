using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The player's progress in one objective of a quest; index is its place among the static
    /// quest's objectives.
    /// </summary>
    public class Objective : ModelDataObject
    {
        public int index;

        /// <summary>
        /// How far the player got; done at the static objective's value.
        /// </summary>
        public int value;
    }
}
