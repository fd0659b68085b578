/*
 * Represents a time-at device event: a subtype plus a number of seconds held in the base class's
 * Value and exposed as a TimeSpan through TimeAt. Each instance marks itself intermediary at
 * construction. GetInstance builds one from a raw integer subtype. ToXml writes a TimeAtEvent
 * element with Time, optional Duration, Type and Value attributes, and the code properties return
 * the category and subtype as integers.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{

    /// <summary>
    /// Packages up a TimeAt event.
    /// </summary>
    [Serializable()]
    public class TimeAtEvent : DeviceEvent 
    {
        #region private members
        private EventTimeAtTypes timeAtType;
        #endregion

        internal TimeAtEvent(EventTimeAtTypes type, TimeSpan relativeTime, float secondsAt)
            : base(relativeTime)
        {
            timeAtType = type;
            Value = secondsAt;
            // Set for every subtype, whereas StateChangeEvent sets the flag only for certain
            // subtypes.
            intermediaryEventState = true;
        }

        internal EventTimeAtTypes Type
        {
            get { return timeAtType; }
        }

        public TimeSpan TimeAt
        {
            // Seconds become a TimeSpan, e.g. a Value of 90.5 gives 00:01:30.5.
            get { return TimeSpan.FromSeconds(Value); }
        }
        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.TimeAt;
            }
        }

        internal static TimeAtEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The integer is cast without a range check, so an undefined subtype produces an event
            // whose Type attribute is the bare number.
            EventTimeAtTypes type = (EventTimeAtTypes)eventSubType;
            TimeAtEvent retVal = new TimeAtEvent(type, relativeTime, val);
            return retVal;
        }

        public override XmlNode ToXml(System.Xml.XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document", "document missing");
            }

            // create the root element
            XmlElement deviceEventNode = document.CreateElement("TimeAtEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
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
            typeAttribute.Value = timeAtType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            // Writes the raw seconds, e.g. "90.5", not the TimeSpan text from TimeAt.
            valueAttribute.Value = Value.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);

            return deviceEventNode;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.TimeAt; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Mirrors the cast in GetInstance, so GetInstance(EventSubTypeCode, ...) rebuilds the
            // same subtype.
            get { return (int)timeAtType; }
        }
    }
}
