/*
 * Builds and drives the overtips that float over one building. The constructor subscribes to the
 * building's Changed event (and to TimeChanged for process buildings), creates overtip infos
 * according to the building's type, and adds each overtip hidden at the bottom of the root's child
 * order. Every change, position update or visibility-mode switch walks the infos in creation order
 * to decide visibility. An info shows only if it is visible in the current mode and valid, and,
 * once an earlier info is shown, only if it can be stacked. Destroy must be called to unsubscribe
 * and remove the overtips from the root.
 */
namespace FlashView.Overtips {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Controls;
  using Flash;
  using ViewModel.Entities.Buildings;
  using ViewModel.Models;

  internal class BuildingOvertipController {
    /// <summary>
    /// Kept in creation order; that order decides which overtip wins when several are valid and not
    /// stackable.
    /// </summary>
    private readonly List<BaseOvertipInfo> _overtipInfos = new List<BaseOvertipInfo>();
    private readonly DisplayObjectContainer _root;
    /// <summary>
    /// Previous IsMouseOver value, compared on each change to detect the moment the pointer enters
    /// the building.
    /// </summary>
    private bool _lastMouseOver;
    /// <summary>
    /// Starts at default(OvertipVisibilityMode); SetOvertipVisibilityMode ignores requests for the
    /// mode already held.
    /// </summary>
    private OvertipVisibilityMode _overtipVisibilityMode;

    public BuildingOvertipController(Building building,
        LordViewModel lordViewModel,
        GuildViewModel guildViewModel,
        DisplayObjectContainer root,
        OvertipTemplates templates) {
      _root = root;
      Building = building;
      // Both subscriptions made here are undone in Destroy; without that, the building keeps
      // calling back into this controller.
      building.Changed += OnBuilingChanged;
      var processBuilding = building as ProcessBuilding;
      if (processBuilding != null) {
        processBuilding.TimeChanged += OnBuilingChanged;
      }

      // Seeded from the current state so that a pointer already over the building at creation does
      // not count as entering.
      _lastMouseOver = building.IsMouseOver;
      // CreateOvertipInfos is lazy, so each template's CreateOvertip call actually happens during
      // this loop, one info at a time.
      foreach (var overtipInfo in CreateOvertipInfos(building, templates, lordViewModel, guildViewModel)) {
        AddOvertip(root, overtipInfo);
      }
    }

    public Building Building { get; private set; }

