using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// Where a building stands: the map section of its footprint's cell (0, 0) and its turn in
    /// degrees about the vertical axis.
    /// </summary>
    public class ConstructionPosition : ModelDataObject
    {
        public int X;
        public int Y;
        public int Pitch;

        public ConstructionPosition()
        {
        }

        public ConstructionPosition(ModelDataObject owner)
            : base(owner)
        {
        }

        public ConstructionPosition(ModelDataObject owner, string name)
            : base(owner, name)
        {
        }
    }
}
