/*
 * Shows the library view model's talents in a scrolling container, filtered by a LibraryFilter
 * that the control edits through five rarity toggles, a hero toggle and a stat combo box. The
 * Filter and ActiveHero setters, button changes and combo selections all lead to FilterItems.
 * FilterItems drops every displayed talent the filter rejects, appends valid view-model talents
 * not yet shown, and raises FilterUpdated. List and talent events from the view model patch the
 * displayed list one talent at a time instead of refiltering. With the hero filter on, an unbound
 * talent is hidden while a talent with the same StaticDataId is bound to the active hero, and it
 * is restored when that bound talent is removed.
 */
namespace FlashView.Controls.Library
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Flash;
    using Flash.Controls;
    using FlashView.Utils;
    using CydeRa;
    using UILocalization;
    using ViewModel.Entities;
    using ViewModel.Models;
    using ViewModel.Utils;

    using Point = System.Drawing.Point;

    #endregion

    internal class LibraryControl : Control
    {
        #region Constants and Fields

        /// <summary>
        /// Its Talents list is the displayed subset of the view model; every filtering step adds to
        /// or removes from this list.
        /// </summary>
        [Bind("inventoryButtonsContainer")]
        private readonly LibraryItemContainer<LibraryItem> _libraryItemContainer;
        
        private readonly LibraryViewModel _libraryViewModel;

        private readonly FilterButtonsGroup _rarityGroup;

        /// <summary>
        /// Mask height captured in Init; UpdateLibraryHeight treats it as the base height and adds
        /// one item height when extended.
        /// </summary>
        private float _libraryItemMaskHeight;

        private Hero _activeHero;

        /// <summary>
        /// May be null; most filtering methods return early while it is, but OnTalentsAdded then
        /// shows every added talent.
        /// </summary>
        private LibraryFilter _filter;
        #endregion

        #region Controls

        [Bind("clear_btn")] private readonly TextButton _btnReset = new TextButton();
        [Bind("combobox")] private readonly ComboBox<LibraryComboItem> _comboBox = new ComboBox<LibraryComboItem>{UseFormattedText = true};

        [Bind("yellow_tb")] private readonly ToggleButton _btnRarityOrdinary = new ToggleButton();
        [Bind("green_tb")] private readonly ToggleButton _btnRarityGood = new ToggleButton();
        [Bind("blue_tb")] private readonly ToggleButton _btnRarityExcellent = new ToggleButton();
        [Bind("magenta_tb")] private readonly ToggleButton _btnRarityMagnificant = new ToggleButton();
        [Bind("orange_tb")] private readonly ToggleButton _btnRarityExclusive = new ToggleButton();
        [Bind("heroFilter_tb")] private readonly ToggleButton _tbHero = new ToggleButton();
        [Bind("library_scr")] private readonly ScrollBar _scrollBar = new ScrollBar();
        [Bind("libCount")] private readonly TextField _txtLibCount = new TextField();
        [Bind("title")] private readonly TextField _txtLibraryTitle = new TextField();
        #endregion

        #region Constructors and Destructors

        public LibraryControl(LibraryViewModel libraryViewModel)
        {
            _libraryItemContainer = new LibraryItemContainer<LibraryItem>();
            _libraryViewModel = libraryViewModel;
            // The button order here must match the order of the filter values passed to
            // UpdateButtons in UpdateButtonsByFilter, since the group maps them by position.
            _rarityGroup = new FilterButtonsGroup(
                new[] { _btnRarityOrdinary, _btnRarityGood, _btnRarityExcellent, _btnRarityMagnificant, _btnRarityExclusive },
                UILocalization.TextResources.TalentWindowOverRarityFilterStatus,
                UILocalization.TextResources.TalentWindowOverSingleRarityFilterStatus);
            _rarityGroup.ButtonsUpdated += UpdateFilterByButtons;
            _rarityGroup.StatusMessageChanged += text => EventHelper.Invoke(StatusMessageChanged, text);

            // Subscribed in the constructor; Init also calls the handler once so the exclusive
            // tooltip reflects the current config.
            _libraryViewModel.LibraryConfig.Changed += OnLibraryConfigChanged;
        }
        #endregion

        #region Public Events

        public event Action<string> StatusMessageChanged;
        public event Action FilterReseted;
        public event Action FilterUpdated;
        #endregion

        #region Public Properties

        public Hero ActiveHero
        {
            get
            {
                return _activeHero;
            }

            set
            {
                // Unhooks the previous hero's talent set so its changes no longer trigger
                // refiltering.
                if (_activeHero != null)
                {
                    _activeHero.TalentSet.TalentSetted -= OnTalentSetUpdated;
                    _activeHero.TalentSet.TalentSetReloaded -= OnTalentSetReloaded;
                }

                _activeHero = value;

                // Refiltering is skipped when the hero filter is off or the new hero is null, so a
                // null hero leaves the previous results displayed.
                if (_filter != null && _filter.IsFilteredByHero && _activeHero != null)
                {
                    FilterItems();
                }
                _scrollBar.ScrollToBegin();
                if (_activeHero != null)
                {
                    _activeHero.TalentSet.TalentSetted += OnTalentSetUpdated;
                    _activeHero.TalentSet.TalentSetReloaded += OnTalentSetReloaded;
                }
            }
        }

        /// <summary>
        /// Set only by FilterItems: true when at least one view-model talent rejected by the filter
        /// is marked new.
        /// </summary>
        public bool NewItemsNotVisible { get; private set; }

        /// <summary>
        /// Sets filter for library. During set, library UI is updated.
        /// </summary>
        public LibraryFilter Filter
        {
            get
            {
                return _filter;
            }

            set
            {
                _filter = value;
                UpdateButtonsByFilter();
                FilterItems();
            }
        }

        /// <summary>
        /// Read only by UpdateButtonsByFilter, so a change takes effect at the next Filter
        /// assignment or reset.
        /// </summary>
        public bool HeroFilterEnabled { get; set; }

        public bool IsCounterVisible
        {
            get { return _txtLibCount.Visible; }
            set
            {
                _txtLibCount.Visible = value;
                // The title is right-aligned while the counter is shown and centered when it is
                // hidden.
                _txtLibraryTitle.Align = value ? TextAlignment.Right : TextAlignment.Center;
            }
        }

        #endregion

        #region Methods
        private void OnLibraryConfigChanged(LibraryConfig config)
        {
            // Unlike the other rarity tooltips set in Init, this one embeds the config's required
            // level, so it is rebuilt on every config change.
            _btnRarityExclusive.TooltipText = string.Format(TextResources.LibraryFilterExclusive, config.RequiredLevelForExclusiveTalents);
        }
        protected override void Init()
        {
            base.Init();
            _btnRarityOrdinary.TooltipText = TextResources.LibraryFilterOrdinary;
            _btnRarityGood.TooltipText = TextResources.LibraryFilterGood;
            _btnRarityExcellent.TooltipText = TextResources.LibraryFilterExcellent;
            _btnRarityMagnificant.TooltipText = TextResources.LibraryFilterMagnificant;
            _tbHero.TooltipText = TextResources.LibraryFilterByCurrentHero;
            _btnReset.Text = TextResources.LibraryFilterReset;
            _txtLibraryTitle.Text = TextResources.TalentWindowInventoryLibraryTitle;
            _btnReset.TooltipText = TextResources.TooltipResetTalentFilters;

            // The scroll bar moves one item height per line over the container.
            _scrollBar.ScrollableItem = _libraryItemContainer;
            _scrollBar.LineHeight = (int)_libraryItemContainer.ItemHeight;
            _libraryItemMaskHeight = _libraryItemContainer.Mask.Height;

            // Right clicks are enabled on four of the rarity toggles; the exclusive toggle is left
            // unchanged.
            _btnRarityOrdinary.AllowRightClicks = true;
            _btnRarityGood.AllowRightClicks = true;
            _btnRarityExcellent.AllowRightClicks = true;
            _btnRarityMagnificant.AllowRightClicks = true;

            // Rarity toggles reach UpdateFilterByButtons through the group's ButtonsUpdated event;
            // the hero toggle is wired here directly.
            _tbHero.CheckedChanged += (o, s) => UpdateFilterByButtons();
            _btnReset.Click += (sender, e) => ResetFilter();
            _libraryViewModel.ListChanged += OnLibraryChanged;
            _libraryViewModel.TalentUpdated += OnTalentUpdated;
            _libraryViewModel.LimitsUpdated += UpdateLibraryCounter;
            // The combo rows are built only when the view model reports its data is ready.
            _libraryViewModel.DataReady += InitCombobox;

            UpdateLibraryCounter();

            _libraryItemContainer.AddEventListener<DropEvent>(OnDropToLibrary);

            OnLibraryConfigChanged(_libraryViewModel.LibraryConfig);
        }

        private void InitCombobox()
        {
            _comboBox.SetDownDirectionCombo();
            _comboBox.SetBtnComboBoxTooltip(TextResources.Library_StatFilterTooltip);

            LibraryComboItem noneStat;
            LibraryComboItem lifeDrainStat;
            LibraryComboItem cooldownReductionStat;
            LibraryComboItem onlyActive;
            LibraryComboItem onlyEfficient;

            // The first row carries StatType._Invalid with no flags and serves as the no-filter
            // row selected at the end.
            _comboBox.AddElement(new ComboBoxRowDescription { Name = TextResources.LibraryControlEmpty, SelectedName = TextResources.LibraryControlEmptySelected },
                                 noneStat = new LibraryComboItem { StatType = StatType._Invalid }, false);
            // Stat rows follow; the rows after them use _Invalid plus one flag, and
            // UpdateButtonsByFilter finds those rows by their flags.
            foreach (StatType statType in StatTypeNameConverter.FilterVisibleStats)
            {
                LibraryComboItem statItem;
                _comboBox.AddElement(StatTypeNameConverter.GetName(statType), statItem = new LibraryComboItem { StatType = statType });
            }
            _comboBox.AddElement(TextResources.LibraryControlLifeDrain, lifeDrainStat = new LibraryComboItem { StatType = StatType.StealLifeFromAttacks });
            _comboBox.AddElement(new ComboBoxRowDescription() { Name = TextResources.LibraryControlCooldownReduction, SelectedName = TextResources.LibraryControlCooldownReduction },
                                 cooldownReductionStat = new LibraryComboItem { StatType = StatType._Invalid, EfficientForCooldownReduction = true}, true);
            _comboBox.AddElement(TextResources.LibraryControlActive, onlyActive = new LibraryComboItem { StatType = StatType._Invalid, IsActive = true});
            _comboBox.AddElement(TextResources.LibraryControlEfficientForUpgrade, onlyEfficient = new LibraryComboItem { StatType = StatType._Invalid, EfficientForUpgrade = true });

            _comboBox.ValueChanged += OnFilterComboBoxValueChanged;

            _comboBox.SelectedElement = _comboBox.Items.FirstOrDefault();
        }

        /// <summary>
        /// Every row sets the stat and all three flags, so choosing a row clears whatever the
        /// previous row had set.
        /// </summary>
        private void OnFilterComboBoxValueChanged(LibraryComboItem item)
        {
             _filter.Stats = item.StatType;
             _filter.OnlyEfficientForUpgrade = item.EfficientForUpgrade;
            _filter.OnlyEfficientForCooldownReduction = item.EfficientForCooldownReduction;
             _filter.OnlyActive = item.IsActive;
            FilterItems();
        }

        private void OnLibraryChanged(object sender, NotifiesListChangedArgs<Talent> e)
        {
            // Added talents go through the filter, removed ones also restore unbound talents they
            // hid, and a reset clears only the displayed list; the counter is refreshed for every
            // change type.
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.AddedItem:
                case NotifiesListChangedType.AddedRange:
                    OnTalentsAdded(e.Items);
                    break;
                case NotifiesListChangedType.RemovedItem:
                    OnTalentRemoved(e.Item);
                    break;
                case NotifiesListChangedType.RemovedRange:
                    foreach (Talent removed in e.Items)
                    {
                        OnTalentRemoved(removed);
                    }
                    break;
                case NotifiesListChangedType.CollectionReseted:
                    _libraryItemContainer.Talents.Clear();
                    break;
            }

            UpdateLibraryCounter();
        }

        /// <summary>
        /// Re-checks one talent against both the filter and the soulbound rule, then adds or
        /// removes just that talent without raising FilterUpdated. For example, if a displayed
        /// unbound talent becomes bound to another hero while the hero filter is on,
        /// IsPassSoulboundFilter returns false and it is removed.
        /// </summary>
        private void OnTalentUpdated(Talent talent)
        {
            if (_filter == null)
            {
                return;
            }

            bool isTalentInLibrary = _libraryItemContainer.Talents.Contains(talent);
            bool isValidForNow = _filter.IsValid(talent, ActiveHero) && IsPassSoulboundFilter(talent, _libraryItemContainer.Talents);
            if (isTalentInLibrary)
            {
                if (!isValidForNow)
                {
                    _libraryItemContainer.Talents.Remove(talent);
                }
            }
            else if (isValidForNow)
            {
                _libraryItemContainer.Talents.Add(talent);
            }
        }

        private void OnTalentRemoved(Talent talent)
        {
            _libraryItemContainer.Talents.Remove(talent);
            // A removed bound talent may have been hiding unbound talents with the same
            // StaticDataId, so those are offered back.
            RestoreNonSoulboundTalents(talent);
        }

        /// <summary>
        /// Adds without a Contains check and uses only the filter; one soulbound pass afterwards
        /// removes unbound talents shadowed by bound ones.
        /// </summary>
        private void OnTalentsAdded(IEnumerable<Talent> talents)
        {
            bool added = false;
            foreach (Talent talent in talents)
            {
                if (_filter == null || _filter.IsValid(talent, ActiveHero))
                {
                    _libraryItemContainer.Talents.Add(talent);
                    added = true;
                }
            }
            if (added)
            {
                RemoveNonSoulboundDublicates();
            }
        }

        private void OnTalentSetUpdated(LevelColumn position)
        {
            // Talent set changes only affect results when the hero filter is on.
            if(_filter != null && _filter.IsFilteredByHero)
            {
                FilterItems();
            }   
        }

        private void OnTalentSetReloaded()
        {
            // A full reload refilters whether or not the hero filter is on.
            FilterItems();
        }
        
        private void OnDropToLibrary(DropEvent obj)
        {
            // Drops without an active drag are ignored; otherwise the drag object decides what the
            // drop does, given the library context, and the drag is ended.
            if (!DragNDrop.DnDController.IsDragging)
            {
                return;
            }

            DragNDrop.DnDController.DragObject.DropTo(new DragNDrop.LibraryDropContext(_libraryViewModel, _libraryItemContainer));
            DragNDrop.DnDController.EndDrag();
        }

        /// <summary>
        /// Reads the current button states into the filter and refilters, raising FilterUpdated.
        /// </summary>
        public void ApplyFilter()
        {
            UpdateFilterByButtons();
        }

        private void ResetFilter()
        {
            if (_filter == null)
            {
                return;
            }

            // FilterItems raises FilterUpdated before FilterReseted is raised here.
            _filter.Reset();
            UpdateButtonsByFilter();
            FilterItems();
            EventHelper.Invoke(FilterReseted);
        }

        /// <summary>
        /// Updates UI of library by filter. Does not sends filter updated event.
        /// </summary>
        private void UpdateButtonsByFilter()
        {
            if (_filter == null)
            {
                return;
            }
            // Only one combo row can show, so the flags take priority in this order: upgrade,
            // cooldown reduction, active, then stat. If no row matches the stat, SelectedElement
            // becomes null.
            if (_filter.OnlyEfficientForUpgrade)
            {
                _comboBox.SelectedElement = _comboBox.Items.FirstOrDefault(e => e.EfficientForUpgrade);
            }
            else if (_filter.OnlyEfficientForCooldownReduction)
            {
                _comboBox.SelectedElement = _comboBox.Items.FirstOrDefault(e => e.EfficientForCooldownReduction);
            }
            else if (_filter.OnlyActive)
            {
                _comboBox.SelectedElement = _comboBox.Items.FirstOrDefault(e => e.IsActive);
            }
            else
            {
                _comboBox.SelectedElement = _comboBox.Items.FirstOrDefault(e => e.StatType == _filter.Stats);
            }

            _rarityGroup.UpdateButtons(new[] { _filter.RarityOrdinary, _filter.RarityGood, _filter.RarityExcellent, _filter.RarityMagnificent, _filter.RarityExclusive });
            _tbHero.Enabled = HeroFilterEnabled;
            // When HeroFilterEnabled is false the toggle is disabled and unchecked even if the
            // filter asks for hero filtering.
            _tbHero.Checked = _filter.IsFilteredByHero && HeroFilterEnabled;
        }

        /// <summary>
        /// Updates filter by his buttons state. Sends Filter updated event.
        /// </summary>
        private void UpdateFilterByButtons()
        {
            if (_filter == null)
            {
                return;
            }

            _filter.RarityOrdinary = _btnRarityOrdinary.Checked;
            _filter.RarityGood = _btnRarityGood.Checked;
            _filter.RarityExcellent = _btnRarityExcellent.Checked;
            _filter.RarityMagnificent = _btnRarityMagnificant.Checked;
            _filter.RarityExclusive = _btnRarityExclusive.Checked;
            _filter.IsFilteredByHero = _tbHero.Checked;

            FilterItems();
        }

        private void FilterItems()
        {
            if (_filter == null)
            {
                return;
            }

            // This query is deferred and runs only at the NewItemsNotVisible check over the whole
            // view model, so it covers all rejected talents, not only those removed from the
            // container.
            IEnumerable<Talent> itemsToRemove = from talent in _libraryViewModel
                                                where !_filter.IsValid(talent, ActiveHero)
                                                select talent;

            // Only the filter is applied here; the soulbound rule runs after the additions below.
            _libraryItemContainer.Talents.RemoveAll(t => !_filter.IsValid(t, ActiveHero));

            IEnumerable<Talent> allValidItems = from talent in _libraryViewModel
                                                where _filter.IsValid(talent, ActiveHero)
                                                select talent;

            // Except removes talents already shown, so existing items keep their order and only
            // new ones are appended.
            List<Talent> itemsToAdd = allValidItems.Except(_libraryItemContainer.Talents).ToList();
            _libraryItemContainer.Talents.AddRange(itemsToAdd);

            if (_filter.IsFilteredByHero && ActiveHero != null)
            {
                RemoveNonSoulboundDublicates();
            }

            // Runs the deferred query above and only needs a new talent among the rejected ones to
            // report true.
            NewItemsNotVisible = itemsToRemove.FirstOrDefault(t => t.IsNew) != null;

            EventHelper.Invoke(FilterUpdated);
        }

        /// <summary>
        /// With hero filter on and active hero A: a talent bound to A passes, one bound to another
        /// hero fails, and an unbound one fails only if another talent in the list has the same
        /// StaticDataId and is bound to A. For example, unbound X and X bound to A both listed: the
        /// unbound X fails and the bound X passes.
        /// </summary>
        private bool IsPassSoulboundFilter(Talent talent, IEnumerable<Talent> talents)
        {
            if (!_filter.IsFilteredByHero || ActiveHero == null)
            {
                return true;
            }

            if (talent.SoulboundForHero == ActiveHero)
            {
                return true;
            }

            if (talent.SoulboundForHero != null)
            {
                return false;
            }

            // talent.SoulboundForHero == null
            foreach (Talent t in talents)
            {
                // Skips the talent itself so it is never compared against its own entry.
                if (t == talent)
                {
                    continue;
                }

                if (t.StaticDataId == talent.StaticDataId && t.SoulboundForHero == ActiveHero)
                {
                    return false;
                }
            }

            return true;
        }

        private void RemoveNonSoulboundDublicates()
        {
            if (_filter == null || !_filter.IsFilteredByHero)
            {
                return;
            }

            _libraryItemContainer.Talents.RemoveAll(t => !IsPassSoulboundFilter(t, _libraryItemContainer.Talents));
        }

        /// <summary>
        /// Re-adds unbound talents with the removed bound talent's StaticDataId. Talents already
        /// shown are not added again.
        /// </summary>
        private void RestoreNonSoulboundTalents(Talent soulboundTalent)
        {
            if (soulboundTalent.SoulboundForHero == null)
            {
                return;     // removed talent was not soulbound
            }
            if (_filter == null || !_filter.IsFilteredByHero)
            {
                return;     // don't need to restore blocked talents
            }

            // Searches the whole view model, because hidden talents are absent from the container.
            IEnumerable<Talent> blockedTalents = from t in _libraryViewModel
                                                 where t.SoulboundForHero == null && t.StaticDataId == soulboundTalent.StaticDataId
                                                 select t;

            foreach (Talent talent in blockedTalents)
            {
                if (_filter.IsValid(talent, ActiveHero) && !_libraryItemContainer.Talents.Contains(talent))
                {
                    _libraryItemContainer.Talents.Add(talent);
                }
            }
        }

        public void SkipNextAnimation()
        {
            _libraryItemContainer.SkipNextAnimation();
        }

        public void UpdateLibraryHeight(bool isExtended)
        {
            _scrollBar.ScrollToBegin(false);
            // Extended mode adds exactly one item height to both mask and scroll bar; for example,
            // a 300 mask with 60-high items becomes 360.
            _libraryItemContainer.Mask.Height = isExtended ? _libraryItemMaskHeight + _libraryItemContainer.ItemHeight : _libraryItemMaskHeight;
            _scrollBar.Height = isExtended ? _libraryItemMaskHeight + _libraryItemContainer.ItemHeight : _libraryItemMaskHeight;
            _scrollBar.ScrollableItem = _libraryItemContainer;
            _scrollBar.LineHeight = (int)_libraryItemContainer.ItemHeight;
        }

        private void UpdateLibraryCounter()
        {
            // Shows "count/max" and turns red while the view model reports overflow.
            _txtLibCount.Text = string.Format("{0}/{1}", _libraryViewModel.Count, _libraryViewModel.MaxItems);
            _txtLibCount.TextColor = _libraryViewModel.IsLibraryOverflowed ? UnityEngine.Color.red : UnityEngine.Color.white;
        }

        public void Highlight(List<Talent> itemType)
        {
            _libraryItemContainer.Highlight(itemType);
            // Resetting the filter refilters the container and raises FilterReseted after the
            // highlight is applied.
            ResetFilter();
        }

        public void ClearTutorialHighlight()
        {
            _libraryItemContainer.ClearTutorialHighlight();
        }

        public void ShowAlwaysTalentsOvertips(OvertipState overtipState)
        {
            _libraryItemContainer.ShowAlwaysTalentsOvertips(overtipState);
        }
        #endregion
    }
}
