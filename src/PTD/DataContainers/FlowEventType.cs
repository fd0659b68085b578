/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// Flow Event Type
    /// To define the flow counter event types that will be logged in the 
    /// event log area.
    /// </summary>
    [Serializable]
    internal enum FlowEventType
    {
        /// <summary>
        /// TotalLeak is 0 and UnintendedLeak is 10; Invalid is 255.
        /// </summary>
        TotalLeak,

        PctTrigBreaths,

        BreathRate,

        ExhaledTidalVolume,

        PeakInsFlow,

        TiTot,

        MinuteVent,

        ApneaCount,

        MaxAttainedIPAP,

        MinAttainedIPAP,

        UnintendedLeak,

        Invalid = 255
    }
}
