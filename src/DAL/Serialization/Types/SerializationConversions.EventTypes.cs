/*
 * Translates five families of event-type enums, in both directions, between the types in
 * Encore.PTD.DataContainers and the types of the same names reached through the PTD alias. Each
 * family has a pair of overloads that share one method name. C# overload resolution therefore
 * picks the direction from the argument's static type: a local value yields the PTD value, and a
 * PTD value yields the local one. Each mapping goes member by member through a switch that matches
 * names, so the two enums' underlying numbers never have to agree. Values that match no case fall
 * through to an ArgumentException, while each Invalid member is mapped like any other, and the
 * methods keep no state.
 */
using System;

using Encore.PTD.DataContainers;


namespace Encore.DAL.Serialization.Types
{
    using PTD = Zentevik.Obtedex.TherapyDataContainers.PTD;

    public static partial class SerializationConversions
    {
        #region Serialization Conversions

        #region SettingsChangeEventType

        /// <summary>
        /// Maps a local SettingsChangeEventType to the PTD type with one named case per member, so
        /// MinCPAPPressure comes back as PTD.SettingsChangeEventType.MinCPAPPressure whatever
        /// number either enum assigns it. The reverse overload below lists the same sixteen
        /// members, so a value converted there and back returns unchanged.
        /// </summary>
        internal static PTD.SettingsChangeEventType ConvertSettingChangeEventType(SettingsChangeEventType eventType)
        {
            // Matching is on enum members rather than on the underlying integer, so a plain cast
            // between the two enums would give a different answer wherever their numbering
            // differs. Renaming or removing a listed member in either enum stops this code
            // compiling, but a newly added member only fails at run time, by reaching the throw
            // below.
            switch (eventType)
            {
                case SettingsChangeEventType.MinCPAPPressure:
                    return PTD.SettingsChangeEventType.MinCPAPPressure;
                case SettingsChangeEventType.MaxCPAPPressure:
                    return PTD.SettingsChangeEventType.MaxCPAPPressure;
                case SettingsChangeEventType.FlexComfort:
                    return PTD.SettingsChangeEventType.FlexComfort;
                case SettingsChangeEventType.Humidifier:
                    return PTD.SettingsChangeEventType.Humidifier;
                case SettingsChangeEventType.IPAPPressure:
                    return PTD.SettingsChangeEventType.IPAPPressure;
                case SettingsChangeEventType.EPAPPressure:
                    return PTD.SettingsChangeEventType.EPAPPressure;
                case SettingsChangeEventType.CPAPPressure:
                    return PTD.SettingsChangeEventType.CPAPPressure;
                case SettingsChangeEventType.MinEPAPPressure:
                    return PTD.SettingsChangeEventType.MinEPAPPressure;
                case SettingsChangeEventType.MaxEPAPPressure:
                    return PTD.SettingsChangeEventType.MaxEPAPPressure;
                case SettingsChangeEventType.MaxIPAPPressure:
                    return PTD.SettingsChangeEventType.MaxIPAPPressure;
                case SettingsChangeEventType.MinPressureSupport:
                    return PTD.SettingsChangeEventType.MinPressureSupport;
                case SettingsChangeEventType.MaxPressureSupport:
                    return PTD.SettingsChangeEventType.MaxPressureSupport;
                case SettingsChangeEventType.BiPAPComfort:
                    return PTD.SettingsChangeEventType.BiPAPComfort;
                case SettingsChangeEventType.BreathRateSetting:
                    return PTD.SettingsChangeEventType.BreathRateSetting;
                case SettingsChangeEventType.MinIPAPPressure:
                    return PTD.SettingsChangeEventType.MinIPAPPressure;
                // Invalid is returned as an ordinary member and is not rejected, so a caller that
                // treats it as an error has to test the returned value itself.
                case SettingsChangeEventType.Invalid:
                    return PTD.SettingsChangeEventType.Invalid;
            }

            // Reached only when no case matched, for instance a number cast to the enum that names
            // no member. Enum.ToString then yields the digits, so (SettingsChangeEventType)999,
            // with 999 unnamed, produces a message ending in ": 999". No parameter name is passed
            // to the exception.
            throw new ArgumentException("SettingsChangeEventType has an invalid value: " + eventType.ToString());
        }

