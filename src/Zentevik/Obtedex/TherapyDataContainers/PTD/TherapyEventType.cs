/*
 * Kinds of therapy event a session log can hold, numbered to match the device-format enum. The
 * numbers have gaps at 2, 3, 8, 9 and 27, so casting a stored number can give a value with no
 * member; Enum.IsDefined tells such values apart from named kinds.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum TherapyEventType
    {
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
        /// Invalid sits at 255, the largest byte value, well apart from the event numbers, which
        /// end at 35.
        /// </summary>
        Invalid = 255
    }
}
