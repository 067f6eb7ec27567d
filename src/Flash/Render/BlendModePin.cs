/*
 * Three blend mode choices, Normal, Add and Alpha, valued 0 to 2.
 */
namespace Flash.Render
{
    public enum BlendModePin
    {
        Normal,
        Add,
        Alpha
    }
}
