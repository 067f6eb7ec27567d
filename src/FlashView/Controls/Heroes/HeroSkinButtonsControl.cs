/*
 * Shows and lays out three purchase buttons, one for a skin, one for the hero by gold and one for
 * the hero by silver, according to the selected hero, the selected skin and the lord's resources.
 * Setting SelectedHero or SelectedSkin, running Init and every ResourcesUpdated from the lord view
 * model all rerun UpdateButtonsState. That method hides everything and rebuilds visibility,
 * positions, prices and enabled flags. Clicks dispatch purchase events directly or open a refill
 * dialog or a gold confirmation through BuyForGoldUtils, passing this control along.
 */
namespace FlashView.Controls.Heroes
{
    using Flash.Controls;
    using UILocalization;
    using ViewModel.Entities;
    using Flash;
    using FlashView.Windows.DialogStates;
    using FlashView.WindowManager;
    using FlashView.Events;
    using FlashView.Utils;
    using ViewModel.Models;
    using ViewModel;

    internal class HeroSkinButtonsControl : Control, IForceEventDispathcer
    {
        private readonly LordViewModel _lordViewModel;
        private readonly EventsViewModel _events;
        private Hero _selectedHero;
        private HeroSkin _selectedSkin;

        [Bind("buy_btn")]
        private readonly BuyButton _btnBuySkin = new BuyButton();
        [Bind("buyGold_btn")]
        private readonly BuyButton _btnBuyHeroByGold = new BuyButton();
        [Bind("buySilver_btn")]
        private readonly BuyButton _btnBuyHeroBySilver = new BuyButton();

        public HeroSkinButtonsControl(LordViewModel lordViewModel, EventsViewModel events)
        {
            _events = events;
            _lordViewModel = lordViewModel;
            // The handler is added in the constructor, so it can run before Init; it refreshes the
            // cash on all three buttons before recomputing their state.
            _lordViewModel.ResourcesUpdated += () =>
            {
                SetCash();
                UpdateButtonsState();
            };
        }

        public Hero SelectedHero
        {
            get { return _selectedHero; }
            set
            {
                _selectedHero = value;
                UpdateButtonsState();
            }
        }

        public HeroSkin SelectedSkin
        {
            get { return _selectedSkin; }
            set
            {
                _selectedSkin = value;
                UpdateButtonsState();
            }
        }


        protected override void Init()
        {
            base.Init();
            SetCash();
            UpdateButtonsState();
            _btnBuySkin.Text = TextResources.BuySkin;
            _btnBuyHeroByGold.Text = TextResources.BuyHeroByGold;
            _btnBuyHeroBySilver.Text = TextResources.BuyHeroBySilver;

            _btnBuySkin.Click += OnBuySkin;
            _btnBuyHeroBySilver.Click += OnBuyHeroBySilver;
            _btnBuyHeroByGold.Click += OnBuyHeroByGold;
        }

