/*
 * Drives the ghost model that a player moves and rotates over the map before placing a
 * construction. Initialize reads the construction's occupied-section grid and offset, fills the
 * build view with the map's cleared sections and the sections locked for its lock type, and
 * subscribes to map section changes. MoveTo and RotateBy then snap or turn the transform and
 * redraw the footprint into the view as a bit surface. Realese raises an event so the owner can
 * place the construction at GetPosition. Delete clears the view, raises the delete event, drops
 * all handlers, unsubscribes and destroys the object. Initialize must run before any member that
 * uses the map or the view.
 */
using System;
using System.Collections.Generic;
using Lobby.Tools;
using Lobby.UI.Constructions.View;
using UnityEngine;
using CydeRa;
using CastleTypes;
using Lobby.Controllers.DummyControllers.MapControllers;
using Flash;
using ModelData;

namespace Lobby.Controllers.Constructions.BuildingProcess
{
    public class BuildingBrush : MonoBehaviour
    {
        public event Action<BuildingBrush> BrushRealese_Event;
        public event Action<BuildingBrush> BrushDelete_Event;

        private Constructon _constructionUnit;
        private Vector3 _offset = Vector3.zero;
        private MapController _mapController;
        private float _mapSectionSize;
        /// <summary>
        /// Occupancy grid of the construction; nonzero cells are covered by it, and zero cells are
        /// skipped when counting and drawing.
        /// </summary>
        private byte[,] _sections;
        private IBuildView _view;
        /// <summary>
        /// Footprint surface sized to the map; it is created once and rewritten on every redraw.
        /// </summary>
        private BitSurface _dynamic;
        /// <summary>
        /// While false, ReDrawBrush returns at once; only SetActivity changes it.
        /// </summary>
        private bool _active = true;

        public Constructon Unit { get { return _constructionUnit; } }

        public ConstructionPosition Position
        {
            get
            {
                return GetCurrentPosition();
            }
        }

        public bool IsActive
        {
            get
            {
                return _active;
            }
        }

        public Material OpenMaterial;
        public Material CloseMaterial;

        public void Realese()
        {
            if (BrushRealese_Event != null)
            {
                BrushRealese_Event(this);
            }
        }

        public void Initialize(Constructon unit, IBuildView view)
        {
            _view = view;
            _mapController = Accessor.ControllersHolder.MapController;
            _mapSectionSize = _mapController.TerritoryMap.SectionSize;

            _constructionUnit = unit;

            _sections = _constructionUnit.GetConstructionSections();

            _offset = _constructionUnit.GetOffset();

            // Counts occupied cells to size the view's dynamic object; for example, a 2x3 grid
            // with one zero cell gives 5.
            int dynamicLenght = 0;

            for (int x = 0; x < _sections.GetLength(0); x++)
            {
                for (int y = 0; y < _sections.GetLength(1); y++)
                {
                    if (_sections[x, y] == 0) continue;

                    dynamicLenght++;
                }
            }

            _view.SetOptions(Accessor.MapController.AbCenter, Accessor.MapController.TerritoryMap.SectionSize);
            _view.SetDynamicSize(dynamicLenght);

            // The cleared mask is filled once here, while the locked-section layer is refreshed on
            // every OnMapSectionsStatusChanged.
            BitSurface cleared = new BitSurface(_mapController.TerritoryMap.Width, _mapController.TerritoryMap.Height);
            _mapController.GetSections().ToBitSurface(ref cleared);

            _dynamic = new BitSurface(_mapController.TerritoryMap.Width, _mapController.TerritoryMap.Height);

            _view.Enable(true);
            _view.UpdateMask(cleared);

            OnStaticChanged();

            _view.UpdateDynamicObject(gameObject);

            _mapController.OnMapSectionsStatusChanged += OnStaticChanged;

            // Every child carrying a ParticleRenderer is destroyed along with its whole game
            // object.
            foreach (var particleSystem in gameObject.GetComponentsInChildren<ParticleRenderer>())
            {
                GameObject.Destroy(particleSystem.gameObject);
            }

            //In case floating point error
            ReDrawBrush();
        }

        /// <summary>
        /// Snaps pos to the grid, then shifts back along the brush's own right and forward axes by
        /// the part of the offset that is not a whole number of sections. For example, a section
        /// size of 2 and an offset.x of 3 give a shift of 1 along transform.right. The height is
        /// then forced to the map's constant height plus offset.y.
        /// </summary>
        public void MoveTo(Vector3 pos)
        {
            Vector3 gridPosition = _mapController.GridAlign(pos);

            gridPosition -= (transform.right * (_offset.x % _mapSectionSize));
            gridPosition -= (transform.forward * (_offset.z % _mapSectionSize));

            transform.position = gridPosition;
            if (transform.position.y != _mapController.ConstantHeight + _offset.y)
            {
                transform.position = new Vector3(transform.position.x, _mapController.ConstantHeight + _offset.y, transform.position.z);
            }

            ReDrawBrush();
        }

