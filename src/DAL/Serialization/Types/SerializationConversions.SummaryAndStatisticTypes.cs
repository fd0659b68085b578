/*
 * Translates enum values between the Encore.PTD.DataContainers types and the same-named
 * Zentevik.Obtedex.TherapyDataContainers.PTD types, as one part of the partial
 * SerializationConversions class. SleepLinkOximetryEventTypes, SessionSummaryTypes, StatisticType
 * and TimeAtTypes each get a pair of overloads, one per direction, and the compiler picks the
 * overload from the argument's enum type. MMAPTypes gets a single method here, from Encore to
 * Zentevik. Every method is a stateless switch that returns the matching member of the target enum
 * and throws ArgumentException for any value it has no case for. The methods share no data and can
 * be called in any order.
 */
namespace Encore.DAL.Serialization.Types
{
	using System;



	///<summary>
	///Encapsulates the conversion logic for serialization.
	///</summary>
	public static partial class SerializationConversions
	{
        #region Conversion Methods

        /// <summary>
        /// Maps an Encore oximetry event kind to the Zentevik member of the same name. The overload
        /// below goes the other way, and together they round-trip each of the five listed values,
        /// e.g. DeSatMinSPO2 → DeSatMinSPO2 → DeSatMinSPO2.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes ConvertSleepLinkOximetryEventTypes(Encore.PTD.DataContainers.SleepLinkOximetryEventTypes eventType)
        {
            // Matching is by enum constant, not by text or numeric position, so the result does
            // not depend on the two enums giving their members the same underlying numbers. A
            // member added to the source enum without a case here still compiles, but it fails at
            // run time in the default branch.
            switch (eventType)
            {
                case Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.SPO2Percent: return Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.SPO2Percent;
                // DeSatOnsetSPO2 and DeSatMinSPO2 are separate members with separate targets.
                // Swapping two return values in this switch would still compile, and the two kinds
                // would be exchanged without any error.
                case Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.DeSatOnsetSPO2: return Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.DeSatOnsetSPO2;
                case Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.DeSatMinSPO2: return Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.DeSatMinSPO2;
                case Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.LowSatPercent: return Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.LowSatPercent;
                // Invalid is an ordinary case: it is passed across as the target's Invalid rather
                // than rejected. Callers that must refuse it have to test the result themselves.
                case Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.Invalid: return Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.Invalid;
                // Reached by any value that has no case, such as an integer cast to the enum. The
                // message appends the value's ToString, so the exception shows what arrived.
                // Throwing instead of picking a fallback keeps an unknown event kind from being
                // stored as a different one.
                default: throw new ArgumentException("SleepLinkOximetryEventTypes has an invalid value: " + eventType.ToString());
            }
        }

        /// <summary>
        /// Reverse of the overload above. Both share a name and differ only in parameter type;
        /// enums of different types do not convert implicitly, so the argument's type alone selects
        /// the direction.
        /// </summary>
        internal static Encore.PTD.DataContainers.SleepLinkOximetryEventTypes ConvertSleepLinkOximetryEventTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes eventType)
        {
            // Each case here must stay paired with its counterpart in the Encore-to-Zentevik
            // overload. Otherwise a value sent across and read back would return as a different
            // member.
            switch (eventType)
            {
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.SPO2Percent: return Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.SPO2Percent;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.DeSatOnsetSPO2: return Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.DeSatOnsetSPO2;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.DeSatMinSPO2: return Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.DeSatMinSPO2;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.LowSatPercent: return Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.LowSatPercent;
                // As in the other direction, Invalid is converted instead of raising the
                // exception.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SleepLinkOximetryEventTypes.Invalid: return Encore.PTD.DataContainers.SleepLinkOximetryEventTypes.Invalid;
                // Uses the same message text as the forward overload, so the message alone does
                // not say which direction failed; the stack trace does.
                default: throw new ArgumentException("SleepLinkOximetryEventTypes has an invalid value: " + eventType.ToString());
            }
        }

