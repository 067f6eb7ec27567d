using System;
using System.Collections.Generic;
using ModelData;
using ModelData.BasicTypes;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// The buildings standing in the castle, with events when one is placed, removed or changed,
    /// and the lord's heroes and friends that buildings take.
    /// </summary>
    public class BuildingsDataProvider
    {
        private readonly ModelData.ModelData _modelData;
        private readonly FriendsData _friendsData;

        public BuildingsDataProvider(ModelData.ModelData modelData, FriendsData friendsData)
        {
            _modelData = modelData;
            _friendsData = friendsData;
            foreach (Construction building in modelData.Buildings)
                building.OnPropertiesChangeEvent += OnBuildingChanged;
            modelData.Buildings.OnAddEvent += OnBuildingAdded;
            modelData.Buildings.OnRemoveEvent += OnBuildingRemoved;
        }

        public event Action<Construction> BuildingAdded;

        public event Action<Construction> BuildingRemoved;

        public event Action<Construction> BuildingChanged;

        public IEnumerable<Construction> Buildings
        {
            get { return _modelData.Buildings; }
        }

        /// <summary>
        /// The lord's hero with that id, or null.
        /// </summary>
        public Hero GetHeroById(long id)
        {
            return _modelData.Heroes.Get(id);
        }

        /// <summary>
        /// The lord's hero of that class, or null.
        /// </summary>
        public Hero GetHero(int classId)
        {
            foreach (Hero hero in _modelData.Heroes)
            {
                if (hero.PersistentId == classId)
                    return hero;
            }
            return null;
        }

        /// <summary>
        /// The friend with that account id, or null.
        /// </summary>
        public Friend GetFriend(long userId)
        {
            foreach (Friend friend in _friendsData)
            {
                if (friend.person_uid == userId)
                    return friend;
            }
            return null;
        }

        private void OnBuildingAdded(Set<Construction> buildings, Construction building)
        {
            building.OnPropertiesChangeEvent += OnBuildingChanged;
            if (BuildingAdded != null)
                BuildingAdded(building);
        }

        private void OnBuildingRemoved(Set<Construction> buildings, Construction building)
        {
            building.OnPropertiesChangeEvent -= OnBuildingChanged;
            if (BuildingRemoved != null)
                BuildingRemoved(building);
        }

        private void OnBuildingChanged(ModelDataObject building)
        {
            if (BuildingChanged != null)
                BuildingChanged((Construction)building);
        }
    }
}
