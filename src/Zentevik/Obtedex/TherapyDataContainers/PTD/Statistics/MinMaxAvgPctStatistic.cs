/*
 * Holds one float session statistic and its kind, both fixed by the constructor. Type always
 * reports MinMaxAvgPct, which tells a reader holding a StatisticData that it can cast to this
 * class.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// A minimum, maximum, average or percentile of a session.
    /// </summary>
    public class MinMaxAvgPctStatistic : StatisticData
    {
        private MMAPTypes mmapType;
        private float statValue;

        public MinMaxAvgPctStatistic(MMAPTypes mmapType, float statValue)
        {
            this.mmapType = mmapType;
            this.statValue = statValue;
        }

        public MMAPTypes MMAPType
        {
            get { return mmapType; }
        }

        public float StatValue
        {
            get { return statValue; }
        }

        public override StatisticType Type
        {
            get { return StatisticType.MinMaxAvgPct; }
        }
    }
}
