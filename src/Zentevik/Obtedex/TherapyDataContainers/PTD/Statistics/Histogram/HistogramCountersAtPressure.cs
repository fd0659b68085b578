/*
 * Groups the histogram counters kept at one pressure of one pressure type. Add appends to a
 * private list, and both enumerators hand out that list's enumerator, so counters come back in the
 * order they were added.
 */
using System.Collections;
using System.Collections.Generic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Statistics.Histogram
{
    /// <summary>
    /// The counters of a histogram at one pressure, in the order they were added.
    /// </summary>
    public class HistogramCountersAtPressure : IEnumerable<HistogramCounterStatistic>
    {
        private int pressure;
        private PressureType histogramPressureType;
        private List<HistogramCounterStatistic> counters;

        public HistogramCountersAtPressure(int pressure, PressureType histogramPressureType)
        {
            this.pressure = pressure;
            this.histogramPressureType = histogramPressureType;
            counters = new List<HistogramCounterStatistic>();
        }

        public int Pressure
        {
            get { return pressure; }
        }

        public PressureType HistogramPressureType
        {
            get { return histogramPressureType; }
        }

        public void Add(HistogramCounterStatistic counter)
        {
            // There is no check for duplicates or a null counter, so adding the same counter type
            // twice keeps both entries.
            counters.Add(counter);
        }

        public IEnumerator<HistogramCounterStatistic> GetEnumerator()
        {
            // Adding a counter while this enumerator is in use makes the List enumerator throw
            // InvalidOperationException on its next step.
            return counters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return counters.GetEnumerator();
        }
    }
}
