/*
 * Represents a pressure change device event: a subtype plus the new pressure, held in the base
 * class's Value and read back through Pressure. GetInstance builds one from a raw integer subtype.
 * ToXml writes a PressureChangeEvent element with Time, optional Duration, Type and Value
 * attributes. The two code properties return the category and subtype as integers. The subtype can
 * also be changed after construction through the internal Type setter, and EventSubTypeCode and
 * ToXml then reflect the new one.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up "pressure change" events.
    /// </summary>
    [Serializable()]
    public class PressureChangeEvent : DeviceEvent
    {
        #region private members
        private PressureChangeEventType pceType;
        #endregion

        internal PressureChangeEvent(PressureChangeEventType type, TimeSpan relativeTime, float val)
            : base(relativeTime)
        {
            pceType = type;
            // Pressure reads this same Value, so it is what the Value attribute in ToXml shows.
            Value = val;
        }

        internal PressureChangeEventType Type
        {
            get { return pceType; }
            set { pceType = value; }
        }

        public float Pressure
        {
            get { return Value; }
        }

        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.PressureChange;
            }
        }

        #region ToXml
        public override XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlElement deviceEventNode = document.CreateElement("PressureChangeEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            // Time is the offset as TimeSpan text, e.g. 90 seconds writes "00:01:30".
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            // duration is optional
            if (Duration != TimeSpan.Zero)
            {
                // Written only for a nonzero duration, so a zero duration leaves the attribute
                // out.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = pceType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            // Uses float ToString under the current culture, so the decimal separator can differ
            // between machines.
            valueAttribute.Value = Pressure.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);

            return deviceEventNode;
        }
        #endregion

        internal static PressureChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The integer is cast without a range check, so an undefined subtype produces an event
            // whose Type attribute is the bare number.
            PressureChangeEventType type = (PressureChangeEventType)eventSubType;
            PressureChangeEvent retVal = new PressureChangeEvent(type, relativeTime, val);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.PressureChange; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Mirrors the cast in GetInstance, so GetInstance(EventSubTypeCode, ...) rebuilds the
            // same subtype.
            get { return (int)pceType; }
        }
    }
}
