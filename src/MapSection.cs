/*
 * Per-cell record of a world position, the building and decoration occupying it, and whether each
 * may be placed there.
 */
using Lobby.Model;
using Lobby.Tools;
using ModelData;
using ModelData.BasicTypes;
using ModelData.BasicTypes.Base;
using UnityEngine;

public class MapSection
{
	// building is Construction
    public Construction CurrentBuilding = null;
    public Construction CurrentDecor = null;

    // Section position
    public float x;
    public float y;

    public bool isOpenForBuilding = true;
    public bool isOpenForDecor = true;

    public MapSection(float nx, float ny)
    {
        x = nx;
        y = ny;
    }

    public Vector2 GetCoords()
    {
        return new Vector2(x, y);
    }

    /// <summary>
    /// True only when the section holds nothing yet is closed to both buildings and decorations.
    /// </summary>
    public bool IsLocked()
    {
        return (CurrentBuilding == null && CurrentDecor == null && !isOpenForDecor && !isOpenForBuilding);
    }
}
