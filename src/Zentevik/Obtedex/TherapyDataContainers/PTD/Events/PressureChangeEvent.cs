using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A change of the pressure the device delivers.
    /// </summary>
    public class PressureChangeEvent : DeviceEvent
    {
        private PressureChangeEventType type;

        public PressureChangeEvent(PressureChangeEventType type, TimeSpan eventRelativeTime, float pressure)
            : base(eventRelativeTime)
        {
            this.type = type;
            Value = pressure;
        }

        public PressureChangeEventType Type
        {
            get { return type; }
        }

        /// <summary>
        /// The same value as Value.
        /// </summary>
        public float Pressure
        {
            get { return Value; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.PressureChange; }
        }
    }
}
