/*
 * Shows the lord's resources in a bar: silver, gold, crystal, population, and three resources
 * whose art depends on the fraction. The constructor subscribes to LordViewModel and
 * EventsViewModel. OnResourcesChange copies values and maxima into each control's Handler, then
 * rebuilds tooltips through OnBillingChanged and plays a coin sound when gold rises. The fraction
 * picks the timeline frame of the food, ore and wood controls and the captions of the ore and wood
 * tooltips. The gold control plays a waiting animation while a Steam or Garreza purchase is
 * pending, and a click on it starts a refill through BuyForGoldUtils.
 */
using Flash;
using FlashView.Controls;
using FlashView.Controls.Premium;
using FlashView.Controls.Resources;
using FlashView.Utils;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;

namespace FlashView.Widgets
{
  /// <summary>
  /// The explicit IForceEventDispathcer member forwards to DispatchEvent; RefillBalance receives
  /// this widget as that interface.
  /// </summary>
  internal class ResourcesWidget : Widget, IForceEventDispathcer
  {
    [Bind("premiumIcon_mc")]
    private readonly PremiumIconResource _premiumIcon;

    private readonly LordViewModel _lordViewModel;
    private readonly EventsViewModel _events;
    /// <summary>
    /// Gold as of the last resource update; PlayGoldIncomeSound compares against it.
    /// </summary>
    private int _previousGold;

    [Bind("honorIcon_mc")]
    private readonly Flash.Controls.Control _honorControl = new Flash.Controls.Control();

    [Bind("mask")]
    private readonly PopulationResourceControl _populationControl = new PopulationResourceControl();

    [Bind("silver")]
    private readonly ResourceControl _silverControl = new ResourceControl();

    [Bind("gold")]
    private readonly GoldResourceControl _zzGoldControl = new GoldResourceControl();

    [Bind("crystal")]
    private readonly ResourceControl _crystalControl = new ResourceControl();

    [Bind("food")]
    private readonly FractionDependResourceControl _foodControl = new FractionDependResourceControl();

    [Bind("oreGomma")]
    private readonly FractionDependResourceControl _oreControl = new FractionDependResourceControl();

    [Bind("woodSilk")]
    private readonly FractionDependResourceControl _woodControl = new FractionDependResourceControl();

    private float _initialHonorPositionX;
    /// <summary>
    /// Frame numbers passed to GotoAndStop on the three fraction-dependent controls.
    /// </summary>
    private enum FractionFrame
    {
      Doct = 1,
      Adornian = 2
    }

    /// <summary>
    /// IdentityUpdated gets two handlers: one re-picks fraction frames and tooltip texts, the other
    /// refreshes the premium icon.
    /// </summary>
    public ResourcesWidget(LordViewModel lordViewModel,
      PremiumAccEvent premiumEvent, EventsViewModel events, HonorViewModel honorViewModel)
    {
      _lordViewModel = lordViewModel;
      _events = events;
      _events.BuySteamGoldEvent.Changed += OnSteamEventChanged;
      _events.BuyGarrezaGoldEvent.Changed += OnGarrezaEventChanged;

      _lordViewModel.BillingStatusChanged += OnBillingChanged;
      _lordViewModel.ResourcesUpdated += OnResourcesChange;
      _lordViewModel.IdentityUpdated += () =>
      {
        UpdateFractionDependedControls();
        UpdateTooltipsText();
      };
      _lordViewModel.PremiumInfo.Changed += UpdatePremium;
      _lordViewModel.IdentityUpdated += UpdatePremium;
      _premiumIcon = new PremiumIconResource(premiumEvent);

      _zzGoldControl.Click += OnZzGoldControlOnClick;
    }

    void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
    {
      DispatchEvent(evt);
    }

    /// <summary>
    /// Each resource property reads and writes Value on its bound control's Handler. Morality maps
    /// to the population control, and the tooltip builders read values back through these
    /// properties.
    /// </summary>
    public int Silver
    {
      get
      {
        return _silverControl.Handler.Value;
      }

      set
      {
        _silverControl.Handler.Value = value;
      }
    }

    public int ZZGold
    {
      get
      {
        return _zzGoldControl.Handler.Value;
      }

      set
      {
        _zzGoldControl.Handler.Value = value;
      }
    }

    public int Morality
    {
      get
      {
        return _populationControl.Handler.Value;
      }

      set
      {
        _populationControl.Handler.Value = value;
      }
    }

    public int Food
    {
      get
      {
        return _foodControl.Handler.Value;
      }

      set
      {
        _foodControl.Handler.Value = value;
      }
    }

