/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// The enumerated type that represents all valid Pressure Change 
    /// event type types.
    /// </summary>
    [Serializable]
    internal enum PressureChangeEventType
    {
        /// <summary>
        /// Valid values are 0–4, and 255 marks Invalid.
        /// </summary>
        CPAP = 0,

        SplitNightDelay,

        IPAP,

        EPAP,

        AveragePressure,

        Invalid = 255
    }
}
