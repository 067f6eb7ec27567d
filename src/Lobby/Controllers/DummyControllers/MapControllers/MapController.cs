/*
 * Wraps a TerritoryMap built from static map data and keeps it in step with the lord's expansion
 * level. Whenever a property change reports a new level, the map is expanded again. It converts
 * between world positions, grid indices and MapSection objects, using TerritoryMap.Center as the
 * origin of index (0,0) and SectionSize as the spacing, with world z standing in for the 2D y.
 * Terrain heights and blockers come from Physics raycasts against the "Terrain" and "BlockObject"
 * layers. Placing or removing a construction updates the occupancy and open flags of each section
 * its footprint covers and then raises OnMapSectionsStatusChanged. CheckSectionsStatus and
 * CheckBlockObjectsDynamicly recompute those flags from the scene.
 */
using System;
using System.Collections.Generic;
using Lobby.Model;
using Lobby.Tools;
using UnityEngine;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using ModelData.BasicTypes;
using CydeRa;

namespace Lobby.Controllers.DummyControllers.MapControllers
{

public class MapController
{
	/// <summary>
	/// Bit mask for the "Terrain" layer only, built in the constructor by shifting 1 by the layer's
	/// index; all three GetTerrainHeight overloads use it.
	/// </summary>
	LayerMask _terrainMask;

	public MapController(ComponentsAccessor accessor)
	{
        _terrainMask = 1 << LayerMask.NameToLayer("Terrain");
        // Reads the map layout from the shared static data; the grid stays 0 by 0 until the
        // expansion below runs.
        _territoryMap = new TerritoryMap(StaticDataCache.SocialRoot.Map);
		
		_accessor = accessor;
		// Builds the current expansion level immediately and records it; a later property change
		// to a different level drives the next expansion.
		_territoryMap.ExpandToGrade(_accessor.ModelData.LordInfo.LevelOfExpansion);

        _lastGrade = _accessor.ModelData.LordInfo.LevelOfExpansion;

        _accessor.ModelData.LordInfo.OnPropertiesChangeEvent += OnMapExpanded;

	}

    /// <summary>
    /// Raised once per SetMapSectonsStatus call that passes its null checks, after every covered
    /// section has been updated.
    /// </summary>
    public event System.Action OnMapSectionsStatusChanged;

    public int LastGrade { get { return _lastGrade; } }


    /// <summary>
    /// Runs on any property change of LordInfo; the grade comparison filters out changes that leave
    /// the expansion level alone, so the map is expanded only when the level differs from the last
    /// one applied.
    /// </summary>
    private void OnMapExpanded(object obj)
    {
        if (_lastGrade != _accessor.ModelData.LordInfo.LevelOfExpansion)
        {
            CLI.Debug("Map was expanded to '{0}' grade.", _accessor.ModelData.LordInfo.LevelOfExpansion);
            _territoryMap.ExpandToGrade(_accessor.ModelData.LordInfo.LevelOfExpansion);
            _lastGrade = _accessor.ModelData.LordInfo.LevelOfExpansion;
        }
    }

    /// <summary>
    /// World point near the middle of the grid, with each odd dimension first reduced by one.
    /// Example: Width 5, Height 4 and SectionSize 10 give side_a 4 and side_b 4, so the point is
    /// Center plus 15 in both x and z, at ConstantHeight.
    /// </summary>
    public Vector3 AbCenter
    {
		get
		{
			float side_a = _territoryMap.Width;
			float side_b = _territoryMap.Height;
			
			if (_territoryMap.Width % 2 != 0) {
				side_a--;
			}
			if (_territoryMap.Height % 2 != 0) {
				side_b--;
			}
			
			return new Vector3(
                _territoryMap.Center.x + (side_a - 1) * _territoryMap.SectionSize / 2.0f,
                ConstantHeight, 
                _territoryMap.Center.z + (side_b - 1) * _territoryMap.SectionSize / 2.0f
            );
		}

	}

    public TerritoryMap TerritoryMap { get { return _territoryMap; } }

    public float ConstantHeight
    {
        get
        {
            // The field starts at -1 as the not-yet-measured marker; the first read measures once
            // at the fixed point below and caches the result, including 0 when the ray hits
            // nothing.
            if (_constantHeight == -1)
            {
                _constantHeight = GetTerrainHeight(new Vector2(1250.0f, 1400.0f));
            }
            return _constantHeight;
        }
    }

    private float _constantHeight = -1.0f;

    /// <summary>
    /// Casts straight down from height 500 at (p.x, p.y), read as world x and z, and returns the
    /// terrain hit height, or 0 on a miss.
    /// </summary>
    public float GetTerrainHeight(Vector2 p)
    {
        Ray r = new Ray(new Vector3(p.x,500.0f,p.y), Vector3.down);
        RaycastHit hit;

        if (Physics.Raycast(r, out hit, Mathf.Infinity, _terrainMask.value))
        {
            return hit.point.y;
        }
        return 0.0f;
    }

