/*
 * Two UI events that pair a building with a hero, one for dropping a hero onto a building and one
 * for taking it off. They differ only in type, so handlers tell them apart by class.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;
    using ViewModel.Entities.Buildings;

    /// <summary>
    /// Shared base holding the building and the hero, both read-only after construction.
    /// </summary>
    internal abstract class BuildingDropHeroEvent : UiEvent
    {
        protected BuildingDropHeroEvent(Building building, Hero hero)
        {
            Building = building;
            Hero = hero;
        }

        public Building Building { get; private set; }
        public Hero Hero { get; private set; }
    }

    internal class DropHeroToBuildingEvent : BuildingDropHeroEvent
    {
        public DropHeroToBuildingEvent(Building building, Hero hero) : base(building, hero)
        {
        }
    }

    internal class DropHeroFromBuildingEvent : BuildingDropHeroEvent
    {
        public DropHeroFromBuildingEvent(Building building, Hero hero) : base(building, hero)
        {
        }
    }
}
