using System;

using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// The StatisticData class represents a summary statistic at its highest base level. Some
    /// "simple" derived classes exist that only contain one bit of information that
    /// adds some nice detail without more bloat. Those sub classes are: CounterStatistic, MinMaxAvgPctStatistic,
    /// and TimeAtStatistic. These classes represent a typed version of statistic that can be derived
    /// from the PTD/PSTD data streams. Their core goal is to provide a clean API for
    /// interacting with the various stats on a device level instead exposing an API that requires
    /// prior knowledge of the device that a data operation applies to.
    /// 
    /// A TimeAtStatistic is a derived class containing the time recorded during therapy that
    /// (one of possible multiples in future releases) event type(s) occurred during a given session.
    /// </summary>
    [Serializable]
    public class TimeAtStatistic : StatisticData
    {
        TimeSpan statValue;
        TimeAtTypes timeAtType;

        /// <summary>
        /// Only code in this assembly can create an instance; the TimeSpan is stored as given, with
        /// no range check.
        /// </summary>
        internal TimeAtStatistic(TimeAtTypes timeAtType, TimeSpan Value)
        {
            this.timeAtType = timeAtType;
            this.statValue = Value;
        }

        /// <summary>
        /// Gets the statistic type
        /// </summary>
        internal override StatisticType Type
        {
            // This is a fixed value, so a TimeAtStatistic always reports TimeAt, whatever its
            // TimeAtType is.
            get { return StatisticType.TimeAt; }
        }

        /// <summary>
        /// Gets the gets the time type.
        /// </summary>
        internal TimeAtTypes TimeAtType
        {
            get { return timeAtType; }
        }

        /// <summary>
        /// Gets the Value of this Statistic instance.
        /// </summary>
        public TimeSpan StatValue
        {
            get { return statValue; }
            // Only the value can be changed after construction; the TimeAt type stays fixed.
            set { statValue = value; }
        }

        /// <summary>
        /// Gets a concatenation of the Statistic class type, the time at type.
        /// </summary>
        public override string FullType
        {
            get
            {
                // Example: a timeAtType of X yields "TimeAt:X", so renaming an enum member changes
                // this string.
                String fullType = StatisticType.TimeAt.ToString() + ":" + this.timeAtType.ToString();
                return fullType;
            }
        }
    }
}
