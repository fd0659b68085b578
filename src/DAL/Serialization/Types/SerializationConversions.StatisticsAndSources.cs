/*
 * Translates enum values between the Encore data containers and the Zentevik.Obtedex therapy data
 * containers, one value per call, through switch statements that pair members by name. Statistics
 * values go from the Zentevik.Obtedex PSTD enum to the Encore one, event locations go both ways
 * through two overloads, and source categories and device data sources go from the unqualified
 * types imported above to their Zentevik.Obtedex counterparts. The methods keep no state and need
 * no call order; each result depends only on its argument. Every switch ends in a default that
 * throws ArgumentException, so a value without a case stops the conversion rather than yielding a
 * guess.
 */
using System;
using Encore.Utilities;
using Encore;
using Encore.TherapyData;
using Encore.TherapyData.DataContainer.Base;

namespace Encore.DAL.Serialization.Types
{
    ///<summary>
    ///    Provides conversion methods that are used by different classes
    ///</summary>
    public static partial class SerializationConversions
    {
        /// <summary>
        /// Maps a Zentevik.Obtedex PSTD statistic to the Encore PSTD statistic with the same member
        /// name. Only this direction exists in this class. Because the pairing is by name, the two
        /// enums may give their members different numeric values or a different order without
        /// breaking the result.
        /// </summary>
        internal static Encore.PSTD.DataContainers.Statistics ConvertStatistics(Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics stat)
        {
            // Each case returns the same-named Encore member. A new statistic added to the source
            // enum has to get its own case here, or it falls through to the default and throws.
            switch (stat)
            {
                // Index_ members, from the plain apnea index through variable breathing. The
                // obstructed and clear airway apnea indexes are separate members and are mapped
                // separately, not folded into Index_Apnea.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_Apnea: return Encore.PSTD.DataContainers.Statistics.Index_Apnea;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_Apnea_ObstructedAirway: return Encore.PSTD.DataContainers.Statistics.Index_Apnea_ObstructedAirway;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_Apnea_ClearAirway: return Encore.PSTD.DataContainers.Statistics.Index_Apnea_ClearAirway;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_Hypopnea: return Encore.PSTD.DataContainers.Statistics.Index_Hypopnea;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_NRAH: return Encore.PSTD.DataContainers.Statistics.Index_NRAH;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_FlowLimitation: return Encore.PSTD.DataContainers.Statistics.Index_FlowLimitation;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_VibratorySnore: return Encore.PSTD.DataContainers.Statistics.Index_VibratorySnore;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_RERA: return Encore.PSTD.DataContainers.Statistics.Index_RERA;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_ObstructedBreathing: return Encore.PSTD.DataContainers.Statistics.Index_ObstructedBreathing;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_LargeLeakAH: return Encore.PSTD.DataContainers.Statistics.Index_LargeLeakAH;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Index_VariableBreathing: return Encore.PSTD.DataContainers.Statistics.Index_VariableBreathing;

                // Pressure_ members for the Cpap, Ipap and Epap families. Each average, maximum
                // and 90pct variant has its own case, and the casing of the member names (for
                // example Avg next to max) is copied exactly on both sides.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Cpap_Avg: return Encore.PSTD.DataContainers.Statistics.Pressure_Cpap_Avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Cpap_max: return Encore.PSTD.DataContainers.Statistics.Pressure_Cpap_max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Cpap_maxAvg: return Encore.PSTD.DataContainers.Statistics.Pressure_Cpap_maxAvg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Cpap_90pct: return Encore.PSTD.DataContainers.Statistics.Pressure_Cpap_90pct;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Ipap_avg: return Encore.PSTD.DataContainers.Statistics.Pressure_Ipap_avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Ipap_max: return Encore.PSTD.DataContainers.Statistics.Pressure_Ipap_max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Ipap_90pct: return Encore.PSTD.DataContainers.Statistics.Pressure_Ipap_90pct;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Ipap_AvgPeak: return Encore.PSTD.DataContainers.Statistics.Pressure_Ipap_AvgPeak;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Epap_Avg: return Encore.PSTD.DataContainers.Statistics.Pressure_Epap_Avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Epap_max: return Encore.PSTD.DataContainers.Statistics.Pressure_Epap_max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Epap_90pct: return Encore.PSTD.DataContainers.Statistics.Pressure_Epap_90pct;
                // Pressure_Cpap_min sits after the Epap cases but is mapped exactly like the other
                // pressure members; the position of a case has no effect on the switch.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Pressure_Cpap_min: return Encore.PSTD.DataContainers.Statistics.Pressure_Cpap_min;
                // Time_ members whose names end in _Seconds; only the enum member is converted
                // here, and any stored durations stay as the caller holds them.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_Connect_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_Connect_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_Blower_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_Blower_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_LargeLeak_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_LargeLeak_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_Apnea_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_Apnea_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_Humidifier_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_Humidifier_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_PB_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_PB_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_VB_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_VB_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_ApneaObstructedAirway_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_ApneaObstructedAirway_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_ApneaClearAirway_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_ApneaClearAirway_Seconds;
 
                // The desaturation and excessive-pressure durations are also matched by name, so
                // the 88 inside the member name is just part of the identifier and is never used
                // as a number by this code.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_Desaturation88AndBelow_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_Desaturation88AndBelow_Seconds;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_ExcessivePressure_Seconds: return Encore.PSTD.DataContainers.Statistics.Time_ExcessivePressure_Seconds;

                // The humidification Time_ members carry no _Seconds suffix in either enum, and
                // are matched by that exact spelling.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_ClassicHumidification: return Encore.PSTD.DataContainers.Statistics.Time_ClassicHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_SystemOneHumidification: return Encore.PSTD.DataContainers.Statistics.Time_SystemOneHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_HeatedTubeHumidification: return Encore.PSTD.DataContainers.Statistics.Time_HeatedTubeHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_PassOverHumidification: return Encore.PSTD.DataContainers.Statistics.Time_PassOverHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_DisconnectedHumidification: return Encore.PSTD.DataContainers.Statistics.Time_DisconnectedHumidification;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Time_ErrorHumidification: return Encore.PSTD.DataContainers.Statistics.Time_ErrorHumidification;

                // Count_ members for disconnects and out-of-range or low readings. The Encore
                // target must define each of these names for this method to compile.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_PatientDisconnect: return Encore.PSTD.DataContainers.Statistics.Count_PatientDisconnect;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_Pressure_HighOut: return Encore.PSTD.DataContainers.Statistics.Count_Pressure_HighOut;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_Pressure_LowOut: return Encore.PSTD.DataContainers.Statistics.Count_Pressure_LowOut;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_PressureSupport_Low: return Encore.PSTD.DataContainers.Statistics.Count_PressureSupport_Low;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_TidalVolume_Low: return Encore.PSTD.DataContainers.Statistics.Count_TidalVolume_Low;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_MinuteVent_Low: return Encore.PSTD.DataContainers.Statistics.Count_MinuteVent_Low;

                // The remaining Count_ members are grouped apart but follow the same one-to-one
                // pattern as the counts above.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_Apnea: return Encore.PSTD.DataContainers.Statistics.Count_Apnea;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_ApneaAlarm: return Encore.PSTD.DataContainers.Statistics.Count_ApneaAlarm;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_RampActivation: return Encore.PSTD.DataContainers.Statistics.Count_RampActivation;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_CSR: return Encore.PSTD.DataContainers.Statistics.Count_CSR;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Count_O2Desaturation: return Encore.PSTD.DataContainers.Statistics.Count_O2Desaturation;

                // Statistic_ members covering pctNight shares, leak figures and breath measures.
                // The _pctNight, _90pct and _Avg suffixes are part of the names and are not
                // calculated here.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_CSR_pctNight: return Encore.PSTD.DataContainers.Statistics.Statistic_CSR_pctNight;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_PB_pctNight: return Encore.PSTD.DataContainers.Statistics.Statistic_PB_pctNight;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_VB_pctNight: return Encore.PSTD.DataContainers.Statistics.Statistic_VB_pctNight;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_Leak_max: return Encore.PSTD.DataContainers.Statistics.Statistic_Leak_max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_Leak_90pct: return Encore.PSTD.DataContainers.Statistics.Statistic_Leak_90pct;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_Leak_Avg: return Encore.PSTD.DataContainers.Statistics.Statistic_Leak_Avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_BreathRate: return Encore.PSTD.DataContainers.Statistics.Statistic_BreathRate;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgExhaledTidalVolume: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgExhaledTidalVolume;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_TrigBreaths_pct: return Encore.PSTD.DataContainers.Statistics.Statistic_TrigBreaths_pct;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_PeakFlow: return Encore.PSTD.DataContainers.Statistics.Statistic_PeakFlow;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_MinuteVent_avg: return Encore.PSTD.DataContainers.Statistics.Statistic_MinuteVent_avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_PressureSupport_avg: return Encore.PSTD.DataContainers.Statistics.Statistic_PressureSupport_avg;

                // Heart rate and O2 saturation each have separate Min, Max and Avg members, and
                // each is mapped on its own.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgTitTot: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgTitTot;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_HeartRate_Min: return Encore.PSTD.DataContainers.Statistics.Statistic_HeartRate_Min;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_HeartRate_Max: return Encore.PSTD.DataContainers.Statistics.Statistic_HeartRate_Max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_HeartRate_Avg: return Encore.PSTD.DataContainers.Statistics.Statistic_HeartRate_Avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_O2Saturation_Min: return Encore.PSTD.DataContainers.Statistics.Statistic_O2Saturation_Min;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_O2Saturation_Max: return Encore.PSTD.DataContainers.Statistics.Statistic_O2Saturation_Max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_O2Saturation_Avg: return Encore.PSTD.DataContainers.Statistics.Statistic_O2Saturation_Avg;

                // The final group of Statistic_ members, including humidifier, ambient and
                // last-pressure values. The member spelled Celcius has to keep that spelling on
                // both sides for the case to compile.
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_PressureSupport_90pct: return Encore.PSTD.DataContainers.Statistics.Statistic_PressureSupport_90pct;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_UnintendedLeak_Avg: return Encore.PSTD.DataContainers.Statistics.Statistic_UnintendedLeak_Avg;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_RepresentativeTidalVolume_Max: return Encore.PSTD.DataContainers.Statistics.Statistic_RepresentativeTidalVolume_Max;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_RepresentativeTidalVolume_Min: return Encore.PSTD.DataContainers.Statistics.Statistic_RepresentativeTidalVolume_Min;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgHeatedTubeSetting: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgHeatedTubeSetting;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgHumidityLevelSetting: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgHumidityLevelSetting;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgHumidifierSetting: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgHumidifierSetting;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgAmbientTemperatureCelcius: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgAmbientTemperatureCelcius;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgAmbientHumidity: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgAmbientHumidity;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_LastCpapPressure: return Encore.PSTD.DataContainers.Statistics.Statistic_LastCpapPressure;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_AvgLastCpapPressure: return Encore.PSTD.DataContainers.Statistics.Statistic_AvgLastCpapPressure;
                case Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics.Statistic_OpeningAdaptiveThresholdPressure: return Encore.PSTD.DataContainers.Statistics.Statistic_OpeningAdaptiveThresholdPressure;
                // Reached by any value without a case, including an integer cast to the enum that
                // names no member. ToString then gives the number, so (Statistics)999 produces a
                // message ending in 999.
                default: throw new ArgumentException("Statistic as an invalid value: " + stat.ToString());
            }
        } //end of ConvertStatistics()


