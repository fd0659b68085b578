/*
 * Stores one counter statistic: which counter it is and its unsigned count. The counter type is
 * fixed at construction, while the count stays settable. The category is always Counter, and
 * FullType joins that category with the counter name.
 */
using System;
using Encore.PTD.DataContainers;


namespace Encore.DAL.Serialization.PTDv1
{
    [Serializable()]
    public class CounterStatistic : StatisticData
    {
        CounterTypes counterType;
        uint statValue;

        internal CounterStatistic(CounterTypes counterType, uint incValue)
        {
            this.counterType = counterType;
            statValue = incValue;
        }


        internal override StatisticType Type
        {
            get { return StatisticType.Counter; }
        }


        internal CounterTypes CounterType
        {
            get { return counterType; }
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
				// Concatenation calls ToString on both enums, so a counter type named X gives
				// "Counter:X".
				return StatisticType.Counter + ":" + counterType.ToString();
            }
        }

    }
}
