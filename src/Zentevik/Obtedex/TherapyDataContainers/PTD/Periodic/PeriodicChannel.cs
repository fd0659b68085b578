using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// A periodic waveform channel: its wavelets keyed and ordered by their start.
    /// </summary>
    public class PeriodicChannel : Channel
    {
        private PeriodicChannelInfo channelInfo;
        private SortedDictionary<DateTime, PeriodicWavelet> waveLets;

        public PeriodicChannel(PeriodicChannelInfo channelInfo)
        {
            this.channelInfo = channelInfo;
            waveLets = new SortedDictionary<DateTime, PeriodicWavelet>();
        }

        public PeriodicChannelInfo ChannelInfo
        {
            get { return channelInfo; }
        }

        public IDictionary<DateTime, PeriodicWavelet> WaveLets
        {
            get { return waveLets; }
        }

        /// <summary>
        /// A second wavelet with the same start throws ArgumentException.
        /// </summary>
        public void Add(PeriodicWavelet wavelet)
        {
            waveLets.Add(wavelet.Start, wavelet);
        }
    }
}
