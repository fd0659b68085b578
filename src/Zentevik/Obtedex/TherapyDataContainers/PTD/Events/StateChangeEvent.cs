using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A change of the device state, such as blower on or off.
    /// </summary>
    public class StateChangeEvent : DeviceEvent
    {
        private StateChangeEventType type;

        public StateChangeEvent(StateChangeEventType type, TimeSpan eventRelativeTime)
            : base(eventRelativeTime)
        {
            this.type = type;
        }

        public StateChangeEventType Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.StateChange; }
        }
    }
}
