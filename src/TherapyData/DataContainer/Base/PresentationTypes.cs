/*
 * Declares internal enumerations that pair names with fixed integer codes, where the names
 * describe stored data content, device data sources, broader source categories, transports and
 * formats. StoredTherapyDataTypes marks Invalid with 0, while the other four use 255. Only
 * StoredTherapyDataTypes and DeviceDataSource carry the Serializable attribute.
 */
using System;

namespace Encore.TherapyData.DataContainer.Base
{   
    [Serializable]
    enum StoredTherapyDataTypes
    {
        /// <summary>
        /// Because Invalid is 0, an unassigned field of this type, or
        /// default(StoredTherapyDataTypes), reads as Invalid.
        /// </summary>
        Invalid                                        = 0,
        SerializedPatientSummarizedTherapyData     = 1,
        SerializedPatientTherapyData               = 2,
        SerializedWaveformChannelList              = 3,
        SerializedSummarizedDay                    = 4,
        SerializedSummarizedSession                = 5,
        RawSmartCardImage                          = 6,
        RawUDFLog                                  = 7,
        RawXMLDownload                             = 8,
        SerializedWaveformSmallPeriodicChannel     = 9,
        SerializedWaveformMediumPeriodicChannel    = 10,
        SerializedWaveformLargePeriodicChannel     = 11,
        SerializedHealthStats                      = 12
    };

    [Serializable]
    enum DeviceDataSource
    {  
        /// <summary>
        /// The codes are not in name order, and prefixes interleave: SC_CDB3 is 7 while SC_CDB6 is
        /// 18. The value 25 is unused, so the whole list has to be checked when adding a member,
        /// because C# accepts duplicate values without complaint.
        /// </summary>
        SC_CDB1_2_4                                         = 1,
        SC_CDB9                                             = 2,
        UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance      = 3,
        EPImport_Classic                                    = 4,
        EPImport_ClassicPlus                                = 5,
        UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance      = 6,
        SC_CDB3                                             = 7,
        SC_CDB7                                             = 8,
        SC_CDB8                                             = 9,
        EPImport_Synchrony                                  = 10,
        EPImport_Sleep                                      = 11,
	    EPImport_Sleep2                                     = 12,
        EPImport_Sleep3                                     = 13,
        EPImport_Auto                                       = 14,
        EPImport_Vent                                       = 15,
        EPImport_Vent2                                      = 16,
        EPImport_Vent3                                      = 17,
        SC_CDB6                                             = 18,
        EPImport_SLOx                                       = 19,
        SC_CDB10                                            = 20,
        SC_CDB13                                            = 21,
        SC_CDB12                                            = 22,
        SC_CDB14                                            = 23,
        UDF_Diagnostics                                     = 24,
        
        //// DC version 2.0 types

        UDF_V2_Xpap_Family_FC2_BasicCompliance              = 26,
        UDF_V2_Xpap_Family_FC2_SuperCompliance              = 27,
        UDF_V2_Vent_Family_FC0                              = 28,
        UDF_V2_AutoSV_Family_FC0                            = 29,
        UDF_V2_Vent_Family_FC1_And_FC2                      = 30,
        UDF_V2_Xpap_Family_FC4_BasicCompliance              = 31,
        UDF_V2_Xpap_Family_FC4_SuperCompliance              = 32,
        UDF_V2_Vent_Family_FC3                              = 33,
        UDF_V2_Vent_Family_FC4                              = 34,
        UDF_V2_Xpap_Family_FC5_BasicCompliance              = 35,

        //// DC version 3.0 types

        UDF_V3_Xpap_Family_FC6_BasicCompliance              = 36,
        UDF_V3_Xpap_Family_FC6_SuperCompliance              = 37,
        UDF_V2_Vent_Family_FC5                              = 38,

        /// <summary>
        /// Invalid at 255 leaves every code from 39 to 254 unused.
        /// </summary>
        Invalid                                             = 255
    };

    /// <summary>
    /// Like DeviceDataSource, TransportTypes and FormatTypes, this enum names no 0, so its default
    /// value matches no member.
    /// </summary>
    enum SourceCategories
    {
        /// <summary>
        /// Only XpapClassic has an explicit value. The next five members count on from it, so
        /// Diagnostics is 6, and inserting a member before Diagnostics would shift every later
        /// code.
        /// </summary>
        XpapClassic = 1,
        XpapClassicPlus,
        XpapSuper,
        Vent,
        SLOximetry,
        Diagnostics,

        Invalid = 255
    };

    enum TransportTypes
    {
        /// <summary>
        /// Direct through Modem take 2 to 5 implicitly, and EP2Import is fixed at 7, which leaves 6
        /// unnamed.
        /// </summary>
        Import = 1,
        Direct,
        SmartCard,
        MemoryCard,
        Modem,
        EP2Import = 7,

        Invalid = 255
    }

    /// <summary>
    /// Every member here has an explicit code from 1 to 5, plus 255, so reordering members changes
    /// no value.
    /// </summary>
    enum FormatTypes 
    {
        SmartCard         = 1,
        Synchrony         = 2,
        UDF               = 3,
        TherapyDevice     = 4,
        XMLDeviceDataDownload  = 5,

        Invalid           = 255
    };
}
