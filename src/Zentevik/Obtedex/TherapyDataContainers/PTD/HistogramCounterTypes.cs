using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum HistogramCounterTypes
    {
        ApneaCount = 0,
        NRAHCount = 1,
        SecondsAtMeasuredValue = 2,
        HypopneaCount = 3,
        VariableBreathingCount = 4,
        FlowLimitationCount = 5,
        MildSnoreCount = 6,
        ModerateSnoreCount = 7,
        SevereSnoreCount = 8,
        RERACount = 15,
        ObstructedAirwayApneaCount = 16,
        ClearAirwayApneaCount = 17
    }
}
