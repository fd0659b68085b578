using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// A compressed waveform channel: its wavelets keyed and ordered by their start.
    /// </summary>
    public class CompressedChannel : Channel
    {
        private CompressedChannelInfo channelInfo;
        private SortedDictionary<DateTime, CompressedWavelet> waveLets;

        public CompressedChannel(CompressedChannelInfo channelInfo)
        {
            this.channelInfo = channelInfo;
            waveLets = new SortedDictionary<DateTime, CompressedWavelet>();
        }

        public CompressedChannelInfo ChannelInfo
        {
            get { return channelInfo; }
        }

        public IDictionary<DateTime, CompressedWavelet> WaveLets
        {
            get { return waveLets; }
        }

        /// <summary>
        /// A second wavelet with the same start throws ArgumentException.
        /// </summary>
        public void Add(CompressedWavelet wavelet)
        {
            waveLets.Add(wavelet.Start, wavelet);
        }
    }
}