    public int Crystal
    {
      get
      {
        return _crystalControl.Handler.Value;
      }

      set
      {
        _crystalControl.Handler.Value = value;
      }
    }

    public int Ore
    {
      get
      {
        return _oreControl.Handler.Value;
      }

      set
      {
        _oreControl.Handler.Value = value;
      }
    }

    public int Wood
    {
      get
      {
        return _woodControl.Handler.Value;
      }

      set
      {
        _woodControl.Handler.Value = value;
      }
    }

    /// <summary>
    /// The honor icon's starting X is captured before base.Init, and the icon is hidden both before
    /// and after it. The three update calls then set fraction frames, tooltips, billing state and
    /// premium state once, before any view-model event arrives.
    /// </summary>
    protected override void Init()
    {
      _honorControl.Visible = false;
      _initialHonorPositionX = _honorControl.X;

      base.Init();

      _honorControl.Visible = false;

      UpdateFractionDependedControls();
      OnBillingChanged();
      UpdatePremium();
    }

    private void OnSteamEventChanged()
    {
      // Steam and Garreza handlers each set the same flag, so the later event decides: waiting
      // while Steam awaits user input or while Garreza reports RequestedByUser.
      _zzGoldControl.PlayWaitingAnimation = _events.BuySteamGoldEvent.SteamTransactionState == SteamTransactionState.AwaitingUserInput;
    }

    private void OnGarrezaEventChanged()
    {
      _zzGoldControl.PlayWaitingAnimation = _events.BuyGarrezaGoldEvent.GarrezaTransactionState == GarrezaTransactionState.RequestedByUser;
    }

    private void OnZzGoldControlOnClick(object s, MouseEvent e)
    {
      BuyForGoldUtils.RefillBalance(this, _lordViewModel, _events);
    }

    /// <summary>
    /// The icon is shown only while premium is active; faction and remaining time are set only in
    /// that case.
    /// </summary>
    private void UpdatePremium()
    {
      _premiumIcon.Visible = _lordViewModel.PremiumInfo.IsActive;
      LayoutHonorIcon();

      if(!_premiumIcon.Visible)
        return;

      _premiumIcon.SwitchToFaction(_lordViewModel.Fraction);
      _premiumIcon.SetTiming(_lordViewModel.PremiumInfo.PremiumLeft, _lordViewModel.PremiumInfo.ActiveUntill);
    }

    private void LayoutHonorIcon()
    {
    }

    private void UpdateTooltipsText()
    {
      // Each tooltip is a caption, an HTML line break, then the value. Gold shows the
      // billing-offline text unless billing is Active.
      _silverControl.TooltipText = TextResources.TooltipResourcesSilver + "<br>" + Silver;
      _zzGoldControl.TooltipText = _lordViewModel.BillingState != BillingState.Active
        ? TextResources.BillingOfflineTooltip
        : TextResources.TooltipResourcesGold + "<br>" + ZZGold;
      _crystalControl.TooltipText = TextResources.TooltipResourcesСrystal + "<br>" + Crystal;
      _populationControl.TooltipText = TextResources.TooltipResourcesMorality + "<br>" + GetPopulationTooltipAddition();
      _foodControl.TooltipText = TextResources.TooltipResourcesFood + "<br>" + GetFoodTooltipAddition();

      // Ore and wood captions depend on the fraction; any other fraction leaves the earlier texts
      // in place.
      if(_lordViewModel.Fraction == FractionType.Doctrine)
      {
        _oreControl.TooltipText = TextResources.TooltipResourcesOre + "<br>" + GetOreTooltipAddition();
        _woodControl.TooltipText = TextResources.TooltipResourcesWood + "<br>" + GetWoodTooltipAddition();
      }
      else if(_lordViewModel.Fraction == FractionType.Adorn)
      {
        _oreControl.TooltipText = TextResources.TooltipResourcesRubber + "<br>" + GetOreTooltipAddition();
        _woodControl.TooltipText = TextResources.TooltipResourcesSilk + "<br>" + GetWoodTooltipAddition();
      }

      _populationControl.Handler.UpdateTextColor();
      _foodControl.Handler.UpdateTextColor();
      _oreControl.Handler.UpdateTextColor();
      _woodControl.Handler.UpdateTextColor();
    }