        /// <summary>
        /// Converts the Zentevik.Obtedex PTD event location to the Encore PTD one. It shares its
        /// name with the overload below, and the compiler picks between the two by the type of the
        /// argument.
        /// </summary>
        internal static Encore.PTD.DataContainers.EventLocationWithinSession ConvertEventLocationWithinSession(Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession location)
        {
            // Six cases cover the locations this method knows; any other value goes to the
            // default.
            switch (location)
            {
                // The short PTD.DataContainers qualifier is looked up outward from this namespace
                // and must match the declared return type
                // Encore.PTD.DataContainers.EventLocationWithinSession for this to compile.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.AtConnectionStart: return PTD.DataContainers.EventLocationWithinSession.AtConnectionStart;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.AtConnectionEnd: return PTD.DataContainers.EventLocationWithinSession.AtConnectionEnd;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.InsideConnection: return PTD.DataContainers.EventLocationWithinSession.InsideConnection;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.OutsideConnection: return PTD.DataContainers.EventLocationWithinSession.OutsideConnection;
                // InsideConnectionEncoreGenerated is passed through as its own member and is not
                // merged into InsideConnection.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.InsideConnectionEncoreGenerated: return PTD.DataContainers.EventLocationWithinSession.InsideConnectionEncoreGenerated;
                // Unknown is a real member on both sides, so it converts without error; only
                // values outside the listed members throw.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.Unknown: return PTD.DataContainers.EventLocationWithinSession.Unknown;
                default: throw new ArgumentException("EventLocationWithinSession as an invalid value: " + location.ToString());
            }
        } //ConvertEventLocationWithinSession(....)


