/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// Values start at 1, and most follow implicitly from the member above. Inserting or removing
    /// an unnumbered member therefore shifts the code of every unnumbered member after it, up to
    /// the next explicit value.
    /// </summary>
    internal enum MMAPTypes
    { 
                /// <summary>
                /// The count runs from here: maxAPAPpressure is 2, and so on down to avgMinuteVent
                /// at 23.
                /// </summary>
                minAPAPpressure = 1, 
        
                maxAPAPpressure, 
        
                minAPAPSetting, 
        
                maxAPAPSetting, 
        
                avgTotalLeak, 
        
                maxTotalLeak, 
        
                avgCPAPPressure, 
        
                ninetyPctCPAPPressure, 
        
                ninetyPctTotalLeak, 
        
                CPAPSetting, 
        
                IPAPSetting, 
        
                EPAPSetting, 
        
                maxTitratedEPAP, 
        
                maxTitratedIPAP, 
        
                ninetyPctEPAP, 
        
                ninetyPctIPAP, 
        
                minEPAPSetting, 
        
                maxEPAPSetting, 
        
                maxIPAPSetting, 
        
                avgBreathRate, 
        
                pctPatientTrigBreath, 
        
                avgPeakInspFlow, 
        
                /// <summary>
                /// avgMinuteVent is 23 and avgTitTot is fixed at 25, so 24 has no member. Inserting
                /// two unnumbered members above this line would push avgMinuteVent to 25, giving it
                /// the same code as avgTitTot.
                /// </summary>
                avgMinuteVent, 
        
                /// <summary>
                /// The implicit run from here gives avgIPAP 26 through RERAIndex 46, with
                /// breathRateSetting at 38.
                /// </summary>
                avgTitTot = 25, 
        
                avgIPAP, 
        
                avgEPAP, 
        
                avgExhaledTidalVolume, 
        
                flexSetting, 
        
                avgPeakIPAP, 
        
                pctNightInPeriodicBreathing, 
        
                pctNightInVariableBreathing, 
        
                pctNightInCSR, 
        
                minIPAPSetting, 
        
                minPressureSupportSetting, 
        
                maxPressureSupportSetting, 
        
                maxPressureSetting, 
        
                 // Duplicates breathRateSetting history item.  ----	
                breathRateSetting, 
        
                avgPressureSupport, 
        
                ApneaIndex, 
        
                NRAHIndex, 
        
                HypopneaIndex, 
        
                FlowLimitationIndex, 
        
                SevereSnoreIndex, 
        
                VariableBreathingIndex, 
        
                /// <summary>
                /// RERAIndex is 46. One more unnumbered member anywhere from avgIPAP down would
                /// make it 47, and three more would make it 49, the value of LargeLeakAHIndex.
                /// </summary>
                RERAIndex, 
        
                 // Formerly duplicate, Removed, and replaced by VariableBreathingIndex.  ----
                 // formerly duplicate, removed, and replaced by VariableBreathingIndex.  ----	
                // Occupies 3 slots: 47, 48, and 50	
                LargeLeakAHIndex = 49, 
        
                 // Not used in history - using to keep indices from being withheld.  ----
                ObstructedBreathingIndex = 51, 
        
                /// <summary>
                /// From here on every member has an explicit value, and the values run without gaps
                /// from 51 to 78, so declaration order below no longer affects numbering.
                /// </summary>
                ClearAirwayApneaIndex = 52,
        
                ObstructedAirwayApneaIndex = 53,
        
                MinHeartRate = 54, 
        
                MaxHeartRate = 55, 
        
                AvgHeartRate = 56, 
        
                MinO2Saturation = 57, 
        
                MaxO2Saturation = 58, 
        
                AvgO2Saturation = 59, 
        
                O2DesaturationIndex = 60, 
        
                ninetyPctPressureSupport = 61, 
        
                targetTidalVolumeSetting = 62, 
        
                avapsRateSetting = 63, 
        
                avgUnintendedLeak = 64, 
        
                representativeMinExhaledTidalVolume = 65, 
        
                representativeMaxExhaledTidalVolume = 66, 
        
                AverageHeatedTubeSetting = 67, 
        
                AverageHumidityLevelSetting = 68, 
        
                AverageHumidifierSetting = 69, 
        
                lastCPAPPressure = 70, 
        
                ORDIAverage = 71, 
        
                ORDIStdDev = 72, 
        
                ORDILongTermAverage = 73, 
        
                ORDILongTermStdDev = 74, 
        
                inspiratoryTimeSetting = 75,
        
                openingAdaptiveThresholdPressure = 76,

                ClearAirwayHypopneaIndex = 77,
        
                /// <summary>
                /// Codes 24, 47, 48 and 50 have no name. Casting one of them gives a value for
                /// which Enum.IsDefined is false and ToString returns the number.
                /// </summary>
                ObstructedAirwayHypopneaIndex = 78
    } 
}
