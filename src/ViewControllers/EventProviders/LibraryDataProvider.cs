/*
 * Turns the model's talent inventory into three events for view code: a talent added, removed or
 * changed. The constructor hooks the change handler onto each talent already held and listens to
 * the inventory's add and remove events. Added talents get the change handler, and removed ones
 * lose it, so changes are reported only for talents in the inventory.
 */
using System;
using ModelData.BasicTypes;
using ViewModel.Utils;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// The player's talent library (the talents no hero wears) and his heroes, with events when a
    /// talent comes, goes or changes.
    /// </summary>
    public class LibraryDataProvider
    {
        private readonly ModelData.ModelData _model;

        public LibraryDataProvider(ModelData.ModelData model)
        {
            _model = model;
            // Talents already present raise no add event, so they are hooked here, or their
            // changes would go unreported.
            foreach (ModelData.Talent talent in _model.UserInventory)
                talent.OnPropertiesChangeEvent += OnTalentChanged;
            _model.UserInventory.OnAddEvent += OnTalentAdded;
            _model.UserInventory.OnRemoveEvent += OnTalentRemoved;
        }

        public event Action<ModelData.Talent> TalentAdded;

        public event Action<ModelData.Talent> TalentRemoved;

        public event Action<ModelData.Talent> TalentChanged;

        public Keeper<ModelData.Talent> Talents
        {
            get { return _model.UserInventory; }
        }

        /// <summary>
        /// The player's hero of the static hero with that Id, or null.
        /// </summary>
        public ModelData.Hero GetHero(int heroId)
        {
            foreach (ModelData.Hero hero in _model.Heroes)
            {
                // The first hero with that id wins.
                if (hero.PersistentId == heroId)
                    return hero;
            }
            return null;
        }

        private void OnTalentAdded(Set<ModelData.Talent> talents, ModelData.Talent talent)
        {
            talent.OnPropertiesChangeEvent += OnTalentChanged;
            EventHelper.Invoke(TalentAdded, talent);
        }

        private void OnTalentRemoved(Set<ModelData.Talent> talents, ModelData.Talent talent)
        {
            // Unhooking stops a removed talent's later changes from raising TalentChanged.
            talent.OnPropertiesChangeEvent -= OnTalentChanged;
            EventHelper.Invoke(TalentRemoved, talent);
        }

        private void OnTalentChanged(ModelDataObject talent)
        {
            // The cast holds because only talents are ever subscribed to this handler.
            EventHelper.Invoke(TalentChanged, (ModelData.Talent)talent);
        }
    }
}
