using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum FlowEventType
    {
        TotalLeak = 0,
        PctTrigBreaths = 1,
        BreathRate = 2,
        ExhaledTidalVolume = 3,
        PeakInsFlow = 4,
        TiTot = 5,
        MinuteVent = 6,
        ApneaCount = 7,
        MaxAttainedIPAP = 8,
        MinAttainedIPAP = 9,
        UnintendedLeak = 10,
        Invalid = 255
    }
}
