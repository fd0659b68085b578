/*
 * Mirrors the counter codes of the device-format enum of the same name, number for number, so a
 * value can be cast between the two enums and keep its meaning; changing a number breaks that
 * pairing.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum CounterTypes
    {
        ApneaCounter = 1,
        /// <summary>
        /// The codes are not contiguous: 2 to 4, 9 and 14 to 19 have no member.
        /// </summary>
        PatientDisconnectCounter = 5,
        HighPressureOut = 6,
        LowPressureOut = 7,
        LowMinuteVent = 8,
        LowPressureSupport = 10,
        LowTidalVolume = 11,
        HumidifierSetting = 12,
        RampActivation = 13,
        CSR = 20,
        ApneaAlarm = 21,
        NumberOfO2DesaturationEvents = 22,
        AutoCheckStatsCapable = 23,
        AverageAmbientTemperatureCelsius = 24,
        AverageAmbientHumidity = 25,
        StdDevAmbientTemperatureCelsius = 26,
        StdDevAmbientHumidity = 27,
        DominantHumidificationMethodSetting = 28,
        UseORDIStats = 29,
        UseLongTermORDIStats = 30,
        PatentConditionDuringCPAPCheck = 31,
        HeatedTubeSettingVaries = 32,
        HumidityLevelSettingVaries = 33,
        HumidifierSettingVaries = 34
    }
}
