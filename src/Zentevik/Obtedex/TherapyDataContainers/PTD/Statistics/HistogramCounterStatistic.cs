/*
 * One histogram count, fixed by the constructor: the kind of counter and its unsigned value.
 * Unlike CounterStatistic, it does not derive from StatisticData and has no Type property.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics
{
    /// <summary>
    /// A count kept at one pressure of a pressure histogram.
    /// </summary>
    public class HistogramCounterStatistic
    {
        private HistogramCounterTypes counterType;
        private uint statValue;

        public HistogramCounterStatistic(HistogramCounterTypes counterType, uint statValue)
        {
            this.counterType = counterType;
            this.statValue = statValue;
        }

        public HistogramCounterTypes CounterType
        {
            get { return counterType; }
        }

        public uint StatValue
        {
            get { return statValue; }
        }
    }
}
