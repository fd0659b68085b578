/*
 * Holds one therapy event that lasts a while. The constructor stores its type, its offset from the
 * session start and its length, and EventType always reports DurationBasedTherapy.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A therapy event that lasts a while; Value may carry a count.
    /// </summary>
    public class DurationBasedTherapyEvent : DeviceEvent
    {
        private DurationBasedTherapyEventType type;

        public DurationBasedTherapyEvent(DurationBasedTherapyEventType type, TimeSpan eventRelativeTime, TimeSpan duration)
            : base(eventRelativeTime)
        {
            this.type = type;
            // Duration is set here rather than by the base constructor. Value stays at its default
            // of zero unless a caller sets it.
            Duration = duration;
        }

        public DurationBasedTherapyEventType Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.DurationBasedTherapy; }
        }
    }
}
