/*
 * Translates enum values between the enums used here and the enums of the same name in
 * Zentevik.Obtedex.TherapyDataContainers.PTD, one member at a time through explicit switch
 * statements. Counter, pressure-point logging, pressure and histogram-counter enums each get a
 * pair of overloads, one per direction, and the compiler picks the direction from the argument's
 * type. The MMAP metric enum is converted only from the Zentevik side. Each case matches by member
 * name rather than casting the number, so the two enums may number their members differently.
 * Every method throws ArgumentException for a value that has no case, so both switches of a pair
 * must list the same members for round trips to succeed.
 */
using System;
using Encore.PTD.DataContainers;

namespace Encore.DAL.Serialization.Types
{
	/// <summary>
	/// Conversions for PSTD types
	/// </summary>
	public static partial class SerializationConversions
	{
		#region types from ETD but used in PSTD

		/// <summary>
		/// Converts a metric identifier from the Zentevik PTD enum to the local MMAPTypes enum,
		/// with one case for each of 74 members. This file converts MMAP values in this direction
		/// only. The result is the local member whose name matches the input's; for example,
		/// Zentevik avgTotalLeak yields local avgTotalLeak.
		/// </summary>
		internal static MMAPTypes ConvertMMAPTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes mType)
		{
			// Matching by member instead of casting through int keeps the result correct even if
			// the two enums number their members differently. It also turns any value without a
			// case into an exception rather than an unnamed local value.
			switch (mType)
			{
				// Only the identifier changes here; no measured value passes through this method,
				// so no unit or scaling is applied.
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minAPAPpressure:
					return MMAPTypes.minAPAPpressure;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxAPAPpressure:
					return MMAPTypes.maxAPAPpressure;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minAPAPSetting:
					return MMAPTypes.minAPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxAPAPSetting:
					return MMAPTypes.maxAPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgTotalLeak:
					return MMAPTypes.avgTotalLeak;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTotalLeak:
					return MMAPTypes.maxTotalLeak;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgCPAPPressure:
					return MMAPTypes.avgCPAPPressure;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctCPAPPressure:
					return MMAPTypes.ninetyPctCPAPPressure;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctTotalLeak:
					return MMAPTypes.ninetyPctTotalLeak;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.CPAPSetting:
					return MMAPTypes.CPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.IPAPSetting:
					return MMAPTypes.IPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.EPAPSetting:
					return MMAPTypes.EPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTitratedEPAP:
					return MMAPTypes.maxTitratedEPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxTitratedIPAP:
					return MMAPTypes.maxTitratedIPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctEPAP:
					return MMAPTypes.ninetyPctEPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctIPAP:
					return MMAPTypes.ninetyPctIPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minEPAPSetting:
					return MMAPTypes.minEPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxEPAPSetting:
					return MMAPTypes.maxEPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxIPAPSetting:
					return MMAPTypes.maxIPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgBreathRate:
					return MMAPTypes.avgBreathRate;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctPatientTrigBreath:
					return MMAPTypes.pctPatientTrigBreath;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPeakInspFlow:
					return MMAPTypes.avgPeakInspFlow;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgMinuteVent:
					return MMAPTypes.avgMinuteVent;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgTitTot:
					return MMAPTypes.avgTitTot;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgIPAP:
					return MMAPTypes.avgIPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgEPAP:
					return MMAPTypes.avgEPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgExhaledTidalVolume:
					return MMAPTypes.avgExhaledTidalVolume;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.flexSetting:
					return MMAPTypes.flexSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPeakIPAP:
					return MMAPTypes.avgPeakIPAP;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInPeriodicBreathing:
					return MMAPTypes.pctNightInPeriodicBreathing;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInVariableBreathing:
					return MMAPTypes.pctNightInVariableBreathing;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.pctNightInCSR:
					return MMAPTypes.pctNightInCSR;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minIPAPSetting:
					return MMAPTypes.minIPAPSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.minPressureSupportSetting:
					return MMAPTypes.minPressureSupportSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxPressureSupportSetting:
					return MMAPTypes.maxPressureSupportSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.maxPressureSetting:
					return MMAPTypes.maxPressureSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.breathRateSetting:
					return MMAPTypes.breathRateSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgPressureSupport:
					return MMAPTypes.avgPressureSupport;
				// From here the member names switch to PascalCase, but each case still pairs
				// identical spellings. Because both sides are referenced by name, renaming or
				// removing a member in either enum stops compilation here instead of silently
				// shifting the mapping.
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ApneaIndex:
					return MMAPTypes.ApneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.NRAHIndex:
					return MMAPTypes.NRAHIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.HypopneaIndex:
					return MMAPTypes.HypopneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedAirwayHypopneaIndex:
					return MMAPTypes.ObstructedAirwayHypopneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ClearAirwayHypopneaIndex:
					return MMAPTypes.ClearAirwayHypopneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.FlowLimitationIndex:
					return MMAPTypes.FlowLimitationIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.SevereSnoreIndex:
					return MMAPTypes.SevereSnoreIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.VariableBreathingIndex:
					return MMAPTypes.VariableBreathingIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.RERAIndex:
					return MMAPTypes.RERAIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.LargeLeakAHIndex:
					return MMAPTypes.LargeLeakAHIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedBreathingIndex:
					return MMAPTypes.ObstructedBreathingIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ClearAirwayApneaIndex:
					return MMAPTypes.ClearAirwayApneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ObstructedAirwayApneaIndex:
					return MMAPTypes.ObstructedAirwayApneaIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MinHeartRate:
					return MMAPTypes.MinHeartRate;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MaxHeartRate:
					return MMAPTypes.MaxHeartRate;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AvgHeartRate:
					return MMAPTypes.AvgHeartRate;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MinO2Saturation:
					return MMAPTypes.MinO2Saturation;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.MaxO2Saturation:
					return MMAPTypes.MaxO2Saturation;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AvgO2Saturation:
					return MMAPTypes.AvgO2Saturation;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.O2DesaturationIndex:
					return MMAPTypes.O2DesaturationIndex;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ninetyPctPressureSupport:
					return MMAPTypes.ninetyPctPressureSupport;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.targetTidalVolumeSetting:
					return MMAPTypes.targetTidalVolumeSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avapsRateSetting:
					return MMAPTypes.avapsRateSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.avgUnintendedLeak:
					return MMAPTypes.avgUnintendedLeak;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.representativeMinExhaledTidalVolume:
					return MMAPTypes.representativeMinExhaledTidalVolume;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.representativeMaxExhaledTidalVolume:
					return MMAPTypes.representativeMaxExhaledTidalVolume;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHeatedTubeSetting:
					return MMAPTypes.AverageHeatedTubeSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHumidityLevelSetting:
					return MMAPTypes.AverageHumidityLevelSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.AverageHumidifierSetting:
					return MMAPTypes.AverageHumidifierSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.lastCPAPPressure:
					return MMAPTypes.lastCPAPPressure;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDIAverage:
					return MMAPTypes.ORDIAverage;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDIStdDev:
					return MMAPTypes.ORDIStdDev;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDILongTermAverage:
					return MMAPTypes.ORDILongTermAverage;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.ORDILongTermStdDev:
					return MMAPTypes.ORDILongTermStdDev;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.inspiratoryTimeSetting:
					return MMAPTypes.inspiratoryTimeSetting;
				// This is the last listed member. Any member the Zentevik enum gains later reaches
				// the default branch until a case is added for it.
				case Zentevik.Obtedex.TherapyDataContainers.PTD.MMAPTypes.openingAdaptiveThresholdPressure:
					return MMAPTypes.openingAdaptiveThresholdPressure;
				default:
					// Undefined or unlisted values end here. String concatenation calls the enum's
					// ToString, which gives the member name for a defined value and the bare
					// number otherwise. For example, a Zentevik MMAPTypes cast from 999 produces
					// the message "MMAPTypes has an invalid value: 999".
					throw new ArgumentException("MMAPTypes has an invalid value: " + mType);
			}
		}

