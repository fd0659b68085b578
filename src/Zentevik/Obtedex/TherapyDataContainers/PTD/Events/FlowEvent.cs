/*
 * Holds one flow event: the constructor stores its type, its offset from the session start and its
 * value. Duration stays zero unless set later, and EventType always reports Flow.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A flow event, such as a change of leak.
    /// </summary>
    public class FlowEvent : DeviceEvent
    {
        private FlowEventType type;

        public FlowEvent(FlowEventType type, TimeSpan eventRelativeTime, float value)
            : base(eventRelativeTime)
        {
            this.type = type;
            Value = value;
        }

        public FlowEventType Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.Flow; }
        }
    }
}