        /// <summary>
        /// Decorations are shown the sections locked for decorations, and other constructions the
        /// sections locked for buildings; the result replaces the view's static layer.
        /// </summary>
        private void OnStaticChanged()
        {
            BitSurface changed = new BitSurface(_mapController.TerritoryMap.Width, _mapController.TerritoryMap.Height);
            if (_constructionUnit.IsDecoration())
            {
                _mapController.GetLockedSections(LockType.Decoration).ToBitSurface(ref changed);
            }
            else
            {
                _mapController.GetLockedSections(LockType.Building).ToBitSurface(ref changed);
            }
            _view.UpdateStatic(changed);
        }

        public void RotateBy(Vector3 rot)
        {
            transform.Rotate(rot);

            ReDrawBrush();
        }

        /// <summary>
        /// X and Y come from truncating casts of the key section index, while GetPosition rounds
        /// them with Convert.ToInt32; for example, an index of 3.6 gives 3 here and 4 there.
        /// </summary>
        private ConstructionPosition GetCurrentPosition()
        {
            var result = new ConstructionPosition();
            var worldPos = this.transform.GetKeySectionWorldPosition(_offset);
            var indexPos = Accessor.MapController.GetSectionIndex(worldPos);

            var sectionIndexX = (int)indexPos.x;
            var sectionIndexZ = (int)indexPos.y;

            result.X = sectionIndexX;
            result.Y = sectionIndexZ;
            result.Pitch = Convert.ToInt32(transform.rotation.eulerAngles.y); ;

            return result;
        }

        #region brush redraw

        /// <summary>
        /// Each occupied cell (i, j) is turned by the yaw through ConstructionToMapIndexesAddendums
        /// and added to the key section index. For example, key section (10, 4) with an addendum of
        /// (1, -2) marks (11, 2). The collected cells are written into _dynamic and sent to the
        /// view together with the transform position.
        /// </summary>
        private void ReDrawBrush()
        {
            if (!_active) return;

            var currentBrushWorldPosition = this.transform.GetKeySectionWorldPosition(_offset);
            var sectionPos = Accessor.MapController.GetSectionIndex(currentBrushWorldPosition);

            var lockedSections = new System.Collections.Generic.List<KeyValuePair<int, int>>();

            var sectionIndexX = (int)sectionPos.x;
            var sectionIndexZ = (int)sectionPos.y;

            int x = 0;
            int y = 0;

            // check constructon rotation
            var pitch = Convert.ToInt32(transform.rotation.eulerAngles.y);

            for (int i = 0; i < _sections.GetLength(0); i++)
            {
                for (int j = 0; j < _sections.GetLength(1); j++)
                {
                    if (_sections[i, j] == 0) continue;

                    var modifiedBrush = Lobby.Tools.Utils.ConstructionToMapIndexesAddendums(i, j, pitch);

                    x = modifiedBrush.Key + sectionIndexX;
                    y = modifiedBrush.Value + sectionIndexZ;

                    lockedSections.Add(new KeyValuePair<int, int>(x, y));
                }
            }

            lockedSections.ToBitSurface(ref _dynamic);
            _view.UpdateHotPoint(transform.position);
            _view.UpdateDynamic(_dynamic);
        }

        #endregion

        /// <summary>
        /// Every material slot on each renderer that is not a ParticleRenderer is replaced with m,
        /// keeping the slot count.
        /// </summary>
        private void ChangeMaterial(Material m)
        {
            foreach (var renderer in gameObject.GetComponentsInChildren<Renderer>())
            {
                if (renderer.GetType() == typeof(ParticleRenderer))
                {
                    continue;
                }

                Material[] materials = new Material[renderer.materials.Length];

                for (int i = 0; i < materials.Length; i++)
                {
                    materials[i] = m;
                }

                renderer.materials = materials;
            }
        }

        /// <summary>
        /// The view is cleared and disabled first, then delete handlers run. Both events are nulled
        /// afterwards so that none fires again, the map handler is removed, and the object is
        /// destroyed.
        /// </summary>
        public void Delete()
        {
            _view.UpdateDynamic(null);
            _view.UpdateStatic(null);
            _view.Enable(false);

            if (BrushDelete_Event != null)
            {
                BrushDelete_Event(this);
            }

            BrushRealese_Event = null;
            BrushDelete_Event = null;

            _mapController.OnMapSectionsStatusChanged -= OnStaticChanged;

            Destroy(gameObject);
        }

        public ConstructionPosition GetPosition()
        {
            var worldPos = this.transform.GetKeySectionWorldPosition(_offset);
            var indexPos = Accessor.MapController.GetSectionIndex(worldPos);

            return new ConstructionPosition(null, null)
            {
                Pitch = Convert.ToInt32(this.transform.rotation.eulerAngles.y),
                X = Convert.ToInt32(indexPos.x),
                Y = Convert.ToInt32(indexPos.y),
            };
        }

        /// <summary>
        /// Toggles redrawing, the view and the whole object hierarchy together.
        /// </summary>
        public void SetActivity(bool active)
        {
            _active = active;

            _view.Enable(_active);

            this.gameObject.SetActiveRecursively(active);
        }
    }
}
