/*
 * Holds one view per player talent in the library, with _talents keyed by view, so a screen
 * request carrying a view finds its model talent directly. The provider's add, remove and change
 * events keep the view list and the dictionary in step. Each view also gets SoulboundForHero, the
 * hero view of the owned hero the talent is bound to. A view not in _talents may be one shown in a
 * hero's talent set, so requests about it fall back to the active hero's set. Hero-based moves
 * find the player's hero through the hero view's ClassId and send nothing when that hero is not
 * owned.
 */
using System.Collections.Generic;
using ModelData;
using ModelData.Influence2Logic;
using ViewControllers.EventProviders;
using ViewModel;
using ViewModel.Models;
using ViewHero = ViewModel.Entities.Hero;
using ViewTalent = ViewModel.Entities.Talent;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the library's view in step with the player's talents, and sends the talent actions
    /// of the screens: moves in and out of a hero's talent set, the action bar, unbinding,
    /// deleting and upgrading.
    /// </summary>
    public class LibraryController
    {
        private readonly LibraryDataProvider _provider;
        private readonly ITalentsInfluence _influence;
        private readonly ObjectMapper<ModelData.Talent, ViewTalent> _mapper;
        private readonly LibraryViewModel _library;
        private readonly ConfigData _config;
        /// <summary>
        /// Keyed by the view the screen hands back; FindView searches it by value to go from a
        /// talent to its view.
        /// </summary>
        private readonly Dictionary<ViewTalent, ModelData.Talent> _talents = new Dictionary<ViewTalent, ModelData.Talent>();
        private readonly HeroesViewModel _heroes;

        public LibraryController(LibraryDataProvider provider, IGameScreenDispatcher dispatcher,
            ITalentsInfluence talentsInfluence, IPartyInfluence partyInfluence,
            ObjectMapper<ModelData.Talent, ViewTalent> instanceLibraryMapper,
            ObjectMapper<ModelData.Hero, ViewHero> instanceHeroMapper,
            ObjectMapper<ModelData.Talent, ViewTalent> libraryMapper,
            ObjectMapper<ModelData.Talent, ViewTalent> talentMapper,
            ConfigData config)
        {
            _provider = provider;
            _influence = talentsInfluence;
            _mapper = instanceLibraryMapper;
            _library = dispatcher.ViewModels.Library;
            _heroes = dispatcher.ViewModels.Heroes;
            _config = config;

            // Called once with the config, so the limits are set before the first view; then
            // called again on every config change.
            FillLimits(config);
            _config.OnPropertiesChangeEvent += FillLimits;
            var views = new List<ViewTalent>();
            foreach (ModelData.Talent talent in _provider.Talents)
                views.Add(Map(talent));
            // Reset with the full list before RaiseDataReady, so the screen gets every talent at
            // once.
            _library.Reset(views);
            _library.RaiseDataReady();

            // New talents are mapped and appended; Map also records them in _talents.
            _provider.TalentAdded += talent => _library.Add(Map(talent));
            _provider.TalentRemoved += OnTalentRemoved;
            _provider.TalentChanged += OnTalentChanged;

            dispatcher.MoveLibrary2TalentSet += OnMoveLibrary2TalentSet;
            dispatcher.MoveTalentSet2Library += OnMoveTalentSet2Library;
            dispatcher.SwapInTalentSet += OnSwapInTalentSet;
            dispatcher.SetTalentActionBarIndex += OnSetTalentActionBarIndex;
            dispatcher.UnsoulBoundTalent += OnUnsoulBoundTalent;
            // Views that map to no talent are dropped, so a delete may send fewer talents than
            // were chosen, or an empty list.
            dispatcher.DeleteTalents += talents => _influence.RemoveTalents(ToModel(talents));
            dispatcher.ResetNewTalents += () => _influence.ResetNewTalents();
            dispatcher.UpgradeTalent += OnUpgradeTalent;
        }

        /// <summary>
        /// The library's size and the rules of putting talents on heroes, from the config.
        /// </summary>
        private void FillLimits(ModelData.BasicTypes.ModelDataObject changed)
        {
            // The changed object is ignored; every value is read again from the config.
            _library.MaxItems = _config.LIBRARY_SIZE;
            _library.LibraryConfig.RequiredLevelForExclusiveTalents = _config.REQUIRED_LEVEL_FOR_EXCLUSIVE_TALENTS;
            _library.LibraryConfig.MaxGuildTalentsOnHero = _config.MAX_GUILD_TALENTS_ON_HERO;
        }

        private ViewTalent Map(ModelData.Talent talent)
        {
            ViewTalent view = _mapper.Create(talent);
            FillSoulbound(view, talent);
            _talents[view] = talent;
            return view;
        }

        /// <summary>
        /// The hero view of the player's hero the talent is bound to, or null.
        /// </summary>
        private void FillSoulbound(ViewTalent view, ModelData.Talent talent)
        {
            // Cleared first, so a talent that is no longer bound loses its hero.
            view.SoulboundForHero = null;
            foreach (ViewHero hero in _heroes)
            {
                ModelData.Hero owner = _provider.GetHero(hero.ClassId);
                // A Soulbound of 0 never matches. Otherwise it is compared with the owned hero's
                // Id, not the class id, and if several heroes matched, the last one would win.
                if (owner != null && talent.Soulbound != 0 && owner.Id == talent.Soulbound)
                    view.SoulboundForHero = hero;
            }
        }

        private ViewTalent FindView(ModelData.Talent talent)
        {
            // A linear search by reference over the values, since the dictionary is keyed the
            // other way.
            foreach (KeyValuePair<ViewTalent, ModelData.Talent> pair in _talents)
            {
                if (pair.Value == talent)
                    return pair.Key;
            }
            return null;
        }

        private void OnTalentRemoved(ModelData.Talent talent)
        {
            ViewTalent view = FindView(talent);
            // A talent with no view, for example one already removed, is ignored.
            if (view == null)
                return;
            _talents.Remove(view);
            _library.Remove(view);
        }

        private void OnTalentChanged(ModelData.Talent talent)
        {
            ViewTalent view = FindView(talent);
            if (view != null)
            {
                // Refilled in place, so the screen keeps the same view object.
                _mapper.Fill(view, talent);
                FillSoulbound(view, talent);
            }
        }

        /// <summary>
        /// The player's talent behind a view: a library talent, or one in the talent set of the
        /// hero the screens show (a set holds a kind of talent once).
        /// </summary>
        private bool TryGetTalent(ViewTalent view, out ModelData.Talent talent)
        {
            // Library views are found directly.
            if (_talents.TryGetValue(view, out talent))
                return true;
            ViewHero hero = _heroes.ActiveHero;
            // Only the active hero's set is searched, and only when its view shows this talent, so
            // a talent in another hero's set is not found.
            ModelData.Hero owner = hero != null && hero.TalentSet.HasTalent(view) ? _provider.GetHero(hero.ClassId) : null;
            if (owner == null)
                return false;
            foreach (KeyValuePair<int, ModelData.Talent> item in owner.TalentSet)
            {
                // Matched by PersistentId against the view's StaticDataId. Empty slots are null
                // and are skipped.
                if (item.Value != null && item.Value.PersistentId == view.StaticDataId)
                {
                    talent = item.Value;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The player's talents behind the views; views of no talent of his are left out.
        /// </summary>
        private List<ModelData.Talent> ToModel(IEnumerable<ViewTalent> views)
        {
            var talents = new List<ModelData.Talent>();
            foreach (ViewTalent view in views)
            {
                ModelData.Talent talent;
                if (TryGetTalent(view, out talent))
                    talents.Add(talent);
            }
            return talents;
        }

        private void OnMoveLibrary2TalentSet(ViewHero view, int position, ViewTalent talentView)
        {
            ModelData.Hero hero = _provider.GetHero(view.ClassId);
            ModelData.Talent talent;
            // Only a library view can move into a set; a view of a talent already in a set is not
            // looked up here.
            if (hero != null && _talents.TryGetValue(talentView, out talent))
                _influence.MoveInv2TalentSet(hero, position, talent, false);
        }

        private void OnMoveTalentSet2Library(ViewHero view, int position)
        {
            ModelData.Hero hero = _provider.GetHero(view.ClassId);
            if (hero != null)
                _influence.MoveTalentSet2Inv(hero, position);
        }

        private void OnSwapInTalentSet(ViewHero view, int first, int second)
        {
            ModelData.Hero hero = _provider.GetHero(view.ClassId);
            if (hero != null)
                _influence.SwapInTalentSet(hero, first, second);
        }

        private void OnSetTalentActionBarIndex(ViewHero view, int position, int actionBarIndex)
        {
            ModelData.Hero hero = _provider.GetHero(view.ClassId);
            if (hero != null)
                _influence.SetActionBarIndex2Talent(hero, position, actionBarIndex);
        }

        /// <summary>
        /// TryGetTalent lets this work for library talents and for talents in the active hero's
        /// set.
        /// </summary>
        private void OnUnsoulBoundTalent(ViewTalent view, bool useLamp)
        {
            ModelData.Talent talent;
            if (TryGetTalent(view, out talent))
                _influence.ClearItemSoulbound(talent, useLamp);
        }

        private void OnUpgradeTalent(ViewTalent view, IList<ViewTalent> consumables)
        {
            ModelData.Talent talent;
            if (TryGetTalent(view, out talent))
                _influence.MergeTalents(talent, ToModel(consumables));
        }
    }
}
