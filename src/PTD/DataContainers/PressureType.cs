/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// Pressure Type
    /// To define the pressure types that will be used in the event log
    /// area to report what pressures are changing.
    /// </summary>
    [Serializable]
    internal enum PressureType
    {
        /// <summary>
        /// Starts at 1, so 0 is not a pressure type.
        /// </summary>
        cpap = 1,

        ipap,

        epap
    }
}