        private void UpdateButtonsState()
        {
            // Baseline for every call: the skin button is disabled at the right edge, the gold
            // button sits at the left, and all three are hidden; the branches below change only
            // what differs.
            _btnBuySkin.Enabled = false;
            _btnBuySkin.X = _btnBuySkin.Parent.Width - _btnBuySkin.Width;
            _btnBuyHeroByGold.X = 0;

            _btnBuyHeroByGold.Visible = false;
            _btnBuyHeroBySilver.Visible = false;
            _btnBuySkin.Visible = false;


            // With no selected hero this branch is skipped, so only the skin case below can apply.
            if (SelectedHero != null && !SelectedHero.IsHired) // Герой не куплен
            {
                // Silver purchase is offered when the hero has no gold price, or when the lord can
                // afford the silver price and the selected skin is not the hero's current skin.
                if (SelectedHero.HeroCost.Gold == 0 ||
                    (SelectedHero.HeroCost.Silver <= _lordViewModel.Resources.Silver && SelectedSkin != SelectedHero.CurrentSkin))
                {
                    _btnBuyHeroBySilver.Visible = true;

                    // Another unbought skin also gets the skin button, which keeps the right edge
                    // while silver moves to the left; otherwise silver is centered alone.
                    if (SelectedSkin != SelectedHero.CurrentSkin && SelectedSkin != null && !SelectedSkin.IsBought)
                    {
                        _btnBuySkin.Visible = true;
                        _btnBuyHeroBySilver.X = 0;
                    }
                    else
                    {
                        _btnBuySkin.Visible = false;
                        _btnBuyHeroBySilver.X = (_btnBuyHeroBySilver.Parent.Width - _btnBuyHeroBySilver.Width) / 2f;
                    }
                }
                else if (SelectedSkin != null && !SelectedSkin.IsBought && SelectedSkin != SelectedHero.CurrentSkin) // Герой не куплен, но выбран платный скин.
                {
                    _btnBuyHeroByGold.Visible = true;
                    _btnBuySkin.Visible = true;
                }
                else // Платный герой гордостью.
                {
                    // For example, with gold cost 50, silver cost 500, lord silver 400 and the
                    // current skin selected, both earlier tests fail, so both hero buttons show
                    // with gold left and silver right, and silver is disabled below because 500 >
                    // 400.
                    _btnBuyHeroByGold.Visible = true;
                    _btnBuyHeroBySilver.Visible = true;
                    _btnBuyHeroBySilver.X = _btnBuyHeroBySilver.Parent.Width - _btnBuyHeroBySilver.Width;
                }
            }
            else if (SelectedSkin != null && !SelectedSkin.IsBought) // Герой куплен, но скин не куплен.
            {
                // Only this branch enables the skin button; in the unhired-hero branches it can be
                // visible but stays disabled.
                _btnBuySkin.Visible = true;
                _btnBuySkin.Enabled = true;
                _btnBuySkin.X = (_btnBuySkin.Parent.Width - _btnBuySkin.Width) / 2f;
            }

            // Prices are set whether or not the buttons are visible.
            if (SelectedSkin != null)
            {
                _btnBuySkin.SetPrice(new ResourcePack
                {
                    Gold = SelectedSkin.GoldPrice
                });
            }

            if (SelectedHero != null)
            {
                _btnBuyHeroByGold.SetPrice(new ResourcePack
                {
                    Gold = SelectedHero.HeroCost.Gold
                });

                _btnBuyHeroBySilver.SetPrice(new ResourcePack
                {
                    Silver = SelectedHero.HeroCost.Silver
                });

                // The silver button is enabled only when the lord can afford it and
                // IsHaveLevelForBuy accepts the lord's level.
                _btnBuyHeroBySilver.Enabled = SelectedHero.HeroCost.Silver <= _lordViewModel.Resources.Silver && SelectedHero.IsHaveLevelForBuy(_lordViewModel.Level);
            }
        }

        private void SetCash()
        {
            _btnBuySkin.SetCash(_lordViewModel.Resources);
            _btnBuyHeroByGold.SetCash(_lordViewModel.Resources);
            _btnBuyHeroBySilver.SetCash(_lordViewModel.Resources);
        }

        private void OnBuySkin(object sender, MouseEvent e)
        {
            if (_selectedSkin == null)
            {
                return;
            }

            // Enough gold dispatches the purchase directly; otherwise a refill dialog opens with
            // the skin's gold price.
            if (_lordViewModel.Resources.Gold >= _selectedSkin.GoldPrice)
            {
                DispatchEvent(new BuyHeroSkinEvent(_selectedSkin));
                return;
            }

            DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(_selectedSkin.GoldPrice, _lordViewModel, _events, this), WindowPriority.Important));
        }

        private void OnBuyHeroByGold(object sender, MouseEvent e)
        {
            // SelectedHero is read without a null check; the hero buttons are shown only when a
            // hero is selected.
            int gold = SelectedHero.HeroCost.Gold;
            string text = string.Format(TextResources.HireHeroByMarketingEventConfirmation, SelectedHero.Name, gold);

            // The callback reads SelectedHero when it runs, not when the button was clicked.
            BuyForGoldUtils.AskGoldConfirmation(this, _lordViewModel, _events, text, gold, () =>
            {
                DispatchEvent(new BuyHeroGoldEvent(SelectedHero));
            });
        }

        private void OnBuyHeroBySilver(object sender, MouseEvent e)
        {
            // Repeats the checks behind the button's Enabled flag before dispatching the hire.
            if (SelectedHero.IsHaveLevelForBuy(_lordViewModel.Level) && SelectedHero.HeroCost.Silver <= _lordViewModel.Resources.Silver)
            {
                DispatchEvent(new HireHeroEvent(SelectedHero));
            }
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            DispatchEvent(evt);
        }
    }
}