    /// <summary>
    /// A MaxValue of 0 means no cap, so only the value is shown. Below the cap the text is
    /// "value/max". At or above it, that pair is wrapped in the max-population text: 120 with a max
    /// of 100 gives "120/100" inside it. The food, ore and wood helpers below follow the same rule
    /// with the warehouse-overloaded text.
    /// </summary>
    private string GetPopulationTooltipAddition()
    {
      if(_populationControl.Handler.MaxValue == 0)
        return Morality.ToString();

      return Morality < _populationControl.Handler.MaxValue
        ? Morality + "/" + _populationControl.Handler.MaxValue
        : string.Format(TextResources.TooltipResourcesMaxPopulation,
                        Morality + "/" + _populationControl.Handler.MaxValue);
    }

    private string GetFoodTooltipAddition()
    {
      if(_foodControl.Handler.MaxValue == 0)
        return Food.ToString();

      return Food < _foodControl.Handler.MaxValue
        ? Food + "/" + _foodControl.Handler.MaxValue
        : string.Format(TextResources.TooltipResourcesWarehouseOverloaded,
                        Food + "/" + _foodControl.Handler.MaxValue);
    }

    private string GetOreTooltipAddition()
    {
      if(_oreControl.Handler.MaxValue == 0)
        return Ore.ToString();

      return Ore < _oreControl.Handler.MaxValue
        ? Ore + "/" + _oreControl.Handler.MaxValue
        : string.Format(TextResources.TooltipResourcesWarehouseOverloaded,
                        Ore + "/" + _oreControl.Handler.MaxValue);
    }

    private string GetWoodTooltipAddition()
    {
      if(_woodControl.Handler.MaxValue == 0)
        return Wood.ToString();

      return Wood < _woodControl.Handler.MaxValue
        ? Wood + "/" + _woodControl.Handler.MaxValue
        : string.Format(TextResources.TooltipResourcesWarehouseOverloaded,
                        Wood + "/" + _woodControl.Handler.MaxValue);
    }

    private void UpdateFractionDependedControls()
    {
      if(_lordViewModel.Fraction == FractionType.Doctrine)
      {
        _foodControl.GotoAndStop((int)FractionFrame.Doct);
        _oreControl.GotoAndStop((int)FractionFrame.Doct);
        _woodControl.GotoAndStop((int)FractionFrame.Doct);
      }
      else if(_lordViewModel.Fraction == FractionType.Adorn)
      {
        _foodControl.GotoAndStop((int)FractionFrame.Adornian);
        _oreControl.GotoAndStop((int)FractionFrame.Adornian);
        _woodControl.GotoAndStop((int)FractionFrame.Adornian);
      }
    }

    /// <summary>
    /// Resource1 feeds wood, Resource2 ore and Resource3 food, and their maxima follow the same
    /// mapping. OnBillingChanged runs after every value and maximum is set, so the rebuilt tooltips
    /// show the new numbers.
    /// </summary>
    private void OnResourcesChange()
    {
      Silver = _lordViewModel.Resources.Silver;
      ZZGold = _lordViewModel.Resources.Gold;
      Crystal = _lordViewModel.Resources.Crystal;

      Morality = _lordViewModel.Resources.Population;
      _populationControl.Handler.MaxValue = _lordViewModel.MaxResources.Population;

      Wood = _lordViewModel.Resources.Resource1;
      Ore = _lordViewModel.Resources.Resource2;
      Food = _lordViewModel.Resources.Resource3;

      _woodControl.Handler.MaxValue = _lordViewModel.MaxResources.Resource1;
      _oreControl.Handler.MaxValue = _lordViewModel.MaxResources.Resource2;
      _foodControl.Handler.MaxValue = _lordViewModel.MaxResources.Resource3;

      OnBillingChanged();

      PlayGoldIncomeSound();
    }

    /// <summary>
    /// Makes the first resource update only record gold, so the initial load plays no coin sound.
    /// </summary>
    private bool _isInitial = true;

    private void PlayGoldIncomeSound()
    {
      // Example: previous gold 50 and now 80 plays the sound, then 80 is stored; a drop to 70
      // stores 70 silently.
      if(ZZGold > _previousGold && !_isInitial)
        Unity.Components.SoundsManager.Sound.PlayUI("GoldCoins");
      _previousGold = ZZGold;
      _isInitial = false;
    }

    private void OnBillingChanged()
    {
      UpdateTooltipsText();
      _zzGoldControl.IsBillingActive = _lordViewModel.BillingState == BillingState.Active;
    }


    /// <summary>
    /// X is set to the full given width, which puts the widget's origin at the right edge of the
    /// area.
    /// </summary>
    protected override void OnLayout(int width, int height)
    {
      X = width;
      Y = 0;
      LayoutHonorIcon();
    }
  }
}
