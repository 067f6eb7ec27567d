namespace CastleTypes
{
    /// <summary>
    /// A value of one hero stat (a StatType name).
    /// </summary>
    public class StatValue
    {
        public string stat;
        public float value;
    }
}
