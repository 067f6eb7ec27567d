/*
 * Shows the guild's name, emblem and an options menu for the guild master, and decides when the
 * guild building may be upgraded. After Init the options list holds rename and destroy entries,
 * and OnMyRankChanged adds or removes the start-premium entry depending on rank and
 * IsCanStartPremium. OnGuildChanged refreshes the premium entry's label and enabled state, the
 * name text and the icons whenever the guild changes. Renaming first checks gold, then opens a
 * name dialog whose accept path dispatches RenameGuildEvent.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Events.Guild;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using Entities = ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
    internal class GuildVisualBlock : UpgradeBuildingBlock
    {
        private readonly LordViewModel _lord;
        private readonly GuildViewModel _guild;
        private readonly EventsViewModel _events;
        /// <summary>
        /// These are the entries shown by ShowOptions. The premium entry is present only for
        /// masters.
        /// </summary>
        private readonly List<ContextMenuItem> _contextMenu = new List<ContextMenuItem>();
        /// <summary>
        /// Created once in Init and kept even while removed from the menu, so its label stays
        /// current.
        /// </summary>
        private ContextMenuItem _premiumAccContextItem;

        [Bind("img"), FramesCountConstraint(2)] private readonly MovieClip _gerb = new MovieClip();
        [Bind("customImg")] private readonly ImageBox _gerbCustomImage = new ImageBox();
        [Bind("options_btn")] private readonly Button _guildOptions = new Button();

        public GuildVisualBlock(LordViewModel lord, GuildViewModel guild, EventsViewModel events)
            : base(lord)
        {
            _lord = lord;
            _guild = guild;
            _events = events;

            _lord.IdentityUpdated += UpdateIcons;
            _guild.Changed += OnGuildChanged;
            // A change in guild level can change whether an upgrade is allowed.
            _guild.GuildExperienceInfo.Changed += UpdateLevelUpButtonState;
        }

        /// <summary>
        /// Raised by the destroy entry of the options menu; this block only raises the event.
        /// </summary>
        public event Action DestroyGuildRequest;

        protected override void Init()
        {
            base.Init();
            UpdateIcons();
            _guildOptions.Click += ShowOptions;
            _gerbCustomImage.SizeMode = ImageSizeMode.Stretch;
            _contextMenu.Add(new ContextMenuItem(RenameGuild, TextResources.GuildWnd_GuildOptions_Rename));
            _contextMenu.Add(new ContextMenuItem(() => EventHelper.Invoke(DestroyGuildRequest), TextResources.GuildWnd_GuildOptions_DestroyGuild));
            // The label starts without a days-left part, which OnGuildChanged fills in.
            _premiumAccContextItem = new ContextMenuItem(StartPremium, string.Format(TextResources.GuildWnd_GuildOptions_StartPremium, string.Empty));

            OnGuildChanged();
        }

        private void StartPremium()
        {
            // Premium starts only after the player confirms in a yes/no dialog.
            DispatchEvent(new ShowDialogEvent(new YesNoDialogState(TextResources.GuildWnd_GuildOptions_StartPremiumConfirmation, () =>
            {
                DispatchEvent(new StartGuildPremiumEvent());
            }), WindowManager.WindowPriority.Important));
        }

        private void OnGuildChanged()
        {
            var dayToStart = string.Empty;
            // While the premium start date is in the future, the label gets a days-left suffix.
            if (_guild != null && _guild.DayToStartPremium > DateTime.UtcNow)
            {
                // Math.Round uses banker's rounding: 2.6 days shows 3, 2.5 shows 2, and half a day
                // or less rounds to 0 and uses the less-than-a-day text.
                var daysLeft = Math.Round((_guild.DayToStartPremium - DateTime.UtcNow).TotalDays);
                dayToStart = daysLeft > 0 ? string.Format(TextResources.GuildWnd_GuildOptions_DaysLeft, daysLeft) : TextResources.GuildWnd_GuildOptions_LessThanDay;
            }

            _premiumAccContextItem.ItemName = string.Format(TextResources.GuildWnd_GuildOptions_StartPremium, dayToStart);
            // The entry is enabled only once the start date has passed.
            _premiumAccContextItem.Enabled = _guild != null && _guild.DayToStartPremium <= DateTime.UtcNow;

            // Listeners are notified only while the entry is in the menu.
            if (_contextMenu.Contains(_premiumAccContextItem))
            {
                _premiumAccContextItem.FireChanged();
            }

            // The title reads as the short name in brackets followed by the full name.
            BuildingNameText.SetText("[" + _guild.ShortName + "] " + _guild.FullName);
            BuildingNameText.UpdateLocalBounds();

            UpdateIcons();
        }

        public void OnMyRankChanged(GuildRank guildRank)
        {
            // Only the master sees the options button.
            _guildOptions.Visible = guildRank == GuildRank.Master;

            // Removes the premium entry for non-masters, and re-adds it for a master only if the
            // guild can start premium. A master whose guild can no longer start premium keeps an
            // entry that is already present.
            if (guildRank != GuildRank.Master && _contextMenu.Contains(_premiumAccContextItem))
            {
                _contextMenu.Remove(_premiumAccContextItem);
            }
            else if (guildRank == GuildRank.Master && !_contextMenu.Contains(_premiumAccContextItem) && _guild.IsCanStartPremium)
            {
                _contextMenu.Add(_premiumAccContextItem);
            }
        }

        private void ShowOptions(object sender, MouseEvent mouseEvent)
        {
            DispatchEvent(new ContextMenuEvent(_contextMenu));
        }

        private void UpdateIcons()
        {
            var imageLoaded = false;
            // A non-empty emblem URL replaces the faction coat of arms.
            if (!string.IsNullOrEmpty(_guild.EmblemUrl))
            {
                imageLoaded = true;
                _gerbCustomImage.Image = _guild.EmblemUrl;
            }

            _gerb.Visible = !imageLoaded;
            _gerbCustomImage.Visible = imageLoaded;

            // Uses frame 1 for Knight and frame 2 for any other fraction. The frame is set even
            // while the clip is hidden.
            _gerb.GotoAndStop(_lord.Fraction == FractionType.Knight ? 1 : 2);
            
        }

        private void RenameGuild()
        {
            var res = _lord.Resources;
            // Without enough gold, the refill dialog opens with the rename price and no name
            // dialog is shown.
            if (res.Gold < _guild.RenamePrice.Gold)
            {
                DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(_guild.RenamePrice.Gold, _lord, _events, this), WindowManager.WindowPriority.Important));
                return;
            }

            // The dialog starts with the current names and shows the rename price; AcceptAction is
            // bound to the RenameGuild method group.
            var visual = new GuildNameDialogInfo
            {
                Name = _guild.FullName,
                ShortName = _guild.ShortName,
                Text = TextResources.GuildMBox_RenameText,
                Price = _guild.RenamePrice,
                AcceptAction = RenameGuild,
                ButtonText = TextResources.GuildMBox_RenameBtn,
            };

            DispatchEvent(new WindowEvent<GuildNameMessageBox>(WindowActionType.Open, w => w.SetVisual(visual)) { WindowPriority = WindowManager.WindowPriority.General });



        }

        /// <summary>
        /// Sends the new names as a RenameGuildEvent without checking gold again.
        /// </summary>
        private void RenameGuild(string shortName, string fullName)
        {
            DispatchEvent(new RenameGuildEvent(shortName, fullName));
        }

        /// <summary>
        /// Left empty; the name shown is the guild tag and name written in OnGuildChanged.
        /// </summary>
        protected override void SetBuildingName(Building building)
        {

        }

        protected override bool CanUpgrade(Building building)
        {
            if (building == null)
                return false;

            // The guild level must be strictly higher and the base checks must pass. For example,
            // guild level 4 allows upgrading a building at level 3 but not one at level 4.
            return _guild.GuildExperienceInfo != null && _guild.GuildExperienceInfo.Level > building.Level && base.CanUpgrade(building);
        }

        protected override DynamicTooltipFillEvent CreateToolTipEvent(Building building)
        {
            var guildBuilding = building as Entities.Buildings.Guild;
            if (guildBuilding != null)
            {
                // Writes the level comparison onto the guild building before the base tooltip is
                // created from it. Buildings of other types pass through unchanged.
                guildBuilding.CanUpgradeGuild = _guild.GuildExperienceInfo.Level > building.Level;
            }

            return base.CreateToolTipEvent(building);
        }
    }
}
