/*
 * Translates values between parallel enum sets. Settings convert in both directions between the
 * Encore data containers and the therapy data containers, and statistics convert from the Encore
 * side to the therapy side. Each method is a switch that matches a value by member name and
 * returns the member of the same name in the target enum, so the result does not depend on the two
 * enums sharing numeric values. No state is kept, so calls may come in any order. A value without
 * a case ends in an ArgumentException and never falls back to a default member.
 */
using System;
using ESettings = Encore.PSTD.DataContainers.Settings;
using Stat = Encore.PSTD.DataContainers.Statistics;
using PSettings = Zentevik.Obtedex.TherapyDataContainers.PSTD.Settings;
using PStat = Zentevik.Obtedex.TherapyDataContainers.PSTD.Statistics;

namespace Encore.DAL.Serialization.Types
{
    public static partial class SerializationConversions
    {
        /// <summary>
        /// Maps an Encore settings value to the therapy-side settings member with the same name.
        /// The return is a named member rather than an integer cast, so the two enums may number
        /// their members differently without changing the outcome.
        /// </summary>
        internal static PSettings ConvertSettings(ESettings setting)
        {
            // Every case label must be a distinct constant for the switch to compile. If ESettings
            // gained an alias sharing the numeric value of a listed member, that alias would match
            // the existing case and map through that member's name.
            switch (setting)
            {
                // Humidifier and Flex each have a _last companion, and each member maps to its own
                // namesake, so a base value never turns into its _last form or the reverse.
                case ESettings.Humidifier:                            return PSettings.Humidifier;
                case ESettings.Humidifier_last:                       return PSettings.Humidifier_last;
                case ESettings.Flex:                                  return PSettings.Flex;
                case ESettings.Flex_last:                             return PSettings.Flex_last;
                // The Cpap, Ipap and Epap groups each have four members (plain, _last, _min,
                // _max), each mapped to its namesake; for example ESettings.Ipap_min returns
                // PSettings.Ipap_min, never Ipap or Epap_min.
                case ESettings.Cpap:                                  return PSettings.Cpap;
                case ESettings.Cpap_last:                             return PSettings.Cpap_last;
                case ESettings.Cpap_min:                              return PSettings.Cpap_min;
                case ESettings.Cpap_max:                              return PSettings.Cpap_max;
                case ESettings.Ipap:                                  return PSettings.Ipap;
                case ESettings.Ipap_last:                             return PSettings.Ipap_last;
                case ESettings.Ipap_min:                              return PSettings.Ipap_min;
                case ESettings.Ipap_max:                              return PSettings.Ipap_max;
                case ESettings.Epap:                                  return PSettings.Epap;
                case ESettings.Epap_last:                             return PSettings.Epap_last;
                case ESettings.Epap_min:                              return PSettings.Epap_min;
                case ESettings.Epap_max:                              return PSettings.Epap_max;
                // From here on, members come mostly without the full set of variants:
                // PressureSupport has only _min and _max, and Pressure only _max.
                case ESettings.BreathRate:                            return PSettings.BreathRate;
                case ESettings.PressureSupport_min:                   return PSettings.PressureSupport_min;
                case ESettings.PressureSupport_max:                   return PSettings.PressureSupport_max;
                case ESettings.Pressure_max:                          return PSettings.Pressure_max;
                case ESettings.AvapsRateSetting:                      return PSettings.AvapsRateSetting;
                case ESettings.TargetTidalVolumeSetting:              return PSettings.TargetTidalVolumeSetting;
                case ESettings.DominantHumidificationMethodSetting:   return PSettings.DominantHumidificationMethodSetting;
                // AutoCheckStatsCapable and the three SettingVaries members are matched by name
                // like the rest; the switch carries across only which setting is meant, never a
                // value attached to it.
                case ESettings.AutoCheckStatsCapable:                 return PSettings.AutoCheckStatsCapable;
                case ESettings.HeatedTubeSettingVaries:               return PSettings.HeatedTubeSettingVaries;
                case ESettings.HumidityLevelSettingVaries:            return PSettings.HumidityLevelSettingVaries;
                case ESettings.HumidifierSettingVaries:               return PSettings.HumidifierSettingVaries;
                case ESettings.InspiratoryTimeSetting:                return PSettings.InspiratoryTimeSetting;
                // Reached by any ESettings value with no case above, such as an integer cast to
                // ESettings that names no member. Enum ToString gives the member name for a named
                // value and the digits for an unnamed one, so an unnamed cast of 200 ends the
                // message with 200. Throwing makes a missing mapping show up at the first
                // conversion instead of producing a wrong member.
                default: throw new ArgumentException("Setting as an invalid value: " + setting.ToString());
            }
        }

