using Encore.TherapyData.DataContainer.Base;


namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Implementations expose both the category and the device source; TransportSource is
    /// read-only.
    /// </summary>
    interface IDataSource
    {
        /// <summary>
        /// Gets or sets the data source category (type of DAF instance).
        /// </summary>
        SourceCategories DataSourceCategory { get; set; }

        /// <summary>
        /// Gets or sets the device data source instance (aggregates device id and transport
        /// meta-data).
        /// </summary>
        DeviceDataSource DataSource { get; set; }

        /// <summary>
        /// Gets the transport source typoe used in the download of the data.
        /// </summary>
        TransportTypes TransportSource { get; }

        /// <summary>
        /// Provides a flag indicating if this data source is versionable via the dataSourceDeviceTable.
        /// </summary>
        bool IsSourceAble();
    }
}
