/*
 * Represents one pressure reading from a device session as a DeviceEvent. The constructors store
 * the subtype, the reading (kept in the inherited Value), where the event was logged and an
 * optional sequence number, and ToXml writes these out as attributes of a PressurePointEvent
 * element. GetInstance builds an event from a raw integer subtype code. EventTypeCode and
 * EventSubTypeCode give back the integer forms of the category and subtype, so a code pair that is
 * read in can be turned into an event and reported again.
 */
using System;
using Encore.PTD.DataContainers;
using System.Xml;

namespace Encore.DAL.Serialization.PTDv1
{
    [Serializable]
    public class PressurePointEvent : DeviceEvent
    {
        private PressurePointEventType ppeType;

        internal PressurePointEvent(PressurePointEventType type, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged, uint sequenceNumber)
            : base(relativeTime)
        {
            this.ppeType = type;
            // Overwrites the -1 that the base constructor puts in Value, so Pressure returns val.
            this.Value = val;
            LocationLogged = locationLogged;
            SequenceNumber = sequenceNumber;
        }

        /// <summary>
        /// Same as the five-argument constructor, with SequenceNumber set to 0.
        /// </summary>
        internal PressurePointEvent(PressurePointEventType type, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
            : this(type, relativeTime, val, locationLogged, 0)
        { }


        internal PressurePointEventType Type
        {
            get { return this.ppeType; }
            set { this.ppeType = value; }
        }

        public float Pressure
        {
            get { return this.Value; }
        }

        internal override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.PressurePoint; }
        }

        public uint SequenceNumber { get; set; }

        public override XmlNode ToXml(XmlDocument document)
        {
            if (document == null) throw new ArgumentNullException("document", "document missing");
            XmlElement event_node = document.CreateElement("PressurePointEvent");

            XmlAttribute time = document.CreateAttribute("Time");
            time.Value = this.EventRelativeTime.ToString();
            event_node.SetAttributeNode(time);

            // A new event has a Duration of TimeSpan.Zero, so this extra attribute is written only
            // after a non-zero Duration has been set.
            if (this.Duration != TimeSpan.Zero)
            {
                XmlAttribute duration = document.CreateAttribute("Duration_not_zero_ERROR_ERROR_ERROR_ERROR");
                duration.Value = this.Duration.ToString();
                event_node.SetAttributeNode(duration);
            }


            XmlAttribute type = document.CreateAttribute("Type");
            type.Value = ppeType.ToString();
            event_node.SetAttributeNode(type);


            XmlAttribute value = document.CreateAttribute("Value");
            value.Value = this.Pressure.ToString();
            event_node.SetAttributeNode(value);

            XmlAttribute location = document.CreateAttribute("Location");
            location.Value = this.LocationLogged.ToString();
            event_node.SetAttributeNode(location);


            return event_node;
        }

        internal static PressurePointEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val, EventLocationWithinSession locationLogged)
        {
            // The cast does not check the integer, so a code with no matching
            // PressurePointEventType member still gives an event, and ToXml then writes its Type
            // as the bare number.
            return new PressurePointEvent((PressurePointEventType)eventSubType, relativeTime, val, locationLogged);
        }

        #region IDeviceEvent Members

        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.PressurePoint; }
        }

        public override int EventSubTypeCode
        {
            get { return (int)ppeType; }
        }

        #endregion
    }
}
