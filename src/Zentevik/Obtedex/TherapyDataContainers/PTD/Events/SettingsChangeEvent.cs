/*
 * Records one setting change: the constructor stores which setting changed, its offset from the
 * session start and the new value in the base Value. EventType always reports SettingsChange, and
 * Duration stays zero unless set.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD.Events
{
    /// <summary>
    /// A change of a device setting, with the new value.
    /// </summary>
    public class SettingsChangeEvent : DeviceEvent
    {
        private SettingsChangeEventType type;

        public SettingsChangeEvent(SettingsChangeEventType type, TimeSpan eventRelativeTime, float value)
            : base(eventRelativeTime)
        {
            this.type = type;
            Value = value;
        }

        public SettingsChangeEventType Type
        {
            get { return type; }
        }

        public override DeviceEventCategory EventType
        {
            get { return DeviceEventCategory.SettingsChange; }
        }
    }
}
