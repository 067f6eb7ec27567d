/*
 * Guild management window with three tabs (main, upgrade, bank), each showing one panel, above a
 * guild visual block and a premium icon. The constructor builds the panels from the view models
 * and subscribes to guild, panel, lord and building events. Building updates reach the upgrade
 * panel through a BuildingEventHandler. Init registers the tabs and selects Main. The window
 * closes when the guild stops existing or the player asks to leave or destroy the guild, and
 * library-control calls are handed to the bank panel.
 */
using System.Collections.Generic;
using Flash;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Controls.Guild;
using FlashView.Events;
using FlashView.Events.Guild;
using FlashView.WindowManager;
using UI.FlashView.Windows;
using UILocalization;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Guild;
using ViewModel.Models;
using FlashView.Controls.Library;
using Premium = FlashView.Controls.Premium;
using ViewModel.Utils;

namespace FlashView.Windows
{
    internal class GuildManageWindow : GameScreenWindow, IForceEventDispathcer, ILibraryContainer
    {
        [Bind("bld_mc")] 
        readonly GuildVisualBlock _guildVisualBlock;

        /// <summary>
        /// The order tabs are added to this list is the order OnTabChanged uses to restack them.
        /// </summary>
        readonly List<GuildTab> _tabs = new List<GuildTab>();

        [Bind("guildMain_pnl")] 
        readonly GuildMainPanel _guildMain;

        [Bind("tab1")] 
        readonly GuildTab _mainTab = new GuildTab(TabTypes.Main);

        [Bind("tab2")] 
        readonly GuildTab _upgradeTab = new GuildTab(TabTypes.Upgrade);

        [Bind("tab3")] 
        readonly GuildTab _bankTab = new GuildTab(TabTypes.Bank);

        [Bind("guildBank_pnl")] 
        readonly GuildBankPanel _guildBank;

        [Bind("guildUpgrade_pnl")] 
        readonly GuildUpgradePanel _guildUpgrade;

        [Bind("guildPremium")] 
        readonly Premium.PremiumIconAvatar _guildPremium = new Premium.PremiumIconAvatar();

        readonly GuildViewModel _guildViewModel;
        readonly BuildingEventHandler<ViewModel.Entities.Buildings.Guild> _buildingHandler;

        #region Layout

        public float YOffSet { get;set;}

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            // Centres horizontally, and vertically within the height left after YOffSet, clamped
            // at the top: height 800, YOffSet 100, Height 500 gives Y = 100, while Height 750
            // gives -25, which becomes 0.
            X = (width - Width) / 2;
            Y = (height - YOffSet - Height) / 2;
            if (Y < 0) Y = 0;
        }

        #endregion

        public GuildManageWindow(GuildViewModel guildViewModel, LordViewModel lord, IgnoredPlayersViewModel ignoredPlayers, FriendsViewModel friends, BuildingsViewModel buildingsViewModel, PartyViewModel party, LibraryViewModel libraryView, EventsViewModel events, ICursorDescriptorFabric cursorDescriptorFabric)
        {
            _guildViewModel = guildViewModel;
            _guildMain = new GuildMainPanel(guildViewModel, lord, ignoredPlayers, friends, party);
            _guildVisualBlock = new GuildVisualBlock(lord, guildViewModel, events);
            _guildUpgrade = new GuildUpgradePanel(lord, guildViewModel);
            _guildBank = new GuildBankPanel(guildViewModel, lord, libraryView, cursorDescriptorFabric, events);

            _guildVisualBlock.DestroyGuildRequest += DestroyGuild;
            _guildViewModel.Changed += OnGuildChanged;
            _guildMain.LeaveGuildRequest += OnLeaveGuildRequest;

            _buildingHandler = new BuildingEventHandler<ViewModel.Entities.Buildings.Guild>(_guildVisualBlock, this,
                                                                                   this, buildingsViewModel, true);
            _buildingHandler.BuildingChanged += OnBldChangedInternal;
            _buildingHandler.ProcessChanged += OnBuildingProcessChanged;

            _guildMain.MyRankChanged += r => _guildVisualBlock.OnMyRankChanged(r);
            lord.IdentityUpdated += () => _guildPremium.SwitchToFaction(lord.Fraction);
        }

