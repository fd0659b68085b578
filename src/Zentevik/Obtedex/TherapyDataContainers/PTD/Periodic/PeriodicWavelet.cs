using System;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic
{
    /// <summary>
    /// A run of samples taken one period apart from Start on.
    /// </summary>
    public class PeriodicWavelet
    {
        private DateTime start;
        private List<float> periodicData;

        public PeriodicWavelet(DateTime start, List<float> periodicData)
        {
            this.start = start;
            this.periodicData = periodicData;
        }

        public DateTime Start
        {
            get { return start; }
        }

        public List<float> PeriodicData
        {
            get { return periodicData; }
        }
    }
}
