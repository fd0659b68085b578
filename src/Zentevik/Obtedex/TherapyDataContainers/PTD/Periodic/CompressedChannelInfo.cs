namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// What a compressed channel carries: its kind and the range of its values. Note that the
    /// constructor takes the maximum before the minimum.
    /// </summary>
    public class CompressedChannelInfo
    {
        private PeriodicChannelTypes channelType;
        private long maxOfRange;
        private long minOfRange;

        public CompressedChannelInfo(PeriodicChannelTypes channelType, long maxOfRange, long minOfRange)
        {
            this.channelType = channelType;
            this.maxOfRange = maxOfRange;
            this.minOfRange = minOfRange;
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
