/*
 * UI event asking for a tooltip text to be filled from a source object: a talent, a building plan,
 * a building, a hero or a hero name map. Every public constructor funnels into the one private
 * constructor and passes null for the sources it does not use. Only the talent forms take an
 * upgrade level, a NeedActiveHero flag or an Addition; the others use 0, false and an empty
 * string. OverrideNameMap is never set here and is left for the caller to assign.
 */
namespace FlashView.Events
{
    using CydeRa.NameMaps;
    using ViewModel.Entities;
    using ViewModel.Entities.BuildingPlans;
    using ViewModel.Entities.Buildings;
    using ViewModel.NameMaps;

    internal class DynamicTooltipFillEvent : UiEvent
    {
        private DynamicTooltipFillEvent(Talent talent, int upgradeLevel, BuildingPlan buildingPlan, Building building, Hero hero, HeroNameMap heroNameMap, bool needActiveHero, string sourceText, string addition)
        {
            BuildingPlan = buildingPlan;
            Talent = talent;
            UpgradeLevel = upgradeLevel;
            Building = building;
            Hero = hero;
            SourceText = sourceText;
            NeedActiveHero = needActiveHero;
            HeroNameMap = heroNameMap;
            Addition = addition;
        }

        /// <summary>
        /// Takes an explicit upgrade level, which may differ from talent.UpgradeLevel.
        /// </summary>
        public DynamicTooltipFillEvent(Talent talent, int upgradeLevel, string sourceText, bool needActiveHero)
            : this(talent, upgradeLevel, null, null, null, null, needActiveHero, sourceText, string.Empty)
        {
        }

        /// <summary>
        /// Reads talent.UpgradeLevel, so a null talent throws here, unlike in the explicit-level
        /// form.
        /// </summary>
        public DynamicTooltipFillEvent(Talent talent, string sourceText, bool needActiveHero, string addition)
            : this(talent, talent.UpgradeLevel, null, null, null, null, needActiveHero, sourceText, addition)
        {
        }

        public DynamicTooltipFillEvent(Talent talent, string sourceText, bool needActiveHero)
            : this(talent, talent.UpgradeLevel, null, null, null, null, needActiveHero, sourceText, string.Empty)
        {
        }

        public DynamicTooltipFillEvent(BuildingPlan buildingPlan, string sourceText)
            : this(null, 0, buildingPlan, null, null, null, false, sourceText, string.Empty)
        {
        }

        public DynamicTooltipFillEvent(Building building, string sourceText)
            : this(null, 0, null, building, null, null, false, sourceText, string.Empty)
        {
        }

        public DynamicTooltipFillEvent(Hero hero, string sourceText)
            : this(null, 0, null, null, hero, null, false, sourceText, string.Empty)
        {
        }

        public DynamicTooltipFillEvent(HeroNameMap heroNameMap, string sourceText)
            : this(null, 0, null, null, null, heroNameMap, false, sourceText, string.Empty)
        {
        }

        public BuildingPlan BuildingPlan { get; private set; }

        public Talent Talent { get; private set; }

        public int UpgradeLevel { get; private set; }

        public Building Building { get; private set; }

        public Hero Hero { get; private set; }

        public bool NeedActiveHero { get; private set; }

        public HeroNameMap HeroNameMap { get; private set; }

        public string SourceText { get; private set; }

        public string Addition { get; private set; }

        /// <summary>
        /// The only property with a public setter; it stays null unless assigned after
        /// construction.
        /// </summary>
        public INameMap OverrideNameMap { get; set; }
    }
}
