/*
 * Draws a construction-placement overlay after the camera renders. Three bit surfaces (static,
 * dynamic and mask) are turned into cached grids of ground quads whenever they change.
 * OnPostRender replays those caches with immediate-mode GL, using passes of one shared material.
 * The mask is first rendered into a temporary screen-sized texture that is published as a global
 * shader texture; then the net and the static, dynamic and mask-inner quads are drawn, and the
 * outline effect is pointed at the dynamic object. UpdateDynamic also works out the _lock flag,
 * which reaches the shader and picks the outline colour. SetOptions should come before the Update
 * calls, because section sizes are baked into the caches when they are built.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using CydeRa;
using Lobby.Tools;


namespace Lobby.UI.Constructions.View
{
    public class BuildView : MonoBehaviour, IBuildView
    {
        /// <summary>
        /// Half-width of each net line in world units; DrawLineQuad offsets both sides by it, so
        /// each line is 0.6 wide.
        /// </summary>
        private const float NET_LINE_WIDTH = 0.3f;
        private const float Y_OFFSET = 0.0f;

        /// <summary>
        /// One grid cell's four ground corners, plus a flag per corner that says whether a set cell
        /// touches that corner; BuildQuads fills it and DrawQuad turns the flags into vertex
        /// colours.
        /// </summary>
        private struct Quad
        {
            internal Vector3 v0, v1, v2, v3;
            internal bool border0, border1, border2, border3;
        }

        private ViewStates _state;
        private Flash.BitSurface _static, _dynamic, _mask;

        private Vector3 _mapZeroPoint = new Vector3(0.0f, 0.0f, 0.0f);
        /// <summary>
        /// Read by BuildQuads only when a cache is built, so a later SetOptions does not move quads
        /// that are already cached until the matching Update call runs again.
        /// </summary>
        private float _sectionSize = 1;
        private float _halfSectionSize = 0.5f;
        private GameObject _dynamicObject;

        /// <summary>
        /// Integer halves of each surface's size, so odd sizes round down: width 5 gives 2, and
        /// BuildQuads then spans cells from -2 to +3 sections around the origin.
        /// </summary>
        private int _halfSizeStaticX;
        private int _halfSizeStaticZ;
        private int _halfSizeDynamicX;
        private int _halfSizeDynamicZ;
        private int _halfSizeMaskX;
        private int _halfSizeMaskZ;

        /// <summary>
        /// Pass indices into _material; GoToState swaps the net, static and dynamic passes between
        /// two sets, while the mask passes stay at 6 and 7.
        /// </summary>
        private int _netPass = 0;
        private int _initDynamicSize = 0;
        /// <summary>
        /// True when the current dynamic placement is blocked; it is recomputed only in
        /// UpdateDynamic, sent to the shader as 1 or 0, and used to choose the outline colour.
        /// </summary>
        private bool _lock = false;
        private Vector3 _hotPoint;

        /// <summary>
        /// Quads keyed by cell (i, j), holding only the cells whose surface bit is clear;
        /// UpdateCache clears and rebuilds each of these caches from scratch.
        /// </summary>
        private Dictionary<Vector2, Quad> _staticDataCache = new Dictionary<Vector2, Quad>();
        private Dictionary<Vector2, Quad> _dynamicDataCache = new Dictionary<Vector2, Quad>();
        private Dictionary<Vector2, Quad> _maskDataCache = new Dictionary<Vector2, Quad>();

        /// <summary>
        /// Loaded when the component is created; OnEnable disables the component if this is null,
        /// which keeps OnPostRender from using it.
        /// </summary>
        private Material _material = Resources.Load("BuildMaterial") as Material;
        private int _staticPass = 1;
        private int _dynamicPass = 2;
        private int _maskPass = 6;
        private int _maskInnerPass = 7;

        /// <summary>
        /// Attaches itself to the main camera because Unity calls OnPostRender only on components
        /// of a camera's object; the view stays disabled until Enable(true).
        /// </summary>
        public static IBuildView CreateView()
        {
            IBuildView buildView = Accessor.MainCamera.gameObject.AddComponent<BuildView>();
            buildView.Enable(false);
            return buildView;
        }

        /// <summary>
        /// Expected number of dynamic cells; UpdateDynamic locks placement whenever the dynamic
        /// cache count differs from it.
        /// </summary>
        public void SetDynamicSize(int dynamicSize)
        {
            this._initDynamicSize = dynamicSize;
        }

        public void OnEnable()
        {
            if (this._material == null )
            {
                Debug.LogError("Build Material not founded.");
                this.enabled = false;
            }
        }

        public void OnDisable()
        {
            OutlineEffect.OutlineColorOverride = Color.clear;
            OutlineEffect.OutlinedObject = null;
        }

        public void Enable(bool state)
        {
            this.enabled = state;
        }

        /// <summary>
        /// PLACED uses passes 0 to 2 and every other state uses 3 to 5, so the same caches render
        /// with a different look per state.
        /// </summary>
        public void GoToState(ViewStates state)
        {
            this._state = state;
            if (this._state == ViewStates.PLACED)
            {
                this._netPass = 0;
                this._staticPass = 1;
                this._dynamicPass = 2;
            }
            else
            {
                this._netPass = 3;
                this._staticPass = 4;
                this._dynamicPass = 5;
            }
        }

        public void SetOptions(Vector3 mapZeroPoint, float sectionSize)
        {
            this._mapZeroPoint = mapZeroPoint;
            this._mapZeroPoint.y = this._mapZeroPoint.y;
            this._sectionSize = sectionSize;
            this._halfSectionSize = this._sectionSize / 2.0f;
        }

        /// <summary>
        /// Rebuilds only the static cache; a null surface empties it and zeroes the half sizes,
        /// which also turns the net off in OnPostRender.
        /// </summary>
        public void UpdateStatic(Flash.BitSurface staticSections)
        {
            this._static = staticSections;
            if (this._static != null)
            {
                this._halfSizeStaticX = this._static.Width / 2;
                this._halfSizeStaticZ = this._static.Height / 2;
            }
            else
            {
                this._halfSizeStaticX = 0;
                this._halfSizeStaticZ = 0;
            }
            this.UpdateCache(true, false, false);
        }

        public void UpdateDynamic(Flash.BitSurface dynamicSections)
        {
            this._dynamic = dynamicSections;
            if (this._dynamic != null)
            {
                this._halfSizeDynamicX = this._dynamic.Width / 2;
                this._halfSizeDynamicZ = this._dynamic.Height / 2;
            }
            else
            {
                this._halfSizeDynamicX = 0;
                this._halfSizeDynamicZ = 0;
            }
            // The cache has to be rebuilt before the lock checks below, because they iterate it.
            this.UpdateCache(false, true, false);
            this._lock = false;
            // Locks when nothing is cached or the count disagrees with SetDynamicSize: with a size
            // of 4, a surface with 3 clear cells locks.
            if (_dynamicDataCache.Count == 0 || this._initDynamicSize != this._dynamicDataCache.Count)
            {
                this._lock = true;
            }
            // Locks if any dynamic cell is set in the mask; keys are dynamic-surface coordinates
            // used directly on the mask, so both surfaces are expected to share one grid.
            if (!this._lock && this._mask != null)
            {
                foreach (KeyValuePair<Vector2, Quad> quad in _dynamicDataCache)
                {
                    if (this._mask[(int)quad.Key.x, (int)quad.Key.y])
                    {
                        this._lock = true;
                        break;
                    }

                }
            }
            // Locks if any dynamic cell is not set in the static surface; these checks read the
            // current _mask and _static, so changing them later leaves _lock unchanged until the
            // next UpdateDynamic.
            if (!this._lock && this._static != null)
            {
                foreach (KeyValuePair<Vector2, Quad> quad in _dynamicDataCache)
                {
                    if (!this._static[(int)quad.Key.x, (int)quad.Key.y])
                    {
                        this._lock = true;
                        break;
                    }

                }
            }
        }

        public void UpdateMask(Flash.BitSurface mask)
        {
            this._mask = mask;
            if (this._mask != null)
            {
                this._halfSizeMaskX = this._mask.Width / 2;
                this._halfSizeMaskZ = this._mask.Height / 2;
            }
            else
            {
                this._halfSizeMaskX = 0;
                this._halfSizeMaskZ = 0;
            }
            this.UpdateCache(false, false, true);
        }

        public void UpdateHotPoint(Vector3 hotpoint)
        {
            this._hotPoint = hotpoint;
        }

        public void UpdateDynamicObject(GameObject dynamicObject)
        {
            this._dynamicObject = dynamicObject;
        }

        public void OnPostRender()
        {
            this._material.SetVector("_hotPoint", this._hotPoint);
            this._material.SetFloat("_lock", this._lock ? 1 : 0);

            this._material.SetVector("_mapZeroPoint", this._mapZeroPoint);
            // Screen-sized target for the mask; it stays bound as the global _AlphaBufer through
            // every draw below and is released only after the last one.
            RenderTexture maskTemp = RenderTexture.GetTemporary(Screen.width, Screen.height); // temp
            RenderTexture previous = RenderTexture.active;
            RenderTexture.active = maskTemp;
            // With a mask, the target's colour starts clear and the mask quads are drawn into it;
            // without a mask it is filled red. Depth is not cleared in either case.
            if (this._mask != null)
            {
                GL.Clear(false, true, Color.clear);
                DrawMask();
            }
            else
            {
                GL.Clear(false, true, Color.red);
            }

            // Restores the previous target so the net and the quads draw to the camera's own
            // target, not into the mask texture.
            RenderTexture.active = previous;
            Shader.SetGlobalTexture("_AlphaBufer", maskTemp);
            // The net needs a static surface at least 2 cells in each direction; a width of 1
            // halves to 0 and no net is drawn.
            if (this._halfSizeStaticX > 0 && this._halfSizeStaticZ > 0)
            {
                DrawNet();
            }
            DrawBuildings();
            DrawDynamicObjects();
            RenderTexture.ReleaseTemporary(maskTemp);  // disposing temp
        }

        /// <summary>
        /// Draws each mask cell with the fixed vertex order v1, v2, v3, v0 and sets no vertex
        /// colours.
        /// </summary>
        private void DrawMask()
        {
            if (this._mask != null)
            {
                this._material.SetPass(this._maskPass);
                GL.Begin(GL.QUADS);
                foreach (KeyValuePair<Vector2, Quad> quad in this._maskDataCache)
                {
                    GL.Vertex(quad.Value.v1);
                    GL.Vertex(quad.Value.v2);
                    GL.Vertex(quad.Value.v3);
                    GL.Vertex(quad.Value.v0);
                }
                GL.End();
            }
        }

        private void DrawNet()
        {
            this._material.SetPass(this._netPass);
            GL.Begin(GL.QUADS);
            // Example: static 10 by 6, section size 2 gives maxDistanceZ 12 and maxDistanceX 8.
            // The first loop draws lines at x = 0, ±2 up to ±10, running z from -8 to 8. The
            // second loop draws lines at z = 0, ±2, ±4, ±6, running x from -12 to 12. At i = 0 the
            // centre line is drawn twice.
            float maxDistanceZ = (this._halfSizeStaticX + 1) * this._sectionSize;
            float maxDistanceX = (this._halfSizeStaticZ + 1) * this._sectionSize;
            for (int i = 0; i < this._halfSizeStaticX + 1; i++)
            {
                float distance = i * this._sectionSize;
                this.DrawLineQuad(new Vector3(distance, Y_OFFSET, maxDistanceX), false);
                this.DrawLineQuad(new Vector3(-distance, Y_OFFSET, maxDistanceX), false);
            }

            for (int i = 0; i < this._halfSizeStaticZ + 1 ; i++)
            {
                float distance = i * this._sectionSize;
                this.DrawLineQuad(new Vector3(maxDistanceZ, Y_OFFSET, distance), true);
                this.DrawLineQuad(new Vector3(maxDistanceZ, Y_OFFSET, -distance), true);
            }
            GL.End();
        }

        /// <summary>
        /// Layers draw in the order static, dynamic, mask inner, each with its own pass and its own
        /// GL.Begin/End block, so later layers are drawn over earlier ones.
        /// </summary>
        private void DrawBuildings()
        {
            if (this._static != null)
            {
                this._material.SetPass(this._staticPass);
                GL.Begin(GL.QUADS);
                foreach (KeyValuePair<Vector2, Quad> quad in this._staticDataCache)
                {
                    this.DrawQuad(quad.Value);
                }

                GL.End();
            }

            if (this._dynamic != null)
            {
                this._material.SetPass(this._dynamicPass);
                GL.Begin(GL.QUADS);
                foreach (KeyValuePair<Vector2, Quad> quad in this._dynamicDataCache)
                {
                    this.DrawQuad(quad.Value);
                }

                GL.End();
            }

            if (this._mask != null)
            {
                this._material.SetPass(this._maskInnerPass);
                GL.Begin(GL.QUADS);
                foreach (KeyValuePair<Vector2, Quad> quad in this._maskDataCache)
                {
                    this.DrawQuad(quad.Value);
                }
                GL.End();
            }
        }

        /// <summary>
        /// OutlineEffect is shared static state set anew every frame; OnDisable clears it so the
        /// outline does not remain after the view is turned off.
        /// </summary>
        private void DrawDynamicObjects()
        {
            OutlineEffect.OutlinedObject = this._dynamicObject;
            if (this._dynamicObject == null)
            {
                OutlineEffect.OutlineColorOverride = Color.clear;
            }
            else if (this._lock)
            {
                OutlineEffect.OutlineColorOverride = this._material.GetColor("_StaticBuildColor");
            }
            else
            {
                OutlineEffect.OutlineColorOverride = this._material.GetColor("_DynamicBuildColor");
            }
        }

        /// <summary>
        /// Unrotated, this is a strip along Z at x = param.x from z = -param.z to param.z; rotated,
        /// a strip along X at z = param.z from x = -param.x to param.x; both are 2 * NET_LINE_WIDTH
        /// wide.
        /// </summary>
        private void DrawLineQuad(Vector3 param, bool rotate)
        {
            if (!rotate)
            {
                GL.Vertex(new Vector3(param.x + NET_LINE_WIDTH, param.y, -param.z));
                GL.Vertex(new Vector3(param.x - NET_LINE_WIDTH, param.y, -param.z));
                GL.Vertex(new Vector3(param.x - NET_LINE_WIDTH, param.y, param.z));
                GL.Vertex(new Vector3(param.x + NET_LINE_WIDTH, param.y, param.z));
            }
            else
            {
                GL.Vertex(new Vector3(-param.x, param.y, param.z + NET_LINE_WIDTH));
                GL.Vertex(new Vector3(param.x, param.y, param.z + NET_LINE_WIDTH));
                GL.Vertex(new Vector3(param.x, param.y, param.z - NET_LINE_WIDTH));
                GL.Vertex(new Vector3(-param.x, param.y, param.z - NET_LINE_WIDTH));
            }
        }

        /// <summary>
        /// Each flagged cache is cleared before it is rebuilt, so a null surface leaves that cache
        /// empty.
        /// </summary>
        private void UpdateCache(bool updateStatic, bool updateDynamic, bool updateMask)
        {
            if (updateStatic)
            {
                this._staticDataCache.Clear();
                if (this._static != null)
                {
                    this.BuildQuads(this._static, this._staticDataCache, this._halfSizeStaticX, this._halfSizeStaticZ);
                }
            }

            if (updateDynamic)
            {
                this._dynamicDataCache.Clear();
                if (this._dynamic != null)
                {
                    this.BuildQuads(this._dynamic, this._dynamicDataCache, this._halfSizeDynamicX, this._halfSizeDynamicZ);
                }
            }

            if (updateMask)
            {
                this._maskDataCache.Clear();
                if (this._mask != null)
                {
                    this.BuildQuads(this._mask, this._maskDataCache, this._halfSizeMaskX, this._halfSizeMaskZ);
                }
            }
        }

        /// <summary>
        /// Cells are centred on the origin: with section size 1 and width 4 (sizeX 2), cell 0 spans
        /// x from -2 to -1 and cell 3 spans x from 1 to 2, since 2 * _halfSectionSize equals
        /// _sectionSize.
        /// </summary>
        private void BuildQuads(Flash.BitSurface surface, Dictionary<Vector2, Quad> cache, float sizeX, float sizeZ)
        {
            for (int i = 0; i < surface.Width; i++)
            {
                for (int j = 0; j < surface.Height; j++)
                {
                    // Cells whose bit is set are skipped, so only clear cells get quads.
                    if (surface[i, j])
                        continue;
                    {
                        Quad quad;
                        quad.v0 = new Vector3(
                            this._sectionSize * (i - sizeX) + 2 * this._halfSectionSize,
                            Y_OFFSET,
                            this._sectionSize * (j - sizeZ) + 2 * this._halfSectionSize
                        );
                        quad.v1 = new Vector3(
                            this._sectionSize * (i - sizeX) + 2 * this._halfSectionSize,
                            Y_OFFSET,
                            this._sectionSize * (j - sizeZ)
                        );
                        quad.v2 = new Vector3(
                            this._sectionSize * (i - sizeX),
                            Y_OFFSET,
                            this._sectionSize * (j - sizeZ)
                        );
                        quad.v3 = new Vector3(
                            this._sectionSize * (i - sizeX),
                            Y_OFFSET,
                            this._sectionSize * (j - sizeZ) + 2 * this._halfSectionSize
                        );
                        // Each flag covers the three neighbours that touch its corner: border0,
                        // for v0 at +x +z, checks (i, j+1), (i+1, j+1) and (i+1, j). GetSafe is
                        // used because these lookups can step one cell past the edge.
                        quad.border0 = surface.GetSafe(i, j + 1) || surface.GetSafe(i + 1, j + 1) || surface.GetSafe(i + 1, j);
                        quad.border1 = surface.GetSafe(i + 1, j) || surface.GetSafe(i + 1, j - 1) || surface.GetSafe(i, j - 1);
                        quad.border2 = surface.GetSafe(i, j - 1) || surface.GetSafe(i - 1, j - 1) || surface.GetSafe(i - 1, j);
                        quad.border3 = surface.GetSafe(i - 1, j) || surface.GetSafe(i - 1, j + 1) || surface.GetSafe(i, j + 1);
                        // Each (i, j) appears once per pass, and the cache was cleared beforehand,
                        // so Add never meets an existing key.
                        cache.Add(new Vector2(i, j), quad);
                    }
                }
            }
        }

        private void DrawQuad(Vector3 center, Vector2 size)
        {
            GL.Vertex(new Vector3(center.x + size.x, center.y, center.z + size.y));
            GL.Vertex(new Vector3(center.x + size.x, center.y, center.z - size.y));
            GL.Vertex(new Vector3(center.x - size.x, center.y, center.z - size.y));
            GL.Vertex(new Vector3(center.x - size.x, center.y, center.z + size.y));
        }

        /// <summary>
        /// Each corner is coloured blue when a set neighbour touches it and clear otherwise, and
        /// the colours blend across the cell.
        /// </summary>
        private void DrawQuad(Quad quad)
        {
            // When the opposite corners v0 and v2 are both bordered, the order starts at v1. This
            // changes the diagonal along which the quad is split into triangles, so the blend does
            // not run between those two corners.
            if (quad.border0 && quad.border2)
            {
                GL.Color(quad.border1 ? Color.blue : Color.clear);
                GL.Vertex(quad.v1);
                GL.Color(quad.border2 ? Color.blue : Color.clear);
                GL.Vertex(quad.v2);
                GL.Color(quad.border3 ? Color.blue : Color.clear);
                GL.Vertex(quad.v3);
                GL.Color(quad.border0 ? Color.blue : Color.clear);
                GL.Vertex(quad.v0);
            }
            else
            {
                GL.Color(quad.border0 ? Color.blue : Color.clear);
                GL.Vertex(quad.v0);
                GL.Color(quad.border1 ? Color.blue : Color.clear);
                GL.Vertex(quad.v1);
                GL.Color(quad.border2 ? Color.blue : Color.clear);
                GL.Vertex(quad.v2);
                GL.Color(quad.border3 ? Color.blue : Color.clear);
                GL.Vertex(quad.v3);
            }
        }

    }
}
