/*
 * Lets the player pick a map from three side-by-side buttons (PvE, Raid, PvP), each paired with a
 * scroller that holds that type's maps. Matchmaking state, the matchmaking map, the party's chosen
 * map and party ownership decide which buttons are enabled. UpdateMaps applies these rules and
 * then calls ReselectMap to move the check to a valid button. UpdateSelection then reads the
 * checked button's current map, and UpdateTooltips refreshes the tooltips. View-model events
 * funnel into UpdateMatchTypes or UpdateMaps, and SelectedMapChanged is raised only when the
 * checked map actually changes to a non-null map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Controls.StartGame;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Controls
{
    internal class MapChoicePanel : Control
    {
        #region Constants and Fields

        [Bind("startGameButton_mc")]
        private readonly MapSelectionButton _btnMapTemplate = new MapSelectionButton();

        [Bind("listButtons")]
        private readonly MapScroller _btnListTemplate = new MapScroller();

        [Bind("frame")]
        private readonly Control _frame = new Control();

        private readonly PartyViewModel _party;
        private readonly LordViewModel _lordViewModel;
        private readonly MapsViewModel _mapsViewModel;
        private readonly MatchMakingViewModel _matchMakingViewModel;
        /// <summary>
        /// The last map reported through SelectedMapChanged; comparing with it stops duplicate
        /// events.
        /// </summary>
        private Map _selectedMap;
        /// <summary>
        /// Map from the current matchmaking info; while set, only this map can be enabled.
        /// </summary>
        private Map _matchmakingMap;
        /// <summary>
        /// The party's chosen map; while set, non-owner party members can enable only this map.
        /// </summary>
        private Map _partySelectedMap;
        /// <summary>
        /// Filled in InitMaps with exactly three entries, so MapType.None has no key.
        /// </summary>
        private readonly Dictionary<MapType, MapScroller> _buttons = new Dictionary<MapType, MapScroller>();

        #endregion

        #region Constructors

        public MapChoicePanel(PartyViewModel party, LordViewModel lordViewModel,
                              MapsViewModel mapsViewModel, MatchMakingViewModel matchMakingViewModel)
        {
            _party = party;
            _lordViewModel = lordViewModel;
            _mapsViewModel = mapsViewModel;
            _matchMakingViewModel = matchMakingViewModel;
            // These subscriptions exist before Init; Init adds the ones that depend on the
            // buttons.
            _matchMakingViewModel.StateChanged += UpdateMatchTypes;
            _matchMakingViewModel.MatchInfo.Changed += mi => SetMatchMakingMap(mi.Map);
            _party.SelectedMapChanged += OnPartySelectedMapChanged;
        }

        #endregion

        #region Events

        public event Action MapClicked;
        public event Action<Map> SelectedMapChanged;

        #endregion

        #region Methods

        protected override void Init()
        {
            base.Init();
            InitMaps();
            UpdateMatchTypes();
            _mapsViewModel.MapsChanged += UpdateMatchTypes;
            _party.ListChanged += (s, e) => UpdateMaps();
            _party.OwnerUpdated += UpdateMaps;
        }

        private void InitMaps()
        {
            var btnParameters = new[]
                {
                    new {mtype = MapType.Pve, label = TextResources.HeroChoisePvEBtn},
                    new {mtype = MapType.Raid, label = TextResources.HeroChoiseRaidBtn},
                    new {mtype = MapType.Pvp, label = TextResources.HeroChoiseBattleBtn}
                };
            var horizontalOffset = 0f;
            // Margin between the frame and the button template. Example: a frame of 300 and a
            // button of 200 give 50 per side; three buttons then give an offset of 600 and a new
            // frame width of 700.
            var positionDiff = (_frame.Width - _btnMapTemplate.Width)/2;
            foreach (var btnParameter in btnParameters)
            {
                var sBtn = DisplayObject.Instantiate(_btnMapTemplate);
                sBtn.DefaultLabel = btnParameter.label;
                var mapScroller = DisplayObject.Instantiate(_btnListTemplate);
                mapScroller.MapSelectionButton = sBtn;

                _buttons[btnParameter.mtype] = mapScroller;
                // Any check change re-reads which map is selected.
                sBtn.CheckedChanged += (o, s) => UpdateSelection();
                // A scroller switching to another map re-runs the enable rules, because the
                // enabled state depends on the map.
                mapScroller.CurrentMapChanged += UpdateMaps;
                sBtn.X = _btnMapTemplate.X + horizontalOffset;
                mapScroller.X = _btnListTemplate.X + horizontalOffset;
                sBtn.Click += (sender, @event) => EventHelper.Invoke(MapClicked);
                horizontalOffset += _btnMapTemplate.Width;
            }
            _btnMapTemplate.Visible = false;
            _btnListTemplate.Visible = false;
            _frame.Width = horizontalOffset + 2*positionDiff;
            UpdateLocalBounds();
        }

        public MovieClip GetButton(MapType mapType)
        {
            MapScroller button;
            _buttons.TryGetValue(mapType, out button);
            // Returns null for a map type without a button.
            return button != null ? button.MapSelectionButton : null;
        }

        public void SetMap(MapType mapType)
        {
            foreach (var button in _buttons)
            {
                // Checks only the matching button; MapType.None therefore unchecks all of them.
                button.Value.MapSelectionButton.Checked = button.Key == mapType;
            }
        }

        #endregion

        #region Handlers

        private void UpdateSelection()
        {
            // Takes the current map of the first checked button, or null when none is checked.
            var checkedButton = _buttons.Values
                                                .Where(b => b.MapSelectionButton.Checked)
                                                .Select(b => b.CurrentMap).FirstOrDefault();

            if (checkedButton == _selectedMap)
            {
                return;
            }
            _selectedMap = checkedButton;
            // A null selection is recorded but raises no event.
            if (_selectedMap != null)
            {
                EventHelper.Invoke(SelectedMapChanged, _selectedMap);
            }
        }

        private void UpdateMatchTypes()
        {
            UpdateMapsVisual();
            UpdateMaps();
        }

        private void UpdateMaps()
        {
            foreach (var button in _buttons.Values)
            {
                button.MapSelectionButton.Enabled = IsMapEnabled(button.CurrentMap);
                // Scrollers are usable when there is no party or when the local user owns it.
                button.Enabled = ((_party.Count == 0) ||
                                                ((_party.Owner != null) && (_party.Owner.Player.UserId == _lordViewModel.UserId)));
            }
            // Enabled states must be set first, because ReselectMap, UpdateSelection and
            // UpdateTooltips all read them.
            ReselectMap();
            UpdateSelection();
            UpdateTooltips();
        }

        /// <summary>
        /// The rules apply in order. For example, an owner who is not queued and has no matchmaking
        /// map gets every map that exists and is not disabled.
        /// </summary>
        private bool IsMapEnabled(Map map)
        {
            if (map == null || map.Disabled)
            {
                return false;
            }
            var isOwner = IsHasParty() && _party.Owner.Player.UserId == _lordViewModel.UserId;
            var hasQueueId = _matchMakingViewModel.State == MatchmakingState.InQueue;
            if (_partySelectedMap != null && IsHasParty() && !isOwner)
            {
                return map == _partySelectedMap;
            }
            if (_matchmakingMap == null)
            {
                return !hasQueueId && (!IsHasParty() || isOwner);
            }
            return map == _matchmakingMap;
        }

        private bool IsHasParty()
        {
            return _party.Count > 0 && _party.Owner != null;
        }

        private void SetMatchMakingMap(Map map)
        {
            _matchmakingMap = map;
            UpdateMatchTypes();
        }

        private void OnPartySelectedMapChanged(Map map)
        {
            _partySelectedMap = map;
            UpdateMatchTypes();
        }

        private void ReselectMap()
        {
            // A checked button that is still enabled keeps the current choice.
            if (_buttons.Values.Any(s => s.MapSelectionButton.Checked && s.MapSelectionButton.Enabled))
            {
                return;
            }

            // With no party, the start map is tried on each enabled scroller; the first one that
            // accepts it wins.
            if (_mapsViewModel.SelectedOnStartMap != null && !IsHasParty())
            {
                foreach (var pair in _buttons.Where(pair => pair.Value.MapSelectionButton.Enabled))
                {
                    if (pair.Value.TrySelectMap(_mapsViewModel.SelectedOnStartMap))
                    {
                        SetMap(pair.Key);
                        return;
                    }
                }
            }

            // Next falls back to PvE if it is enabled, then to the first enabled button in
            // dictionary enumeration order. If none is enabled, all buttons are unchecked.
            if (_buttons[MapType.Pve].MapSelectionButton.Enabled)
            {
                SetMap(MapType.Pve);
                return;
            }
            foreach (var pair in _buttons.Where(pair => pair.Value.MapSelectionButton.Enabled))
            {
                SetMap(pair.Key);
                return;
            }
            SetMap(MapType.None);
        }

        private void UpdateMapsVisual()
        {
            foreach (var pair in _buttons)
            {
                pair.Value.LoadMaps(_mapsViewModel.GetMaps(pair.Key));
            }
        }

        private void UpdateTooltips()
        {
            foreach (var button in _buttons.Values)
            {
                SetButtonTooltip(button.CurrentMap, button.MapSelectionButton);
            }
        }

        private static void SetButtonTooltip(Map map, MapSelectionButton button)
        {
            // Enabled comes from IsMapEnabled, which is false for a null map, so map is not null
            // on this branch.
            if (button.Enabled)
            {
                button.TooltipText = map.Tooltip;
                if (map.IsTimeLimited)
                {
                    // A time-limited map's tooltip gets its end time appended, formatted once with
                    // ToHourMinute and once with ToHourMinuteLocal.
                    button.TooltipText += string.Format(TextResources.TooltipMapEventEnabled,
                        TimeFormat.ToHourMinute(map.ActiveUntill),
                        TimeFormat.ToHourMinuteLocal(map.ActiveUntill));
                }
            }
            else
            {
                button.TooltipText = TextResources.TooltipMapNotAvailable;
            }
        }

        #endregion
    }
}
