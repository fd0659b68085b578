/*
 * Records one oximetry reading: the constructor stores the reading kind, its offset from the
 * session start and the value in the base Value. EventType always reports SleepLinkOximetry, which
 * sets it apart from the other DeviceEvent kinds.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A reading of an oximeter attached through SleepLink.
    /// </summary>
    public class SleepLinkOximetryEvent : DeviceEvent
    {
        private SleepLinkOximetryEventTypes type;

        public SleepLinkOximetryEvent(SleepLinkOximetryEventTypes type, TimeSpan eventRelativeTime, float value)
            : base(eventRelativeTime)
        {
            this.type = type;
            Value = value;
        }

        public SleepLinkOximetryEventTypes Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.SleepLinkOximetry; }
        }
    }
}
