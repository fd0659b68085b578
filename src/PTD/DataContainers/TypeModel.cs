/*
 * Declares two internal enumerations that pair names with fixed integer codes. Every member has an
 * explicit value, so a stored or compared number keeps its meaning even if members are reordered.
 */
using System;

namespace Encore.PTD.DataContainers
{
    [Serializable]
    enum TherapyEventType
    {
        /// <summary>
        /// The codes skip 2, 3, 8, 9 and 27, so casting one of those integers gives an unnamed
        /// value rather than an error.
        /// </summary>
        FlowLimitation = 0,
        VariableBreathingEpisodic = 1,
        Hypopnea = 4,
        Apnea = 5,
        NRAH = 6,
        LargeLeakEpisodic = 7,
        MildSnore = 10,
        ModerateSnore = 11,
        SevereSnore = 12,
        PatientDisconnectAlarm = 13,
        LowMinuteVentilationAlarm = 14,
        LowPressureAlarm = 15,
        HighPressureAlarm = 16,
        LowTidalVolumeAlarm = 17,
        ExhalationPortAlarm = 18,
        LowPressureSupportAlarm = 19,
        PeriodicBreathingEpisodic = 20,
        csrActive = 21,
        ApneaAlarm = 22,
        LowRespiratoryRateAlarm = 23,
        HighRespiratoryRateAlarm = 24,
        RERA = 25,
        ObstructedAirwayApnea = 26,
        ExcessiveSnore = 28,
        LargeLeakAH = 29,
        VibratorySnore = 30,
        ObstructedBreath = 31,
        ObstructedAirwayHypopnea = 32,
        ClearAirwayApnea = 33,
        ClearAirwayHypopnea = 34,
        MicroPI = 35,
        /// <summary>
        /// Invalid sits at 255, far above the highest real code of 35.
        /// </summary>
        Invalid = 255,
    }
    /// <summary>
    /// Neither 0 nor 5 is named here, so default(TimeAtTypes), which is 0, matches no member.
    /// </summary>
    enum TimeAtTypes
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
