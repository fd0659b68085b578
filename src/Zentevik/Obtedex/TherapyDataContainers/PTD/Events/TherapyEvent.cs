/*
 * Records one detected respiratory event: the constructor stores its type, its offset from the
 * session start and a value in the base Value. EventType always reports Therapy, and Duration
 * stays zero unless a caller sets it.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A respiratory event the device detected, such as an apnea.
    /// </summary>
    public class TherapyEvent : DeviceEvent
    {
        private TherapyEventType type;

        public TherapyEvent(TherapyEventType type, TimeSpan eventRelativeTime, float value)
            : base(eventRelativeTime)
        {
            this.type = type;
            Value = value;
        }

        public TherapyEventType Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.Therapy; }
        }
    }
}
