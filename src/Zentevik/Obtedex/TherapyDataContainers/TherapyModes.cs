/*
 * Therapy modes, with one member for each stored byte code from 1 to 50 and none at 0, so a
 * default TherapyModes value is not a named mode. TherapySession starts its mode at Invalid until
 * a reader sets it.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Therapy mode a device ran in; the numbers are the stored byte codes.
    /// </summary>
    [Serializable]
    public enum TherapyModes
    {
        CPAP = 1,
        AutoCPAP = 2,
        BiLevel = 3,
        SplitNight = 4,
        BiLevelwithBiFlex = 5,
        AutoBiLevel = 6,
        AutoCPAPwithCFlex = 7,
        AutoBiLevelwithBiFlex = 8,
        CPAPwithCFlex = 9,
        BiLevelST = 10,
        BiFlexST = 11,
        BiLevelTimed = 12,
        PressureControl = 13,
        BiFlexTimed = 14,
        BiFlexPressureControl = 15,
        BiLevelAVAPS = 16,
        BiLevelSTAVAPS = 17,
        BiLevelTimedAVAPS = 18,
        PressureControlAVAPS = 19,
        Oximetry = 20,
        VAPS = 21,
        AutoCPAPwithAFlex = 22,
        BiPAPAutoSVHeartPAP = 23,
        ASV = 24,
        S = 25,
        SwithBiFlex = 26,
        SynchronyBiLevel = 27,
        SynchronyCPAP = 28,
        SwithAVAPS = 29,
        ASVwithAutoEPAP = 30,
        BiLevelwithRiseTime = 31,
        AutoBiLevelwithRiseTime = 32,
        CPAPwithCFlexPlus = 33,
        ASVwithAutoEPAPwithFlex = 34,
        ASVwithAutoEPAPwithRiseTime = 35,
        /// <summary>
        /// Invalid is 36, not an end value. Members 37 to 50 come after it, so no comparison
        /// against Invalid splits the valid modes from the others.
        /// </summary>
        Invalid = 36,
        BiLevelTrial = 37,
        BiLevelTrialwBiFlex = 38,
        AutoBiLevelTrial = 39,
        AutoBiLevelTrialwBiFlex = 40,
        AutoCPAPwithPFlex = 41,
        CPAPwithBasicFlex = 42,
        AutoTrial = 43,
        AutoTrialwithCFlex = 44,
        AutoTrialwithAFlex = 45,
        CPAPCheck = 46,
        CPAPCheckwithCFlex = 47,
        CPAPCheckwithCFlexPlus = 48,
        AVAPS_AE = 49,
        AutoCPAPwithBasicFlex = 50
    }
}
