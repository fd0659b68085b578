/*
 * Groups histogram counter statistics recorded at one pressure value and pressure type. Add
 * appends counters in order. The two lookups scan for a counter type and stop at the first match.
 * Both IEnumerable interfaces enumerate the counters, and ToXml writes one child element per
 * counter. The counter list, pressure and type fields are internal, so other code in the assembly
 * can reach them directly as well as through these members.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages a group of Histogram counters associated with a single pressure.
    /// </summary>
    [Serializable()]
    public class HistogramCountersAtPressure : IXmlDebug, IEnumerable<HistogramCounterStatistic>
    {
        // list of counters, intent is that each counter contains
        // either 0, 1 (or counter type SingleBreathClearAirway or SingleBreathObstructed)
        // or 2 (or counter type CentralApneaBreaths or CentralApneas) or 3 (or counter tpe
        // AllAppeaBreaths) counters and associated counter data

        internal IList<HistogramCounterStatistic> counters;
        internal int pressure;
        internal PressureType pressureType;

        internal HistogramCountersAtPressure(int pressure, PressureType type)
        {
            // Starts with an empty list so Add, the lookups and ToXml work before any counter is
            // added.
            counters =  new List<HistogramCounterStatistic>();
            this.pressure = pressure;
            pressureType = type;
        }

        public void Add(HistogramCounterStatistic counter)
        {
            // No duplicate check: two counters of the same type can both be stored, and the
            // lookups below only ever return the first.
            counters.Add(counter);
        }

        internal PressureType HistogramPressureType
        {
            get { return pressureType; }
            set { pressureType = value; }
        }

        public int Pressure
        {
            get { return pressure; }
        }

        internal int FindInHistogram(HistogramCounterTypes counterType)
        {
            // -1 is returned when no counter of this type is present.
            int histogramValue = -1;
            foreach (HistogramCounterStatistic currentCounter in counters)
            {
                if (currentCounter.CounterType == counterType)
                {
                    histogramValue = (int)currentCounter.StatValue;
                    break;
                }
            }
            return histogramValue;
        }

        internal HistogramCounterStatistic FindCounterInHistogram(HistogramCounterTypes counterType)
        {
            // Stays null when no counter matches, so callers must check the result before using
            // it.
            HistogramCounterStatistic returnedCounter = null;
            foreach (HistogramCounterStatistic currentCounter in counters)
            {
                if (currentCounter.CounterType == counterType)
                {
                    returnedCounter = currentCounter;
                    break;
                }
            }
            return returnedCounter;
        }


        #region IXmlDebug Members

        public virtual XmlNode ToXml(XmlDocument document)
        {
            XmlElement root = document.CreateElement("CountersAtPressure");

            // The root carries pressure type and value as attributes, e.g. a pressure of 10 writes
            // PressureValue="10".
            root.SetAttribute("PressureType", pressureType.ToString());
            root.SetAttribute("PressureValue", pressure.ToString());

            foreach (HistogramCounterStatistic counter in counters)
            {
                string counterName = counter.CounterType.ToString();
                // The element is named after the counter type's enum member. An undefined numeric
                // value has a ToString that is not a valid XML name, so CreateElement would throw
                // XmlException.
                XmlElement child = document.CreateElement(counterName);
                XmlAttribute value = document.CreateAttribute("Value");
                value.Value = counter.StatValue.ToString();
                child.SetAttributeNode(value);

                root.AppendChild(child);
            }

            return root;
        }

        #endregion
        #region IEnumerable<HistogramCounterStatistic> Members

        IEnumerator<HistogramCounterStatistic> IEnumerable<HistogramCounterStatistic>.GetEnumerator()
        {
            // Hands out the list's own enumerator, so calling Add during enumeration makes the
            // next MoveNext throw InvalidOperationException.
            return this.counters.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.counters.GetEnumerator();
        }

        #endregion
    }
}
