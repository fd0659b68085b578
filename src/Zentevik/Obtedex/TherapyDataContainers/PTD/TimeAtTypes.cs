using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum TimeAtTypes
    {
        TimeAtLargeLeak = 1,
        TimeAtApnea = 2,
        TimeAtVariableBreathing = 3,
        TimeAtPeriodicBreathing = 4,
        TimeAtObstructedAirwayApnea = 6,
        TimeAtClearAirwayApnea = 7,
        TimeAtDesaturation88AndBelow = 8,
        TimeAtExcessivePressure = 9,
        TimeInClassicHumidification = 10,
        TimeInSystemOneHumidification = 11,
        TimeInHeatedTubeHumidification = 12,
        TimeInPassoverHumidification = 13,
        TimeInDisconnectedHumidification = 14,
        TimeInErrorHumidification = 15
    }
}