        /// <summary>
        /// Reverse of the overload above: it takes a PTD.SettingsChangeEventType and returns the
        /// local enum. The compiler chooses this overload whenever the argument's static type is
        /// the PTD enum, so call sites read the same in both directions.
        /// </summary>
        internal static SettingsChangeEventType ConvertSettingChangeEventType(PTD.SettingsChangeEventType eventType)
        {
            // Cases appear in the same order as in the forward switch, so the two lists can be
            // compared line by line when a member is added to either enum.
            switch (eventType)
            {
                case PTD.SettingsChangeEventType.MinCPAPPressure:
                    return SettingsChangeEventType.MinCPAPPressure;
                case PTD.SettingsChangeEventType.MaxCPAPPressure:
                    return SettingsChangeEventType.MaxCPAPPressure;
                case PTD.SettingsChangeEventType.FlexComfort:
                    return SettingsChangeEventType.FlexComfort;
                case PTD.SettingsChangeEventType.Humidifier:
                    return SettingsChangeEventType.Humidifier;
                case PTD.SettingsChangeEventType.IPAPPressure:
                    return SettingsChangeEventType.IPAPPressure;
                case PTD.SettingsChangeEventType.EPAPPressure:
                    return SettingsChangeEventType.EPAPPressure;
                case PTD.SettingsChangeEventType.CPAPPressure:
                    return SettingsChangeEventType.CPAPPressure;
                case PTD.SettingsChangeEventType.MinEPAPPressure:
                    return SettingsChangeEventType.MinEPAPPressure;
                case PTD.SettingsChangeEventType.MaxEPAPPressure:
                    return SettingsChangeEventType.MaxEPAPPressure;
                case PTD.SettingsChangeEventType.MaxIPAPPressure:
                    return SettingsChangeEventType.MaxIPAPPressure;
                case PTD.SettingsChangeEventType.MinPressureSupport:
                    return SettingsChangeEventType.MinPressureSupport;
                case PTD.SettingsChangeEventType.MaxPressureSupport:
                    return SettingsChangeEventType.MaxPressureSupport;
                case PTD.SettingsChangeEventType.BiPAPComfort:
                    return SettingsChangeEventType.BiPAPComfort;
                case PTD.SettingsChangeEventType.BreathRateSetting:
                    return SettingsChangeEventType.BreathRateSetting;
                case PTD.SettingsChangeEventType.MinIPAPPressure:
                    return SettingsChangeEventType.MinIPAPPressure;
                // A PTD Invalid becomes a local Invalid rather than an exception, so the marker
                // survives a round trip in either direction.
                case PTD.SettingsChangeEventType.Invalid:
                    return SettingsChangeEventType.Invalid;
            }

            // A PTD value that matches none of the cases lands here and throws. For example, this
            // happens when a member exists in the PTD enum but has no case in this switch.
            throw new ArgumentException("SettingsChangeEventType has an invalid value: " + eventType.ToString());
        }

        #endregion SettingsChangeEventType

        #region StateChangeEventType