        /// <summary>
        /// Explicit implementation, so the protected DispatchEvent is reachable only through an
        /// IForceEventDispathcer reference.
        /// </summary>
        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        protected override void Init()
        {
            base.Init();
            // Tabs must be in the list before OnTabChanged runs, because it searches and restacks
            // this list.
            _tabs.Add(_mainTab);
            _tabs.Add(_upgradeTab);
            _tabs.Add(_bankTab);
            _guildPremium.Visible = false;
            // Runs before the click handlers below are attached and sets the initial Checked state
            // and panel visibility.
            OnTabChanged(TabTypes.Main);

            _mainTab.Text = TextResources.GuildMainTabText;
            _bankTab.Text = TextResources.GuildBankTabText;
            _upgradeTab.Text = TextResources.GuildUpgradeTabText;

            foreach (var tab in _tabs)
            {
                // With AutoCheck off, a click does not toggle Checked by itself; OnTabChanged sets
                // Checked on every tab.
                tab.AutoCheck = false;
                tab.Click += (sender, evt) => OnTabChanged((sender as GuildTab).TabType);
            }
            // The bank tab starts disabled with a tooltip explaining why, and this class never
            // enables it again.
            _bankTab.TooltipText = TextResources.GuildWindow_BankTabDisabled;
            _bankTab.Enabled = false;
        }

        void OnBuildingProcessChanged(ViewModel.Entities.Buildings.Guild guildBuilding)
        {
            _guildUpgrade.ProcessChanged(guildBuilding);
        }

        void OnBldChangedInternal(ViewModel.Entities.Buildings.Guild guildBuilding)
        {
            _guildUpgrade.BuildingChanged(guildBuilding);
        }

        void OnGuildChanged()
        {
            // The Visible check keeps a hidden window from dispatching a close event.
            if (_guildViewModel.Exist == false && Visible) Close();
        }

        void OnTabChanged(TabTypes tab)
        {
            // If no tab matches, tabFound stays 0 and restacking starts from the first tab.
            int tabFound = 0;
            for (int i = 0; i < _tabs.Count; i++)
            {
                if (_tabs[i].TabType == tab)
                {
                    tabFound = i; 
                    break;
                }
            }

            // The selected tab goes just beneath the visual block, then the tabs after it, then
            // the earlier ones in reverse order: with the block at index 10 and Upgrade selected,
            // the offsets given are Upgrade 9, Bank 8, Main 7.
            int offset = GetChildIndex(_guildVisualBlock) - 1;
            for (int i = tabFound; i < _tabs.Count; i++)
            {
                SetChildIndex(_tabs[i], offset);
                offset--;
            }

            for (int i = tabFound - 1; i >= 0; i--)
            {
                SetChildIndex(_tabs[i], offset);
                offset--;
            }

            foreach (var tabItem in _tabs)
            {
                tabItem.Checked = tabItem.TabType == tab;
            }
            // Leaving the bank tab cancels any active bank state, such as a pending action.
            if (tab != TabTypes.Bank) _guildBank.CancelActiveState();

            _guildMain.Visible = tab == TabTypes.Main;
            _guildBank.Visible = tab == TabTypes.Bank;
            _guildUpgrade.Visible = tab == TabTypes.Upgrade;
        }

        void DestroyGuild()
        {
            Close();
            // The window closes first, then the destroy-guild input dialog opens; the callback
            // configures that dialog as it opens.
            DispatchEvent(new WindowEvent<InputDialogWindow>(WindowActionType.Open, null, w => w.PrepareDialogView(InputDialogWindowType.DestroyGuild)));
        }

        void OnLeaveGuildRequest()
        {
            Close();
            // Closes first, then dispatches QuitGuildEvent for the actual leave handling.
            DispatchEvent(new QuitGuildEvent());
        }

        public override void OnOpened()
        {
            base.OnOpened();
            _guildMain.OnWindowOpened();
        }

        public override void OnClosed()
        {
            // Closing cancels any active bank state, as switching away from the bank tab does.
            _guildBank.CancelActiveState();
        }

        #region ILibraryContainer impelmentation

        public void AttachLibraryControl(LibraryControl library)
        {
            _guildBank.AttachLibraryControl(library);
        }

        public void DetachLibraryControl()
        {
            _guildBank.DetachLibraryControl();
        }

        public bool TryCancelActiveState()
        {
            // Passes on the bank panel's result, which tells the caller whether an active state
            // was cancelled.
            return _guildBank.CancelActiveState();
        }
        #endregion
    }
}
