using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Represents a flow related event expressed as a flow rate at a specific time.
    /// </summary>
    [Serializable()]
    public class FlowEvent : DeviceEvent
    {
        #region private members
        private FlowEventType flowEventType;
        /// <summary>
        /// Both leak limits default to 0 and mean something only for UDF events; other flow events
        /// leave them at 0.
        /// </summary>
        private float udfLeakRangeMin; //min value of the leak range used during filtering the UDF data, only valid for UDF events
        private float udfLeakRangeMax; //max value of the leak range used during filtering the UDF data, only valid for UDF events
        #endregion

        /// <summary>
        /// The leak range is not taken here and must be set afterwards through the properties for
        /// UDF events.
        /// </summary>
        internal FlowEvent(FlowEventType eventType, TimeSpan relativeTime, float val)
            : base(relativeTime)
        {
            flowEventType = eventType;
            Value = val;
            udfLeakRangeMax = 0;
            udfLeakRangeMin = 0;
        }


        /// <summary>
        /// This attribute is need only with UDF events. This is max leak value during that event.
        /// This needs to be in PTD because this attribute is only available for certain devices.
        /// </summary>
        public float UDFLeakRangeMax
        {
            get { return udfLeakRangeMax; }
            set { udfLeakRangeMax = value; }
        }

        /// <summary>
        /// This attribute is need only with UDF events. This is min leak value during that event.
        /// This needs to be in PTD because this attribute is only available for certain devices.
        /// </summary>
        public float UDFLeakRangeMin
        {
            get { return udfLeakRangeMin; }
            set { udfLeakRangeMin = value; }
        }

        internal FlowEventType Type
        {
            get { return flowEventType; }
        }


        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.Flow;
            }
        }

        /// <summary>
        /// Same stored float as Value, under a flow-specific name.
        /// </summary>
        public float FlowValue
        {
            get { return Value; }
        }
        internal static FlowEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // No range check: an unknown subtype code is kept as an unnamed enum value.
            FlowEventType type = (FlowEventType)eventSubType;
            FlowEvent retVal = new FlowEvent(type, relativeTime, val);
            return retVal;
        }

        #region ToXml
        public override XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlElement deviceEventNode = document.CreateElement("FlowEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            // duration is optional
            if (Duration != TimeSpan.Zero)
            {
                // Duration is written only when non-zero, so readers must treat a missing
                // attribute as no duration.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = flowEventType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            // The UDF leak range is not part of the XML output even when set.
            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            valueAttribute.Value = Value.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);
            return deviceEventNode;
        }
        #endregion

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            // Fixed type code for flow events; must stay unique among DeviceEvent subclasses.
            get { return (int)DeviceEventCategory.Flow; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            get { return (int)flowEventType; }
        }
    }


}