        /// <summary>
        /// Converts a local StateChangeEventType to PTD.StateChangeEventType across eleven named
        /// cases. The paired members BlowerOn and BlowerOff, and the broader Blower and Ramp
        /// members, each get their own case, so no member is folded into another.
        /// </summary>
        internal static PTD.StateChangeEventType ConvertStateChangeEventType(StateChangeEventType eventType)
        {
            // Every case returns directly, so there is no fall-through and the order of cases does
            // not change the result. A second case label for the same member would fail to
            // compile.
            switch (eventType)
            {
                case StateChangeEventType.RampStart:
                    return PTD.StateChangeEventType.RampStart;
                case StateChangeEventType.RampComplete:
                    return PTD.StateChangeEventType.RampComplete;
                case StateChangeEventType.SplitNightTransition:
                    return PTD.StateChangeEventType.SplitNightTransition;
                case StateChangeEventType.BlowerOn:
                    return PTD.StateChangeEventType.BlowerOn;
                case StateChangeEventType.BlowerOff:
                    return PTD.StateChangeEventType.BlowerOff;
                case StateChangeEventType.Disconnect:
                    return PTD.StateChangeEventType.Disconnect;
                case StateChangeEventType.Reconnect:
                    return PTD.StateChangeEventType.Reconnect;
                case StateChangeEventType.Blower:
                    return PTD.StateChangeEventType.Blower;
                case StateChangeEventType.PatientConnect:
                    return PTD.StateChangeEventType.PatientConnect;
                case StateChangeEventType.Ramp:
                    return PTD.StateChangeEventType.Ramp;
                // Invalid maps to Invalid here as in every other forward converter, keeping the
                // marker distinct from the exception path.
                case StateChangeEventType.Invalid:
                    return PTD.StateChangeEventType.Invalid;
            }

            // Thrown for any StateChangeEventType value outside the eleven listed members; because
            // the method returns on every case, nothing after the switch runs for a known member.
            throw new ArgumentException("StateChangeEventType has an invalid value: " + eventType.ToString());
        }

        /// <summary>
        /// Mirror of the forward StateChangeEventType overload. It maps each PTD member back to the
        /// local member with the same identifier, using the same eleven cases.
        /// </summary>
        internal static StateChangeEventType ConvertStateChangeEventType(PTD.StateChangeEventType eventType)
        {
            // As in the forward direction, the switch uses enum identifiers, so the PTD enum may
            // number RampStart, RampComplete and the rest differently without affecting the
            // result.
            switch (eventType)
            {
                case PTD.StateChangeEventType.RampStart:
                    return StateChangeEventType.RampStart;
                case PTD.StateChangeEventType.RampComplete:
                    return StateChangeEventType.RampComplete;
                case PTD.StateChangeEventType.SplitNightTransition:
                    return StateChangeEventType.SplitNightTransition;
                case PTD.StateChangeEventType.BlowerOn:
                    return StateChangeEventType.BlowerOn;
                case PTD.StateChangeEventType.BlowerOff:
                    return StateChangeEventType.BlowerOff;
                case PTD.StateChangeEventType.Disconnect:
                    return StateChangeEventType.Disconnect;
                case PTD.StateChangeEventType.Reconnect:
                    return StateChangeEventType.Reconnect;
                case PTD.StateChangeEventType.Blower:
                    return StateChangeEventType.Blower;
                case PTD.StateChangeEventType.PatientConnect:
                    return StateChangeEventType.PatientConnect;
                case PTD.StateChangeEventType.Ramp:
                    return StateChangeEventType.Ramp;
                // PTD Invalid maps to local Invalid, so a round trip starting from either side
                // ends where it began.
                case PTD.StateChangeEventType.Invalid:
                    return StateChangeEventType.Invalid;
            }

            // Unmatched PTD values raise ArgumentException with the value's ToString text
            // appended, which is the member name for a named value and the number for an unnamed
            // one.
            throw new ArgumentException("StateChangeEventType has an invalid value: " + eventType.ToString());
        }

        #endregion StateChangeEventType

        #region TherapyEventType