        /// <summary>
        /// The reverse of the overload above, from the Encore location to the Zentevik.Obtedex one.
        /// For every member listed in both methods, converting one way and then back returns the
        /// starting value.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession ConvertEventLocationWithinSession(Encore.PTD.DataContainers.EventLocationWithinSession location)
        {
            // The cases match the six in the overload above; a member added to only one of the two
            // switches breaks that round trip for that member.
            switch (location)
            {
                // Here the case labels use the short PTD qualifier and the return values use the
                // fully qualified Zentevik.Obtedex type, the opposite of the overload above.
                case PTD.DataContainers.EventLocationWithinSession.AtConnectionStart: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.AtConnectionStart;
                case PTD.DataContainers.EventLocationWithinSession.AtConnectionEnd: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.AtConnectionEnd;
                case PTD.DataContainers.EventLocationWithinSession.InsideConnection: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.InsideConnection;
                case PTD.DataContainers.EventLocationWithinSession.OutsideConnection: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.OutsideConnection;
                case PTD.DataContainers.EventLocationWithinSession.InsideConnectionEncoreGenerated: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.InsideConnectionEncoreGenerated;
                case PTD.DataContainers.EventLocationWithinSession.Unknown: return Zentevik.Obtedex.TherapyDataContainers.PTD.EventLocationWithinSession.Unknown;
                // Same failure rule as the other direction: an undefined value throws
                // ArgumentException, with the number in the message.
                default: throw new ArgumentException("EventLocationWithinSession has an invalid value: " + location.ToString());
            }
        } //ConvertEventLocationWithinSession(....)

