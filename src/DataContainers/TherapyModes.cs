/*
 * Names the therapy mode codes, one name per code, written in hexadecimal and running without gaps
 * from 0x1 to 0x32. TherapySession keeps one value per session, starts it at Invalid and writes
 * the mode's name into its TherapySession trace element.
 */
namespace Encore.DataContainers
{ 
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System;
    using System.ComponentModel;
    using Encore.DAL.Serialization;

    
    [TypeConverter(typeof(LocalizedEnumConverter))] 
    [Serializable()]
    public enum TherapyModes 
    { 
                /// <summary>
                /// No member has the value 0, so default(TherapyModes), such as a field that was
                /// never set, is unnamed and its ToString gives "0". TherapySession's constructor
                /// sets Invalid explicitly instead.
                /// </summary>
                CPAP = 0x1, 
        
                AutoCPAP = 0x2, 
        
                BiLevel = 0x3, 
        
                SplitNight = 0x4, 
        
                BiLevelwithBiFlex = 0x5, 
        
                AutoBiLevel = 0x6, 
        
                AutoCPAPwithCFlex = 0x7, 
        
                AutoBiLevelwithBiFlex = 0x8, 
        
                CPAPwithCFlex = 0x9, 
        
                BiLevelST = 0xa, 
        
                BiFlexST = 0xb, 
        
                BiLevelTimed = 0xc, 
        
                PressureControl = 0xd, 
        
                BiFlexTimed = 0xe, 
        
                BiFlexPressureControl = 0xf, 
        
                BiLevelAVAPS = 0x10, 
        
                BiLevelSTAVAPS = 0x11, 
        
                BiLevelTimedAVAPS = 0x12, 
        
                PressureControlAVAPS = 0x13, 
        
                Oximetry = 0x14, 
        
                VAPS = 0x15, 
        
                AutoCPAPwithAFlex = 0x16, 
        
                BiPAPAutoSVHeartPAP = 0x17, 
        
                ASV = 0x18, 
        
                S = 0x19, 
        
                SwithBiFlex = 0x1A, 
        
                SynchronyBiLevel = 0x1B, 
        
                SynchronyCPAP = 0x1C, 
        
                SwithAVAPS = 0x1D, 
        
                ASVwithAutoEPAP = 0x1E, 
        
                BiLevelwithRiseTime = 0x1F, 
        
                AutoBiLevelwithRiseTime = 0x20, 
        
                // CPAP with Flex+ feature support.  ----
        
                CPAPwithCFlexPlus = 0x21, 
        
                // ASV with Auto-EPAP and Flex feature support.  ----
        
                ASVwithAutoEPAPwithFlex = 0x22, 
        
                // Bi-Level with RiseTime + Flex feature support.  ----
        
                ASVwithAutoEPAPwithRiseTime = 0x23, 
        
                // Bi-Level Trial mode.  ----
        
                Invalid = 0x24, 
        
                /// <summary>
                /// Invalid is not the highest code: every member from here to 0x32 lies above it,
                /// so a range test such as value &lt; Invalid would leave out these valid modes.
                /// </summary>
                BiLevelTrial = 0x25, 
        
                BiLevelTrialwBiFlex = 0x26, 
        
                AutoBiLevelTrial = 0x27, 
        
                AutoBiLevelTrialwBiFlex = 0x28, 
        
                // Auto-Cpap with Provide Flex feature.  ----
        
                AutoCPAPwithPFlex = 0x29, 
        
                // CPAP with Basic Flex  ----
        
                CPAPwithBasicFlex = 0x2A, 
        
                // Auto Trial Support  ----
        
                AutoTrial = 0x2B, 
        
                AutoTrialwithCFlex = 0x2C, 
        
                AutoTrialwithAFlex = 0x2D, 
        
                // CPAP Check Support  ----
        
                CPAPCheck = 0x2E, 
        
                CPAPCheckwithCFlex = 0x2F, 
        
                CPAPCheckwithCFlexPlus = 0x30, 
        
                AVAPS_AE = 0x31, 
        
                /// <summary>
                /// A new mode needs a fresh explicit code. Because each value here is spelled out,
                /// reordering members changes nothing, while reusing a code gives two names for one
                /// number and ToString returns only one of them.
                /// </summary>
                AutoCPAPwithBasicFlex = 0x32, 
    } 
}