        /// <summary>
        /// Converts a local TherapyEventType to the PTD enum across thirty-two cases, covering
        /// breathing events, snore levels, the alarm members and csrActive. The reverse overload
        /// lists the same thirty-two members, so the mapping is one to one in both directions.
        /// </summary>
        internal static PTD.TherapyEventType ConvertTherapyEventType(TherapyEventType eventType)
        {
            // No default label is present, so the compiler does not force every member to be
            // handled. A member missing a case therefore reaches the throw at the end instead of a
            // compile error.
            switch (eventType)
            {
                case TherapyEventType.FlowLimitation:
                    return PTD.TherapyEventType.FlowLimitation;
                case TherapyEventType.VariableBreathingEpisodic:
                    return PTD.TherapyEventType.VariableBreathingEpisodic;
                case TherapyEventType.Hypopnea:
                    return PTD.TherapyEventType.Hypopnea;
                case TherapyEventType.Apnea:
                    return PTD.TherapyEventType.Apnea;
                case TherapyEventType.NRAH:
                    return PTD.TherapyEventType.NRAH;
                case TherapyEventType.LargeLeakEpisodic:
                    return PTD.TherapyEventType.LargeLeakEpisodic;
                case TherapyEventType.MildSnore:
                    return PTD.TherapyEventType.MildSnore;
                case TherapyEventType.ModerateSnore:
                    return PTD.TherapyEventType.ModerateSnore;
                case TherapyEventType.SevereSnore:
                    return PTD.TherapyEventType.SevereSnore;
                case TherapyEventType.PatientDisconnectAlarm:
                    return PTD.TherapyEventType.PatientDisconnectAlarm;
                case TherapyEventType.LowMinuteVentilationAlarm:
                    return PTD.TherapyEventType.LowMinuteVentilationAlarm;
                case TherapyEventType.LowPressureAlarm:
                    return PTD.TherapyEventType.LowPressureAlarm;
                case TherapyEventType.HighPressureAlarm:
                    return PTD.TherapyEventType.HighPressureAlarm;
                case TherapyEventType.LowTidalVolumeAlarm:
                    return PTD.TherapyEventType.LowTidalVolumeAlarm;
                case TherapyEventType.ExhalationPortAlarm:
                    return PTD.TherapyEventType.ExhalationPortAlarm;
                case TherapyEventType.LowPressureSupportAlarm:
                    return PTD.TherapyEventType.LowPressureSupportAlarm;
                case TherapyEventType.PeriodicBreathingEpisodic:
                    return PTD.TherapyEventType.PeriodicBreathingEpisodic;
                // The csrActive identifier is matched exactly on both sides, so renaming it in
                // only one enum breaks compilation here rather than changing behaviour silently.
                case TherapyEventType.csrActive:
                    return PTD.TherapyEventType.csrActive;
                case TherapyEventType.ApneaAlarm:
                    return PTD.TherapyEventType.ApneaAlarm;
                case TherapyEventType.LowRespiratoryRateAlarm:
                    return PTD.TherapyEventType.LowRespiratoryRateAlarm;
                case TherapyEventType.HighRespiratoryRateAlarm:
                    return PTD.TherapyEventType.HighRespiratoryRateAlarm;
                case TherapyEventType.RERA:
                    return PTD.TherapyEventType.RERA;
                case TherapyEventType.ObstructedAirwayApnea:
                    return PTD.TherapyEventType.ObstructedAirwayApnea;
                case TherapyEventType.ExcessiveSnore:
                    return PTD.TherapyEventType.ExcessiveSnore;
                // TherapyEventType.LargeLeakAH is a member of this enum alone. The
                // DurationBasedTherapyEventType member of the same name belongs to a different
                // type and goes through its own converter further down.
                case TherapyEventType.LargeLeakAH:
                    return PTD.TherapyEventType.LargeLeakAH;
                case TherapyEventType.VibratorySnore:
                    return PTD.TherapyEventType.VibratorySnore;
                case TherapyEventType.ObstructedBreath:
                    return PTD.TherapyEventType.ObstructedBreath;
                case TherapyEventType.ObstructedAirwayHypopnea:
                    return PTD.TherapyEventType.ObstructedAirwayHypopnea;
                case TherapyEventType.ClearAirwayApnea:
                    return PTD.TherapyEventType.ClearAirwayApnea;
                case TherapyEventType.ClearAirwayHypopnea:
                    return PTD.TherapyEventType.ClearAirwayHypopnea;
                case TherapyEventType.MicroPI:
                    return PTD.TherapyEventType.MicroPI;
                // Invalid passes through unchanged rather than being rejected.
                case TherapyEventType.Invalid:
                    return PTD.TherapyEventType.Invalid;
            }

            // Reached for any value outside the thirty-two cases, with the value's text appended
            // to the message.
            throw new ArgumentException("TherapyEventType has an invalid value: " + eventType.ToString());
        }

