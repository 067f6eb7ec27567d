/*
 * Five construction animation states valued 0 to 4, with NONE first.
 */
namespace Lobby.Controllers.Constructions.Animations
{
    public enum ConstructionAnimationStates
    {
        NONE,
        IDLE,
        WORK,
        FADE_IN,
        FADE_OUT
    }
}
