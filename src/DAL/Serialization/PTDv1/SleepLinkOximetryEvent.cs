/*
 * Represents an oximetry device event carrying a subtype and a float reading kept in its own field
 * rather than in the base class's Value. GetInstance builds one from a raw integer subtype and
 * returns it typed as the base DeviceEvent. ToXml writes a SleepLinkOximetryEvent element with
 * Time, optional Duration and Type attributes. The reading is not written to XML and is reachable
 * only through EventValue.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up a SleepLink oximetry event.
    /// </summary>
    [Serializable()]
    public class SleepLinkOximetryEvent : DeviceEvent
    {
        #region private members
        private SleepLinkOximetryEventTypes sleepLinkOximetryEventType;
        private float eventValue;
        #endregion

        /// <summary>
        /// Creates SleepLink oximetry event.
        /// </summary>
        internal SleepLinkOximetryEvent(SleepLinkOximetryEventTypes sleepLinkOximetryEventType, TimeSpan relativeTime, float eventValue)
            : base(relativeTime)
        {
            this.sleepLinkOximetryEventType = sleepLinkOximetryEventType;
            // Kept in a separate field, so base class members that read Value do not see this
            // reading.
            this.eventValue = eventValue;
        }
        internal SleepLinkOximetryEventTypes Type
        {
            get { return sleepLinkOximetryEventType; }
        }

        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.SleepLinkOximetry;
            }
        }

        public float EventValue
        {
            get { return eventValue; }
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlElement deviceEventNode = document.CreateElement("SleepLinkOximetryEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            // Time is the offset as TimeSpan text, e.g. 45 minutes writes "00:45:00".
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            //  optional
            if (Duration != TimeSpan.Zero)
            {
                // Written only for a nonzero duration, so a zero duration leaves the attribute
                // out.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = Type.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            return deviceEventNode;
        }

        /// <summary>
        /// The return type is DeviceEvent, so callers needing EventValue must cast the result to
        /// SleepLinkOximetryEvent.
        /// </summary>
        internal static DeviceEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The integer is cast without a range check, so an undefined subtype produces an event
            // whose Type attribute is the bare number.
            SleepLinkOximetryEventTypes type = (SleepLinkOximetryEventTypes)eventSubType;
            SleepLinkOximetryEvent retVal = new SleepLinkOximetryEvent(type, relativeTime, val);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.SleepLinkOximetry; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Mirrors the cast in GetInstance, so GetInstance(EventSubTypeCode, ...) rebuilds the
            // same subtype.
            get { return (int)sleepLinkOximetryEventType; }
        }
    }
}
