/*
 * Creates one of each of the game screen's view models in the constructor and exposes them through
 * properties with private setters. No code outside the constructor assigns them, so each reference
 * stays the same for the object's life. Everyone holding this object shares the same instances,
 * and handlers attached to them never have to move to a replacement.
 */
using ViewModel.Models;

namespace ViewModel
{
    /// <summary>
    /// Every view model of the game screen, made together.
    /// </summary>
    public class ViewModels
    {
        public ViewModels()
        {
            Lord = new LordViewModel();
            Heroes = new HeroesViewModel();
            Library = new LibraryViewModel();
            Friends = new FriendsViewModel();
            IgnoredPlayers = new IgnoredPlayersViewModel();
            Guild = new GuildViewModel();
            AggregatedParty = new PartyAggregatedModel();
            Events = new EventsViewModel();
            Buildings = new BuildingsViewModel();
            BuildingPlans = new BuildingPlansViewModel();
            Quests = new QuestViewModel();
            MatchMaking = new MatchMakingViewModel();
            Maps = new MapsViewModel();
            Binds = new BindsViewModel();
            Honor = new HonorViewModel();
        }

        /// <summary>
        /// Assigned only in the constructor; every model is created there with no arguments, so
        /// none receives a reference to another.
        /// </summary>
        public LordViewModel Lord { get; private set; }

        public HeroesViewModel Heroes { get; private set; }

        public LibraryViewModel Library { get; private set; }

        public FriendsViewModel Friends { get; private set; }

        public IgnoredPlayersViewModel IgnoredPlayers { get; private set; }

        public GuildViewModel Guild { get; private set; }

        /// <summary>
        /// The lord's party and the tambur.
        /// </summary>
        public PartyAggregatedModel AggregatedParty { get; private set; }

        public EventsViewModel Events { get; private set; }

        public BuildingsViewModel Buildings { get; private set; }

        public BuildingPlansViewModel BuildingPlans { get; private set; }

        public QuestViewModel Quests { get; private set; }

        public MatchMakingViewModel MatchMaking { get; private set; }

        public MapsViewModel Maps { get; private set; }

        public BindsViewModel Binds { get; private set; }

        public HonorViewModel Honor { get; private set; }
    }
}
