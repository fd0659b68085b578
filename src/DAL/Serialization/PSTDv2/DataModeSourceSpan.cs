using Encore.DataContainers;
using Encore.TherapyData.DataContainer.Base;
using System;

namespace Encore.DAL.Serialization.PSTDv2
{
    /// <summary>
    /// Data Source and Span information for PSTDv2
    /// </summary>
    [Serializable]
    public class DataModeSourceSpan
    {
        DeviceDataSource deviceDataSource;
        TherapyModes therapyMode;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="source"></param>
        /// <param name="mode"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        internal DataModeSourceSpan(DeviceDataSource source, TherapyModes mode, DateTime start, DateTime end)
        {
            // Source and mode are fixed once set here; only the start and end dates may change
            // afterward.
            this.deviceDataSource = source;
            this.therapyMode = mode;
            this.StartDate = start;
            this.EndDate = end;
        }


        /// <summary>
        /// Device Source
        /// </summary>
        internal DeviceDataSource DeviceDataSource
        {
            get
            {
                return deviceDataSource;
            }
        }


        /// <summary>
        /// Data Source Category
        /// </summary>
        internal SourceCategories SourceCategory
        {
            get
            {
                // Derived on every read from the stored source, so it never goes stale, but it is
                // not a serialized field of its own.
                return DeviceDataFormatType.SourceCategoryType(deviceDataSource);
            }
        }


        /// <summary>
        /// Therapy Mode
        /// </summary>
        public TherapyModes TherapyMode
        {
            get
            {
                return therapyMode;
            }
        }


        /// <summary>
        /// Start Date Time
        /// </summary>
        public DateTime StartDate
        {
            // Nothing here checks that the start precedes the end; an inverted or empty span is
            // stored as given.
            get;
            set;
        }


        /// <summary>
        /// End Date Time
        /// </summary>
        public DateTime EndDate
        {
            get;
            set;
        }
    }
}
