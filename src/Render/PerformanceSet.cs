/*
 * Holds one bundle of render settings: an int level, a ShaderLod value and a post-processing flag,
 * all set by the constructor and changeable afterwards.
 */
namespace Render
{
    class PerformanceSet
    {
        public PerformanceSet(int q, ShaderLod l, bool post)
        {
            QLevel = q;
            ShaderLod = l;
            PostProcessEnabled = post;
        }
        public int QLevel { get; set; }
        public ShaderLod ShaderLod { get; set; }
        public bool PostProcessEnabled { get; set; }
    }
}
