/*
 * Keeps one BuildingOvertipController per building in step with the buildings list. On each render
 * of the overtips layer it sets every controller's visibility mode and moves it to its building's
 * screen position. Added buildings get a controller unless one exists, deleted ones are destroyed
 * and dropped, and a reorder destroys every controller without creating new ones. Visibility is
 * None while a window is open or the camera mode flag is set, All when there is no building mode,
 * MouseOver in FirstBuy or Build mode, and None otherwise.
 */
using System.Collections.Generic;
using Flash;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Models;
using ViewModel.Primitives;
using ViewModel.Utils;
using Building = ViewModel.Entities.Buildings.Building;

namespace FlashView.Overtips
{
	internal class OvertipManager
	{
		private readonly MovieClip _overtipsLayer;
		private readonly LordViewModel _lordViewModel;
		private readonly BuildingsViewModel _buildingsViewModel;
		private readonly OvertipTemplates _templates;
		private readonly GuildViewModel _guildViewModel;
		/// <summary>
		/// Keyed by building; the ListChanged handler is the only path that adds or removes
		/// entries.
		/// </summary>
		private readonly Dictionary<Building, BuildingOvertipController> _overtips = new Dictionary<Building, BuildingOvertipController>();

		public bool IsBeutifulCameraMode { get; set; }
		public bool IsWindowOpened { get; set; }

		public OvertipManager(MovieClip overtipsLayer, LordViewModel lordViewModel, BuildingsViewModel buildingsViewModel, OvertipTemplates overtipsTemplates, GuildViewModel guildViewModel)
		{
			_overtipsLayer = overtipsLayer;
			_lordViewModel = lordViewModel;
			_buildingsViewModel = buildingsViewModel;
			_templates = overtipsTemplates;
			_guildViewModel = guildViewModel;
			
			_buildingsViewModel.ListChanged += OnBuildingsListChanged;
			overtipsLayer.Render += OnRender;
		}

		private void OnBuildingsListChanged(object sender, NotifiesListChangedArgs<Building> args)
		{
			switch (args.ListChangedType)
			{
				case NotifiesListChangedType.ItemAdded:
					AddOvertip(args.Item);
					break;
				case NotifiesListChangedType.ItemDeleted:
					RemoveOvertip(args.Item);
					break;
				case NotifiesListChangedType.Reorder:
					// Copies the keys first because RemoveOvertip changes the dictionary, which
					// cannot be modified while it is being enumerated.
					foreach (Building building in new List<Building>(_overtips.Keys))
					{
						RemoveOvertip(building);
					}
					break;
			}
		}

		private void OnRender(object sender, Event e)
		{
			foreach (BuildingOvertipController controller in _overtips.Values)
			{
				UpdateOvertipVisibility(controller);
			}
		}

		private void AddOvertip(Building building)
		{
			if (!_overtips.ContainsKey(building))
			{
				_overtips.Add(building, new BuildingOvertipController(building, _lordViewModel, _guildViewModel, _overtipsLayer, _templates));
			}
		}

		private void RemoveOvertip(Building building)
		{
			// The indexer throws for a building with no entry, so a deletion must match an earlier
			// add.
			BuildingOvertipController controller = _overtips[building];
			if (controller != null)
			{
				controller.Destroy();
			}
			
			_overtips.Remove(building);
		}
		
		private void UpdateOvertipVisibility(BuildingOvertipController controller)
		{
			// Recomputed for every controller, although it depends only on the manager's flags and
			// the building mode.
			OvertipVisibilityMode mode = GetVisibilityMode();
			
			// A building with an empty overtip position is skipped before its mode is set, so its
			// controller keeps whatever mode it had before.
			if (controller.Building.OvertipPosition == Vector3.Empty)
				return;
			
			controller.SetOvertipVisibilityMode(mode);

			// Hidden overtips skip the projection to screen space.
			if (mode == OvertipVisibilityMode.None)
				return;
			
			var position = new UnityEngine.Vector3(controller.Building.OvertipPosition.X, controller.Building.OvertipPosition.Y, controller.Building.OvertipPosition.Z);
			// Projects the world position to GUI coordinates on every render so the overtip
			// follows the camera.
			UnityEngine.Vector2 screenSpacePoint = UniFlashPlayer.WorldToGUISpace(position);
			controller.SetPosistion(screenSpacePoint.x, screenSpacePoint.y);
		}

		private OvertipVisibilityMode GetVisibilityMode()
		{
			if (IsWindowOpened || IsBeutifulCameraMode)
				return OvertipVisibilityMode.None;

			if (_buildingsViewModel.BuildingMode == BuildingMode.None)
				return OvertipVisibilityMode.All;
			
			if (_buildingsViewModel.BuildingMode == BuildingMode.FirstBuy || _buildingsViewModel.BuildingMode == BuildingMode.Build)
				return OvertipVisibilityMode.MouseOver;

			return OvertipVisibilityMode.None;
		}
	}
}
