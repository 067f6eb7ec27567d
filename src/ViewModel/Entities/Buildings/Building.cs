using System;
using System.Collections.Generic;
using CydeRa.NameMaps;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Primitives;
using ViewModel.Utils;

namespace ViewModel.Entities.Buildings
{
    /// <summary>
    /// A building standing in the castle. Every change of a property raises <see cref="Changed"/>.
    /// </summary>
    public class Building : INameMap
    {
        private BuildingPlan _buildingPlan;
        private int _level;
        private int _maxLevel;
        private ResourcePack _priceForLevelUp = new ResourcePack();
        private bool _isMouseOver;
        private Vector3 _overtipPosition;

        public Building()
        {
            HeroesInBuilding = new List<Hero>();
            FriendsInBuilding = new List<Player>();
        }

        public event Action Changed;

        /// <summary>
        /// The plan the building was built from.
        /// </summary>
        public BuildingPlan BuildingPlan
        {
            get { return _buildingPlan; }
            set { Set(ref _buildingPlan, value); }
        }

        public int Level
        {
            get { return _level; }
            set { Set(ref _level, value); }
        }

        /// <summary>
        /// The highest level; 0 for a building without levels.
        /// </summary>
        public int MaxLevel
        {
            get { return _maxLevel; }
            set { Set(ref _maxLevel, value); }
        }

        public ResourcePack PriceForLevelUp
        {
            get { return _priceForLevelUp; }
            set { Set(ref _priceForLevelUp, value); }
        }

        /// <summary>
        /// Whether the mouse is over the building in the scene.
        /// </summary>
        public bool IsMouseOver
        {
            get { return _isMouseOver; }
            set { Set(ref _isMouseOver, value); }
        }

        /// <summary>
        /// Where the building's overtip hangs in the scene; Empty when not known.
        /// </summary>
        public Vector3 OvertipPosition
        {
            get { return _overtipPosition; }
            set { Set(ref _overtipPosition, value); }
        }

        public List<Hero> HeroesInBuilding { get; private set; }

        /// <summary>
        /// The friends working in the building.
        /// </summary>
        public List<Player> FriendsInBuilding { get; private set; }

        /// <summary>
        /// Raises <see cref="Changed"/>, for example after the heroes or friends in the building
        /// changed.
        /// </summary>
        public void NotifyChanged()
        {
            EventHelper.Invoke(Changed);
        }

        protected void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            NotifyChanged();
        }

        /// <summary>
        /// Serves the properties of this object, by name, to the placeholders of a text.
        /// </summary>
        object INameMap.GetValue(string name, params INameMap[] context)
        {
            return NameMapText.GetPropertyValue(this, name);
        }
    }
}
