using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// A series of values taken every Period, starting at a time relative to the session start.
    /// </summary>
    [Serializable]
    public class RelativeTimePeriodicData
    {
        public RelativeTimePeriodicData(TimeSpan relativeTime, uint period, List<int> periodicData)
        {
            RelativeTime = relativeTime;
            Period = period;
            PeriodicData = periodicData;
        }

        public TimeSpan RelativeTime { get; private set; }

        public uint Period { get; private set; }

        public List<int> PeriodicData { get; private set; }
    }
}