        /// <summary>
        /// Converts the unqualified SourceCategories type taken from the Encore namespaces imported
        /// above to the Zentevik.Obtedex Base enum of the same name. The using directives decide
        /// which SourceCategories that is, so a second type with that name in scope would make the
        /// parameter ambiguous.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories ConvertSourceCategories(SourceCategories category)
        {
            // Six categories plus Invalid have cases; anything else reaches the default.
            switch (category)
            {
                // The three Xpap categories are kept apart: XpapClassic, XpapClassicPlus and
                // XpapSuper each map to their own target member.
                case SourceCategories.XpapClassic: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.XpapClassic;
                case SourceCategories.XpapClassicPlus: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.XpapClassicPlus;
                case SourceCategories.XpapSuper: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.XpapSuper;
                case SourceCategories.Vent: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.Vent;
                case SourceCategories.SLOximetry: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.SLOximetry;
                case SourceCategories.Diagnostics: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.Diagnostics;
                // Invalid is a named member with its own case, so an Invalid category converts
                // quietly to the target's Invalid instead of throwing.
                case SourceCategories.Invalid: return Zentevik.Obtedex.TherapyDataContainers.Base.SourceCategories.Invalid;
                // Only an integer with no named member, such as (SourceCategories)42, gets here,
                // and the message then ends in 42.
                default: throw new ArgumentException("SourceCategories has an invalid value: " + category.ToString());
            }
        } //end of ConvertSourceCategories



