/*
 * Collects the device identity, data source details, therapy sessions and periodic channels of one
 * therapy data download into a single serializable object. The parameterless constructor leaves
 * sessions and channels null and the interaction ID at -1, so callers fill the object through its
 * properties before use. ToXml creates only an empty root element and writes none of the held
 * data.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using Encore;
using Encore.DataContainers;
using Encore.TherapyData.DataContainer.Base;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// packages up a complete therapy data transaction.  
    /// </summary>
    [Serializable()]
    public class PatientTherapyDeviceDataV1 : IXmlDebug
    {
        public PatientTherapyDeviceDataV1()
        {
            serialNumber = string.Empty;
            modelNumber = string.Empty;
            isDuplicateData = false;
            // Sessions and channels stay null until assigned, so readers must check them before
            // use.
            sessions = null;
            channels = null;
        }

        public int DownloadInteractionID
        {
            get { return insertedTherapySessionsInteractionID; }
            set { insertedTherapySessionsInteractionID = value; }
        }

        public bool IsDuplicateData
        {
            get { return isDuplicateData; }
            set { isDuplicateData = value; }
        }

        internal DeviceDataSource DataSource
        {
            get
            {
                return ddSource;
            }
            set
            {
                ddSource = value;
            }
        }

        internal InteractionTypes InteractionType
        {
            get { return interactionType; }
            set { interactionType = value; }
        }

        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        public string ModelNumber
        {
            get { return modelNumber; }
            // Leading zeros are stripped on set, e.g. "00123" becomes "123". A null value throws
            // NullReferenceException at TrimStart.
            set { modelNumber = value.TrimStart('0'); }
        }

        public TherapySessions Sessions
        {
            get { return sessions; }
            set { sessions = value; }
        }

        public IDictionary<uint, Channels> PeriodicChannels
        {
            get { return channels; }
            set { channels = value; }
        }

        #region IXmlDebug Members
        public virtual XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // set up the document
            XmlElement root = document.CreateElement("PatientTherapyDeviceDataV1");

            return root;
        }
        #endregion


        string serialNumber;
        string modelNumber;
        bool isDuplicateData;

        /// <summary>
        /// Data source and transport type start as Invalid and keep that value until assigned.
        /// </summary>
        DeviceDataSource ddSource = DeviceDataSource.Invalid;
        InteractionTypes interactionType;

        TransportTypes dataTransportType = TransportTypes.Invalid;
        TherapySessions sessions;

        IDictionary<uint, Channels> channels;

        internal TransportTypes TransportSource
        {
            get
            {
                return dataTransportType;
            }
            set
            {
                dataTransportType = value;
            }
        }

        /// <summary>
        /// Stays -1 until a value is assigned through DownloadInteractionID.
        /// </summary>
        private int insertedTherapySessionsInteractionID = -1;
    }
}
