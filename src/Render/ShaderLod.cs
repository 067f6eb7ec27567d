/*
 * Two shader LOD bounds: MinLod is 200 and MaxLod is 600.
 */
namespace Render
{
    internal enum ShaderLod
    {
        MinLod = 200,
        MaxLod = 600
    }
}
