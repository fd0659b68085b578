namespace Encore.DAL.Serialization.PSTDv1
{
    /// <summary>
    /// Absolute time duration Class.
    /// </summary>
    [System.Serializable]
    public class AbsoluteTimeDuration
    {
        /// <summary>
        /// UTC number of seconds since the epoc that represent a moment in time.
        /// </summary>
        private uint absDateTime;

        /// <summary>
        /// Duration, measured in seconds, for the occurance of the related event.
        /// </summary>
        private uint duration;

        #region Properties

        /// <summary>
        /// Gets or sets the ticks corresponding to Absolute DateTime of AbsoluteTimeDuration class.
        /// </summary>
        public uint AbsoluteDateTime
        {
            // Whole seconds in 32 bits, so the stored moment and duration cannot be negative.
            get { return this.absDateTime; }
            set { this.absDateTime = value; }
        }

        /// <summary>
        /// Gets or sets the duration of AbsoluteTimeDuration class.
        /// </summary>
        public uint Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        #endregion Properties
    }

    /// <summary>
    /// A class that represents a therapy mode over a moment or period of time.
    /// </summary>
    [System.Serializable]
    public class DataModeSourceSpan
    {
        /// <summary>
        /// The data source (typically a device).
        /// </summary>
        private TherapyData.DataContainer.Base.DeviceDataSource deviceDataSource;

        /// <summary>
        /// The therapy mode.
        /// </summary>
        private DataContainers.TherapyModes therapyMode;

        /// <summary>
        /// A date/time that may represent the start of a span, or a span that is for a moment in time.
        /// If this instance represents a span for a moment in time, the start date will equal the end date.
        /// </summary>
        private System.DateTime startDate;

        /// <summary>
        /// A date/time that may represent the end of a span, or a span that is for a moment in time.
        /// If this instance represents a span for a moment in time, the start date will equal the end date.
        /// </summary>
        private System.DateTime endDate;

        /// <summary>
        /// Initializes a new instance of the <see cref="DataModeSourceSpan"/> class.
        /// </summary>
        /// <param name="source">The device data source.</param>
        /// <param name="mode">The therapy mode.</param>
        /// <param name="start">
        /// A date/time that may represent the start of a span, or a span that is for a moment in time.
        /// If this instance represents a span for a moment in time, the start date will equal the end date.
        /// </param>
        /// <param name="end">
        /// A date/time that may represent the end of a span, or a span that is for a moment in time.
        /// If this instance represents a span for a moment in time, the start date will equal the end date.
        /// </param>
        internal DataModeSourceSpan(TherapyData.DataContainer.Base.DeviceDataSource source, DataContainers.TherapyModes mode, System.DateTime start, System.DateTime end)
        {
            this.deviceDataSource = source;
            this.therapyMode = mode;
            this.startDate = start;
            this.endDate = end;
        }

        /// <summary>
        /// Gets the device data source.
        /// </summary>
        internal TherapyData.DataContainer.Base.DeviceDataSource DeviceDataSource
        {
            get
            {
                return this.deviceDataSource;
            }
        }

        /// <summary>
        /// Gets the source category.
        /// </summary>
        internal TherapyData.DataContainer.Base.SourceCategories SourceCategory
        {
            // Worked out from the source on every read, so it always agrees with DeviceDataSource;
            // Invalid when the source is not categorised.
            get
            {
                return TherapyData.DataContainer.Base.DeviceDataFormatType.SourceCategoryType(this.deviceDataSource);
            }
        }

        /// <summary>
        /// Gets the therapy mode.
        /// </summary>
        public DataContainers.TherapyModes TherapyMode
        {
            get
            {
                return this.therapyMode;
            }
        }

        /// <summary>
        /// Gets or sets the starting date and time.
        /// </summary>
        public System.DateTime StartDate
        {
            // The source and mode are fixed at construction, but the dates can be changed later,
            // such as when a span is trimmed or extended.
            get
            {
                return this.startDate;
            }

            set
            {
                this.startDate = value;
            }
        }

        /// <summary>
        /// Gets or sets the end date and time.
        /// </summary>
        public System.DateTime EndDate
        {
            get
            {
                return this.endDate;
            }

            set
            {
                this.endDate = value;
            }
        }
    }

    /// <summary>
    /// A class that represents a t portion (in a day) of a session.
    /// </summary>
    [System.Serializable]
    public class DaySessionInfo
    {
        /// <summary>
        /// Field corresponding to Session Duration in a Day.
        /// </summary>
        private uint sessionConnectDurationInDay;
        /// <summary>
        /// Session total connect duration, given as the constructor's last argument.
        /// </summary>
        private uint totalConnect;

        /// <summary>
        /// Field corresponding to Session Mask Duration in a Day.
        /// </summary>
        private uint sessionDurationInDay;

        /// <summary>
        /// Field corresponding to Therapy Mode Start Time relative to Day Start Time.
        /// </summary>
        private uint dayRelativeStartTime;

        /// <summary>
        /// Field corresponding to Session Info.
        /// </summary>
        private SessionInfo sInfo;

        /// <summary>
        /// Initializes a new instance of the <see cref="DaySessionInfo"/> class.
        /// </summary>
        /// <param name="connectDuration">Session connect Duration.</param>
        /// <param name="dayDuration">Session Duration in a Day.</param>
        /// <param name="sessionInfo">Session Info.</param>
        /// <param name="dayRelativeStart">Therapy Mode Start Time relative to Day Start Time.</param>
        /// <param name="totalConnect">Session total connect duration.</param>
        public DaySessionInfo(uint connectDuration, uint dayDuration, SessionInfo sessionInfo, uint dayRelativeStart, uint totalConnect)
        {
            // Connect duration goes to sessionConnectDurationInDay and dayDuration to
            // sessionDurationInDay; nothing checks either against totalConnect.
            this.sessionConnectDurationInDay = connectDuration;
            this.sessionDurationInDay = dayDuration;
            this.dayRelativeStartTime = dayRelativeStart;
            this.sInfo = sessionInfo;
            this.totalConnect = totalConnect;
        }

        /// <summary>
        /// Gets Session Connect Duration in a Day.
        /// </summary>
        public uint SessionConnectDurationInDay
        {
            get { return this.sessionConnectDurationInDay; }
        }

        /// <summary>
        /// Gets Session Duration in a Day.
        /// </summary>
        public uint SessionDurationInDay
        {
            get { return this.sessionDurationInDay; }
        }

        /// <summary>
        /// Gets Therapy Mode Start Time relative to Day Start Time.
        /// </summary>
        public uint DayRelativeStartTime
        {
            get { return this.dayRelativeStartTime; }
        }

        /// <summary>
        /// Gets Session Information.
        /// </summary>
        public SessionInfo SessionInfo
        {
            get { return this.sInfo; }
        }

        /// <summary>
        /// Gets Session Total connect duration.
        /// </summary>
        public uint TotalConnect
        {
            get { return this.totalConnect; }
        }
    }
}
