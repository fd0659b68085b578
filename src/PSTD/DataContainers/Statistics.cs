/*
 * Lists the statistic identifiers used in session and statistic generation, grouped by name prefix
 * into indexes, pressures, times, counts and other statistics rather than by number. Every member
 * carries an explicit value, so declaration order has no effect on the numbers. The values run
 * from 1 to 90, and no value is repeated.
 */
namespace Encore.PSTD.DataContainers
{
    /// <summary>
    /// Codes 44, 48, 55, 56, 58, 59, 60 and 70 have no member. A cast from one of these still
    /// compiles and runs, but Enum.IsDefined returns false and ToString yields the bare number.
    /// </summary>
    internal enum Statistics
    {
         /// <summary>
         /// These statistics are not versionable. They are used internally by the Encore PTD session
         /// and statistic generation components.
         /// </summary>
        Index_Apnea = 1,            // last one is used when one occurrence/10 hours is used for calculation.
        Index_Apnea_ObstructedAirway = 2,
        Index_Apnea_ClearAirway = 3,
        Index_Hypopnea = 4,
        Index_NRAH = 5,
        Index_FlowLimitation = 6,
        Index_VibratorySnore = 7,
        /// <summary>
        /// Index_RERA and the three below it are numbered out of sequence with the rest of the
        /// index group, so the highest index code is 54, not 7.
        /// </summary>
        Index_RERA = 43,
        Index_ObstructedBreathing = 46,
        Index_LargeLeakAH = 47,
        Index_VariableBreathing = 54,

        Pressure_Cpap_Avg = 8,
        Pressure_Cpap_max = 9,
        Pressure_Cpap_maxAvg = 10,
        Pressure_Cpap_90pct = 11,
        Pressure_Ipap_avg = 12,
        Pressure_Ipap_max = 13,
        Pressure_Ipap_90pct = 14,
        Pressure_Ipap_AvgPeak = 15,
        Pressure_Epap_Avg = 16,
        Pressure_Epap_max = 17,
        Pressure_Epap_90pct = 18,
        /// <summary>
        /// Pressure_Cpap_min takes 53, a number that falls after the time codes 49 to 52, although
        /// it is declared with the pressures.
        /// </summary>
        Pressure_Cpap_min = 53,

        Time_Connect_Seconds = 19,
        Time_Blower_Seconds = 20,
        Time_LargeLeak_Seconds = 21,
        Time_Apnea_Seconds = 22,
        Time_Humidifier_Seconds = 23,
        Time_PB_Seconds = 49,
        Time_VB_Seconds = 50,
        Time_ApneaObstructedAirway_Seconds = 51,
        Time_ApneaClearAirway_Seconds = 52,
        Time_Desaturation88AndBelow_Seconds = 71,
        Time_ExcessivePressure_Seconds = 73,
        Time_ClassicHumidification = 82,
        Time_SystemOneHumidification = 83,
        Time_HeatedTubeHumidification = 84,
        Time_PassOverHumidification = 85,
        Time_DisconnectedHumidification = 86,
        Time_ErrorHumidification = 87,

        Count_PatientDisconnect = 24,
        Count_Pressure_HighOut = 25,
        Count_Pressure_LowOut = 26,
        Count_PressureSupport_Low = 27,
        Count_TidalVolume_Low = 28,
        Count_MinuteVent_Low = 29,
        Count_Apnea = 30,
        Count_ApneaAlarm = 31,

        Count_RampActivation = 61,
        Count_CSR = 62,
        Count_O2Desaturation = 63,

        Statistic_CSR_pctNight = 32,
        Statistic_PB_pctNight = 33,
        Statistic_VB_pctNight = 45,
        Statistic_Leak_max = 34,
        Statistic_Leak_90pct = 35,
        Statistic_Leak_Avg = 36,
        Statistic_BreathRate = 37,
        Statistic_AvgExhaledTidalVolume = 38,
        Statistic_TrigBreaths_pct = 39,
        Statistic_PeakFlow = 40,
        Statistic_MinuteVent_avg = 41,
        Statistic_PressureSupport_avg = 42,
        Statistic_AvgTitTot = 57,
        Statistic_HeartRate_Min = 64,
        Statistic_HeartRate_Max = 65,
        Statistic_HeartRate_Avg = 66,
        Statistic_O2Saturation_Min = 67,
        Statistic_O2Saturation_Max = 68,
        Statistic_O2Saturation_Avg = 69,
        Statistic_PressureSupport_90pct = 72,
        Statistic_UnintendedLeak_Avg = 74,
        Statistic_RepresentativeTidalVolume_Max = 75,
        Statistic_RepresentativeTidalVolume_Min = 76,
        Statistic_AvgHeatedTubeSetting = 77,
        Statistic_AvgHumidityLevelSetting = 78,
        Statistic_AvgHumidifierSetting = 79,
        Statistic_AvgAmbientTemperatureCelcius = 80,
        Statistic_AvgAmbientHumidity = 81,
        Statistic_LastCpapPressure = 88,
        Statistic_AvgLastCpapPressure = 89,
        /// <summary>
        /// When adding a statistic, take a number not used above, such as one past 90. A repeated
        /// value compiles, but it makes two names share one code.
        /// </summary>
        Statistic_OpeningAdaptiveThresholdPressure = 90,
    }
}