		/// <summary>
		/// Converts a local counter type to its Zentevik counterpart across 24 members. It shares
		/// its name with the overload below, and the compiler picks between them by the argument's
		/// static type, so passing a Zentevik value selects the other method.
		/// </summary>
		internal static Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes ConvertCounterTypes(CounterTypes counterType)
		{
			// Each case returns the Zentevik member with the same name, except for one spelling
			// difference further down. This case list must match the reverse overload member for
			// member, or a value converted out cannot be converted back.
			switch (counterType)
			{
				case CounterTypes.ApneaCounter:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.ApneaCounter;
				case CounterTypes.PatientDisconnectCounter:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.PatientDisconnectCounter;
				case CounterTypes.HighPressureOut:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HighPressureOut;
				case CounterTypes.LowPressureOut:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowPressureOut;
				case CounterTypes.LowMinuteVent:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowMinuteVent;
				case CounterTypes.LowPressureSupport:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowPressureSupport;
				case CounterTypes.LowTidalVolume:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowTidalVolume;
				case CounterTypes.HumidifierSetting:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidifierSetting;
				case CounterTypes.RampActivation:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.RampActivation;
				case CounterTypes.CSR:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.CSR;
				case CounterTypes.ApneaAlarm:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.ApneaAlarm;
				case CounterTypes.NumberOfO2DesaturationEvents:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.NumberOfO2DesaturationEvents;
				case CounterTypes.AutoCheckStatsCapable:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AutoCheckStatsCapable;
				case CounterTypes.AverageAmbientTemperatureCelsius:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AverageAmbientTemperatureCelsius;
				case CounterTypes.AverageAmbientHumidity:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AverageAmbientHumidity;
				case CounterTypes.StdDevAmbientTemperatureCelsius:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.StdDevAmbientTemperatureCelsius;
				case CounterTypes.StdDevAmbientHumidity:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.StdDevAmbientHumidity;
				case CounterTypes.DominantHumidificationMethodSetting:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.DominantHumidificationMethodSetting;
				case CounterTypes.UseORDIStats:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.UseORDIStats;
				case CounterTypes.UseLongTermORDIStats:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.UseLongTermORDIStats;
				// The Zentevik member is spelled PatentConditionDuringCPAPCheck, so the names
				// differ only here. This pairing is written out explicitly and has to be kept in
				// both directions.
				case CounterTypes.PatientConditionDuringCPAPCheck:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.PatentConditionDuringCPAPCheck;
				case CounterTypes.HeatedTubeSettingVaries:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HeatedTubeSettingVaries;
				case CounterTypes.HumidityLevelSettingVaries:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidityLevelSettingVaries;
				case CounterTypes.HumidifierSettingVaries:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidifierSettingVaries;
				// Reached by any value outside the 24 listed members, including
				// default(CounterTypes) when zero is not one of them. The message ends with the
				// member name or, for an undefined value, its number.
				default:
					throw new ArgumentException("CounterTypes has an invalid value: " + counterType);
			}
		}