        /// <summary>
        /// Reverse of the method above: takes a therapy-side settings value and returns the Encore
        /// member of the same name. Both methods share one name, so the compiler picks the
        /// direction from the argument's static type. Converting E to P and back returns the
        /// starting value for every member listed in both switches.
        /// </summary>
        internal static ESettings ConvertSettings(PSettings setting)
        {
            // A member added to both enums needs a case in this switch and in the one above; with
            // a case on only one side, the other direction throws for that value.
            switch (setting)
            {
                case PSettings.Humidifier:                            return ESettings.Humidifier;
                case PSettings.Humidifier_last:                       return ESettings.Humidifier_last;
                case PSettings.Flex:                                  return ESettings.Flex;
                case PSettings.Flex_last:                             return ESettings.Flex_last;
                case PSettings.Cpap:                                  return ESettings.Cpap;
                case PSettings.Cpap_last:                             return ESettings.Cpap_last;
                case PSettings.Cpap_min:                              return ESettings.Cpap_min;
                case PSettings.Cpap_max:                              return ESettings.Cpap_max;
                case PSettings.Ipap:                                  return ESettings.Ipap;
                case PSettings.Ipap_last:                             return ESettings.Ipap_last;
                case PSettings.Ipap_min:                              return ESettings.Ipap_min;
                case PSettings.Ipap_max:                              return ESettings.Ipap_max;
                // PSettings.Epap_last, for instance, matches the Epap_last case here and returns
                // ESettings.Epap_last; the order of cases has no effect, since the switch selects
                // by value.
                case PSettings.Epap:                                  return ESettings.Epap;
                case PSettings.Epap_last:                             return ESettings.Epap_last;
                case PSettings.Epap_min:                              return ESettings.Epap_min;
                case PSettings.Epap_max:                              return ESettings.Epap_max;
                case PSettings.BreathRate:                            return ESettings.BreathRate;
                case PSettings.PressureSupport_min:                   return ESettings.PressureSupport_min;
                case PSettings.PressureSupport_max:                   return ESettings.PressureSupport_max;
                case PSettings.Pressure_max:                          return ESettings.Pressure_max;
                case PSettings.AvapsRateSetting:                      return ESettings.AvapsRateSetting;
                case PSettings.TargetTidalVolumeSetting:              return ESettings.TargetTidalVolumeSetting;
                case PSettings.DominantHumidificationMethodSetting:   return ESettings.DominantHumidificationMethodSetting;
                case PSettings.AutoCheckStatsCapable:                 return ESettings.AutoCheckStatsCapable;
                case PSettings.HeatedTubeSettingVaries:               return ESettings.HeatedTubeSettingVaries;
                case PSettings.HumidityLevelSettingVaries:            return ESettings.HumidityLevelSettingVaries;
                case PSettings.HumidifierSettingVaries:               return ESettings.HumidifierSettingVaries;
                case PSettings.InspiratoryTimeSetting:                return ESettings.InspiratoryTimeSetting;
                // Same fallback as the forward direction: a PSettings value with no case, whether
                // named or cast from an integer, raises ArgumentException with that value's
                // ToString in the message.
                default: throw new ArgumentException("Setting as an invalid value: " + setting.ToString());
            }
        }

