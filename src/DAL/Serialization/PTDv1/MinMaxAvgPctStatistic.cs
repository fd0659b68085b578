/*
 * Stores one min/max/average/percent statistic as a type tag and a float value. Only the value can
 * be changed after construction. The category is always MinMaxAvgPct, and FullType joins that
 * category name and the tag's enum name with a colon, e.g. "MinMaxAvgPct:X" for a tag named X.
 */
using System;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up an MinMaxAvgPct statistic
    /// </summary>
    [Serializable()]
    public class MinMaxAvgPctStatistic : StatisticData
    {
        private float statValue;
        private MMAPTypes mmapType;

        internal MinMaxAvgPctStatistic(MMAPTypes mmapType, float incValue)
        {
            this.mmapType = mmapType;
            statValue = incValue;
        }

        internal override StatisticType Type
        {
            get { return StatisticType.MinMaxAvgPct; }
        }

        internal MMAPTypes MMAPType
        {
            get { return mmapType; }
        }

        public float StatValue
        {
            get { return statValue; }
            set { statValue = value; }
        }

        public override string FullType
        {
            get
            {
				return StatisticType.MinMaxAvgPct + ":" + mmapType.ToString();
            }
        }
    }
}
