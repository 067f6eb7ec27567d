/*
 * Holds the loaded design data as public fields, one per table, grouped as buildings and prices,
 * heroes and stats, talents, quests and progression, maps and AI, and interface data. It has no
 * logic of its own: readers take the field they need straight from the root object.
 */
using System.Collections.Generic;

namespace CastleTypes
{
    /// <summary>
    /// The root of the design data: the tables the castle, the UI and the rules read.
    /// </summary>
    public class SocialRoot : CastleDB_BaseItem
    {
        public DBMap Map;
        public List<Constructon> Constructions;
        public List<ConstructionTabDesc> ConstructionTabDescs;
        public List<Constructon> freeSkipsEventBuildings;
        public GoldPriceCycleTable GoldPriceCycleTable;
        public BathPriceToHeroLevel BathPriceToHeroLevel;

        public HeroesTable Heroes;
        public HeroClassesTable HeroClassesTable;
        public LevelToExperienceTable LevelToExperienceTable;
        public StatpointsToLevelTable StatpointsToLevelTable;
        public StatsBudgetContainer StatsBudgetContainer;
        /// <summary>
        /// ResetStatsPriceCoef, FirstBuyHeroExpBonus and RandomHeroIcon are single values rather
        /// than tables, kept beside the hero tables.
        /// </summary>
        public float ResetStatsPriceCoef;
        public int FirstBuyHeroExpBonus;
        public string RandomHeroIcon;

        /// <summary>
        /// Talents is the list of talents itself; the five fields after it are their price, level
        /// and rarity tables.
        /// </summary>
        public List<Talent> Talents;
        public TalentsSellPrice TalentsSellPrice;
        public TalentsUnsoulboundPrice GoldTalentsUnsoulboundPrice;
        public TalentLevelToPointsAndRarity TalentLevelToPointsAndRarity;
        public TalentConsumptionPointsToRarity TalentConsumptionPointsToRarity;
        public TalentMergePriceToLevelAndRarity TalentMergePriceToLevelAndRarity;

        public List<QuestLine> Quests;
        public LevelToFameTable LevelToFameTable;
        public LevelToResources LevelToResources;
        public HonorLevelTable HonorLevelTable;
        public GuildLevels GuildLevels;
        public MarketingEvents MarketingEvents;

        public AviableMaps AviableMaps;
        public GroupMaps GroupMaps;
        public AILogicParameters AIGameLogic;

        public UIRoot UIRoot;
        public DBUIData DBUIData;
        public CutScene SceneObservationCameraFlyCutScene;
    }
}