    /// <summary>
    /// Unlike the Vector2 overload, this casts upward from height 0 at the point's x and z; p.y is
    /// ignored and a miss returns 0.
    /// </summary>
    public float GetTerrainHeight(Vector3 p)
    {
        Ray r = new Ray(new Vector3(p.x,0, p.z), Vector3.up);
        RaycastHit hit;

        if (Physics.Raycast(r, out hit, Mathf.Infinity, _terrainMask.value))
        {
            return hit.point.y;
        }
        return 0.0f;
    }

    /// <summary>
    /// Same upward cast as the Vector3 overload, using the section's stored x and y as world x and
    /// z.
    /// </summary>
    public float GetTerrainHeight(MapSection s)
    {
        Ray r = new Ray(new Vector3(s.x, 0, s.y), Vector3.up);
        RaycastHit hit;

        if (Physics.Raycast(r, out hit, Mathf.Infinity, _terrainMask.value))
        {
            return hit.point.y;
        }
        return 0.0f;
    }

    /// <summary>
    /// Snaps x and z to the grid lines through Center that are SectionSize apart; y is kept.
    /// Example: SectionSize 10, Center.x 1012 and v.x 1030 give remainder 8, which is over half, so
    /// x becomes 1032; v.x 1025 gives remainder 3, so x becomes 1022.
    /// </summary>
    public Vector3 GridAlign(Vector3 v)
    {
        float grig_size = _territoryMap.SectionSize;
        Vector3 return_vec = v;

        // C#'s % keeps the sign of the left operand, so for points below Center the remainder is
        // negative, never exceeds half a section, and is simply subtracted.
        if ((v.x - _territoryMap.Center.x) % grig_size > grig_size / 2.0f)
        {
            return_vec.x += -1.0f * ((v.x - _territoryMap.Center.x) % grig_size) + grig_size;
        }
        else
        {
            return_vec.x += -1.0f * ((v.x - _territoryMap.Center.x) % grig_size);
        }

        if ((v.z - _territoryMap.Center.z) % grig_size > grig_size / 2.0f)
        {
            return_vec.z += -1.0f * ((v.z - _territoryMap.Center.z) % grig_size) + grig_size;
        }
        else
        {
            return_vec.z += -1.0f * ((v.z - _territoryMap.Center.z) % grig_size);
        }

        return return_vec;
    }

    /// <summary>
    /// Linear search comparing references; a section not in the grid yields (0,0), the same result
    /// as the section at index (0,0).
    /// </summary>
    public Vector2 GetSectionIndex(MapSection m)
    {
        for (int i = 0; i < _territoryMap.Width; ++i)
        {
            for (int j = 0; j < _territoryMap.Height; ++j)
            {
                if (_territoryMap.Sections[i, j] == m)
                {
                    return new Vector2(i, j);
                }
                
            }    
        }
        return Vector2.zero;
    }

    public Vector2 GetSectionIndex(Vector3 position)
    {
        float relative_x = (position.x - _territoryMap.Center.x) / (_territoryMap.SectionSize);
        float relative_y = (position.z - _territoryMap.Center.z) / (_territoryMap.SectionSize);
        
        // Math.Round rounds halves to the even integer, so 2.5 sections from Center gives index 2
        // and 3.5 gives 4; the result is not bounds-checked.
        return new Vector2((int)Math.Round(relative_x), (int)Math.Round(relative_y));
    }

    /// <summary>
    /// pos.y is read as world z. Convert.ToInt32 also rounds halves to even. Indices outside the
    /// grid, and slots no grade has filled, return null.
    /// </summary>
    public MapSection GetSection(Vector2 pos)
    {
        int x_ind =Convert.ToInt32((pos.x - _territoryMap.Center.x) / _territoryMap.SectionSize);
        int y_ind = Convert.ToInt32((pos.y - _territoryMap.Center.z) / _territoryMap.SectionSize);

        if (x_ind < _territoryMap.Width && y_ind < _territoryMap.Height && y_ind >= 0 && x_ind >=0)
        {
            return _territoryMap.Sections[x_ind, y_ind];
        }
        return null;
    }

    public MapSection GetSection(Vector3 pos)
    {
        return GetSection(new Vector2(pos.x, pos.z));
    }

    /// <summary>
    /// Same bounds check on raw indices; returns null out of range or where no section exists.
    /// </summary>
    public MapSection GetSection(int i, int j)
    {
        if (i < _territoryMap.Width && j < _territoryMap.Height && j >= 0 && i >=0 )
        {
            return _territoryMap.Sections[i, j];
        }
        return null;
    }

