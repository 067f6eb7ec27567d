using System;
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ViewModel.Utils;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// The player's heroes' side of the model as the hero views read it: the skins he owns, and
    /// an event when they change.
    /// </summary>
    public class HeroesDataProvider
    {
        private readonly ModelData.ModelData _model;

        public HeroesDataProvider(ModelData.ModelData model, List<Constructon> constructions, StatsBudgetContainer statsBudget)
        {
            _model = model;
            _model.SkinsKeeper.OnAddEvent += OnSkinsChanged;
            _model.SkinsKeeper.OnRemoveEvent += OnSkinsChanged;
        }

        /// <summary>
        /// Raised when the player got or lost a skin.
        /// </summary>
        public event Action SkinsChanged;

        public bool IsSkinBought(int skinId)
        {
            return GetOwnedSkinId(skinId) != 0;
        }

        /// <summary>
        /// The Id of the player's skin made from the static skin, 0 when he has none.
        /// </summary>
        public long GetOwnedSkinId(int skinId)
        {
            foreach (Skin skin in _model.SkinsKeeper)
            {
                if (skin.PersistentId == skinId)
                    return skin.Id;
            }
            return 0;
        }

        private void OnSkinsChanged(Set<Skin> skins, Skin skin)
        {
            EventHelper.Invoke(SkinsChanged);
        }
    }
}
