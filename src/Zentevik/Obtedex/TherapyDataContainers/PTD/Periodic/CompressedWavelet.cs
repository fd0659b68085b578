/*
 * Holds one wavelet whose three fields are set once in the constructor and only read afterwards.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// One value held from Start for Duration.
    /// </summary>
    public class CompressedWavelet
    {
        /// <summary>
        /// Start is also the key that CompressedChannel.Add files the wavelet under, so two
        /// wavelets in one channel cannot share a start.
        /// </summary>
        private DateTime start;
        private TimeSpan duration;
        private float value;

        public CompressedWavelet(DateTime start, TimeSpan duration, float value)
        {
            this.start = start;
            this.duration = duration;
            this.value = value;
        }

        public DateTime Start
        {
            get { return start; }
        }

        public TimeSpan Duration
        {
            get { return duration; }
        }

        public float Value
        {
            get { return value; }
        }
    }
}
