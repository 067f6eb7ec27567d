/*
 * Shows the guild bank's talents in a grid beside the player's own library and moves talents
 * between the two by drag and drop or quick drop. Changes to the GuildBank list are mirrored into
 * _talentsContainer through one LibraryFilter, which the level buttons and the attached
 * LibraryControl both edit. Member events for the current lord refresh the taken and given
 * counters and the remaining transaction counts passed to drop contexts and bank items. A
 * GuildTalentContextController switches the upgrade, unsoulbound and delete modes, and its state
 * changes set which overtips both grids show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.Library;
using FlashView.Controls.NewHeroManageControls;
using FlashView.DragNDrop;
using FlashView.Events;
using UI.FlashView.Windows;
using FlashView.Utils;
using UILocalization;
using UnityEngine;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Guild;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.Guild
{
    /// <summary>
    /// The IForceEventDispathcer and IEventListener members forward to this control's own
    /// DispatchEvent and AddEventListener, so whatever receives the panel through those interfaces
    /// dispatches and listens on the panel itself.
    /// </summary>
    internal class GuildBankPanel : Control, IEventListener, IForceEventDispathcer, ILibraryContainer
    {
        #region Bindings
        [Bind("item_1")]
        private readonly ToggleTextButton _btnLevel1 = new ToggleTextButton();
        [Bind("item_2")]
        private readonly ToggleTextButton _btnLevel2 = new ToggleTextButton();
        [Bind("item_3")]
        private readonly ToggleTextButton _btnLevel3 = new ToggleTextButton();
        [Bind("item_4")]
        private readonly ToggleTextButton _btnLevel4 = new ToggleTextButton();
        [Bind("item_5")]
        private readonly ToggleTextButton _btnLevel5 = new ToggleTextButton();
        [Bind("item_6")]
        private readonly ToggleTextButton _btnLevel6 = new ToggleTextButton();
       

        [Bind("talentUpgrade_btn")]
        private readonly ToggleButton _btnTalentUpgrade = new ToggleButton();
        [Bind("unsoulbound_tb")]
        private readonly ToggleButton _btnUnsoulBound = new ToggleButton();
        [Bind("recycle_tb")]
        private readonly ToggleButton _btnDeleteTalents = new ToggleButton();

        [Bind("msgScroll")]
        private ScrollBar _guildChatScrollbar = new ScrollBar();
        [Bind("container")]
        private readonly GuildLibrary _talentsContainer = new GuildLibrary();
        [Bind("bankScroll")]
        private readonly ScrollBar _guildBankScroll = new ScrollBar();

        [Bind("bankBack")]
        private readonly MovieClip _bankBack = new MovieClip();
        [Bind("talentsCount")]
        private readonly TextField _txtTalentsCount = new TextField();
        [Bind("bankTitle")]
        private readonly TextField _txtBankTitle = new TextField();
        [Bind("text1")]
        private readonly TextField _txtTalentsTaken = new TextField();
        [Bind("text2")]
        private readonly TextField _txtTalentsGiven = new TextField();
        [Bind("val1")]
        private readonly TextField _txtTalentsTakenValue = new TextField();
        [Bind("val2")]
        private readonly TextField _txtTalentsGivenValue = new TextField();
        [Bind("message_txt")]
        private readonly TextField _txtInputMessage = new TextField();
        [Bind("library")]
        private readonly MovieClip _libraryContainer = new MovieClip();
        #endregion
        private readonly GuildBank _bank;
        private readonly GuildViewModel _guildViewModel;
        private readonly LordViewModel _lord;
        private readonly LibraryViewModel _libraryView;
        private readonly EventsViewModel _marketingEvents;
        private readonly LibraryFilter _filter;
        /// <summary>
        /// Captured in Init so that a counter drawn in red can later return to its normal colour.
        /// </summary>
        private Color _initialCounterLibraryColor, _initialLimitColor;

        private LibraryControl _library;
        private readonly FilterButtonsGroup _levelFilterButtons;

        /// <summary>
        /// Remaining take and donate transactions for the lord, clamped at zero; both stay 0 until
        /// a member event for the lord arrives.
        /// </summary>
        private int _takeTransactionLeft, _donateTransactionLeft;
        readonly TalentPanelState _upgradeTalentState, _unsoulboundState, _deleteState;
        readonly GuildTalentContextController _talentContext;
        readonly TooltipResolver _tooltipResolver;

        public GuildBankPanel(
            GuildViewModel guildViewModel,
            LordViewModel lord,
            LibraryViewModel libraryView,
            ICursorDescriptorFabric cursorDescriptorFabric,
            EventsViewModel marketingEvents)
        {
            _bank = guildViewModel.GuildBank;
            _guildViewModel = guildViewModel;
            _lord = lord;
            _libraryView = libraryView;
            _marketingEvents = marketingEvents;
            // Hero filtering is off so the bank is not narrowed to one hero; this same instance is
            // later set on the attached library, so both grids share one filter.
            _filter = new LibraryFilter(new LibraryFilter(libraryView.LibraryConfig) { IsFilteredByHero = false });
            // Subscribed in the constructor, before Init, so limit updates are not missed; the
            // counters change only when these events report the lord.
            _guildViewModel.Members.MemberChanged += OnMemberChanged;
            _guildViewModel.Members.ListChanged += OnMembersListChanged;

            ToggleTextButton[] levelFilterButtons =
                {
                    _btnLevel1, _btnLevel2, _btnLevel3, _btnLevel4, _btnLevel5, _btnLevel6
                };
            // The button order matters: OnLevelButtonsUpdated copies button i into
            // _filter.Levels[i], so item_1 maps to index 0 and item_6 to index 5.
            _levelFilterButtons = new FilterButtonsGroup(levelFilterButtons,
                                                                 TextResources.TalentWindowOverFilterStatus,
                                                                 TextResources.TalentWindowOverSingleFilterStatus);
            _levelFilterButtons.ButtonsUpdated += OnLevelButtonsUpdated;

            _talentContext = new GuildTalentContextController(this, cursorDescriptorFabric,
                _btnTalentUpgrade, _btnUnsoulBound, _btnDeleteTalents,
                marketingEvents, lord, libraryView, _guildViewModel);
            // Every mode switch of the context controller comes back through ChangeState to
            // refresh overtips.
            _talentContext.StateChanged += ChangeState;
        }

        #region IForceEventDispathcer Members

        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        #endregion

        protected override void Init()
        {
            base.Init();
            _txtBankTitle.Text = TextResources.GuildBankTitle;
            _txtTalentsTaken.Text = TextResources.GuildBankTalentsTaken;
            _txtTalentsGiven.Text = TextResources.GuildBankTalentsGiven;
            // Read before any counter update can turn these fields red.
            _initialCounterLibraryColor = _txtTalentsCount.TextColor;
            _initialLimitColor = _txtTalentsGivenValue.TextColor;

            _btnLevel1.Text = "I";
            _btnLevel2.Text = "II";
            _btnLevel3.Text = "III";
            _btnLevel4.Text = "IV";
            _btnLevel5.Text = "V";
            _btnLevel6.Text = "VI";

            // Both the background and the grid accept drops, so a talent dropped on an empty area
            // or on an item is donated the same way.
            _bankBack.AddEventListener<DropEvent>(OnDropToBank);
            _talentsContainer.AddEventListener<DropEvent>(OnDropToBank);

            _guildBankScroll.ScrollableItem = _talentsContainer;
            // One scroll line moves exactly one row of items.
            _guildBankScroll.LineHeight = (int) _talentsContainer.ItemHeight;

            _talentsContainer.AddEventListener<QuickDropLibraryEvent>(
                evt =>
                    {
                        // A quick drop from the bank grid sends the talent to the player's
                        // library.
                        evt.DragObject.DropTo(new LibraryDropContext(_libraryView, this));
                    });
            _libraryContainer.AddEventListener<QuickDropLibraryEvent>(
                evt =>
                    {
                        // A quick drop from the library donates to the bank, using the donate
                        // count left at the moment of the event.
                        evt.DragObject.DropTo(new GuildBankDropContext(_donateTransactionLeft, _bank, this));
                    });

            // Nothing copies the bank's current contents here; they appear only when a later bank
            // change or filter update runs FilterItems.
            _bank.ListChanged += OnBankListChanged;
        }

        private void OnMembersListChanged(object sender, NotifiesListChangedArgs<GuildMember> e)
        {
            // Only additions matter, because they are how the lord's own entry arrives; every
            // other change type is ignored.
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                case NotifiesListChangedType.ItemInserted:
                    foreach (GuildMember member in e.Items)
                    {
                        if (member.Player.UserId == _lord.UserId)
                        {
                            UpdateBankLimits(member);
                        }
                    }
                    break;
            }
        }

        private void OnMemberChanged(GuildMember member)
        {
            if (member.Player.UserId == _lord.UserId)
            {
                UpdateBankLimits(member);
            }
        }

        private void UpdateBankLimits(GuildMember member)
        {
            // A new member sees a limit of 0, so any count shows red, for example "2/0". The left
            // counts below still use the real bank limits.
            SetTransactionCount(_txtTalentsTakenValue, member.TakeTalentsCount, member.IsNewMember ? 0 : _bank.TakeTalentLimit);
            SetTransactionCount(_txtTalentsGivenValue, member.DonateTalentsCount, member.IsNewMember ? 0 : _bank.DonateTalentLimit);

            // Clamped so that an overrun gives 0 rather than a negative number: with a limit of 5
            // and 7 taken this gives 0, and with 2 taken it gives 3.
            _takeTransactionLeft = Math.Max(0, _bank.TakeTalentLimit - member.TakeTalentsCount);
            _donateTransactionLeft = Math.Max(0, _bank.DonateTalentLimit - member.DonateTalentsCount);
            // Only the take count goes to the grid, where items read it when a drag starts; the
            // donate count is passed to GuildBankDropContext instead.
            _talentsContainer.TransactionsLeft = _takeTransactionLeft;
        }

        private void SetTransactionCount(TextField txt, int count, int limit)
        {
            txt.Text = String.Format("{0}/{1}", count, limit);
            // Red once the limit is reached: 5/5 is red and 4/5 keeps the initial colour.
            txt.TextColor = count >= limit ? Color.red : _initialLimitColor;
        }

        private void OnDropToBank(DropEvent dropEvent)
        {
            // Drop events with no drag in progress are ignored. EndDrag runs after DropTo so the
            // drag ends once the drop context has handled it.
            if (!DnDController.IsDragging) return;
            DnDController.DragObject.DropTo(new GuildBankDropContext(_donateTransactionLeft, _bank, this));
            DnDController.EndDrag();
        }

        /// <summary>
        /// After each change the counter is refreshed and the filter is reapplied, so any talent
        /// the incremental step skipped or kept is corrected by FilterItems.
        /// </summary>
        private void OnBankListChanged(object sender, NotifiesListChangedArgs<Talent> e)
        {
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                case NotifiesListChangedType.ItemInserted:
                    OnTalentsAdded(e.Items);
                    break;

                case NotifiesListChangedType.ItemRemovedAt:
                    OnTalentRemoved(e.Item);
                    break;

                case NotifiesListChangedType.ItemReplaced:
                    // For a replacement, e.Item is the old talent and e.Items holds the new ones.
                    OnTalentRemoved(e.Item);
                    OnTalentsAdded(e.Items);
                    break;

                case NotifiesListChangedType.Cleared:
                    _talentsContainer.Talents.Clear();
                    break;
            }
            UpdateLibraryCounter();
            ApplyFilter();
        }

        private void OnTalentRemoved(Talent talent)
        {
            _talentsContainer.Talents.Remove(talent);
        }

        private void OnTalentsAdded(Talent[] talents)
        {
            foreach (Talent talent in talents)
            {
                // Talents that fail the filter are not shown yet; FilterItems adds them later if a
                // filter change makes them valid.
                if (_filter != null && !_filter.IsValid(talent, null)) continue;
                _talentsContainer.Talents.Add(talent);
            }
        }

        private void UpdateLibraryCounter()
        {
            _txtTalentsCount.Text = String.Format("{0}/{1}", _bank.Count, _bank.Limit);
            _txtTalentsCount.TextColor = _bank.IsBankOverflowed ? Color.red : _initialCounterLibraryColor;
        }

        /// <summary>
        /// Works in two passes: first it drops shown talents that no longer pass, then it appends
        /// bank talents that pass and are not yet shown. For example, with bank {a,b,c}, grid {a,b}
        /// and a filter rejecting b, the grid ends as {a,c}.
        /// </summary>
        private void FilterItems()
        {
            if (_filter == null) return;

            _talentsContainer.Talents.RemoveAll((t) => !_filter.IsValid(t, null));

            IEnumerable<Talent> add = _bank.Where((talent) => _filter.IsValid(talent, null));
            // Except leaves out talents already in the grid, and any repeats, so nothing is added
            // twice.
            var toAdd = add.Except(_talentsContainer.Talents).ToList();
            _talentsContainer.Talents.AddRange(toAdd);
        }

        public void AttachLibraryControl(LibraryControl library)
        {
            _library = library;
            _libraryContainer.AddChild(library);
            // Puts the library above the container's other children.
            _libraryContainer.SetChildIndex(_library, _libraryContainer.NumChildren - 1);
            library.X = 0;
            library.Y = 0;
            library.HeroFilterEnabled = false;
            library.IsCounterVisible = false;
            library.Filter = _filter;
            library.UpdateLibraryHeight(true);
            library.SkipNextAnimation();
            // Sets the level buttons from the filter's current levels so that both show the same
            // selection.
            _levelFilterButtons.UpdateButtons(_filter.Levels);
            library.FilterReseted += OnFilterReseted;
            // Any filter change made in the library also refilters the bank grid.
            library.FilterUpdated += FilterItems;
        }

        private void OnFilterReseted()
        {
            _levelFilterButtons.UpdateButtons(_filter.Levels);
        }

        public void DetachLibraryControl()
        {
            // Does nothing when no library is attached.
            if (_library == null) return;
            _libraryContainer.RemoveChild(_library);
            _library.FilterReseted -= OnFilterReseted;
            _library = null;
        }

        private void OnLevelButtonsUpdated()
        {
            for (int i = 0; i < _levelFilterButtons.Buttons.Length; i++)
            {
                _filter.Levels[i] = _levelFilterButtons.Buttons[i].Checked;
            }
            ApplyFilter();
        }

        private void ApplyFilter()
        {
            // The library is filtered only while one is attached, but the bank grid is always
            // filtered.
            if (_library != null)
            {
                _library.ApplyFilter();
            }
            FilterItems();
        }

        private void ChangeState(TalentPanelState state)
        {
            UnityEngine.Debug.Log("ChangeState " + state);

            // A null state means no mode is active, so overtips are cleared on both grids.
            if (state == null)
            {
                _talentsContainer.ShowAlwaysTalentsOvertips(OvertipState.None);
                if (_library != null)
                {
                    _library.ShowAlwaysTalentsOvertips(OvertipState.None);
                }
                return;
            }

            // Every non-null state shows upgrade overtips, and UnsoulboundState adds the
            // unsoulbound flag to them.
            OvertipState ost = OvertipState.Upgrade;
            if (state is UnsoulboundState)
            {
                ost |= OvertipState.UnsoulBound;
            }

            _talentsContainer.ShowAlwaysTalentsOvertips(ost);
            if (_library != null)
            {
                _library.ShowAlwaysTalentsOvertips(ost);
            }
        }

        /// <summary>
        /// Returns false when no mode is active. Otherwise it passes the current state back to the
        /// controller's ChangeState and returns true.
        /// </summary>
        public bool CancelActiveState()
        {
            UnityEngine.Debug.Log("CancelActiveState " + _talentContext.CurrentState);
            if (_talentContext.CurrentState == null)
            {
                return false;
            }
            _talentContext.ChangeState(_talentContext.CurrentState);
            return true;
        }

        #region IEventListener Members


        void IEventListener.AddEventListener<T>(Action<T> action)
        {
            AddEventListener(action);
        }
        #endregion
    }
}
