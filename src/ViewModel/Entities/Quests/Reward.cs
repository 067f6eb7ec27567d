using System.Collections.Generic;
using ViewModel.Entities.BuildingPlans;

namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// What a quest, a level or a task gives.
    /// </summary>
    public class Reward
    {
        public Reward()
        {
            Heroes = new List<Hero>();
            RandomHeroes = new List<Hero>();
            Buildings = new List<BuildingPlan>();
            ExpToHeroes = new List<ExpToHero>();
            Talents = new List<Talent>();
            Resources = new ResourcePack();
        }

        public List<Hero> Heroes { get; private set; }

        /// <summary>
        /// The heroes one of which is given at random.
        /// </summary>
        public List<Hero> RandomHeroes { get; private set; }

        /// <summary>
        /// The icon shown for a hero not known in advance.
        /// </summary>
        public string UnknownHeroIcon { get; set; }

        public List<BuildingPlan> Buildings { get; private set; }

        public List<ExpToHero> ExpToHeroes { get; private set; }

        public List<Talent> Talents { get; private set; }

        public ResourcePack Resources { get; set; }
    }
}
