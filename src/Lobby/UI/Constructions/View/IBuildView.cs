/*
 * Build view contract: the view is enabled or disabled, moved between ViewStates and set with a
 * map zero point and a section size, then fed BitSurface sections, a hot point and an object.
 */
#region Using Directives

using Flash;
using UnityEngine;

#endregion

namespace Lobby.UI.Constructions.View
{
	public enum ViewStates
	{
		BuildingPlacement,
		DecorationPlacement,
		/// <summary>
		/// PLACED equals BuildingPlacement, with value 0.
		/// </summary>
		PLACED = BuildingPlacement
	}

	public interface IBuildView
	{
		void Enable(bool state);
		void GoToState(ViewStates state);
		void SetOptions(Vector3 mapZeroPoint, float sectionSize);
		void SetDynamicSize(int value);

		void UpdateStatic(BitSurface staticSections);
		void UpdateDynamic(BitSurface dynamicSections);
		void UpdateMask(BitSurface mask);
		void UpdateHotPoint(Vector3 hotpoint);
		void UpdateDynamicObject(GameObject dynamicObject);
	}
}
