/*
 * Describes a periodic channel with values that the constructor sets once. Unlike
 * CompressedChannelInfo, this constructor takes the minimum before the maximum, so argument order
 * differs between the two.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// What a periodic channel carries: its kind, its sample period and the range of its samples.
    /// </summary>
    public class PeriodicChannelInfo
    {
        /// <summary>
        /// The spacing between consecutive samples of a PeriodicWavelet; with 40, for example, the
        /// third sample of a wavelet lies 80 ms after its Start.
        /// </summary>
        private uint periodInMilliseconds;
        private PeriodicChannelTypes channelType;
        private long minOfRange;
        private long maxOfRange;

        public PeriodicChannelInfo(uint periodInMilliseconds, PeriodicChannelTypes channelType, long minOfRange, long maxOfRange)
        {
            this.periodInMilliseconds = periodInMilliseconds;
            this.channelType = channelType;
            this.minOfRange = minOfRange;
            this.maxOfRange = maxOfRange;
        }

        public uint PeriodInMilliseconds
        {
            get { return periodInMilliseconds; }
        }

        public PeriodicChannelTypes ChannelType
        {
            get { return channelType; }
        }

        public long MinOfRange
        {
            get { return minOfRange; }
        }

        public long MaxOfRange
        {
            get { return maxOfRange; }
        }
    }
}