        /// <summary>
        /// Maps a PTD.TherapyEventType back to the local enum by identifier, member for member
        /// against the forward overload, so ConvertTherapyEventType(ConvertTherapyEventType(x))
        /// returns x for every listed member.
        /// </summary>
        internal static TherapyEventType ConvertTherapyEventType(PTD.TherapyEventType eventType)
        {
            // Keep this list and the forward one in step. A member with a case in only one
            // direction converts one way but throws on the way back.
            switch (eventType)
            {
                case PTD.TherapyEventType.FlowLimitation:
                    return TherapyEventType.FlowLimitation;
                case PTD.TherapyEventType.VariableBreathingEpisodic:
                    return TherapyEventType.VariableBreathingEpisodic;
                case PTD.TherapyEventType.Hypopnea:
                    return TherapyEventType.Hypopnea;
                case PTD.TherapyEventType.Apnea:
                    return TherapyEventType.Apnea;
                case PTD.TherapyEventType.NRAH:
                    return TherapyEventType.NRAH;
                case PTD.TherapyEventType.LargeLeakEpisodic:
                    return TherapyEventType.LargeLeakEpisodic;
                case PTD.TherapyEventType.MildSnore:
                    return TherapyEventType.MildSnore;
                case PTD.TherapyEventType.ModerateSnore:
                    return TherapyEventType.ModerateSnore;
                case PTD.TherapyEventType.SevereSnore:
                    return TherapyEventType.SevereSnore;
                case PTD.TherapyEventType.PatientDisconnectAlarm:
                    return TherapyEventType.PatientDisconnectAlarm;
                case PTD.TherapyEventType.LowMinuteVentilationAlarm:
                    return TherapyEventType.LowMinuteVentilationAlarm;
                case PTD.TherapyEventType.LowPressureAlarm:
                    return TherapyEventType.LowPressureAlarm;
                case PTD.TherapyEventType.HighPressureAlarm:
                    return TherapyEventType.HighPressureAlarm;
                case PTD.TherapyEventType.LowTidalVolumeAlarm:
                    return TherapyEventType.LowTidalVolumeAlarm;
                case PTD.TherapyEventType.ExhalationPortAlarm:
                    return TherapyEventType.ExhalationPortAlarm;
                case PTD.TherapyEventType.LowPressureSupportAlarm:
                    return TherapyEventType.LowPressureSupportAlarm;
                case PTD.TherapyEventType.PeriodicBreathingEpisodic:
                    return TherapyEventType.PeriodicBreathingEpisodic;
                case PTD.TherapyEventType.csrActive:
                    return TherapyEventType.csrActive;
                case PTD.TherapyEventType.ApneaAlarm:
                    return TherapyEventType.ApneaAlarm;
                case PTD.TherapyEventType.LowRespiratoryRateAlarm:
                    return TherapyEventType.LowRespiratoryRateAlarm;
                case PTD.TherapyEventType.HighRespiratoryRateAlarm:
                    return TherapyEventType.HighRespiratoryRateAlarm;
                case PTD.TherapyEventType.RERA:
                    return TherapyEventType.RERA;
                case PTD.TherapyEventType.ObstructedAirwayApnea:
                    return TherapyEventType.ObstructedAirwayApnea;
                case PTD.TherapyEventType.ExcessiveSnore:
                    return TherapyEventType.ExcessiveSnore;
                case PTD.TherapyEventType.LargeLeakAH:
                    return TherapyEventType.LargeLeakAH;
                case PTD.TherapyEventType.VibratorySnore:
                    return TherapyEventType.VibratorySnore;
                case PTD.TherapyEventType.ObstructedBreath:
                    return TherapyEventType.ObstructedBreath;
                case PTD.TherapyEventType.ObstructedAirwayHypopnea:
                    return TherapyEventType.ObstructedAirwayHypopnea;
                case PTD.TherapyEventType.ClearAirwayApnea:
                    return TherapyEventType.ClearAirwayApnea;
                case PTD.TherapyEventType.ClearAirwayHypopnea:
                    return TherapyEventType.ClearAirwayHypopnea;
                case PTD.TherapyEventType.MicroPI:
                    return TherapyEventType.MicroPI;
                // The PTD Invalid member maps to the local Invalid and does not throw.
                case PTD.TherapyEventType.Invalid:
                    return TherapyEventType.Invalid;
            }

            // Unlisted PTD values, including numbers that name no member, end here with an
            // ArgumentException.
            throw new ArgumentException("TherapyEventType has an invalid value: " + eventType.ToString());
        }

