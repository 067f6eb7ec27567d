/*
 * Holds a grid of open or closed SectionData cells, plus the map center and the section size.
 * There are three ways to build it: a default 2x2 all-open grid, from a SectionsSet via
 * GetSections, or from a DBMap whose cells all start closed. Changing Width or Height rebuilds the
 * grid, keeps the overlapping cells and raises SizesChangedEvent for views such as MapView.
 * AddGradeSections opens the cells listed in a grade.
 */
using System;
using CastleTypes;
using Lobby.Tools;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unity.Components.MapEditor
{
    public class MapData
    {
        /// <summary>
        /// Indexed [x, y]; its dimensions always match _width and _height after any constructor or
        /// resize.
        /// </summary>
        private SectionData[,] _map;
        private DBMap _staticMap;
        private Vector3 _center = new Vector3(0, 0, 0);
        /// <summary>
        /// These defaults remain in effect for the parameterless and SectionsSet constructors.
        /// </summary>
        private float _sectionSize = 7f;
        private int _width = 2;
        private int _height = 2;

        public MapData()
        {
            _map = new SectionData[_width, _height];
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    // Every cell of the default grid starts open.
                    _map[i, j] = new SectionData(true);
                }
            }
        }
        public MapData(SectionsSet sectionsSet)
        {
            bool[,] sections = Lobby.Tools.Utils.GetSections(sectionsSet);
            // The grid size comes from the decoded bool array, not from stored fields.
            _width = sections.GetLength(0);
            _height = sections.GetLength(1);
            _map = new SectionData[_width, _height];
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    _map[i, j] = new SectionData(sections[i, j]);
                }
            }
        }
        public MapData(DBMap staticMap)
        {
            _staticMap = staticMap;
            // The cast truncates MapSize, so for example 3.7 becomes 3 cells.
            _width = (int)staticMap.MapSize.x;
            _height = (int)staticMap.MapSize.y;
            _sectionSize = staticMap.SectionSize;
            _center = Lobby.Tools.Utils.Convert(staticMap.MapCenter);
            _map = new SectionData[_width, _height];
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    // All cells start closed; AddGradeSections opens the ones a grade allows.
                    _map[i, j] = new SectionData(false);
                }
            }
        }

        /// <summary>
        /// Raised after the new array is in place, so handlers see the resized Sections.
        /// </summary>
        public event Action SizesChangedEvent;

        public SectionData[,] Sections
        {
            get { return _map; }
        }

        public DBMap StaticMap
        {
            get { return _staticMap; }
        }

        public Vector3 Center
        {
            get { return _center; }
            set { _center = value; }
        }
        public float SectionSize
        {
            get { return _sectionSize; }
        }
        public int Width
        {
            get { return _width; }
            set
            {
                // Assigning the current value skips reallocation and the event. Setting Width and
                // Height separately raises the event twice.
                if (_width != value)
                {
                    _width = value;
                    UpdateMapSize();
                }
            }
        }
        public int Height
        {
            get { return _height; }
            set
            {
                if (_height != value)
                {
                    _height = value;
                    UpdateMapSize();
                }
            }
        }
        /// <summary>
        /// There is no bounds check beyond the array's own; out-of-range indices throw
        /// IndexOutOfRangeException.
        /// </summary>
        public SectionData this[int i, int j]
        {
            get { return _map[i, j]; }
            set { _map[i, j] = value; }
        }

        private void UpdateMapSize()
        {
            Debug.Log("Updating map size...");
            SectionData[,] array = new SectionData[_width, _height];
            for (int i = 0; i < _width; i++)
            {
                for (int j = 0; j < _height; j++)
                {
                    // Example: resizing 3x3 to 2x4 copies cells (0..1, 0..2) and creates new open
                    // cells at (0..1, 3).
                    if (i < _map.GetLength(0) && j < _map.GetLength(1))
                    {
                        // Cells are kept by reference, so existing StatusChanged subscribers stay
                        // attached.
                        array[i, j] = _map[i, j];
                    }
                    else
                    {
                        array[i, j] = new SectionData(true);
                    }
                }
            }
            _map = array;
            Debug.Log("Updating map size...Ok");
            if (SizesChangedEvent != null)
            {
                SizesChangedEvent();
            }
        }

        public void AddGradeSections(MapGrade staticGrade)
        {
            foreach (var section in staticGrade.Sections.Sections)
            {
                if(section==null){
                    continue;
                }
                // Grade cells beyond the current width or height are ignored.
                if (section.x < Width && section.y < Height)
                {
                    // Setting IsOpen raises StatusChanged, so attached section views update their
                    // material.
                    _map[section.x, section.y].IsOpen = true;
                }
            }
        }
    }
}
