/*
 * Contract for a display tag that Execute applies to a given Frame and Sprite.
 */
namespace Flash
{
    public interface IDisplayTag
    {
        void Execute(Frame frame, Sprite sprite);
    }
}
