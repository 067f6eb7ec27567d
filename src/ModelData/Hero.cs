using System.Collections.Generic;
using ModelData.BasicTypes;
using ModelData.BasicTypes.Base;

namespace ModelData
{
    /// <summary>
    /// A hero the player owns: its class (a CastleTypes.Hero record) and the talents it wears by
    /// place.
    /// </summary>
    public class Hero : ModelDataItem
    {
        /// <summary>
        /// The Id of the hero's CastleTypes.Hero record.
        /// </summary>
        public int PersistentId;

        /// <summary>
        /// The persistentId of the hero's CastleTypes.Hero record.
        /// </summary>
        public string class_name;

        public Slots<Talent> TalentSet;

        /// <summary>
        /// True while the hero waits in a matchmaking queue.
        /// </summary>
        public bool InMatchmaking;

        public int Experience;

        /// <summary>
        /// The Id of the player's Skin the hero wears; 0 for the hero's own look.
        /// </summary>
        public long SkinId;

        /// <summary>
        /// The hero's rating (his rank is the one whose ratings hold it), energy and force.
        /// </summary>
        public float Raiting;

        public int Energy;

        public int Force;

        /// <summary>
        /// The hero's stats by HeroStat name, and the stat points given out to each.
        /// </summary>
        public Dictionary<string, float> Stats = new Dictionary<string, float>();

        public Dictionary<string, int> StatPoints = new Dictionary<string, int>();

        public Hero()
        {
            TalentSet = new Slots<Talent>();
        }
    }
}
