/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers 
{ 
    internal enum HistogramCounterTypes
    {
        /// <summary>
        /// Values 0–7 are implicit, then SevereSnoreCount is fixed at 8, and 9–14 are not defined.
        /// </summary>
        ApneaCount = 0,

        NRAHCount,

        SecondsAtMeasuredValue,

        HypopneaCount,

        VariableBreathingCount,

        FlowLimitationCount,

        /// <summary>
        /// This represents the CA mS3 counter.
        /// </summary>
        MildSnoreCount,

        /// <summary>
        /// This represents the AOWMS3 counter.
        /// </summary>
        ModerateSnoreCount,

        /// <summary>
        /// RERA and the two apnea counters are fixed at 15–17.
        /// </summary>
        SevereSnoreCount = 8,

        RERACount = 15,

        ObstructedAirwayApneaCount = 16,

        ClearAirwayApneaCount = 17
    }
}
