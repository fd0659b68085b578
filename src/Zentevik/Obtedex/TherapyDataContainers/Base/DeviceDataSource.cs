/*
 * Names the device data formats a download or summary records as its source. Each code is what is
 * stored, so an existing value must not be renumbered or reused.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Device data formats a download can come from; numbered as the stored byte codes.
    /// </summary>
    [Serializable]
    public enum DeviceDataSource
    {
        SC_CDB1_2_4 = 1,
        SC_CDB9 = 2,
        UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance = 3,
        EPImport_Classic = 4,
        EPImport_ClassicPlus = 5,
        UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance = 6,
        SC_CDB3 = 7,
        SC_CDB7 = 8,
        SC_CDB8 = 9,
        EPImport_Synchrony = 10,
        EPImport_Sleep = 11,
        EPImport_Sleep2 = 12,
        EPImport_Sleep3 = 13,
        EPImport_Auto = 14,
        EPImport_Vent = 15,
        EPImport_Vent2 = 16,
        EPImport_Vent3 = 17,
        SC_CDB6 = 18,
        EPImport_SLOx = 19,
        SC_CDB10 = 20,
        SC_CDB13 = 21,
        SC_CDB12 = 22,
        SC_CDB14 = 23,
        UDF_Diagnostics = 24,
        /// <summary>
        /// Code 25 has no member; a stored 25 still casts to this enum but matches no name.
        /// </summary>
        UDF_V2_Xpap_Family_FC2_BasicCompliance = 26,
        UDF_V2_Xpap_Family_FC2_SuperCompliance = 27,
        UDF_V2_Vent_Family_FC0 = 28,
        UDF_V2_AutoSV_Family_FC0 = 29,
        UDF_V2_Vent_Family_FC1_And_FC2 = 30,
        UDF_V2_Xpap_Family_FC4_BasicCompliance = 31,
        UDF_V2_Xpap_Family_FC4_SuperCompliance = 32,
        UDF_V2_Vent_Family_FC3 = 33,
        UDF_V2_Vent_Family_FC4 = 34,
        UDF_V2_Xpap_Family_FC5_BasicCompliance = 35,
        UDF_V3_Xpap_Family_FC6_BasicCompliance = 36,
        UDF_V3_Xpap_Family_FC6_SuperCompliance = 37,
        UDF_V2_Vent_Family_FC5 = 38,
        /// <summary>
        /// 255 is the largest byte value and the value the summary containers assign when a source
        /// was never set.
        /// </summary>
        Invalid = 255
    }
}
