/*
 * Holds one logged pressure and where in the patient connection it was logged. The constructor
 * stores the type, offset, pressure and location, and EventType always reports PressurePoint.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A pressure the device logged at a point of the session.
    /// </summary>
    public class PressurePointEvent : DeviceEvent
    {
        private PressurePointEventType type;
        private EventLocationWithinSession locationLogged;

        public PressurePointEvent(PressurePointEventType type, TimeSpan eventRelativeTime, float pressure, EventLocationWithinSession locationLogged)
            : base(eventRelativeTime)
        {
            this.type = type;
            // The pressure goes into the base Value, so Pressure and Value read the same field,
            // and setting Value later also changes what Pressure returns.
            Value = pressure;
            this.locationLogged = locationLogged;
        }

        public PressurePointEventType Type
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

        public EventLocationWithinSession LocationLogged
        {
            get { return locationLogged; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.PressurePoint; }
        }
    }
}
