using ModelData.BasicTypes;

namespace ModelData.BasicTypes.Base
{
    /// <summary>
    /// A model object known by its Id, the number the server gives it; keepers and sets hold
    /// these.
    /// </summary>
    public class ModelDataItem : ModelDataObject
    {
        public long Id;

        public ModelDataItem()
        {
        }

        public ModelDataItem(ModelDataObject owner)
            : base(owner)
        {
        }
    }
}
