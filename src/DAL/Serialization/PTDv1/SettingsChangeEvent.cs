/*
 * Represents a settings change device event: a subtype naming the setting plus its new value, held
 * in the base class's Value and read back through Setting. GetInstance builds one from a raw
 * integer subtype. ToXml writes a SettingsChangeEvent element with Time, optional Duration, Type
 * and Value attributes. The two code properties return the category and subtype as integers. The
 * subtype is fixed after construction because Type has no setter.
 */
using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Represents events that describe changes to device settings.
    /// </summary>
    [Serializable()]
    public class SettingsChangeEvent : DeviceEvent
    {
        #region private members
        private SettingsChangeEventType sceType;
        #endregion

        internal SettingsChangeEvent(SettingsChangeEventType type, TimeSpan relativeTime, float val)
            : base(relativeTime)
        {
            sceType = type;
            // Setting reads this Value back, and ToXml writes it as the Value attribute.
            Value = val;
        }

        internal SettingsChangeEventType Type
        {
            get { return sceType; }
        }

        public float Setting
        {
            get { return Value; }
        }

        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.SettingsChange;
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
            XmlElement deviceEventNode = document.CreateElement("SettingsChangeEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            // Time is the offset as TimeSpan text, e.g. two hours writes "02:00:00".
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            // duration is optional
            if (Duration != TimeSpan.Zero)
            {
                // Written only when nonzero, so a zero duration is treated as absent.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = sceType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            XmlAttribute valueAttribute = document.CreateAttribute("Value");
            // Uses float ToString under the current culture, so 12.5 writes as "12.5" or "12,5"
            // depending on the culture's decimal separator.
            valueAttribute.Value = Setting.ToString();
            deviceEventNode.SetAttributeNode(valueAttribute);

            return deviceEventNode;
        }
        #endregion

        internal static SettingsChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime, float val)
        {
            // The integer is cast without a range check, so an undefined subtype produces an event
            // whose Type attribute is the bare number.
            SettingsChangeEventType type = (SettingsChangeEventType)eventSubType;
            SettingsChangeEvent retVal = new SettingsChangeEvent(type, relativeTime, val);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            get { return (int)DeviceEventCategory.SettingsChange; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            // Mirrors the cast in GetInstance, so GetInstance(EventSubTypeCode, ...) rebuilds the
            // same subtype.
            get { return (int)sceType; }
        }
    }
}
