using System;
using System.Collections.Generic;
using CastleTypes;
using Lobby.Tools;
using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The player's state as the server keeps it: the lord, the resources, the castle's buildings,
    /// the heroes, the talents, the skins and the quests. A new one is empty until the server's data
    /// (or the offline mode) fills it.
    /// </summary>
    public class ModelData : ModelDataObject
    {
        public LordInfo LordInfo;

        /// <summary>
        /// The server's clock, in seconds since 1970 (UTC).
        /// </summary>
        public long ServerTime;
        public ResourceTable Resources;

        /// <summary>
        /// Every building the player owns, placed or in the pocket.
        /// </summary>
        public Keeper<Construction> ConstructionsKeeper;

        /// <summary>
        /// Buildings taken off the map and kept for later. Read before Buildings, so a building
        /// moving into the pocket is there when Buildings reports its removal.
        /// </summary>
        public Set<Construction> Pocket;

        /// <summary>
        /// Buildings standing on the map.
        /// </summary>
        public Set<Construction> Buildings;

        public Keeper<Hero> Heroes;

        /// <summary>
        /// Talents the player owns that no hero wears.
        /// </summary>
        public Keeper<Talent> UserInventory;

        public Keeper<Skin> SkinsKeeper;
        public Keeper<Quest> ActiveQuests;
        public Keeper<Quest> CompletedQuests;
        public Keeper<SimpleFriend> FriendRequests;
        public Keeper<GuildInvite> GuildInvites;
        public MarketingEventsInfo MarketingEventsInfo;

        /// <summary>
        /// The Ids of the skins (CastleTypes) on sale now.
        /// </summary>
        public List<int> ActiveEventSkins = new List<int>();

        public ModelData()
        {
            LordInfo = new LordInfo(this, "LordInfo");
            Resources = new ResourceTable(this, "Resources");
            ConstructionsKeeper = new Keeper<Construction>(this, "ConstructionsKeeper");
            Pocket = new Set<Construction>(this, "Pocket", ConstructionsKeeper);
            Buildings = new Set<Construction>(this, "Buildings", ConstructionsKeeper);
            Heroes = new Keeper<Hero>(this, "Heroes");
            UserInventory = new Keeper<Talent>(this, "UserInventory");
            SkinsKeeper = new Keeper<Skin>(this, "SkinsKeeper");
            ActiveQuests = new Keeper<Quest>(this, "ActiveQuests");
            CompletedQuests = new Keeper<Quest>(this, "CompletedQuests");
            FriendRequests = new Keeper<SimpleFriend>(this, "FriendRequests");
            GuildInvites = new Keeper<GuildInvite>(this, "GuildInvites");
            MarketingEventsInfo = new MarketingEventsInfo(this, "MarketingEventsInfo");
        }

        /// <summary>
        /// True while the premium account's end time (seconds since 1970, UTC) is still ahead.
        /// </summary>
        public bool IsPremiumAccount()
        {
            return LordInfo.PremiumAccountEnd > DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// True when the resources cover the plan's buying price.
        /// </summary>
        public bool CanBuyConstruction(Constructon plan, ConfigData config)
        {
            CastleTypes.ResourceTable price = plan.GetBuyPrice(config);
            return Resources.Silver >= price.Silver && Resources.Gold >= price.Gold;
        }
    }
}