		/// <summary>
		/// Inverse of the overload above: converts a Zentevik counter type to the local enum.
		/// Calling ConvertCounterTypes(ConvertCounterTypes(x)) returns x for every listed local
		/// member.
		/// </summary>
		internal static CounterTypes ConvertCounterTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes counterType)
		{
			// The cases follow the same order as the forward switch, so comparing the two methods
			// side by side shows any missing or mismatched member.
			switch (counterType)
			{
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.ApneaCounter:
					return CounterTypes.ApneaCounter;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.PatientDisconnectCounter:
					return CounterTypes.PatientDisconnectCounter;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HighPressureOut:
					return CounterTypes.HighPressureOut;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowPressureOut:
					return CounterTypes.LowPressureOut;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowMinuteVent:
					return CounterTypes.LowMinuteVent;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowPressureSupport:
					return CounterTypes.LowPressureSupport;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.LowTidalVolume:
					return CounterTypes.LowTidalVolume;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidifierSetting:
					return CounterTypes.HumidifierSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.RampActivation:
					return CounterTypes.RampActivation;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.CSR:
					return CounterTypes.CSR;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.ApneaAlarm:
					return CounterTypes.ApneaAlarm;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.NumberOfO2DesaturationEvents:
					return CounterTypes.NumberOfO2DesaturationEvents;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AutoCheckStatsCapable:
					return CounterTypes.AutoCheckStatsCapable;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AverageAmbientTemperatureCelsius:
					return CounterTypes.AverageAmbientTemperatureCelsius;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.AverageAmbientHumidity:
					return CounterTypes.AverageAmbientHumidity;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.StdDevAmbientTemperatureCelsius:
					return CounterTypes.StdDevAmbientTemperatureCelsius;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.StdDevAmbientHumidity:
					return CounterTypes.StdDevAmbientHumidity;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.DominantHumidificationMethodSetting:
					return CounterTypes.DominantHumidificationMethodSetting;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.UseORDIStats:
					return CounterTypes.UseORDIStats;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.UseLongTermORDIStats:
					return CounterTypes.UseLongTermORDIStats;
				// Maps the differently spelled Zentevik member back to the local
				// PatientConditionDuringCPAPCheck, mirroring the forward case.
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.PatentConditionDuringCPAPCheck:
					return CounterTypes.PatientConditionDuringCPAPCheck;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HeatedTubeSettingVaries:
					return CounterTypes.HeatedTubeSettingVaries;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidityLevelSettingVaries:
					return CounterTypes.HumidityLevelSettingVaries;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.CounterTypes.HumidifierSettingVaries:
					return CounterTypes.HumidifierSettingVaries;
				default:
					// Throws for any Zentevik value without a case. The message text is identical
					// to the forward overload's, so only the stack trace shows which direction
					// failed.
					throw new ArgumentException("CounterTypes has an invalid value: " + counterType);
			}
		}

		/// <summary>
		/// Converts the local pressure-point logging mode to the Zentevik enum. Only
		/// StartOfPressureIntervalOnly and StartAndEndOfPressureInterval are accepted.
		/// </summary>
		internal static Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType ConvertPressurePointLoggingMechanismType(PressurePointLoggingMechanismType ppmt)
		{
			switch (ppmt)
			{
				case PressurePointLoggingMechanismType.StartOfPressureIntervalOnly:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType.StartOfPressureIntervalOnly;
				case PressurePointLoggingMechanismType.StartAndEndOfPressureInterval:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType.StartAndEndOfPressureInterval;
				default:
					// Any other value, such as an integer cast to the enum, throws here rather
					// than passing through as an unnamed Zentevik value.
					throw new ArgumentException("Invalid PressurePointLoggingMechanismType: " + ppmt);
			}
		}

		/// <summary>
		/// Reverse of the method above, accepting the same two members from the Zentevik side.
		/// Applying one method after the other returns the original value.
		/// </summary>
		internal static PressurePointLoggingMechanismType ConvertPressurePointLoggingMechanismType(Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType ppmt)
		{
			switch (ppmt) {
				case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType.StartOfPressureIntervalOnly:
					return PressurePointLoggingMechanismType.StartOfPressureIntervalOnly;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointLoggingMechanismType.StartAndEndOfPressureInterval:
					return PressurePointLoggingMechanismType.StartAndEndOfPressureInterval;
				default:
					throw new ArgumentException("Invalid PressurePointLoggingMechanismType: " + ppmt);
			}
		}

		/// <summary>
		/// Converts the three pressure kinds cpap, ipap and epap from the local enum to the
		/// Zentevik one by matching names.
		/// </summary>
		internal static Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType ConvertPressureType(PressureType pressureType)
		{
			switch (pressureType)
			{
				case PressureType.cpap:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.cpap;
				case PressureType.ipap:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.ipap;
				case PressureType.epap:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.epap;
				default:
					// There is no space after the colon, so a bad value of 7 gives the message
					// "Invalid PressureType:7".
					throw new ArgumentException("Invalid PressureType:" + pressureType);
			}
		}

		/// <summary>
		/// Inverse of the method above over the same three members; a round trip through both
		/// methods returns the input.
		/// </summary>
		internal static PressureType ConvertPressureType(Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType pressureType)
		{
			switch (pressureType)
			{
				case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.cpap:
					return PressureType.cpap;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.ipap:
					return PressureType.ipap;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureType.epap:
					return PressureType.epap;
				default:
					throw new ArgumentException("Invalid PressureType:" + pressureType);
			}
		}

		/// <summary>
		/// Converts a local histogram counter type to the Zentevik enum across 12 members, each
		/// paired by identical name.
		/// </summary>
		internal static Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes ConvertHistogramCounterTypes(HistogramCounterTypes hct)
		{
			switch (hct)
			{
				case HistogramCounterTypes.ApneaCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ApneaCount;
				case HistogramCounterTypes.NRAHCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.NRAHCount;
				case HistogramCounterTypes.SecondsAtMeasuredValue:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.SecondsAtMeasuredValue;
				case HistogramCounterTypes.HypopneaCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.HypopneaCount;
				case HistogramCounterTypes.VariableBreathingCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.VariableBreathingCount;
				case HistogramCounterTypes.FlowLimitationCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.FlowLimitationCount;
				case HistogramCounterTypes.MildSnoreCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.MildSnoreCount;
				case HistogramCounterTypes.ModerateSnoreCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ModerateSnoreCount;
				case HistogramCounterTypes.SevereSnoreCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.SevereSnoreCount;
				case HistogramCounterTypes.RERACount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.RERACount;
				case HistogramCounterTypes.ObstructedAirwayApneaCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ObstructedAirwayApneaCount;
				case HistogramCounterTypes.ClearAirwayApneaCount:
					return Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ClearAirwayApneaCount;
				default:
					// Any value outside the twelve cases throws, including an integer cast to the
					// enum. The message holds the member name or the bare number.
					throw new ArgumentException("Invalid HistogramCounterType:" + hct);
			}
		}

		/// <summary>
		/// Inverse of the method above. Its twelve cases mirror the forward method in the same
		/// order, so each local member survives a round trip through both conversions.
		/// </summary>
		internal static HistogramCounterTypes ConvertHistogramCounterTypes(Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes hct)
		{
			switch (hct)
			{
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ApneaCount:
					return HistogramCounterTypes.ApneaCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.NRAHCount:
					return HistogramCounterTypes.NRAHCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.SecondsAtMeasuredValue:
					return HistogramCounterTypes.SecondsAtMeasuredValue;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.HypopneaCount:
					return HistogramCounterTypes.HypopneaCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.VariableBreathingCount:
					return HistogramCounterTypes.VariableBreathingCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.FlowLimitationCount:
					return HistogramCounterTypes.FlowLimitationCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.MildSnoreCount:
					return HistogramCounterTypes.MildSnoreCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ModerateSnoreCount:
					return HistogramCounterTypes.ModerateSnoreCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.SevereSnoreCount:
					return HistogramCounterTypes.SevereSnoreCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.RERACount:
					return HistogramCounterTypes.RERACount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ObstructedAirwayApneaCount:
					return HistogramCounterTypes.ObstructedAirwayApneaCount;
				case Zentevik.Obtedex.TherapyDataContainers.PTD.HistogramCounterTypes.ClearAirwayApneaCount:
					return HistogramCounterTypes.ClearAirwayApneaCount;
				default:
					// Throws for any Zentevik value the twelve cases do not cover, with the same
					// message text as the forward method.
					throw new ArgumentException("Invalid HistogramCounterType:" + hct);
			}
		}

		#endregion types from ETD but used in PSTD
	}
}