        /// <summary>
        /// Converts a session summary kind from the Encore enum, which uses spelled-out names, to
        /// the Zentevik enum, which uses short codes. Seventeen values are listed here, and the
        /// reverse overload lists the same seventeen pairs.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes ConvertSessionSummaryTypes(Encore.PTD.DataContainers.SessionSummaryTypes summaryType)
        {
            // Case order does not matter, because each label is a distinct constant. C# refuses to
            // compile a switch in which two labels have the same value, which would also happen if
            // two listed members of this enum ever shared an underlying number.
            switch (summaryType)
            {
                // Names differ between the two sides, so each pairing exists only in these two
                // switches. For instance, SleepTrend is sent as ST, and ST read back gives
                // SleepTrend.
                case Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST;
                case Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend2: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST2;
                case Encore.PTD.DataContainers.SessionSummaryTypes.SmartAutoTrend: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.SAT;
                case Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT;
                case Encore.PTD.DataContainers.SessionSummaryTypes.ClassicTrend: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.CT;
                case Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend3: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST3;
                case Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend2: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT2;
                // Synchrony pairs with SNCH. The short codes do not follow from the long names by
                // any rule in the code, so a new member needs an explicit line here and a mirror
                // line in the reverse overload.
                case Encore.PTD.DataContainers.SessionSummaryTypes.Synchrony: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.SNCH;
                case Encore.PTD.DataContainers.SessionSummaryTypes.QSeries2009: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.QS2009;
                case Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend3: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT3;
                // CSeries is carried as the one-letter code C.
                case Encore.PTD.DataContainers.SessionSummaryTypes.CSeries: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.C;
                case Encore.PTD.DataContainers.SessionSummaryTypes.Oximetry: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.OXI;
                // AutoSV4 maps to AUTOSV2009 even though the numbers in the two names differ. Only
                // this line and its mirror tie them together.
                case Encore.PTD.DataContainers.SessionSummaryTypes.AutoSV4: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.AUTOSV2009;
                case Encore.PTD.DataContainers.SessionSummaryTypes.Merlin: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.MERLIN;
                case Encore.PTD.DataContainers.SessionSummaryTypes.QSeries2011B: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.QS2011B;
                case Encore.PTD.DataContainers.SessionSummaryTypes.Nirvana: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.NIR;
                // None is a real case mapping to NONE, so an absent summary kind converts without
                // error; only values outside the listed set throw.
                case Encore.PTD.DataContainers.SessionSummaryTypes.None: return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.NONE;
                // Any Encore value without a case, including a member added to the enum later,
                // lands here. The conversion then stops with an ArgumentException.
                default: throw new ArgumentException("SessionSummaryTypes has an invalid value: " + summaryType.ToString());
            }
        }

