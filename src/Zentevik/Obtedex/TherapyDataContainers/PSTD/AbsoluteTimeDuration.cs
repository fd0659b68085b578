using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// A span of use that starts at an absolute date and time.
    /// </summary>
    [Serializable]
    public class AbsoluteTimeDuration
    {
        public AbsoluteTimeDuration()
        {
        }

        public DateTime AbsoluteDateTime { get; set; }

        public TimeSpan Duration { get; set; }
    }
}