    //Get center of section
    public Vector2 GetSectionCenter(int x, int y)
	{
        return new Vector2(
            _territoryMap.Center.x + _territoryMap.SectionSize * x, 
            _territoryMap.Center.z + _territoryMap.SectionSize * y
        );
	}

    /// <summary>
    /// The 3D center uses the cached ConstantHeight, not the terrain height at that section.
    /// </summary>
    public Vector3 GetSectionCenterVec3(int x, int y)
    {
        Vector2 q = GetSectionCenter(x, y);
        return new Vector3(q.x, ConstantHeight, q.y);
    }

	/// <summary>
	/// Marks (isOpen false) or clears (isOpen true) each section covered by the construction's
	/// footprint at pos. A null pos, unit or static construction is reported through CLI.Assert and
	/// leaves the map unchanged, with no event raised.
	/// </summary>
	public void SetMapSectonsStatus(Construction unit, ConstructionPosition pos, bool isOpen)
	{
        var staticConstruct = ModelData.Logic.Utils.ConstructionUtils.GetStaticConstruction(unit);

        if (pos == null)
        {
            CLI.Assert("Trying to set map sections status null position.");
            return;
        }

        if (unit == null)
        {
            CLI.Assert("Trying to set map sections status for position '{0}.{1}.{2}', but construction is null.", pos.X, pos.Y, pos.Pitch);
            return;
        }

        if (staticConstruct == null)
		{
            CLI.Assert("Trying to set map sections status for position '{0}.{1}.{2}', but construction plan is null.", pos.X, pos.Y, pos.Pitch);
            return;
		}

		// Footprint grid: cells holding 0 are skipped and any other value is occupied. A value of
		// 2 also keeps decorations off that section while a building stands on it.
		byte[,] occupy = Tools.Utils.GetConstructionSections(staticConstruct);

        for (int i = 0; i < occupy.GetLength(0); i++)
        {
            for (int j = 0; j < occupy.GetLength(1); j++)
            {
                if (occupy[i, j] == 0)
                {
                    continue;
                }

                // Rotates the footprint cell by the pitch into map index offsets, which are then
                // added to the truncated position.
                var addenums = Lobby.Tools.Utils.ConstructionToMapIndexesAddendums(i, j, pos.Pitch);

                int x_ind = addenums.Key + (int)pos.X;
                int y_ind = addenums.Value + (int)pos.Y;

                // Looked up through Tools.Utils rather than this controller's GetSection;
                // footprint cells that come back null are skipped.
                var sec = Lobby.Tools.Utils.GetSection(x_ind, y_ind);

                if (sec != null)
                {
                    // Buildings and decorations update separate fields. A building changes
                    // CurrentBuilding and both flags, while a decoration changes only CurrentDecor
                    // and the decoration flag.
                    if (!Lobby.Tools.Utils.IsDecoration(unit))
                    {

                        if (!isOpen)
                        {
                            sec.CurrentBuilding = unit;

                            // Any decoration on the section is handed to
                            // ActionManager.MoveToPocket before the decoration flag is set from
                            // the footprint value.
                            if (sec.CurrentDecor != null)
                            {
                                Tools.Accessor.ActionManager.MoveToPocket(sec.CurrentDecor);
                            }
                            sec.isOpenForDecor = !(occupy[i, j] == 2);

                        }
                        else
                        {
                            sec.CurrentBuilding = null;
                            // After a building is removed, decorations may go there again only if
                            // none is still recorded on the section.
                            sec.isOpenForDecor = (sec.CurrentDecor == null);
                        }
                        sec.isOpenForBuilding = isOpen;
                    }

                    if (Tools.Utils.IsDecoration(unit))
                    {
                        if (!isOpen)
                        {
                            sec.CurrentDecor = unit;
                        }
                        else
                        {
                            sec.CurrentDecor = null;
                        }

                        sec.isOpenForDecor = isOpen;
                    }
                }
            }
        }
        if (OnMapSectionsStatusChanged != null)
        {
            OnMapSectionsStatusChanged();
        }

	}


	/// <summary>
	/// unit must not be null here, since its Position is read before the main overload's checks
	/// run.
	/// </summary>
	public void SetMapSectonsStatus(Construction unit, bool isOpen)
	{
        SetMapSectonsStatus(unit, unit.Position, isOpen);
    }

    /// <summary>
    /// Returns (i, j) index pairs of existing sections closed for the given lock type; null slots
    /// are skipped, and any other LockType value yields an empty list.
    /// </summary>
    public List<KeyValuePair<int, int>> GetLockedSections(LockType lockType)
    {
        List<KeyValuePair<int, int>> locked_sections = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < _territoryMap.Width; ++i)
        {
            for (int j = 0; j < _territoryMap.Height; ++j)
            {
                if (_territoryMap.Sections[i, j] == null)
                {
                    continue;
                }
                if (lockType == LockType.Building && !_territoryMap.Sections[i, j].isOpenForBuilding)
                {
                    locked_sections.Add(new KeyValuePair<int, int>(i, j));
                }

                if (lockType == LockType.Decoration && !_territoryMap.Sections[i, j].isOpenForDecor)
                {
                    locked_sections.Add(new KeyValuePair<int, int>(i, j));
                }

            
            }

        }
        return locked_sections;
    }


