/*
 * Two-state pin: None is 0 and Present is 1.
 */
namespace Flash.Render
{
    public enum BooleanPin
    {
        None,
        Present
    }
}