        #endregion TherapyEventType

        #region DurationBasedTherapyEventType

        /// <summary>
        /// Converts a local DurationBasedTherapyEventType to the PTD enum across eight named cases.
        /// Each identifier, including PeriodicBeathing and LargeLeakAH, is written exactly as
        /// declared in both enums.
        /// </summary>
        internal static PTD.DurationBasedTherapyEventType ConvertDurationBasedTherapyEventType(DurationBasedTherapyEventType eventType)
        {
            // The switch depends only on member identity, so the result does not rely on the two
            // enums sharing a numbering scheme.
            switch (eventType)
            {
                case DurationBasedTherapyEventType.LargeLeak:
                    return PTD.DurationBasedTherapyEventType.LargeLeak;
                case DurationBasedTherapyEventType.PeriodicBeathing:
                    return PTD.DurationBasedTherapyEventType.PeriodicBeathing;
                case DurationBasedTherapyEventType.VariableBreathing:
                    return PTD.DurationBasedTherapyEventType.VariableBreathing;
                case DurationBasedTherapyEventType.PressurePulse:
                    return PTD.DurationBasedTherapyEventType.PressurePulse;
                case DurationBasedTherapyEventType.LargeLeakAH:
                    return PTD.DurationBasedTherapyEventType.LargeLeakAH;
                case DurationBasedTherapyEventType.RelativeO2Desaturation:
                    return PTD.DurationBasedTherapyEventType.RelativeO2Desaturation;
                case DurationBasedTherapyEventType.TimedBreath:
                    return PTD.DurationBasedTherapyEventType.TimedBreath;
                // Invalid is mapped straight across, like every other member.
                case DurationBasedTherapyEventType.Invalid:
                    return PTD.DurationBasedTherapyEventType.Invalid;
            }

            // Any value without a case, such as an undefined number cast to this enum, throws with
            // that number in the message.
            throw new ArgumentException("DurationBasedTherapyEventType has an invalid value: " + eventType.ToString());
        }

        /// <summary>
        /// Reverse of the forward DurationBasedTherapyEventType overload, with the same eight
        /// members in the same order. Overload resolution selects it when the argument is the PTD
        /// enum.
        /// </summary>
        internal static DurationBasedTherapyEventType ConvertDurationBasedTherapyEventType(PTD.DurationBasedTherapyEventType eventType)
        {
            // Each case returns the local member with the same identifier, so converting a value
            // forward and then back returns the original value.
            switch (eventType)
            {
                case PTD.DurationBasedTherapyEventType.LargeLeak:
                    return DurationBasedTherapyEventType.LargeLeak;
                case PTD.DurationBasedTherapyEventType.PeriodicBeathing:
                    return DurationBasedTherapyEventType.PeriodicBeathing;
                case PTD.DurationBasedTherapyEventType.VariableBreathing:
                    return DurationBasedTherapyEventType.VariableBreathing;
                case PTD.DurationBasedTherapyEventType.PressurePulse:
                    return DurationBasedTherapyEventType.PressurePulse;
                case PTD.DurationBasedTherapyEventType.LargeLeakAH:
                    return DurationBasedTherapyEventType.LargeLeakAH;
                case PTD.DurationBasedTherapyEventType.RelativeO2Desaturation:
                    return DurationBasedTherapyEventType.RelativeO2Desaturation;
                case PTD.DurationBasedTherapyEventType.TimedBreath:
                    return DurationBasedTherapyEventType.TimedBreath;
                case PTD.DurationBasedTherapyEventType.Invalid:
                    // The PTD Invalid member is returned as the local Invalid.
                    return DurationBasedTherapyEventType.Invalid;
            }

            // Thrown for PTD values outside the eight listed members.
            throw new ArgumentException("DurationBasedTherapyEventType has an invalid value: " + eventType.ToString());
        }

