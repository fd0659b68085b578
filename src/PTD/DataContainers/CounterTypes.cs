/*
 * Names the counter type codes the PTD parser reads, each with an explicit hexadecimal value.
 */
namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// These counter types used internally by the PTD parser
    /// </summary>
    internal enum CounterTypes
    {
        /// <summary>
        /// Codes 0x02 to 0x04, 0x09 and 0x0E to 0x13 have no member, so a counter code with one of
        /// those values stays unnamed when cast to this enum.
        /// </summary>
        ApneaCounter = 0x01,
        PatientDisconnectCounter = 0x05,
        HighPressureOut = 0x06,
        LowPressureOut = 0x07,
        LowMinuteVent = 0x08,
        LowPressureSupport = 0x0A,
        LowTidalVolume = 0x0B,
        HumidifierSetting = 0x0C,
        RampActivation = 0x0D,
        CSR = 0x14,
        ApneaAlarm = 0x15,
        NumberOfO2DesaturationEvents = 0x16,	
        AutoCheckStatsCapable = 0x17,
        AverageAmbientTemperatureCelsius = 0x18,
        AverageAmbientHumidity = 0x19,
        StdDevAmbientTemperatureCelsius = 0x1A,
        StdDevAmbientHumidity = 0x1B,
        DominantHumidificationMethodSetting = 0x1C,
        UseORDIStats = 0x1D,
        UseLongTermORDIStats = 0x1E,
        PatientConditionDuringCPAPCheck = 0x1F,
        HeatedTubeSettingVaries = 0x20,
        HumidityLevelSettingVaries = 0x21,
        HumidifierSettingVaries = 0x22,
    }
}
