using System;
using System.Xml;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Packages up a state change event.
    /// </summary>
    [Serializable()]
    public class StateChangeEvent : DeviceEvent
    {
        #region private members
        private StateChangeEventType scType;
        #endregion


        /// <summary>
        /// State changes carry no value; only the type and time are stored.
        /// </summary>
        internal StateChangeEvent(StateChangeEventType type, TimeSpan relativeTime)
            : base(relativeTime)
        {
            scType = type;

            // set the bool for this instance.
            if (IsIntermediary(scType))
            {
                intermediaryEventState = true;
            }
        }

        internal StateChangeEventType Type
        {
            get { return scType; }
            set
            {
                // set type
                scType = value;

                // set the bool for this instance.
                if (IsIntermediary(scType))
                {
                    intermediaryEventState = true;
                }
                else
                {
                    intermediaryEventState = false;
                }
            }
        }
        internal override DeviceEventCategory EventType
        {
            get
            {
                return DeviceEventCategory.StateChange;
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
            XmlElement deviceEventNode = document.CreateElement("StateChangeEvent");

            // add attributes
            XmlAttribute timeAttribute = document.CreateAttribute("Time");
            timeAttribute.Value = EventRelativeTime.ToString();
            deviceEventNode.SetAttributeNode(timeAttribute);

            // duration is optional
            if (Duration != TimeSpan.Zero)
            {
                // Written only for a non-zero duration.
                XmlAttribute durationAttribute = document.CreateAttribute("Duration");
                durationAttribute.Value = Duration.ToString();
                deviceEventNode.SetAttributeNode(durationAttribute);
            }

            // No Value attribute is written, since state changes have no value.
            XmlAttribute typeAttribute = document.CreateAttribute("Type");
            typeAttribute.Value = scType.ToString();
            deviceEventNode.SetAttributeNode(typeAttribute);

            return deviceEventNode;
        }
        #endregion

        /// <summary>
        /// Determines whether or not the intermediary flag should get set during 
        /// the creation of a state change event type.
        /// </summary>
        /// <param name="stcevType"></param>
        /// <returns></returns>
        private static bool IsIntermediary(StateChangeEventType stcevType)
        {
            // These five types are the ones marked intermediary; any other type leaves the flag at
            // its base default.
            if (stcevType == StateChangeEventType.BlowerOn ||
                stcevType == StateChangeEventType.BlowerOff ||
                stcevType == StateChangeEventType.Reconnect ||
                stcevType == StateChangeEventType.Disconnect ||
                stcevType == StateChangeEventType.RampComplete)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// No value parameter, unlike the other factories, because state changes carry none.
        /// </summary>
        internal static StateChangeEvent GetInstance(int eventSubType, TimeSpan relativeTime)
        {
            StateChangeEventType type = (StateChangeEventType)eventSubType;
            StateChangeEvent retVal = new StateChangeEvent(type, relativeTime);
            return retVal;
        }

        /// <summary>
        /// Event Type code for this event.
        /// </summary>
        public override int EventTypeCode
        {
            // Fixed type code for state change events; must stay unique among DeviceEvent
            // subclasses.
            get { return (int)DeviceEventCategory.StateChange; }
        }
 /// <summary>
        /// Event Subtype code for this event.
        /// </summary>
        public override int EventSubTypeCode
        {
            get { return (int)scType; }
        }
    }
}
