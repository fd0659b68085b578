using System;

using Encore.TherapyData.DataContainer.Base;


namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Every data format can also write itself to XML for tracing.
    /// </summary>
    interface IDeviceDataFormat : Encore.DAL.Serialization.IXmlDebug
    {
        /// <summary>
        /// Gets the type of data format used to store device data.
        /// </summary>
        FormatTypes Type { get; }

    }
}
