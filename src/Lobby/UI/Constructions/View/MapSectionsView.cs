/*
 * Debug overlay that outlines territory map sections after the camera renders. It draws each
 * non-null section at one fixed terrain height, with a colour and filter chosen by ViewType.
 * Initialize must run first, because until then OnPostRender draws nothing.
 */
using UnityEngine;

using Unity.Components;
using Unity.Components.CustomTools;

using Lobby.UI.InteractionInterfaces;
using Lobby.Tools;

namespace Lobby.UI.Constructions.View
{
    public class MapSectionsView : MonoBehaviour
    {
        /// <summary>
        /// ALL outlines every section in green. The other modes outline only the sections open for
        /// building (blue) or for decoration (yellow). MapUIController's hotkeys change this at
        /// runtime.
        /// </summary>
        public ViewTypes ViewType = ViewTypes.ALL;

        private bool _inited = false;
        private TerritoryMap _territoryMap;
        private float _height;
        private Material _lineMaterial;

        public enum ViewTypes
        {
            ALL,
            BUILDINGS_OPEN,
            DECORATIONS_OPEN,
        }

        public void Initialize(TerritoryMap territoryMap)
        {
            this._territoryMap = territoryMap;
            this._inited = true;
            // The height is sampled once at map point (1200, 1400) and shared by every section, so
            // the outlines do not follow the terrain.
            this._height = Accessor.MapController.GetTerrainHeight(new Vector2(1200, 1400));
            // The inline shader blends by alpha, writes no depth, always passes the depth test and
            // culls nothing, so the lines show over the scene; HideAndDontSave keeps the material
            // and shader out of the hierarchy and out of saved scenes.
            this._lineMaterial = new Material("Shader \"Lines/Colored Blended\" {SubShader { Pass {     Blend SrcAlpha OneMinusSrcAlpha     ZWrite Off ZTest Always Cull Off Fog { Mode Off }     BindChannels {      Bind \"vertex\", vertex Bind \"color\", color }} } }");
            this._lineMaterial.hideFlags = HideFlags.HideAndDontSave;
            this._lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
        }

        void OnPostRender()
        {
            if (this._inited)
                DrawMapSections();
        }

        private void DrawMapSections()
        {
            for (int i = 0; i < this._territoryMap.Width; i++)
            {
                for (int j = 0; j < this._territoryMap.Height; j++)
                {
                    if (this._territoryMap.Sections[i, j] == null)
                        continue;

                    // A section's x and y become world x and z.
                    Vector3 pos = new Vector3(this._territoryMap.Sections[i, j].x, this._height, this._territoryMap.Sections[i, j].y);

                    switch (this.ViewType)
                    {
                        case ViewTypes.ALL:
                            Drawing.DrawSection(pos, this._territoryMap.SectionSize, this._lineMaterial, Color.green);
                            break;
                        case ViewTypes.BUILDINGS_OPEN:
                            if (this._territoryMap.Sections[i, j].isOpenForBuilding)
                                Drawing.DrawSection(pos, this._territoryMap.SectionSize, this._lineMaterial, Color.blue);
                            break;
                        case ViewTypes.DECORATIONS_OPEN:
                            if (this._territoryMap.Sections[i, j].isOpenForDecor)
                                Drawing.DrawSection(pos, this._territoryMap.SectionSize, this._lineMaterial, Color.yellow);
                            break;
                    }
                }
            }
        }


    }
}
