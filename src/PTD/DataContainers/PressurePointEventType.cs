/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// Pressure Point Event Type
    /// To define the pressure point event type information when
    /// a pressure point event occurs.
    /// </summary>
    [Serializable]
    internal enum PressurePointEventType
    {
        /// <summary>
        /// Valid values are 0–5, and 255 marks Invalid.
        /// </summary>
        CPAP = 0,

        IPAP,

        EPAP,

        MaxAttainedIPAP,

        MinAttainedIPAP,

        AdaptiveThresholdPressure,

        Invalid = 255
    }
}