        /// <summary>
        /// Reverse of the previous method, turning a Zentevik short code back into the Encore
        /// member. Every case here mirrors one there, which is what makes a round trip return the
        /// starting value.
        /// </summary>
        internal static Encore.PTD.DataContainers.SessionSummaryTypes ConvertSessionSummaryTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes summaryType)
        {
            switch (summaryType)
            {
                // ST becomes SleepTrend. Keeping both switches mirrored is what makes chains such
                // as VT3 → VentilatorTrend3 → VT3 hold.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST: return Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST2: return Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend2;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.SAT: return Encore.PTD.DataContainers.SessionSummaryTypes.SmartAutoTrend;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT: return Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.CT: return Encore.PTD.DataContainers.SessionSummaryTypes.ClassicTrend;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.ST3: return Encore.PTD.DataContainers.SessionSummaryTypes.SleepTrend3;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT2: return Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend2;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.SNCH: return Encore.PTD.DataContainers.SessionSummaryTypes.Synchrony;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.QS2009: return Encore.PTD.DataContainers.SessionSummaryTypes.QSeries2009;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.VT3: return Encore.PTD.DataContainers.SessionSummaryTypes.VentilatorTrend3;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.C: return Encore.PTD.DataContainers.SessionSummaryTypes.CSeries;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.OXI: return Encore.PTD.DataContainers.SessionSummaryTypes.Oximetry;
                // AUTOSV2009 comes back as AutoSV4, matching the forward pairing.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.AUTOSV2009: return Encore.PTD.DataContainers.SessionSummaryTypes.AutoSV4;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.MERLIN: return Encore.PTD.DataContainers.SessionSummaryTypes.Merlin;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.QS2011B: return Encore.PTD.DataContainers.SessionSummaryTypes.QSeries2011B;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.NIR: return Encore.PTD.DataContainers.SessionSummaryTypes.Nirvana;
                // NONE is accepted and returned as None rather than treated as an error.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionSummaryTypes.NONE: return Encore.PTD.DataContainers.SessionSummaryTypes.None;
                // A Zentevik code without a case throws, so an unknown summary kind is never
                // silently turned into another one.
                default: throw new ArgumentException("SessionSummaryTypes has an invalid value: " + summaryType.ToString());
            }
        }

        /// <summary>
        /// Converts the kind of statistic from the Encore enum to the Zentevik enum. The three
        /// accepted members, MinMaxAvgPct, Counter and TimeAt, have identical names on both sides.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType ConvertStatisticType(Encore.PTD.DataContainers.StatisticType statType)
        {
            // There is no case for any value beyond the three listed members, so any other value
            // throws instead of being mapped.
            switch (statType)
            {
                case Encore.PTD.DataContainers.StatisticType.MinMaxAvgPct: return Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.MinMaxAvgPct;
                case Encore.PTD.DataContainers.StatisticType.Counter: return Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.Counter;
                case Encore.PTD.DataContainers.StatisticType.TimeAt: return Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.TimeAt;
                // Throws ArgumentException with the offending value appended to the message.
                default: throw new ArgumentException("StatisticType has an invalid value: " + statType.ToString());
            }
        }

        /// <summary>
        /// Reverse of the method above, using the same three pairs, so each statistic kind
        /// round-trips unchanged.
        /// </summary>
        internal static Encore.PTD.DataContainers.StatisticType ConvertStatisticType(Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType statType)
        {
            switch (statType)
            {
                case Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.MinMaxAvgPct: return Encore.PTD.DataContainers.StatisticType.MinMaxAvgPct;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.Counter: return Encore.PTD.DataContainers.StatisticType.Counter;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.StatisticType.TimeAt: return Encore.PTD.DataContainers.StatisticType.TimeAt;
                // The same rule holds in this direction: only the three listed values convert.
                default: throw new ArgumentException("StatisticType has an invalid value: " + statType.ToString());
            }
        }

        /// <summary>
        /// Converts the kind of a time-at statistic from Encore to Zentevik. Fourteen cases pair
        /// members with identical names, and the reverse overload lists the same fourteen.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes ConvertTimeAtTypes(Encore.PTD.DataContainers.TimeAtTypes tat)
        {
            // The list mixes TimeAt members, each naming a condition, with TimeIn...Humidification
            // members, each naming a humidification mode. Both groups pass through this one switch
            // with no special handling.
            switch (tat)
            {
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtLargeLeak: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtLargeLeak;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtApnea: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtApnea;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtVariableBreathing: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtVariableBreathing;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtPeriodicBreathing: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtPeriodicBreathing;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtObstructedAirwayApnea: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtObstructedAirwayApnea;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtClearAirwayApnea: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtClearAirwayApnea;
                // The 88 is part of the member's name on both sides and is copied along with the
                // name; nothing here compares a number against it.
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtDesaturation88AndBelow: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtDesaturation88AndBelow;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeAtExcessivePressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtExcessivePressure;
                // The humidification members start here and follow the same one-to-one rule as the
                // conditions above.
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInClassicHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInClassicHumidification;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInSystemOneHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInSystemOneHumidification;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInHeatedTubeHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInHeatedTubeHumidification;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInPassoverHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInPassoverHumidification;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInDisconnectedHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInDisconnectedHumidification;
                case Encore.PTD.DataContainers.TimeAtTypes.TimeInErrorHumidification: return Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInErrorHumidification;
                // Any value without a case throws. A member added to the Encore enum therefore
                // needs a case here, and another in the reverse overload, before it can be
                // converted.
                default: throw new ArgumentException("TimeAtTypes has an invalid value: " + tat.ToString());
            }
        }

        /// <summary>
        /// Reverse of the method above. Each case mirrors one there, so a TimeAtTypes value
        /// survives a trip through both, e.g. TimeInPassoverHumidification →
        /// TimeInPassoverHumidification → TimeInPassoverHumidification.
        /// </summary>
        internal static Encore.PTD.DataContainers.TimeAtTypes ConvertTimeAtTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes tat)
        {
            switch (tat)
            {
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtLargeLeak: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtLargeLeak;
                // The general apnea member stays separate from the obstructed-airway and
                // clear-airway members below; each keeps its own target.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtApnea: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtApnea;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtVariableBreathing: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtVariableBreathing;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtPeriodicBreathing: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtPeriodicBreathing;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtObstructedAirwayApnea: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtObstructedAirwayApnea;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtClearAirwayApnea: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtClearAirwayApnea;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtDesaturation88AndBelow: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtDesaturation88AndBelow;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeAtExcessivePressure: return Encore.PTD.DataContainers.TimeAtTypes.TimeAtExcessivePressure;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInClassicHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInClassicHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInSystemOneHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInSystemOneHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInHeatedTubeHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInHeatedTubeHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInPassoverHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInPassoverHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInDisconnectedHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInDisconnectedHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.TimeAtTypes.TimeInErrorHumidification: return Encore.PTD.DataContainers.TimeAtTypes.TimeInErrorHumidification;
                // A Zentevik value without a case throws instead of falling back to some other
                // member.
                default: throw new ArgumentException("TimeAtTypes has an invalid value: " + tat.ToString());
            }
        }

        /// <summary>
        /// Converts a summary statistic identifier from the Encore MMAPTypes enum to the Zentevik
        /// one. All 74 cases pair members of the same name, and none alters or checks a numeric
        /// value; only the enum type changes.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes ConvertMMAPTypes(Encore.PTD.DataContainers.MMAPTypes mType)
        {
            // One flat switch covers settings, averages, ninetyPct values, indexes, heart-rate and
            // O2 saturation figures and more. The same rule applies to all of them, with no
            // grouping or range logic.
            switch (mType)
            {
                // Member names keep the enums' own casing, a mix of lower and upper camel case.
                // Each name must exist exactly as written in both enums, or the line fails to
                // compile.
                case Encore.PTD.DataContainers.MMAPTypes.minAPAPpressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minAPAPpressure;
                case Encore.PTD.DataContainers.MMAPTypes.maxAPAPpressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxAPAPpressure;
                case Encore.PTD.DataContainers.MMAPTypes.minAPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minAPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxAPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxAPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avgTotalLeak: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgTotalLeak;
                case Encore.PTD.DataContainers.MMAPTypes.maxTotalLeak: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTotalLeak;
                case Encore.PTD.DataContainers.MMAPTypes.avgCPAPPressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgCPAPPressure;
                // The ninetyPct members are separate identifiers from the avg and max members of
                // the same quantity and map to their own targets.
                case Encore.PTD.DataContainers.MMAPTypes.ninetyPctCPAPPressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctCPAPPressure;
                case Encore.PTD.DataContainers.MMAPTypes.ninetyPctTotalLeak: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctTotalLeak;
                case Encore.PTD.DataContainers.MMAPTypes.CPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.CPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.IPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.IPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.EPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.EPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxTitratedEPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTitratedEPAP;
                case Encore.PTD.DataContainers.MMAPTypes.maxTitratedIPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTitratedIPAP;
                case Encore.PTD.DataContainers.MMAPTypes.ninetyPctEPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctEPAP;
                case Encore.PTD.DataContainers.MMAPTypes.ninetyPctIPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctIPAP;
                case Encore.PTD.DataContainers.MMAPTypes.minEPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minEPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxEPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxEPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxIPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxIPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avgBreathRate: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgBreathRate;
                case Encore.PTD.DataContainers.MMAPTypes.pctPatientTrigBreath: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctPatientTrigBreath;
                case Encore.PTD.DataContainers.MMAPTypes.avgPeakInspFlow: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPeakInspFlow;
                case Encore.PTD.DataContainers.MMAPTypes.avgMinuteVent: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgMinuteVent;
                case Encore.PTD.DataContainers.MMAPTypes.avgTitTot: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgTitTot;
                case Encore.PTD.DataContainers.MMAPTypes.avgIPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgIPAP;
                case Encore.PTD.DataContainers.MMAPTypes.avgEPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgEPAP;
                case Encore.PTD.DataContainers.MMAPTypes.avgExhaledTidalVolume: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgExhaledTidalVolume;
                case Encore.PTD.DataContainers.MMAPTypes.flexSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.flexSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avgPeakIPAP: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPeakIPAP;
                case Encore.PTD.DataContainers.MMAPTypes.pctNightInPeriodicBreathing: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInPeriodicBreathing;
                case Encore.PTD.DataContainers.MMAPTypes.pctNightInVariableBreathing: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInVariableBreathing;
                case Encore.PTD.DataContainers.MMAPTypes.pctNightInCSR: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInCSR;
                case Encore.PTD.DataContainers.MMAPTypes.minIPAPSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minIPAPSetting;
                case Encore.PTD.DataContainers.MMAPTypes.minPressureSupportSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minPressureSupportSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxPressureSupportSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxPressureSupportSetting;
                case Encore.PTD.DataContainers.MMAPTypes.maxPressureSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxPressureSetting;
                case Encore.PTD.DataContainers.MMAPTypes.breathRateSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.breathRateSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avgPressureSupport: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPressureSupport;
                // Index members from here to ObstructedAirwayApneaIndex are only renamed across
                // enums; nothing is computed or validated.
                case Encore.PTD.DataContainers.MMAPTypes.ApneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ApneaIndex;
                case Encore.PTD.DataContainers.MMAPTypes.NRAHIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.NRAHIndex;
                case Encore.PTD.DataContainers.MMAPTypes.HypopneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.HypopneaIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ObstructedAirwayHypopneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedAirwayHypopneaIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ClearAirwayHypopneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ClearAirwayHypopneaIndex;
                case Encore.PTD.DataContainers.MMAPTypes.FlowLimitationIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.FlowLimitationIndex;
                case Encore.PTD.DataContainers.MMAPTypes.SevereSnoreIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.SevereSnoreIndex;
                case Encore.PTD.DataContainers.MMAPTypes.VariableBreathingIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.VariableBreathingIndex;
                case Encore.PTD.DataContainers.MMAPTypes.RERAIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.RERAIndex;
                case Encore.PTD.DataContainers.MMAPTypes.LargeLeakAHIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.LargeLeakAHIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ObstructedBreathingIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedBreathingIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ClearAirwayApneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ClearAirwayApneaIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ObstructedAirwayApneaIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedAirwayApneaIndex;
                // The heart-rate and O2 saturation members map one to one in the same way as the
                // therapy members above.
                case Encore.PTD.DataContainers.MMAPTypes.MinHeartRate: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MinHeartRate;
                case Encore.PTD.DataContainers.MMAPTypes.MaxHeartRate: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MaxHeartRate;
                case Encore.PTD.DataContainers.MMAPTypes.AvgHeartRate: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AvgHeartRate;
                case Encore.PTD.DataContainers.MMAPTypes.MinO2Saturation: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MinO2Saturation;
                case Encore.PTD.DataContainers.MMAPTypes.MaxO2Saturation: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MaxO2Saturation;
                case Encore.PTD.DataContainers.MMAPTypes.AvgO2Saturation: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AvgO2Saturation;
                case Encore.PTD.DataContainers.MMAPTypes.O2DesaturationIndex: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.O2DesaturationIndex;
                case Encore.PTD.DataContainers.MMAPTypes.ninetyPctPressureSupport: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctPressureSupport;
                case Encore.PTD.DataContainers.MMAPTypes.targetTidalVolumeSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.targetTidalVolumeSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avapsRateSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avapsRateSetting;
                case Encore.PTD.DataContainers.MMAPTypes.avgUnintendedLeak: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgUnintendedLeak;
                case Encore.PTD.DataContainers.MMAPTypes.representativeMinExhaledTidalVolume: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.representativeMinExhaledTidalVolume;
                case Encore.PTD.DataContainers.MMAPTypes.representativeMaxExhaledTidalVolume: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.representativeMaxExhaledTidalVolume;
                case Encore.PTD.DataContainers.MMAPTypes.AverageHeatedTubeSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHeatedTubeSetting;
                case Encore.PTD.DataContainers.MMAPTypes.AverageHumidityLevelSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHumidityLevelSetting;
                case Encore.PTD.DataContainers.MMAPTypes.AverageHumidifierSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHumidifierSetting;
                case Encore.PTD.DataContainers.MMAPTypes.lastCPAPPressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.lastCPAPPressure;
                // The four ORDI members, averages and standard deviations, also map by identical
                // name.
                case Encore.PTD.DataContainers.MMAPTypes.ORDIAverage: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDIAverage;
                case Encore.PTD.DataContainers.MMAPTypes.ORDIStdDev: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDIStdDev;
                case Encore.PTD.DataContainers.MMAPTypes.ORDILongTermAverage: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDILongTermAverage;
                case Encore.PTD.DataContainers.MMAPTypes.ORDILongTermStdDev: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDILongTermStdDev;
                case Encore.PTD.DataContainers.MMAPTypes.inspiratoryTimeSetting: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.inspiratoryTimeSetting;
                // Last listed case. A member added to the Encore MMAPTypes enum needs its own line
                // above the default, or converting it will throw.
                case Encore.PTD.DataContainers.MMAPTypes.openingAdaptiveThresholdPressure: return Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.openingAdaptiveThresholdPressure;
                // Any MMAPTypes value without a case throws an ArgumentException carrying the
                // value's ToString, instead of returning a wrong identifier.
                default: throw new ArgumentException("MMAPTypes has an invalid value: " + mType.ToString());
            }
        }

        #endregion
    }
}
