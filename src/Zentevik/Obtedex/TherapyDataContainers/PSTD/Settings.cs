/*
 * Keys the summarized settings of a day or session; each code is the stored one. Pressures come as
 * a value with _last, _min and _max variants.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// Summarized device settings; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum Settings
    {
        /// <summary>
        /// No member is 0, so default(Settings) has no name.
        /// </summary>
        Humidifier = 1,
        Humidifier_last = 2,
        Flex = 3,
        Flex_last = 4,
        Cpap = 5,
        Cpap_last = 6,
        Cpap_min = 7,
        Cpap_max = 8,
        Ipap = 9,
        Ipap_last = 10,
        Ipap_min = 11,
        Ipap_max = 12,
        Epap = 13,
        Epap_last = 14,
        Epap_min = 15,
        Epap_max = 16,
        BreathRate = 17,
        PressureSupport_min = 18,
        PressureSupport_max = 19,
        Pressure_max = 20,
        AvapsRateSetting = 21,
        TargetTidalVolumeSetting = 22,
        DominantHumidificationMethodSetting = 23,
        AutoCheckStatsCapable = 24,
        HeatedTubeSettingVaries = 25,
        HumidityLevelSettingVaries = 26,
        HumidifierSettingVaries = 27,
        InspiratoryTimeSetting = 28
    }
}
