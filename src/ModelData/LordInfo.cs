using System.Collections.Generic;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The player's lord: how far the castle's territory is opened, the premium account and the
    /// payment state.
    /// </summary>
    public class LordInfo : ModelDataObject
    {
        /// <summary>
        /// The map grade opened so far; 0 is the first.
        /// </summary>
        public int LevelOfExpansion;

        /// <summary>
        /// When the premium account ends, in seconds since 1970 (UTC).
        /// </summary>
        public long PremiumAccountEnd;

        public Billing GarrezaBillingStatus;

        public int Fame;

        /// <summary>
        /// The last lord level whose rewards were taken; a new lord has those of level 1.
        /// </summary>
        public int RewardedLevel = 1;

        /// <summary>
        /// How many times the lord changed his name and his side.
        /// </summary>
        public int NicknameChanges;
        public int FractionChanges;
        /// <summary>
        /// Whether the side may be changed now, for a lord of Adornia and for one of the Doctrine.
        /// </summary>
        public bool CanChangeToAdornia;
        public bool CanChangeToDoct;
        public int Honor;

        /// <summary>
        /// Free skips of a cycle in the buildings of the free-skips event.
        /// </summary>
        public int FreeSkips;
        /// <summary>
        /// How many complaints the lord may still make today.
        /// </summary>
        public int ComplaintsLeft;
        /// <summary>
        /// The sessions the lord has won.
        /// </summary>
        public int Wins;
        /// <summary>
        /// When (the model's time) the lord's guard duty ends; before it he may only guard.
        /// </summary>
        public int GuardReleaseTime;
        public int DishonorPenalty;

        /// <summary>
        /// When honor is next checked, in seconds since 1970 (UTC).
        /// </summary>
        public int NextHonorCheckTime;

        /// <summary>
        /// The last ping reported to the server, by server alias, in milliseconds.
        /// </summary>
        public Dictionary<string, int> PingResults = new Dictionary<string, int>();

        public LordInfo()
        {
        }

        public LordInfo(ModelDataObject owner, string name)
            : base(owner, name)
        {
        }
    }
}