    /// <summary>
    /// Yields infos by building kind. The type checks are not exclusive, so a building matching
    /// several types gets the infos for all of them, in the order of the checks below.
    /// </summary>
    private static IEnumerable<BaseOvertipInfo> CreateOvertipInfos(Building building,
        OvertipTemplates templates,
        LordViewModel lordViewModel,
        GuildViewModel guildViewModel) {
      // Production buildings get a FlyOffResOvertipInfo, a ProductionBuildingOvertipInfo and a
      // ProcessBuildingOvertipInfo, in that order, which is also their precedence when stacking is
      // not allowed.
      if (building is ProductionBuilding) {
        var productionBuilding = (ProductionBuilding)building;
        yield return new Infos.FlyOffResOvertipInfo(productionBuilding,
            templates.CreateOvertip<Controls.FlyOffResOvertip>(), lordViewModel);
        yield return new Infos.ProductionBuildingOvertipInfo(productionBuilding,
            templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        // The icon is worked out on every call from the building passed in, so it follows the
        // current ActiveCycle; with no active cycle it falls back to the "stars" frame.
        Func<Building, string> getIcon = delegate(Building b) {
          var producing = (ProductionBuilding)b;
          return producing.ActiveCycle != null
              ? CommonOvertip.GetResourceFrameName(producing.ActiveCycle.ProductionBonus, lordViewModel.Fraction)
              : "stars";
        };
        yield return new Infos.ProcessBuildingOvertipInfo(productionBuilding, templates.CreateOvertip<CommonOvertip>(), true,
            getIcon);
      }

      if (building is Tavern) {
        var tavern = (Tavern)building;
        yield return new Infos.ProductionBuildingOvertipInfo(tavern, templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        // Idle icon choice: "sleep" while IsPatrol is true, otherwise "dailyQuest".
        Func<Building, string> getIdleIcon = delegate(Building b) {
          return ((Tavern)b).IsPatrol ? "sleep" : "dailyQuest";
        };
        yield return new Infos.ProcessBuildingOvertipInfo(tavern, templates.CreateOvertip<CommonOvertip>(), true,
            delegate(Building b) {
              return "heroExp";
            }, getIdleIcon);
      }

      if (building is FirstBuy) {
        var firstBuy = (FirstBuy)building;
        yield return new Infos.FlyOffResOvertipInfo(firstBuy, templates.CreateOvertip<FlyOffResOvertip>(), lordViewModel);
        yield return new Infos.ProductionBuildingOvertipInfo(firstBuy, templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        Func<Building, string> getIcon = delegate(Building b) {
          return CommonOvertip.GetResourceFrameName(((FirstBuy)b).ProductionBonus, lordViewModel.Fraction);
        };
        yield return new Infos.ProcessBuildingOvertipInfo(firstBuy, templates.CreateOvertip<CommonOvertip>(), false, getIcon);
      }

      // The guild text overtip is yielded first, so when it is shown it takes precedence over any
      // non-stackable info after it.
      if (building is Guild) {
        var guild = (Guild)building;
        yield return new Infos.GuildOvertipInfo(lordViewModel, guildViewModel,
            templates.CreateOvertip<SimpleTextOvertip>(), guild);
        yield return new Infos.FlyOffResOvertipInfo(guild, templates.CreateOvertip<FlyOffResOvertip>(), lordViewModel);
        yield return new Infos.ProductionBuildingOvertipInfo(guild, templates.CreateOvertip<ProductionOvertip>(), lordViewModel,
            guildViewModel);
        Func<Building, string> getIcon = delegate(Building b) {
          return CommonOvertip.GetResourceFrameName(((Guild)b).ProductionBonus, lordViewModel.Fraction);
        };
        yield return new Infos.ProcessBuildingOvertipInfo(guild, templates.CreateOvertip<CommonOvertip>(), false, getIcon);
      }

      if (building is Transmutation) {
        var transmutation = (Transmutation)building;
        yield return new Infos.ProductionBuildingOvertipInfo(transmutation,
            templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        yield return new Infos.ProcessBuildingOvertipInfo(transmutation, templates.CreateOvertip<CommonOvertip>(), true,
            delegate(Building b) {
              return "broken";
            });
      }

      if (building is Bath) {
        var bath = (Bath)building;
        yield return new Infos.ProductionBuildingOvertipInfo(bath, templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
      }

      if (building is Library) {
        var library = (Library)building;
        yield return new Infos.BuildingLimitOvertipInfo(library, templates.CreateOvertip<BuildingLimitOvertip>(), lordViewModel);
      }

      if (building is Dwelling) {
        var dwelling = (Dwelling)building;
        yield return new Infos.FlyOffResOvertipInfo(dwelling, templates.CreateOvertip<FlyOffResOvertip>());
        yield return new Infos.ProductionBuildingOvertipInfo(dwelling, templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        yield return new Infos.ProcessBuildingOvertipInfo(dwelling, templates.CreateOvertip<CommonOvertip>(), false,
            delegate(Building b) {
              return "silver";
            });
      }

      if (building is PineTree) {
        var pineTree = (PineTree)building;
        yield return new Infos.FlyOffResOvertipInfo(pineTree, templates.CreateOvertip<FlyOffResOvertip>());
        yield return new Infos.ProductionBuildingOvertipInfo(pineTree, templates.CreateOvertip<ProductionOvertip>(), lordViewModel);
        yield return new Infos.ProcessBuildingOvertipInfo(pineTree, templates.CreateOvertip<CommonOvertip>(), true,
            delegate(Building b) {
              return "crystal";
            });
      }

      if (building is Warehouse) {
        var warehouse = (Warehouse)building;
        var overtip = templates.CreateOvertip<BuildingLimitOvertip>();
        yield return new Infos.BuildingLimitOvertipInfo(warehouse, overtip, lordViewModel);
      }

      if (building is HeroesBuff) {
        var heroesBuffBuilding = (HeroesBuff)building;
        yield return new Infos.BuffBuildingOvertipInfo(heroesBuffBuilding, templates.CreateOvertip<BuffBuildingOvertip>(),
            lordViewModel);
      }
    }

    /// <summary>
    /// Each overtip starts hidden, takes no pointer input because MouseEnabled and MouseChildren
    /// are off, and goes to child index 0, beneath the root's existing children. UpdateOvertip runs
    /// once before the info joins the list, so its contents are filled before it is first shown.
    /// </summary>
    private void AddOvertip(DisplayObjectContainer root, BaseOvertipInfo overtipInfo) {
      var overtip = overtipInfo.Overtip;
      overtip.Visible = false;
      root.AddChild(overtip);
      root.SetChildIndex(overtip, 0);
      overtip.MouseEnabled = false;
      overtip.MouseChildren = false;
      overtipInfo.UpdateOvertip();
      _overtipInfos.Add(overtipInfo);
    }

    private void OnBuilingChanged() {
      // True only on the change where IsMouseOver goes from false to true; staying over the
      // building does not trigger it again.
      var mouseEntered = !_lastMouseOver && Building.IsMouseOver;
      _lastMouseOver = Building.IsMouseOver;
      var hasOvertip = false;
      foreach (var overtipInfo in _overtipInfos) {
        overtipInfo.UpdateOvertip();
        // hasOvertip turns true at the first shown info and stays true. For example, infos A
        // (valid), B (valid, not stackable) and C (valid, stackable) leave A shown, B hidden and C
        // shown.
        hasOvertip |= CheckOvertipVisibility(overtipInfo, hasOvertip);
        if (mouseEntered) {
          // On mouse entry, each overtip is moved to the top of the root's children in list order,
          // so all of this building's overtips come to the front and the last info ends up
          // topmost.
          _root.SetChildIndex(overtipInfo.Overtip, _root.Children.Count - 1);
        }
      }
    }

    private bool CheckOvertipVisibility(BaseOvertipInfo overtipInfo, bool hasOvertip) {
      // An info shows when it is visible in the current mode and valid, and either nothing is
      // shown yet or it may stack on an earlier one.
      if (overtipInfo.IsVisibleInMode(_overtipVisibilityMode) && overtipInfo.IsValid() && (hasOvertip && overtipInfo.CanBeStacked ||
          !hasOvertip)) {
        overtipInfo.Show();
        return true;
      }

      overtipInfo.Hide(hasOvertip);
      return false;
    }

    public void SetPosistion(float x, float y) {
      var posY = y;
      var hasOvertip = false;
      foreach (var overtipInfo in _overtipInfos) {
        // Every info gets the same coordinates. Only visibility is recalculated here; contents are
        // not refreshed because UpdateOvertip is not called.
        overtipInfo.SetPosistion(x, posY);
        if (CheckOvertipVisibility(overtipInfo, hasOvertip)) {
          hasOvertip = true;
        }
      }
    }

    public void SetOvertipVisibilityMode(OvertipVisibilityMode overtipVisibilityMode) {
      if (_overtipVisibilityMode == overtipVisibilityMode) {
        return;
      }

      _overtipVisibilityMode = overtipVisibilityMode;
      // Aggregate is used only for its side effects: it passes the shown-so-far flag through
      // CheckOvertipVisibility as the loops above do, and its result is discarded.
      _overtipInfos.Aggregate(false, (current, baseOvertipInfo) => current | CheckOvertipVisibility(baseOvertipInfo, current));
    }

    /// <summary>
    /// Must be called before the controller is dropped; otherwise the building's events keep
    /// reaching OnBuilingChanged and the overtips stay in the root.
    /// </summary>
    public void Destroy() {
      Building.Changed -= OnBuilingChanged;
      var building = Building as ProcessBuilding;
      if (building != null) {
        building.TimeChanged -= OnBuilingChanged;
      }

      foreach (var overtipInfo in _overtipInfos) {
        _root.RemoveChild(overtipInfo.Overtip);
      }
    }
  }
}
