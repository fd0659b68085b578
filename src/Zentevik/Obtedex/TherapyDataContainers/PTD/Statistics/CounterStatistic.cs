/*
 * Holds one session counter as a type and an unsigned count, both fixed by the constructor. Type
 * always reports Counter, so a reader holding a StatisticData can branch on it before casting.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// A count of a session, such as the number of apneas.
    /// </summary>
    public class CounterStatistic : StatisticData
    {
        private CounterTypes counterType;
        private uint statValue;

        public CounterStatistic(CounterTypes counterType, uint statValue)
        {
            this.counterType = counterType;
            this.statValue = statValue;
        }

        public CounterTypes CounterType
        {
            get { return counterType; }
        }

        public uint StatValue
        {
            get { return statValue; }
        }

        public override StatisticType Type
        {
            get { return StatisticType.Counter; }
        }
    }
}
