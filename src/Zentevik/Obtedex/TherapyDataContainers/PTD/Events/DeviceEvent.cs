using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// Base of the events a device logs during a session, timed from the session start.
    /// </summary>
    public abstract class DeviceEvent
    {
        protected DeviceEvent(TimeSpan eventRelativeTime)
        {
            EventRelativeTime = eventRelativeTime;
        }

        /// <summary>
        /// The category of the event; each kind of event has its own.
        /// </summary>
        public abstract DeviceEventCategory EventType { get; }

        public TimeSpan EventRelativeTime { get; private set; }

        public TimeSpan Duration { get; set; }

        /// <summary>
        /// The value the event carries; each kind gives it its own meaning.
        /// </summary>
        public float Value { get; set; }
    }
}