        /// <summary>
        /// Converts the device data source enum from the imported Encore namespaces to the
        /// Zentevik.Obtedex Base enum. Like the other methods it matches by name, so the numeric
        /// values behind SC_, UDF_ and EPImport_ members may differ between the two enums.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource ConvertDeviceDataSource(DeviceDataSource dataSource)
        {
            // The cases are not sorted by prefix or version; SC_, UDF_ and EPImport_ members are
            // mixed, and the order does not change the result.
            switch (dataSource)
            {
                // SC_CDB1_2_4 is a single member covering the numbers in its name; it is not split
                // into separate members.
                case DeviceDataSource.SC_CDB1_2_4: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB1_2_4;
                case DeviceDataSource.SC_CDB9: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB9;
                // UDF_V1 sources are named by family and by an FC range, and the Basic and Super
                // compliance versions are separate members.
                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance;
                case DeviceDataSource.EPImport_Classic: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Classic;
                case DeviceDataSource.EPImport_ClassicPlus: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_ClassicPlus;
                case DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance;
                case DeviceDataSource.SC_CDB3: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB3;
                case DeviceDataSource.SC_CDB7: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB7;
                case DeviceDataSource.SC_CDB8: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB8;
                case DeviceDataSource.EPImport_Synchrony: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Synchrony;
                case DeviceDataSource.EPImport_Sleep: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Sleep;
                case DeviceDataSource.EPImport_Sleep2: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Sleep2;
                case DeviceDataSource.EPImport_Sleep3: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Sleep3;
                case DeviceDataSource.EPImport_Auto: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Auto;
                case DeviceDataSource.EPImport_Vent: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Vent;
                case DeviceDataSource.EPImport_Vent2: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Vent2;
                case DeviceDataSource.EPImport_Vent3: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_Vent3;
                case DeviceDataSource.SC_CDB6: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB6;
                case DeviceDataSource.EPImport_SLOx: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.EPImport_SLOx;
                case DeviceDataSource.SC_CDB10: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB10;
                case DeviceDataSource.SC_CDB13: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB13;
                case DeviceDataSource.SC_CDB12: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB12;
                case DeviceDataSource.SC_CDB14: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.SC_CDB14;
                case DeviceDataSource.UDF_Diagnostics: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_Diagnostics;
                // The UDF_V2 Xpap members spell Xpap in mixed case, while the V1 members use XPAP.
                // Each case keeps the spelling of its own member.
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance;
                case DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance;
                case DeviceDataSource.UDF_V2_Vent_Family_FC0: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Vent_Family_FC0;
                // The AutoSV family has only an FC0 member in this switch.
                case DeviceDataSource.UDF_V2_AutoSV_Family_FC0: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_AutoSV_Family_FC0;
                case DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2;
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance;
                case DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance;
                case DeviceDataSource.UDF_V2_Vent_Family_FC3: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Vent_Family_FC3;
                case DeviceDataSource.UDF_V2_Vent_Family_FC4: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Vent_Family_FC4;
                case DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance;
                // The UDF_V3 members follow the same Basic and Super compliance split as the
                // earlier Xpap families.
                case DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance;
                case DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance;
                case DeviceDataSource.UDF_V2_Vent_Family_FC5: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.UDF_V2_Vent_Family_FC5;
                // Invalid converts to the target's Invalid like any named member, so a caller has
                // to test for Invalid itself if it must reject it.
                case DeviceDataSource.Invalid: return Zentevik.Obtedex.TherapyDataContainers.Base.DeviceDataSource.Invalid;
                // A value without a case, including an integer cast to DeviceDataSource, throws
                // ArgumentException with the value's ToString text in the message.
                default: throw new ArgumentException("DeviceDataSource has an invalid value: " + dataSource.ToString());
            }
        } //end of ConvertDeviceDataSource


    } //end of class SerializationConversions

}
