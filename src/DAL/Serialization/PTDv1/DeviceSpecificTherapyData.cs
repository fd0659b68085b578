using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// packages a specific device's device specific_therapy data into a single class
    /// This is the base class, and does not contain any data, or method that is specific to a device type 
    /// </summary>
    [Serializable]
    public abstract class DeviceSpecificTherapyData
    {
       
        protected DeviceSpecificTherapyData() { }


        /// <summary>
        /// Base implementation only creates the empty root element; subclasses add their own
        /// attributes and children to it.
        /// </summary>
        public virtual XmlNode ToXml(XmlDocument document)
        {
            // A null document is rejected because every element must be created by the document it
            // will belong to.
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // Create the root element
            return document.CreateElement("DeviceSpecificTherapySession");
        }
    }
}
