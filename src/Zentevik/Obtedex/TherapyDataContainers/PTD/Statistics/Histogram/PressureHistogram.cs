/*
 * Collects a session's per-pressure counter groups as a SessionStatisticData. Add appends to a
 * private list, and enumeration returns the groups in that order, not sorted by pressure.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram
{
    /// <summary>
    /// The counters of a session per pressure, in the order the pressures were added.
    /// </summary>
    public class PressureHistogram : SessionStatisticData, IEnumerable<HistogramCountersAtPressure>
    {
        private DateTime histogramStartTime;
        private List<HistogramCountersAtPressure> countersAtPressures;

        public PressureHistogram(DateTime histogramStartTime)
        {
            this.histogramStartTime = histogramStartTime;
            countersAtPressures = new List<HistogramCountersAtPressure>();
        }

        public DateTime HistogramStartTime
        {
            get { return histogramStartTime; }
        }

        public void Add(HistogramCountersAtPressure countersAtPressure)
        {
            // Nothing merges or rejects a second group with the same Pressure, so a reader may see
            // one pressure more than once.
            countersAtPressures.Add(countersAtPressure);
        }

        public IEnumerator<HistogramCountersAtPressure> GetEnumerator()
        {
            // Adding a group during enumeration makes the List enumerator throw on its next step.
            return countersAtPressures.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return countersAtPressures.GetEnumerator();
        }
    }
}
