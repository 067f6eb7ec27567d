/*
 * Builds one view per static hero, skipping those listed as invalid, and keeps each view filled
 * from the player's hired hero when there is one and from the static hero otherwise. Views are
 * keyed by the static hero id, which is matched against the player's hero PersistentId. Refill is
 * the single path that repaints a view; it runs on a hire, a removal, a hero or talent-set change,
 * a skin change and an explicit stats request. Screen requests arrive with a hero view, and its
 * ClassId is used as that id. A view's skin list holds the hero's own look at index 0 and the
 * static skins from index 1 on, so static skin i-1 sits at view index i.
 */
using System.Collections.Generic;
using CastleTypes;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using Hero = CastleTypes.Hero;
using Talent = CastleTypes.Talent;
using ViewHero = ViewModel.Entities.Hero;
using ViewHeroSkin = ViewModel.Entities.HeroSkin;
using ViewTalent = ViewModel.Entities.Talent;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the heroes' view (every hero of the static data, hired or on sale) in step with the
    /// player's heroes, and sends the hero actions of the screens.
    /// </summary>
    public class HeroesController
    {
        /// <summary>
        /// The player's heroes; FindOwned searches them linearly by PersistentId each time it is
        /// called.
        /// </summary>
        private readonly Keeper<ModelData.Hero> _heroes;
        private readonly List<int> _activeEventSkins;
        private readonly IHeroesInfluence _influence;
        private readonly ObjectMapper<ModelData.Hero, ViewHero> _instanceHeroMapper;
        private readonly ObjectMapper<Hero, ViewHero> _staticHeroMapper;
        private readonly HeroesDataProvider _provider;
        private readonly HeroesViewModel _viewModel;
        /// <summary>
        /// _staticHeroes and _views share their keys: the ids of every valid static hero, and only
        /// those.
        /// </summary>
        private readonly Dictionary<int, Hero> _staticHeroes = new Dictionary<int, Hero>();
        private readonly Dictionary<int, ViewHero> _views = new Dictionary<int, ViewHero>();

        public HeroesController(Keeper<ModelData.Hero> heroes, List<int> activeEventSkins, PlayerFraction fraction,
            IGameScreenDispatcher dispatcher, IHeroesInfluence influence, List<Hero> staticHeroes, int expBuff,
            IList<string> invalidHeroes,
            ObjectMapper<ModelData.Talent, ViewTalent> libraryMapper, ObjectMapper<Talent, ViewTalent> staticLibraryMapper,
            ObjectMapper<ModelData.Hero, ViewHero> instanceHeroMapper, ObjectMapper<Hero, ViewHero> staticHeroMapper,
            HeroesDataProvider provider, List<Talent> talents)
        {
            _heroes = heroes;
            _activeEventSkins = activeEventSkins;
            _influence = influence;
            _instanceHeroMapper = instanceHeroMapper;
            _staticHeroMapper = staticHeroMapper;
            _provider = provider;
            _viewModel = dispatcher.ViewModels.Heroes;

            foreach (Hero hero in staticHeroes)
            {
                // An invalid hero gets no view and no static entry, so Refill and Send skip its
                // id.
                if (invalidHeroes.Contains(hero.persistentId))
                    continue;
                // A later static hero with the same Id overwrites the earlier entry, while both
                // views are still added to the view model.
                _staticHeroes[hero.Id] = hero;
                ModelData.Hero owned = FindOwned(hero.Id);
                ViewHero view = owned != null ? _instanceHeroMapper.Create(owned) : _staticHeroMapper.Create(hero);
                ShowEventSkins(view, hero);
                _views[hero.Id] = view;
                _viewModel.Add(view);
            }
            // Every hero owned at start is followed here; heroes added later are followed in
            // OnHeroAdded.
            foreach (ModelData.Hero hero in _heroes)
                Follow(hero);
            // The screens open on the first hero of the view's order (the best hired one).
            if (_viewModel.Count > 0)
                _viewModel.ActiveHero = _viewModel[0];

            // Subscribed only after every view exists, so Refill finds a view for any valid id.
            _heroes.OnAddEvent += OnHeroAdded;
            _heroes.OnRemoveEvent += OnHeroRemoved;
            provider.SkinsChanged += RefillAll;

            dispatcher.HireHeroRequest += hero => Send(hero, _influence.HireHero);
            dispatcher.BuyHeroGoldRequest += hero => Send(hero, _influence.BuyHeroGold);
            dispatcher.HireHeroMarketingEventRequest += hero => Send(hero, _influence.BuyHero);
            // The special hero request ignores the view it carries.
            dispatcher.HireSpecialHeroMarketinEventRequest += hero => _influence.BuySpecialHero();
            dispatcher.ResetHeroStats += OnResetHeroStats;
            dispatcher.BuyHeroSkin += OnBuyHeroSkin;
            dispatcher.SelectHeroSkin += OnSelectHeroSkin;
            dispatcher.CalcHeroStatsRequest += OnCalcHeroStats;
            dispatcher.OnAddOneStatPointEvent += OnAddOneStatPoint;
        }

        private ModelData.Hero FindOwned(int heroId)
        {
            foreach (ModelData.Hero hero in _heroes)
            {
                if (hero.PersistentId == heroId)
                    return hero;
            }
            return null;
        }

        private void Follow(ModelData.Hero hero)
        {
            // The hero and its talent set both report to OnHeroChanged, which tells them apart.
            hero.OnPropertiesChangeEvent += OnHeroChanged;
            hero.TalentSet.OnPropertiesChangeEvent += OnHeroChanged;
        }

        private void OnHeroAdded(Set<ModelData.Hero> heroes, ModelData.Hero hero)
        {
            Follow(hero);
            // A hire turns the static view into the hired one by refilling the same view object,
            // so the screen keeps its reference.
            Refill(hero.PersistentId);
        }

        private void OnHeroRemoved(Set<ModelData.Hero> heroes, ModelData.Hero hero)
        {
            // Unsubscribed first, so a removed hero no longer triggers refills. Refill falls back
            // to the static hero only if the set no longer holds this hero.
            hero.OnPropertiesChangeEvent -= OnHeroChanged;
            hero.TalentSet.OnPropertiesChangeEvent -= OnHeroChanged;
            Refill(hero.PersistentId);
        }

        /// <summary>
        /// Called with the hero or with his talent set.
        /// </summary>
        private void OnHeroChanged(ModelData.BasicTypes.ModelDataObject changed)
        {
            // Every hero is checked, so the change refills each hero it matches, not only the
            // first.
            foreach (ModelData.Hero hero in _heroes)
            {
                if (hero == changed || hero.TalentSet == changed)
                    Refill(hero.PersistentId);
            }
        }

        private void RefillAll()
        {
            // Refill only reads _views, so its keys can be walked directly.
            foreach (int heroId in _views.Keys)
                Refill(heroId);
        }

        /// <summary>
        /// Fills the hero's view from the player's hero when he is hired, from the static hero otherwise.
        /// </summary>
        private void Refill(int heroId)
        {
            ViewHero view;
            if (!_views.TryGetValue(heroId, out view))
                return;
            // A hired hero, when there is one, wins over the static data.
            ModelData.Hero owned = FindOwned(heroId);
            if (owned != null)
                _instanceHeroMapper.Fill(view, owned);
            else
                _staticHeroMapper.Fill(view, _staticHeroes[heroId]);
            // Run after the fill, so event skins stay visible whatever the fill set.
            ShowEventSkins(view, _staticHeroes[heroId]);
        }

        /// <summary>
        /// Skins on sale in an event are shown even when not bought.
        /// </summary>
        private void ShowEventSkins(ViewHero view, Hero hero)
        {
            // i starts at 1 to skip the hero's own look; for example, view index 2 checks static
            // skin 1. With no event skin list, nothing changes.
            for (int i = 1; i < view.Skins.Count; i++)
            {
                if (_activeEventSkins != null && _activeEventSkins.Contains(hero.skins[i - 1].Id))
                    view.Skins[i].IsVisible = true;
            }
        }

        private void Send(ViewHero view, System.Action<int> request)
        {
            // A request for an id with no static hero is dropped.
            if (_staticHeroes.ContainsKey(view.ClassId))
                request(view.ClassId);
        }

        private void OnResetHeroStats(ViewHero view)
        {
            ModelData.Hero owned = FindOwned(view.ClassId);
            if (owned != null)
                _influence.ResetHeroStats(owned);
        }

        private void OnBuyHeroSkin(ViewHeroSkin skin)
        {
            foreach (ViewHero view in _views.Values)
            {
                // Every view is searched. An index of 0 (the hero's own look) or -1 (not on this
                // view) buys nothing.
                int index = view.Skins.IndexOf(skin);
                if (index > 0)
                    _influence.BuySkin(_staticHeroes[view.ClassId].skins[index - 1].Id);
            }
        }

        /// <summary>
        /// The hero's own look is sent as skin 0, a static skin as the player's skin made from it.
        /// </summary>
        private void OnSelectHeroSkin(ViewHero view, ViewHeroSkin skin)
        {
            ModelData.Hero owned = FindOwned(view.ClassId);
            int index = view.Skins.IndexOf(skin);
            if (owned == null || index < 0)
                return;
            // Example: view index 3 sends the player's skin id made from static skin 2, and index
            // 0 sends 0. A hero not hired, or a skin not on the view, sends nothing.
            long skinId = index > 0 ? _provider.GetOwnedSkinId(_staticHeroes[view.ClassId].skins[index - 1].Id) : 0;
            _influence.SelectSkin(owned, skinId);
        }

        /// <summary>
        /// Spends one stat point of a hired hero on the stat of the same name.
        /// </summary>
        private void OnAddOneStatPoint(ViewHero view, StatType stat)
        {
            ModelData.Hero owned = FindOwned(view.ClassId);
            HeroStat heroStat;
            // StatType and HeroStat are matched by name. A stat with no HeroStat of the same name,
            // or a hero not hired, sends nothing.
            if (owned != null && System.Enum.TryParse(stat.ToString(), out heroStat))
                _influence.IncreaseStat(owned, heroStat, 1);
        }

        private void OnCalcHeroStats(ViewHero view)
        {
            // Nothing is calculated here; the view is only refilled from the model.
            Refill(view.ClassId);
        }
    }
}