    /// <summary>
    /// Index pairs of every non-null section, ordered with all j for i = 0 first.
    /// </summary>
    public List<KeyValuePair<int, int>> GetSections()
    {
        List<KeyValuePair<int, int>> all = new List<KeyValuePair<int, int>>();
        for (int i = 0; i < _territoryMap.Width; ++i)
        {
            for (int j = 0; j < _territoryMap.Height; ++j)
            {
                if (_territoryMap.Sections[i, j] == null)
                {
                    continue;
                }
                all.Add(new KeyValuePair<int, int>(i, j));
                
            }

        }
        return all;
    }

    /// <summary>
    /// Recomputes both flags of every section from the scene alone, overwriting any state
    /// SetMapSectonsStatus set earlier; occupancy fields are left untouched.
    /// </summary>
    public void CheckSectionsStatus()
    {
        for (int i = 0; i < _territoryMap.Width; ++i)
        {
            for (int j = 0; j < _territoryMap.Height; ++j)
            {
                if (_territoryMap.Sections[i, j] == null)
                {
                    continue;
                }

                bool status = GetSectionBStatus(
                    new Vector2(_territoryMap.Sections[i,j].x, _territoryMap.Sections[i, j].y)
                );

                _territoryMap.Sections[i, j].isOpenForDecor = status;
                _territoryMap.Sections[i, j].isOpenForBuilding = status;
            }
        }
    }

    public void CheckBlockObjectsDynamicly()
    {

        for (int i = 0; i < _territoryMap.Width; ++i)
        {
            for (int j = 0; j < _territoryMap.Height; ++j)
            {
                if (_territoryMap.Sections[i, j] == null)
                {
                    continue;
                }

                // Only sections open for both kinds are probed, so this pass can close sections
                // but never reopens them.
                if (!_territoryMap.Sections[i, j].isOpenForBuilding || !_territoryMap.Sections[i, j].isOpenForDecor)
                {
                    continue;
                }

                Vector2 temp_pos = new Vector2(_territoryMap.Sections[i, j].x, _territoryMap.Sections[i, j].y);


                //Blockobjects
                LayerMask block_mask = 1 << LayerMask.NameToLayer("BlockObject");
                // Probes downward from height 100; a blocker collider below that height at the
                // section's x and z closes the section for both kinds.
                Ray r = new Ray(new Vector3(temp_pos.x, 100, temp_pos.y), -1.0f * Vector3.up);
                RaycastHit hit;

                if (Physics.Raycast(r, out hit, Mathf.Infinity, block_mask.value))
                {
                    _territoryMap.Sections[i, j].isOpenForBuilding = false;
                    _territoryMap.Sections[i, j].isOpenForDecor = false;
                }
                
            }
        }
    }
    
    /// <summary>
    /// A point is usable when no BlockObject collider lies below height 100 there and the terrain
    /// height is between 25 and 35 inclusive.
    /// </summary>
    private bool GetSectionBStatus(Vector2 p)
    {
        float max_h = 35.0f;
        float min_h = 25.0f;

        LayerMask block_mask = 1 << LayerMask.NameToLayer("BlockObject");
        LayerMask terrain_mask = 1 << LayerMask.NameToLayer("Terrain");

        Ray r = new Ray(new Vector3(p.x, 100, p.y), -1.0f * Vector3.up);
        RaycastHit hit;

        if (Physics.Raycast(r, out hit, Mathf.Infinity, block_mask.value))
        {
            return false;
        }
        else
        {
            // This default of 15 lies below the allowed range, so a point with no terrain under it
            // is reported closed.
            float terrain_y = min_h - 10.0f;

            r = new Ray(new Vector3(p.x, 100, p.y), -1.0f * Vector3.up);
            hit = new RaycastHit();

            if (Physics.Raycast(r, out hit, Mathf.Infinity, terrain_mask.value))
            {
                terrain_y = hit.point.y;
            }


            if (terrain_y > max_h || terrain_y < min_h)
            {
                return false;
            }
            
        }

        return true;
    }

    #region Members

    /// <summary>
    /// Every lookup here reads this grid's Width, Height, Center and SectionSize.
    /// </summary>
    private TerritoryMap _territoryMap;
    private ComponentsAccessor _accessor;
    /// <summary>
    /// Expansion level last applied to the map; OnMapExpanded compares against it to detect a real
    /// change.
    /// </summary>
    private int _lastGrade;

    #endregion	
	
}

}
