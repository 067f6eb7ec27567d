/*
 * Builds a grid of MapSections in stages, where each grade in the static map data supplies a
 * boolean mask. Expanding to a grade merges the masks of every grade up to it into the grid.
 * Sections already created are kept, and the array grows to the largest mask seen. Each new
 * section is placed at Center plus SectionSize times its indices in x and z. Listeners learn the
 * reached grade through MapExpandedEvent and MapMaxExpandReachedEvent.
 */
using System;
using Lobby.Model;
using Lobby.Tools;
using CydeRa;
using UnityEngine;

public class TerritoryMap
{
	MapSection[,] _mapSections;

    public TerritoryMap(CastleTypes.DBMap map)
	{
        _staticMap = map;
		
		_center = Lobby.Tools.Utils.Convert(_staticMap.MapCenter);
        // Starts empty, so Width and Height stay 0 until the first grade is added.
        _mapSections = new MapSection[0, 0];
	}


    public event Action<TerritoryMap, int> MapExpandedEvent;
    public event Action<TerritoryMap> MapMaxExpandReachedEvent;

    public int ActualGrade
    {
        get
        {
            return _actualGrade;
        }
        set
        {
            _actualGrade = value;
        }
    }

    public bool isMaxGradeReached
    {
        get
        {
            return (_actualGrade == MaxGrade);
        }
    }

    public int MaxGrade
    {
        get
        {
            // Grades are indexed from 0, so a map with 3 grades has MaxGrade 2.
            return _staticMap.Grades.Count - 1;
        }
    }

    public MapSection[,] Sections
    {
        get
        {
            return _mapSections;
        }
    }

    public Vector3 Center
    {
        get
        {
            return _center;
        }
    }

    public float SectionSize
    {
        get
        {
            return _staticMap.SectionSize;
        }
    }

    public int Width
    {
        get
        {
            return _mapSections.GetLength(0);
        }
    }

    public int Height
    {
        get
        {
            return _mapSections.GetLength(1);
        }
    }

    private void AddGradeSections(CastleTypes.MapGrade staticGrade)
	{
        MapSection[,] temp_arr;
        bool[,] sec_arr = Lobby.Tools.Utils.GetSections(staticGrade.Sections);
        temp_arr = _mapSections;

        //if new array has bigger size
        if (_mapSections.GetLength(0) < sec_arr.GetLength(0) ||
            _mapSections.GetLength(1) < sec_arr.GetLength(1))
        {
            // Each dimension grows on its own to the larger of the two, so a mask that is wider
            // but shorter than the grid keeps the grid's height.
            temp_arr = new MapSection[
                Math.Max(_mapSections.GetLength(0), sec_arr.GetLength(0)),
                Math.Max(_mapSections.GetLength(1), sec_arr.GetLength(1))
            ];
        }
        
        //doing copy -> adding new
        for (int i = 0; i < temp_arr.GetLength(0); ++i)
        {
            for (int j = 0; j < temp_arr.GetLength(1); ++j)
            {
                //copy
                if(i < _mapSections.GetLength(0) && j < _mapSections.GetLength(1))
                {
                    // Existing sections are reused, so their flags and occupants survive
                    // expansion; a new one is created only where the slot is still empty and this
                    // grade's mask is true.
                    temp_arr[i, j] = _mapSections[i, j];
                }

                //add new
                if (temp_arr[i, j] == null && i < sec_arr.GetLength(0) && j < sec_arr.GetLength(1) && sec_arr[i, j])
                {
                    temp_arr[i, j] = new MapSection((_center.x + SectionSize * i), (_center.z + SectionSize * j));
                }
            }
        }
        //done

        _mapSections = temp_arr;
	}

    public void ExpandToGrade(int gradeIdx)
    {
        if (gradeIdx > MaxGrade)
        {
            CLI.Warning("Trying upgrade to '{0}' grade, but maximum available is '{1}'. Please check that indexation starts from 0 and StaticData contains right nuber of grades.",
                gradeIdx, MaxGrade);
            return;
        }

        // Steps one grade at a time, adding the sections of each grade reached.
        while (_actualGrade < gradeIdx)
        {
            ++_actualGrade;
            AddGradeSections(_staticMap.Grades[_actualGrade]);
        }
		
		// Both events fire even when gradeIdx is not above the current grade and nothing was
		// added.
		if (MapExpandedEvent != null)
        {
            MapExpandedEvent(this, _actualGrade);
        }
        if (_actualGrade == MaxGrade && MapMaxExpandReachedEvent != null)
        {
            MapMaxExpandReachedEvent(this);
        }


    }

    #region Members

    /// <summary>
    /// Replaced in the constructor by the static map's center.
    /// </summary>
    Vector3 _center = new Vector3(1012, 27, 1140);
    /// <summary>
    /// -1 means no grade has been applied yet, so expanding to 0 adds the sections of grade 0.
    /// </summary>
    int _actualGrade = -1;
    CastleTypes.DBMap _staticMap;


    #endregion

}
