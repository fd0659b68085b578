using System.Collections.Generic;
using Zentevik.Obtedex.TherapyDataContainers.Base;
using Zentevik.Obtedex.TherapyDataContainers.PTD.Periodic;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// One whole download from a therapy device: where it came from, its sessions and its waveform
    /// channel sets.
    /// </summary>
    public class PatientTherapyDeviceData
    {
        private SourceCategories dataSourceCategory;
        private DeviceDataSource dataSource;

        /// <summary>
        /// Sessions and ChannelSets start as null; the transport starts as Invalid.
        /// </summary>
        public PatientTherapyDeviceData(SourceCategories dataSourceCategory, DeviceDataSource dataSource)
        {
            this.dataSourceCategory = dataSourceCategory;
            this.dataSource = dataSource;
            SerialNumber = string.Empty;
            ModelNumber = string.Empty;
            TransportSource = TransportTypes.Invalid;
        }

        public int DownloadInteractionID { get; set; }

        public string SerialNumber { get; set; }

        public string ModelNumber { get; set; }

        public bool IsDuplicateData { get; set; }

        public TransportTypes TransportSource { get; set; }

        public DeviceDataSource DataSource
        {
            get { return dataSource; }
        }

        public InteractionTypes InteractionType { get; set; }

        public TherapySessions Sessions { get; set; }

        /// <summary>
        /// The waveform channels of the download, one list per channel set.
        /// </summary>
        public IDictionary<uint, List<Channel>> ChannelSets { get; set; }
    }
}