        #endregion DurationBasedTherapyEventType

        #region FlowEventType

        /// <summary>
        /// Converts a local FlowEventType to the PTD enum across twelve named cases, from TotalLeak
        /// through UnintendedLeak plus Invalid. The reverse overload below matches these cases one
        /// for one.
        /// </summary>
        internal static PTD.FlowEventType ConvertFlowEventType(FlowEventType eventType)
        {
            // Matching is by identifier, so MaxAttainedIPAP and MinAttainedIPAP stay distinct even
            // if their numeric values were swapped between the two enums.
            switch (eventType)
            {
                case FlowEventType.TotalLeak:
                    return PTD.FlowEventType.TotalLeak;
                case FlowEventType.PctTrigBreaths:
                    return PTD.FlowEventType.PctTrigBreaths;
                case FlowEventType.BreathRate:
                    return PTD.FlowEventType.BreathRate;
                case FlowEventType.ExhaledTidalVolume:
                    return PTD.FlowEventType.ExhaledTidalVolume;
                case FlowEventType.PeakInsFlow:
                    return PTD.FlowEventType.PeakInsFlow;
                case FlowEventType.TiTot:
                    return PTD.FlowEventType.TiTot;
                case FlowEventType.MinuteVent:
                    return PTD.FlowEventType.MinuteVent;
                case FlowEventType.ApneaCount:
                    return PTD.FlowEventType.ApneaCount;
                case FlowEventType.MaxAttainedIPAP:
                    return PTD.FlowEventType.MaxAttainedIPAP;
                case FlowEventType.MinAttainedIPAP:
                    return PTD.FlowEventType.MinAttainedIPAP;
                case FlowEventType.UnintendedLeak:
                    return PTD.FlowEventType.UnintendedLeak;
                // Invalid maps across unchanged.
                case FlowEventType.Invalid:
                    return PTD.FlowEventType.Invalid;
            }

            // Reached only for a FlowEventType value that matches none of the twelve cases; the
            // exception carries the value's text but no parameter name.
            throw new ArgumentException("FlowEventType has an invalid value: " + eventType.ToString());
        }

        /// <summary>
        /// Maps a PTD.FlowEventType back to the local enum with the same twelve cases. Paired with
        /// the forward overload, this gives a one-to-one mapping for every listed member.
        /// </summary>
        internal static FlowEventType ConvertFlowEventType(PTD.FlowEventType eventType)
        {
            // A member added to the PTD enum without a case here converts to nothing and throws,
            // even if the forward direction can already produce it.
            switch (eventType)
            {
                case PTD.FlowEventType.TotalLeak:
                    return FlowEventType.TotalLeak;
                case PTD.FlowEventType.PctTrigBreaths:
                    return FlowEventType.PctTrigBreaths;
                case PTD.FlowEventType.BreathRate:
                    return FlowEventType.BreathRate;
                case PTD.FlowEventType.ExhaledTidalVolume:
                    return FlowEventType.ExhaledTidalVolume;
                case PTD.FlowEventType.PeakInsFlow:
                    return FlowEventType.PeakInsFlow;
                case PTD.FlowEventType.TiTot:
                    return FlowEventType.TiTot;
                case PTD.FlowEventType.MinuteVent:
                    return FlowEventType.MinuteVent;
                case PTD.FlowEventType.ApneaCount:
                    return FlowEventType.ApneaCount;
                case PTD.FlowEventType.MaxAttainedIPAP:
                    return FlowEventType.MaxAttainedIPAP;
                case PTD.FlowEventType.MinAttainedIPAP:
                    return FlowEventType.MinAttainedIPAP;
                case PTD.FlowEventType.UnintendedLeak:
                    return FlowEventType.UnintendedLeak;
                // The PTD Invalid member becomes the local Invalid.
                case PTD.FlowEventType.Invalid:
                    return FlowEventType.Invalid;
            }

            // Unmatched PTD FlowEventType values end here with an ArgumentException.
            throw new ArgumentException("FlowEventType has an invalid value: " + eventType.ToString());
        }

        #endregion FlowEventType

        #endregion Serialization Conversions
    }
}
