/*
 * Holds the summary statistics of a session and writes them out as XML. SessionSummary creates one
 * list per StatisticType in its constructor, and Add puts each StatisticData into the list that
 * matches its Type. ToXml walks the lists in enum order and writes one child element per
 * statistic, named after its subtype, with the value as its text. HistogramCounterStatistic is one
 * such statistic and reports itself as a Counter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Encore.PTD.DataContainers;
using Encore.Utilities;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Through Type, a subclass tells SessionSummary.Add which list it goes in; FullType gives a
    /// readable label.
    /// </summary>
    [Serializable]
    public abstract class StatisticData
    {
        internal abstract StatisticType Type
        {
            get;
        }

        public abstract string FullType
        {
            get;
        }        
    }

    [Serializable]
    public class HistogramCounterStatistic : StatisticData
    {
        private HistogramCounterTypes counterType;
        private uint statValue;

        internal HistogramCounterStatistic(HistogramCounterTypes counterType, uint incValue)
        {
            this.counterType = counterType;
            this.statValue = incValue;
        }

        internal override StatisticType Type
        {
            get
            {
                return StatisticType.Counter;
            }           
        }

        internal HistogramCounterTypes CounterType
        {
            get { return this.counterType; }
        }

        public uint StatValue
        {
            get { return statValue; }
            set { statValue = value; }
        }

        public override string FullType
        {
            get
            {
                // Joins the fixed Counter category and the counter subtype with a colon, giving
                // text of the form Counter:<subtype name>.
                string type = StatisticType.Counter.ToString() + ":" + this.counterType.ToString();
                return type;
            }
        }

    }

    [Serializable]
    public class SessionSummary : IXmlDebug 
    {
        /// <summary>
        /// Indexed by the integer value of StatisticType; each slot holds the statistics of that
        /// category in the order they were added.
        /// </summary>
        private List<StatisticData>[] sessionStatistics;
        private SessionSummaryTypes summaryType;

        internal SessionSummary(SessionSummaryTypes type)
        {
            this.summaryType = type;    
            // Indexing the array by the cast enum value works only while StatisticType members are
            // numbered 0, 1, 2 and so on without gaps, because the array length is the member
            // count.
            int enumLength = Enum.GetValues(typeof(StatisticType)).Length;

            this.sessionStatistics = new List<StatisticData>[enumLength];

            foreach (StatisticType sType in Enum.GetValues(typeof(StatisticType)))
            {
                sessionStatistics[(int)sType] = new List<StatisticData>();                
            }          
        }
        
        /// <summary>
        /// Returns an enumerator over the live list, so adding to the same category while it is
        /// being walked makes the next MoveNext throw.
        /// </summary>
        internal IEnumerator GetStatisticsEnumerator(StatisticType statisticType)
        {
            return sessionStatistics[(int)statisticType].GetEnumerator();
        }

        internal SessionSummaryTypes SessionSummaryType
        {
            get { return this.summaryType; }
        }

        public bool Add(StatisticData statistic)
        {
            bool result = true;
            // A null statistic throws a NullReferenceException here. Any type other than the three
            // listed is not stored and makes Add return false, and the same object added twice
            // appears twice.
            switch (statistic.Type)
            {
                case StatisticType.Counter:
                    sessionStatistics[(int)StatisticType.Counter].Add(statistic);
                    break;
                case StatisticType.MinMaxAvgPct:
                    sessionStatistics[(int)StatisticType.MinMaxAvgPct].Add(statistic);
                    break;
                case StatisticType.TimeAt:
                    sessionStatistics[(int)StatisticType.TimeAt].Add(statistic);
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        public System.Xml.XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            System.Xml.XmlElement session_summary_node = document.CreateElement("SessionSummary");
            session_summary_node.SetAttribute("Type", this.summaryType.ToString());           
            // Output is grouped by category in enum order, and within each category in insertion
            // order, whatever order Add received them in across categories.
            foreach (StatisticType sType in Enum.GetValues(typeof(StatisticType)))
            {
                IEnumerator enumer = GetStatisticsEnumerator(sType);
                while (enumer.MoveNext())
                {
                    StatisticData data = (StatisticData)enumer.Current;
                    // Only the three classes checked here produce output; any other StatisticData
                    // in the lists is passed over.
                    if (data is CounterStatistic)
                    {
                        CounterStatistic counter = (CounterStatistic)data;
                        // The subtype name becomes the element name, so CreateElement throws if
                        // its ToString is not a valid XML name, as with an undefined enum value
                        // that prints as a number.
                        System.Xml.XmlElement statNode = document.CreateElement(counter.CounterType.ToString());
                        statNode.InnerText = counter.StatValue.ToString();
                        session_summary_node.AppendChild(statNode);
                    }
                    else if (data is MinMaxAvgPctStatistic)
                    {
                        MinMaxAvgPctStatistic mmap = (MinMaxAvgPctStatistic)data;
                        System.Xml.XmlElement statNode = document.CreateElement(mmap.MMAPType.ToString());
                        statNode.InnerText = mmap.StatValue.ToString();
                        session_summary_node.AppendChild(statNode);
                    }
                    else if (data is TimeAtStatistic)
                    {
                        TimeAtStatistic time = (TimeAtStatistic)data;
                        System.Xml.XmlElement statNode = document.CreateElement(time.TimeAtType.ToString());
                        statNode.InnerText = time.StatValue.ToString();
                        session_summary_node.AppendChild(statNode);
                    }                    
                }
            }
            return session_summary_node;
        }
    }
}
