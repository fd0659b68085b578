using System;
using Encore.PTD.DataContainers;
using System.Xml;

namespace Encore.DAL.Serialization.PTDv1
{
    /// <summary>
    /// Base for all timed device events; ordering by relative time through CompareTo lets a list of
    /// mixed events be sorted into playback order.
    /// </summary>
    [Serializable]
    public abstract class DeviceEvent : IXmlDebug, IComparable
    {

        /// <summary>
        /// Backs Value; subclasses give it their own meaning, such as pressure.
        /// </summary>
        private float storedValue;
        /// <summary>
        /// stores where the event was logged at optimally in the device.
        /// </summary>
        internal EventLocationWithinSession locationLogged = EventLocationWithinSession.Unknown;

        /// <summary>
        /// stores the relative time of the event
        /// </summary>
        private TimeSpan relativeTime;

        private TimeSpan duration;

        /// <summary>
        /// Intermediary storage for more than 1 event to to come from 1 event
        /// </summary>
        internal bool intermediaryEventState = false;


        protected DeviceEvent(TimeSpan relativeTime)
        {
            // Value starts at -1 until a subclass sets it, so a reading of -1 means no value was
            // stored.
            storedValue = -1;
            this.relativeTime = relativeTime;
        }

        internal abstract DeviceEventCategory EventType { get; }
        public abstract int EventTypeCode { get; }
        public abstract int EventSubTypeCode { get; }

        public abstract XmlNode ToXml(XmlDocument document);

        public TimeSpan EventRelativeTime
        {
            get { return this.relativeTime; }
            set { this.relativeTime = value; }
        }

        internal EventLocationWithinSession LocationLogged
        {
            get { return locationLogged; }
            set { locationLogged = value; }
        }

        public TimeSpan Duration
        {

            get { return this.duration; }
            set { this.duration = value;}
        }
        
        public float Value
        {
            get { return this.storedValue; }
            set { this.storedValue = value; }
        }

        #region -- Helper Methods --

        /// <summary>
        /// The raw offset is in whole seconds and is added to the previous event's time, so
        /// relative times build up along the chain; for example 00:01:00 plus 30 gives 00:01:30.
        /// </summary>
        public static TimeSpan CalcRelativeTime(TimeSpan prevRelTime, int relEvTime)
        {
            return prevRelTime.Add(TimeSpan.FromSeconds((double)relEvTime));
        }
        /// <summary>
        /// This overload matches the int version but takes an unsigned offset, so it never moves
        /// the time backwards.
        /// </summary>
        public static TimeSpan CalcRelativeTime(TimeSpan prevRelTime, uint relEvTime)
        {
            return prevRelTime.Add(TimeSpan.FromSeconds((double)relEvTime));
        }

        /// <summary>
        /// Returns the TimeSpan difference between a session start time and an event's *actual* start time.
        /// </summary>
        /// <param name="sessionStartTime">The session's start time, in local time, as is stored in the PTD.</param>
        /// <param name="eventStartTime">The event's actual start time, in local time, as is stored in the PTD.</param>
        /// <returns>A TimeSpan that represents the time expired between the two times specified as
        /// arguments to this function.</returns>
        public static TimeSpan CalcRelativeTime(System.DateTime sessionStartTime, System.DateTime eventStartTime)
        {
            // Both times are local device times, so the difference is the event's offset from the
            // session start; it is negative if the event is stamped before the session began.
            return eventStartTime - sessionStartTime;
        }
        /// <summary>
        /// compares both events to figure out which one is going to be the one that might have happened first
        /// </summary>
        public int CompareTo(Object obj)
        {
            // The argument must be a DeviceEvent; any other type makes this cast throw
            // InvalidCastException.
            DeviceEvent temp = (DeviceEvent)obj;
            int returnValue = this.EventRelativeTime.CompareTo(temp.EventRelativeTime);

            if (returnValue == 0)
            {
                // Events at the same relative time are tie-broken so a blower-on sorts before
                // anything else and a blower-off after anything else; reconnect and disconnect
                // follow the same pattern one level down.
                bool thisDevOn = (EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)this).Type == StateChangeEventType.BlowerOn;
                bool thisDevOff = (EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)this).Type == StateChangeEventType.BlowerOff;
                bool thisReconnect = (EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)this).Type == StateChangeEventType.Reconnect;
                bool thisDisconnect = (EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)this).Type == StateChangeEventType.Disconnect;

                bool tempDevOn = (temp.EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)temp).Type == StateChangeEventType.BlowerOn;
                bool tempDevOff = (temp.EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)temp).Type == StateChangeEventType.BlowerOff;
                bool tempReconnect = (temp.EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)temp).Type == StateChangeEventType.Reconnect;
                bool tempDisconnect = (temp.EventType == DeviceEventCategory.StateChange) && ((StateChangeEvent)temp).Type == StateChangeEventType.Disconnect;

                // The blower checks come before the connection checks, so when both events are
                // state changes at one instant a blower-on or blower-off decides the order even
                // against a reconnect or disconnect.
                if ((thisDevOn && !tempDevOn) || (tempDevOff && !thisDevOff))
                {
                    return -1;
                }
                else if ((tempDevOn && !thisDevOn) || (thisDevOff && !tempDevOff))
                {
                    return 1;
                }
                else if ((thisReconnect && !tempReconnect) || (tempDisconnect && !thisDisconnect))
                {
                    return -1;
                }
                else if ((tempReconnect && !thisReconnect) || (thisDisconnect && !tempDisconnect))
                {
                    return 1;
                }
            }
            // Equal times with no power or connection change on either side, or the same change on
            // both, return 0, so their order after a sort depends on the sort algorithm, not on
            // this method.
            return returnValue;
        }
        #endregion
    }
}
