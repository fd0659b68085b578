/*
 * Represents a therapy device event: a subtype plus an occurrence count held in the base class's
 * Value. One constructor assumes a single occurrence and the other takes an explicit count;
 * GetInstance uses the second. ToXml writes a TherapyEvent element with Time, optional Duration,
 * Type and Value attributes. The code properties return the category and subtype as integers.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up a therapy event.
    /// </summary>
    [Serializable()]
    public class TherapyEvent : DeviceEvent
    {
        #region private members
        private TherapyEventType therapyEventType;
        #endregion

        internal TherapyEvent(TherapyEventType therapyEventType, TimeSpan relativeTime)
            : base(relativeTime)
        {
            this.therapyEventType = therapyEventType;
            // With no explicit count, the event counts as one occurrence, so
            // TherapyEventOccurances returns 1.
            Value = 1;
        }
        internal TherapyEvent(TherapyEventType therapyEventType, TimeSpan relativeTime, float count)
            : base(relativeTime)
        {
            this.therapyEventType = therapyEventType;
            Value = count;
        }
        internal TherapyEventType Type
        {
            get { return therapyEventType; }
        }
        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.Therapy;
            }
        }

        public uint TherapyEventOccurances
        {
            // The cast drops the fraction, e.g. a Value of 3.9 gives 3.
            get { return (uint)Value; }
        }

        public override XmlNode ToXml(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlElement deviceEventNode = document.CreateElement("TherapyEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            // Time is the offset as TimeSpan text, e.g. 30 minutes writes "00:30:00".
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
            // DurationBasedTherapyEvent also writes a TherapyEvent element, so the Type attribute
            // is what tells the two apart in the XML.
            typeAttribute.Value = therapyEventType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            valueAttribute.Value = Value.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);

            return deviceEventNode;
        }

        internal static TherapyEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            TherapyEventType type = (TherapyEventType)eventSubType;
            // Always uses the count constructor, so the caller's val sets the count, even when it
            // is 1.
            TherapyEvent retVal = new TherapyEvent(type, relativeTime, val);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.Therapy; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Mirrors the cast in GetInstance, so GetInstance(EventSubTypeCode, ...) rebuilds the
            // same subtype.
            get { return (int)therapyEventType; }
        }
    }
}
