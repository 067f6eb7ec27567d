/*
 * Building UI events built on two abstract bases. One holds only the building and backs selling it
 * or moving it to the pocket. The other holds a building and a friend player and backs dropping a
 * friend onto it or off it. Subclasses add no data, so the event's type alone says which action is
 * asked for.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;
    using ViewModel.Entities.Buildings;

    internal abstract class BuildingEvent : UiEvent
    {
        /// <summary>
        /// Public, but the class is abstract, so only subclasses can call it.
        /// </summary>
        public BuildingEvent(Building building)
        {
            Building = building;
        }

        public Building Building { get; private set; }
    }

    internal class SellBuildingEvent : BuildingEvent
    {
        public SellBuildingEvent(Building building) : base(building)
        {
        }
    }

    internal class MoveBuildingToPocketEvent : BuildingEvent
    {
        public MoveBuildingToPocketEvent(Building building) : base(building)
        {
        }
    }

    /// <summary>
    /// Same pattern as BuildingEvent, with a friend added and a protected constructor.
    /// </summary>
    internal abstract class ProductionBuildingFriendEvents : UiEvent
    {
        protected ProductionBuildingFriendEvents(Building building, Player friend)
        {
            Building = building;
            Friend = friend;
        }

        public Building Building { get; private set; }
        public Player Friend { get; private set; }
    }

    internal class DropFriendToBuildingEvent : ProductionBuildingFriendEvents
    {
        public DropFriendToBuildingEvent(Building building, Player friend) : base(building, friend)
        {
        }
    }

    internal class DropFriendFromBuildingEvent : ProductionBuildingFriendEvents
    {
        public DropFriendFromBuildingEvent(Building building, Player friend) : base(building, friend)
        {
        }
    }
}
