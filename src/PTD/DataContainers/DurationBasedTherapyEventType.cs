/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// The enumerated type that represents all valid Duration-Based 
    /// Therapy event type types.
    /// </summary>
    [Serializable]
    internal enum DurationBasedTherapyEventType
    {
        /// <summary>
        /// Starts at 0, through TimedBreath at 6; 255 is the Invalid marker.
        /// </summary>
        LargeLeak,

        PeriodicBeathing,

        VariableBreathing,

        PressurePulse,

        LargeLeakAH,

        RelativeO2Desaturation,

        TimedBreath,

        Invalid = 255
    }
}
