/*
 * Edit-mode component that mirrors a MapData as a grid of child planes, each carrying a
 * SectionView. Initialize calls LoadMap, which clears the children, subscribes to the map's resize
 * event and builds one plane per cell. Each frame, Update copies the transform position into the
 * map center and draws a gizmo for every open section. UpdateBlockObjects raycasts down onto each
 * open cell and closes cells that are above BlockObject colliders. OnMapSizeChanged removes planes
 * that fall outside the new size and adds planes for new cells.
 */
using System;
using CastleTypes;
using UnityEngine;

namespace Unity.Components.MapEditor
{
    [ExecuteInEditMode]
    public class MapView : MonoBehaviour
    {
        /// <summary>
        /// The mask has a single bit set, for the layer named BlockObject.
        /// </summary>
        private LayerMask _blockLayerMask = 1 << LayerMask.NameToLayer("BlockObject");
        private MapData _map;
        private SectionView[,] _mapView;
        private GameObject _object;

        private void LoadMap(MapData map)
        {
            // The result includes this object's own transform, which is excluded below.
            Transform[] transforms = gameObject.GetComponentsInChildren<Transform>();
            foreach (Transform section in transforms)
            {
                // The null test skips children already destroyed along with a parent earlier in
                // the loop, since destroyed Unity objects compare equal to null.
                if (section != transform && section != null)
                {
                    DestroyImmediate(section.gameObject);
                }
            }
            if (_map != null)
            {
                // Unsubscribing first stops a replaced map from still resizing this view.
                _map.SizesChangedEvent -= OnMapSizeChanged;
            }
            _map = map;
            _map.SizesChangedEvent += OnMapSizeChanged;
            _mapView = new SectionView[_map.Width, _map.Height];
            // The transform moves to the center before the grid is built, so Update does not
            // overwrite the map center with the old position.
            transform.position = _map.Center;
            for (int i = 0; i < _map.Width; i++)
            {
                for (int j = 0; j < _map.Height; j++)
                {
                    AddViewSection(i, j, _map[i, j]);
                }
            }
        }

        public void RemoveObject()
        {
            if (_object != null)
            {
                DestroyImmediate(_object);
                _object = null;
            }
        }

        public void AddObject(GameObject go, Vector3 offset)
        {
            RemoveObject();            
            // Only offset x and z are used, applied along Utils.Right and Utils.Forward from the
            // map center; offset y is ignored.
            go.transform.position = _map.Center + offset.x * Lobby.Tools.Utils.Right + offset.z * Lobby.Tools.Utils.Forward;
            // Parenting makes the object a child, so a later LoadMap also destroys it.
            go.transform.parent = transform;
            _object = go;
        }

        public void Initialize(MapData map)
        {
            LoadMap(map);
        }

        private void AddViewSection(int i, int j, SectionData section)
        {
            var go = GameObject.CreatePrimitive(PrimitiveType.Plane);
            go.name = String.Format("Section ({0};{1})", i, j);
            go.transform.localScale = new Vector3(_map.SectionSize, 0.1f, _map.SectionSize);
            go.transform.position = GetSectionPosition3(i, j);
            // The parent is set after positioning, and Unity keeps the world position when
            // parenting.
            go.transform.parent = transform;

            _mapView[i, j] = go.AddComponent<SectionView>();
            _mapView[i, j].Initialize(i, j, section);
        }

        private void Update()
        {
            if (_map == null)
            {
                return;
            }
            // Moving the MapView object in the scene therefore moves the map center.
            if (transform.position != _map.Center)
            {
                _map.Center = transform.position;
            }
            for (int i = 0; i < _map.Width; i++)
            {
                for (int j = 0; j < _map.Height; j++)
                {
                    if (_map[i, j].IsOpen)
                    {
						Unity.Components.CustomTools.Drawing.DrawGizmoSection(GetSectionPosition3(i, j), _map.SectionSize, Color.black);
                    }
                }
            }
        }

        public Vector3 GetSectionPosition3(int i, int j)
        {
            // Cell (0,0) sits at the center and the grid extends along +x and +z. Example: center
            // (0,0,0), size 7, cell (2,1) gives (14,0,7).
            return new Vector3(_map.Center.x + _map.SectionSize * i, _map.Center.y, _map.Center.z + _map.SectionSize * j);
        }
        public Vector2 GetSectionPosition2(int i, int j)
        {
            return new Vector2(_map.Center.x + _map.SectionSize * i, _map.Center.z + _map.SectionSize * j);
        }

        public void SetSectionState(int i, int j, bool state)
        {
        }

        public void UpdateBlockObjects()
        {
            for (int i = 0; i < _map.Width; i++)
            {
                for (int j = 0; j < _map.Height; j++)
                {
                    if (!_map[i, j].IsOpen)
                    {
                        continue;
                    }
                    var position = GetSectionPosition2(i, j);
                    // The ray starts at height 1000 and points straight down over the cell's x,z
                    // position.
                    var ray = new Ray(new Vector3(position.x, 1000, position.y), -1 * Vector3.up);
                    var block = new RaycastHit();
                    if (Physics.Raycast(ray, out block, Mathf.Infinity, _blockLayerMask.value))
                    {
                        // A hit only closes a cell; this pass never reopens one.
                        _map[i, j].IsOpen = false;
                    }
                }
            }
        }

        private void OnMapSizeChanged()
        {
            // Columns beyond the new width are destroyed first, using the view array's old
            // dimensions.
            if (_mapView.GetLength(0) != _map.Width)
            {
                if (_map.Width < _mapView.GetLength(0))
                {
                    for (int i = _map.Width; i < _mapView.GetLength(0); i++)
                    {
                        for (int j = 0; j < _mapView.GetLength(1); j++)
                        {
                            DestroyImmediate(_mapView[i, j].gameObject);
                            _mapView[i, j] = null;
                        }
                    }
                }
            }
            // Then rows beyond the new height are destroyed.
            if (_mapView.GetLength(1) != _map.Height)
            {
                if (_map.Height < _mapView.GetLength(1))
                {
                    for (int i = 0; i < _mapView.GetLength(0); i++)
                    {
                        for (int j = _map.Height; j < _mapView.GetLength(1); j++)
                        {
                            DestroyImmediate(_mapView[i, j].gameObject);
                            _mapView[i, j] = null;
                        }
                    }
                }
            }
            // Surviving views keep their indices and the other slots become null, so the loop
            // below creates views only for the new cells.
            ResizeArray(ref _mapView, _map.Width, _map.Height);
            for (int i = 0; i < _map.Width; i++)
            {
                for (int j = 0; j < _map.Height; j++)
                {
                    if (_mapView[i, j] == null)
                    {
                        AddViewSection(i, j, _map[i, j]);
                    }
                }
            }
        }

        /// <summary>
        /// newCoNum is the first dimension and newRoNum the second; entries outside the new size
        /// are dropped.
        /// </summary>
        private void ResizeArray<T>(ref T[,] original, int newCoNum, int newRoNum)
        {
            var newArray = new T[newCoNum, newRoNum];
            for (int i = 0; i < newCoNum; i++)
            {
                for (int j = 0; j < newRoNum; j++)
                {
                    if (i < original.GetLength(0) && j < original.GetLength(1))
                    {
                        newArray[i, j] = original[i, j];
                    }
                }
            }
            original = newArray;
        }
    }
}
