/*
 * Five static construction kinds valued 0 to 4, with NONE first at 0.
 */
using ModelData;
using Unity.Components.DefaultUIWrappers;

namespace Lobby.Controllers.EditBrushes
{
    public enum StaticConstructionType
    {
        NONE,
        GATE,
        ACADEMY,
        CASTLE,
        BATHHOUSE
    }
}