        /// <summary>
        /// Maps an Encore statistics value to the therapy-side statistics member with the same
        /// name, again by switch on the member and not by numeric cast. Every case keeps both the
        /// name prefix (Index_, Pressure_, Time_, Count_, Statistic_) and the suffix, so a value
        /// never moves from one group to another.
        /// </summary>
        internal static PStat ConvertStatistics(Stat stat)
        {
            // As in the settings switches, every label must be a distinct value for this to
            // compile, and a value missing from the list goes to the default at the end.
            switch (stat)
            {
                // Index_Apnea and its ObstructedAirway and ClearAirway variants stay separate, so
                // Stat.Index_Apnea_ClearAirway returns PStat.Index_Apnea_ClearAirway and not the
                // plain Index_Apnea.
                case Stat.Index_Apnea:                                   return PStat.Index_Apnea;
                case Stat.Index_Apnea_ObstructedAirway:                  return PStat.Index_Apnea_ObstructedAirway;
                case Stat.Index_Apnea_ClearAirway:                       return PStat.Index_Apnea_ClearAirway;
                case Stat.Index_Hypopnea:                                return PStat.Index_Hypopnea;
                case Stat.Index_NRAH:                                    return PStat.Index_NRAH;
                case Stat.Index_FlowLimitation:                          return PStat.Index_FlowLimitation;
                case Stat.Index_VibratorySnore:                          return PStat.Index_VibratorySnore;
                case Stat.Index_RERA:                                    return PStat.Index_RERA;
                case Stat.Index_ObstructedBreathing:                     return PStat.Index_ObstructedBreathing;
                case Stat.Index_LargeLeakAH:                             return PStat.Index_LargeLeakAH;
                case Stat.Index_VariableBreathing:                       return PStat.Index_VariableBreathing;
                // Pressure suffixes vary in letter case (Avg, avg, max, maxAvg, 90pct, AvgPeak);
                // each case uses the spelling found on both sides, so Pressure_Cpap_Avg and
                // Pressure_Ipap_avg both match their namesakes.
                case Stat.Pressure_Cpap_Avg:                             return PStat.Pressure_Cpap_Avg;
                case Stat.Pressure_Cpap_max:                             return PStat.Pressure_Cpap_max;
                case Stat.Pressure_Cpap_maxAvg:                          return PStat.Pressure_Cpap_maxAvg;
                case Stat.Pressure_Cpap_90pct:                           return PStat.Pressure_Cpap_90pct;
                case Stat.Pressure_Ipap_avg:                             return PStat.Pressure_Ipap_avg;
                case Stat.Pressure_Ipap_max:                             return PStat.Pressure_Ipap_max;
                case Stat.Pressure_Ipap_90pct:                           return PStat.Pressure_Ipap_90pct;
                case Stat.Pressure_Ipap_AvgPeak:                         return PStat.Pressure_Ipap_AvgPeak;
                case Stat.Pressure_Epap_Avg:                             return PStat.Pressure_Epap_Avg;
                case Stat.Pressure_Epap_max:                             return PStat.Pressure_Epap_max;
                case Stat.Pressure_Epap_90pct:                           return PStat.Pressure_Epap_90pct;
                // Pressure_Cpap_min sits after the Epap group rather than beside the other Cpap
                // members; this has no effect on the result, because the switch selects by value,
                // not by position.
                case Stat.Pressure_Cpap_min:                             return PStat.Pressure_Cpap_min;
                // The Time_ members up to Time_ExcessivePressure_Seconds carry a _Seconds suffix
                // and the humidification ones below do not; only the member is passed across, so
                // any unit named in a suffix is not touched here.
                case Stat.Time_Connect_Seconds:                          return PStat.Time_Connect_Seconds;
                case Stat.Time_Blower_Seconds:                           return PStat.Time_Blower_Seconds;
                case Stat.Time_LargeLeak_Seconds:                        return PStat.Time_LargeLeak_Seconds;
                case Stat.Time_Apnea_Seconds:                            return PStat.Time_Apnea_Seconds;
                case Stat.Time_Humidifier_Seconds:                       return PStat.Time_Humidifier_Seconds;
                case Stat.Time_PB_Seconds:                               return PStat.Time_PB_Seconds;
                case Stat.Time_VB_Seconds:                               return PStat.Time_VB_Seconds;
                case Stat.Time_ApneaObstructedAirway_Seconds:            return PStat.Time_ApneaObstructedAirway_Seconds;
                case Stat.Time_ApneaClearAirway_Seconds:                 return PStat.Time_ApneaClearAirway_Seconds;
                case Stat.Time_Desaturation88AndBelow_Seconds:           return PStat.Time_Desaturation88AndBelow_Seconds;
                case Stat.Time_ExcessivePressure_Seconds:                return PStat.Time_ExcessivePressure_Seconds;
                case Stat.Time_ClassicHumidification:                    return PStat.Time_ClassicHumidification;
                case Stat.Time_SystemOneHumidification:                  return PStat.Time_SystemOneHumidification;
                case Stat.Time_HeatedTubeHumidification:                 return PStat.Time_HeatedTubeHumidification;
                case Stat.Time_PassOverHumidification:                   return PStat.Time_PassOverHumidification;
                case Stat.Time_DisconnectedHumidification:               return PStat.Time_DisconnectedHumidification;
                case Stat.Time_ErrorHumidification:                      return PStat.Time_ErrorHumidification;
                // Count_Apnea and Count_ApneaAlarm are separate members, and each returns only its
                // own namesake.
                case Stat.Count_PatientDisconnect:                       return PStat.Count_PatientDisconnect;
                case Stat.Count_Pressure_HighOut:                        return PStat.Count_Pressure_HighOut;
                case Stat.Count_Pressure_LowOut:                         return PStat.Count_Pressure_LowOut;
                case Stat.Count_PressureSupport_Low:                     return PStat.Count_PressureSupport_Low;
                case Stat.Count_TidalVolume_Low:                         return PStat.Count_TidalVolume_Low;
                case Stat.Count_MinuteVent_Low:                          return PStat.Count_MinuteVent_Low;
                case Stat.Count_Apnea:                                   return PStat.Count_Apnea;
                case Stat.Count_ApneaAlarm:                              return PStat.Count_ApneaAlarm;
                case Stat.Count_RampActivation:                          return PStat.Count_RampActivation;
                case Stat.Count_CSR:                                     return PStat.Count_CSR;
                case Stat.Count_O2Desaturation:                          return PStat.Count_O2Desaturation;
                // Statistic_ members include min, max, average and percentile forms of one
                // quantity, such as Statistic_Leak_max, Statistic_Leak_90pct and
                // Statistic_Leak_Avg, and each form maps only to its namesake.
                case Stat.Statistic_CSR_pctNight:                        return PStat.Statistic_CSR_pctNight;
                case Stat.Statistic_PB_pctNight:                         return PStat.Statistic_PB_pctNight;
                case Stat.Statistic_VB_pctNight:                         return PStat.Statistic_VB_pctNight;
                case Stat.Statistic_Leak_max:                            return PStat.Statistic_Leak_max;
                case Stat.Statistic_Leak_90pct:                          return PStat.Statistic_Leak_90pct;
                case Stat.Statistic_Leak_Avg:                            return PStat.Statistic_Leak_Avg;
                case Stat.Statistic_BreathRate:                          return PStat.Statistic_BreathRate;
                case Stat.Statistic_AvgExhaledTidalVolume:               return PStat.Statistic_AvgExhaledTidalVolume;
                case Stat.Statistic_TrigBreaths_pct:                     return PStat.Statistic_TrigBreaths_pct;
                case Stat.Statistic_PeakFlow:                            return PStat.Statistic_PeakFlow;
                case Stat.Statistic_MinuteVent_avg:                      return PStat.Statistic_MinuteVent_avg;
                case Stat.Statistic_PressureSupport_avg:                 return PStat.Statistic_PressureSupport_avg;
                case Stat.Statistic_AvgTitTot:                           return PStat.Statistic_AvgTitTot;
                case Stat.Statistic_HeartRate_Min:                       return PStat.Statistic_HeartRate_Min;
                case Stat.Statistic_HeartRate_Max:                       return PStat.Statistic_HeartRate_Max;
                case Stat.Statistic_HeartRate_Avg:                       return PStat.Statistic_HeartRate_Avg;
                case Stat.Statistic_O2Saturation_Min:                    return PStat.Statistic_O2Saturation_Min;
                case Stat.Statistic_O2Saturation_Max:                    return PStat.Statistic_O2Saturation_Max;
                case Stat.Statistic_O2Saturation_Avg:                    return PStat.Statistic_O2Saturation_Avg;
                case Stat.Statistic_PressureSupport_90pct:               return PStat.Statistic_PressureSupport_90pct;
                case Stat.Statistic_UnintendedLeak_Avg:                  return PStat.Statistic_UnintendedLeak_Avg;
                case Stat.Statistic_RepresentativeTidalVolume_Max:       return PStat.Statistic_RepresentativeTidalVolume_Max;
                case Stat.Statistic_RepresentativeTidalVolume_Min:       return PStat.Statistic_RepresentativeTidalVolume_Min;
                case Stat.Statistic_AvgHeatedTubeSetting:                return PStat.Statistic_AvgHeatedTubeSetting;
                case Stat.Statistic_AvgHumidityLevelSetting:             return PStat.Statistic_AvgHumidityLevelSetting;
                case Stat.Statistic_AvgHumidifierSetting:                return PStat.Statistic_AvgHumidifierSetting;
                // The Celcius spelling appears on both sides because each case names a member in
                // each enum, so renaming it in one enum means changing this case as well.
                case Stat.Statistic_AvgAmbientTemperatureCelcius:        return PStat.Statistic_AvgAmbientTemperatureCelcius;
                case Stat.Statistic_AvgAmbientHumidity:                  return PStat.Statistic_AvgAmbientHumidity;
                case Stat.Statistic_LastCpapPressure:                    return PStat.Statistic_LastCpapPressure;
                case Stat.Statistic_AvgLastCpapPressure:                 return PStat.Statistic_AvgLastCpapPressure;
                case Stat.Statistic_OpeningAdaptiveThresholdPressure:    return PStat.Statistic_OpeningAdaptiveThresholdPressure;
                // Reached by any Stat value without a case, including an integer cast to Stat that
                // names no member; the message then ends with that value's ToString, which is
                // either the member name or its digits.
                default: throw new ArgumentException("Statistic as an invalid value: " + stat.ToString());
            }
        }
    }
}
