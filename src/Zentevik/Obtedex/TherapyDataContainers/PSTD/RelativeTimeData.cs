/*
 * Holds one logged event's offset, duration, value and where in the session it was logged; the
 * setters are private, so all four are fixed at construction.
 */
using System;
using Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// One event, timed from the start of its session or day.
    /// </summary>
    [Serializable]
    public class RelativeTimeData
    {
        public RelativeTimeData(TimeSpan relativeTime, TimeSpan duration, float value, EventLocationWithinSession locationLogged)
        {
            RelativeTime = relativeTime;
            Duration = duration;
            Value = value;
            LocationLogged = locationLogged;
        }

        public TimeSpan RelativeTime { get; private set; }

        public TimeSpan Duration { get; private set; }

        public float Value { get; private set; }

        public EventLocationWithinSession LocationLogged { get; private set; }
    }
}
