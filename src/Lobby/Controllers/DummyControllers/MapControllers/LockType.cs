/*
 * Map lock kinds: None is 0, Building is 1 and Decoration is 2.
 */
namespace Lobby.Controllers.DummyControllers.MapControllers
{
    public enum LockType
    {
        None,
        Building,
        Decoration
    }
}
