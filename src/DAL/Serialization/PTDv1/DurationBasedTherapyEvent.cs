/*
 * Represents a duration-based therapy device event: a subtype plus either a duration or a count,
 * the count being held in the base class's Value. GetInstance turns a raw integer subtype into an
 * instance. ToXml writes it as a TherapyEvent element with Time, optional Duration, Type and Value
 * attributes. EventTypeCode and EventSubTypeCode return the category and subtype as integers, the
 * reverse of the casts GetInstance performs.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up a duration based therapy event.
    /// </summary>
    [Serializable()]
    public class DurationBasedTherapyEvent : DeviceEvent
    {
        private DurationBasedTherapyEventType eventType;

        /// <summary>
        /// Creates DurationBasedTherapyEvent expressed as TimeSpan.
        /// </summary>
        internal DurationBasedTherapyEvent(DurationBasedTherapyEventType eventType, TimeSpan relativeTime, TimeSpan duration)
            : base(relativeTime)
        {
            this.eventType = eventType;
            // This constructor sets only Duration, so Value keeps whatever the base constructor
            // gave it.
            Duration = duration;
        }

        /// <summary>
        /// Creates DurationBasedTherapyEvent expressed as integer count.
        /// </summary>
        internal DurationBasedTherapyEvent(DurationBasedTherapyEventType eventType, TimeSpan relativeTime, float count)
            : base(relativeTime)
        {
            this.eventType = eventType;
            // Duration is not set here and stays at whatever the base constructor gave it, which
            // decides whether ToXml writes the Duration attribute.
            Value = count;
        }

        internal DurationBasedTherapyEventType Type
        {
            get { return eventType; }
        }

        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.DurationBasedTherapy;
            }
        }

        public uint TherapyEventOccurances
        {
            // Casting the float Value to uint drops the fraction, e.g. 2.7 gives 2.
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
            // Time is the event offset as TimeSpan text, e.g. one hour five minutes writes
            // "01:05:00".
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            //  optional
            if (Duration != TimeSpan.Zero)
            {
                // Duration is written only when nonzero, so a zero duration and an unset one look
                // the same in the XML.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = eventType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            // Uses float ToString under the current culture, so the decimal separator can differ
            // between machines.
            valueAttribute.Value = Value.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);

            return deviceEventNode;
        }

        /// <summary>
        /// The integer is cast without a range check, so an undefined subtype still yields an event
        /// whose Type attribute is the bare number.
        /// </summary>
        internal static DurationBasedTherapyEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            DurationBasedTherapyEventType type = (DurationBasedTherapyEventType)eventSubType;
            DurationBasedTherapyEvent retVal = new DurationBasedTherapyEvent(type, relativeTime, val);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.DurationBasedTherapy; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Returns the same integer GetInstance cast from, so GetInstance(EventSubTypeCode,
            // ...) rebuilds the same subtype.
            get { return (int)eventType; }
        }
    }
}
