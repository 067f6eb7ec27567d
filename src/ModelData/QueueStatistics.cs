using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// Who waits in the matchmaking queue, by side: alone, in groups of two to five, and all; the
    /// server counts it for its testers' debug panel.
    /// </summary>
    public class QueueStatistics : ModelDataObject
    {
        public int DoctOne;
        public int DoctTwo;
        public int DoctThree;
        public int DoctFour;
        public int DoctFive;
        public int DoctTotal;
        public int AdorniaOne;
        public int AdorniaTwo;
        public int AdorniaThree;
        public int AdorniaFour;
        public int AdorniaFive;
        public int AdorniaTotal;
    }
}
