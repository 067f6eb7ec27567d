namespace ViewModel.Entities
{
    /// <summary>
    /// A range of hero rating (both ends included); 0..0 when there is none.
    /// </summary>
    public struct RatingInterval
    {
        public RatingInterval(float min, float max)
            : this()
        {
            Min = min;
            Max = max;
        }

        public float Min { get; private set; }

        public float Max { get; private set; }

        public bool Contains(float raiting)
        {
            return raiting >= Min && raiting <= Max;
        }
    }
}
