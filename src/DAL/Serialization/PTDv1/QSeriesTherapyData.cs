/*
 * Holds device-specific therapy session values for one device family as simple properties and
 * writes them to XML. ToXml starts from the base class's DeviceSpecificTherapySession element and
 * adds a Type attribute to it. It then appends one child element per property, in a fixed order,
 * each carrying its value in a Value attribute.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// packages a specific device's device specific_therapy data into a single class
    /// </summary>
    [Serializable]
    public class QSeriesTherapyData : DeviceSpecificTherapyData, IXmlDebug
    {
        public QSeriesTherapyData()
        {
        }

        public bool FlowSensorErrorAtSessionStart { get; set; }
        public int NumberOfRampActivations { get; set; }
        public bool DeviceDifferentiatesObstructedAndClearAirwayApneas { get; set; }
        public bool DeviceDetectsRERAs { get; set; }
       
        internal PressurePointLoggingMechanismType PressurePointLoggingMechanism { get; set; }

        public override XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlNode root = base.ToXml(document);
            ((XmlElement)root).SetAttribute("Type", "QSeriesSpecificTherapyData");

            // Booleans write as "True" or "False" through bool.ToString.
            XmlElement node = document.CreateElement("FlowSensorErrorAtSessionStart");
            node.SetAttribute("Value", FlowSensorErrorAtSessionStart.ToString());
            root.AppendChild(node);
            
            // An auto-property that was never set reads as 0, so a zero here is written the same
            // way whether or not it was assigned.
            node = document.CreateElement("NumberOfRampActivations");
            node.SetAttribute("Value", NumberOfRampActivations.ToString());
            root.AppendChild(node);
            
            node = document.CreateElement("DeviceDifferentiatesObstructedAndClearAirwayApneas");
            node.SetAttribute("Value", DeviceDifferentiatesObstructedAndClearAirwayApneas.ToString());
            root.AppendChild(node);

            node = document.CreateElement("DeviceDetectsRERAs");
            node.SetAttribute("Value", DeviceDetectsRERAs.ToString());
            root.AppendChild(node);

            node = document.CreateElement("PressurePointLoggingMechanism");
            // The logging mechanism writes as its enum member name, or as a bare number for an
            // undefined value.
            node.SetAttribute("Value", PressurePointLoggingMechanism.ToString());
            root.AppendChild(node);

            return root;
        }
    }
}
