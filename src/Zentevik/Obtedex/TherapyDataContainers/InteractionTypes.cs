/*
 * Lists the kinds of patient interaction a download or record is tagged with; the explicit numbers
 * identify each kind, so a member's number must stay as it is.
 */
using System;

namespace Zentevik.Obtedex.TherapyDataContainers
{
    /// <summary>
    /// Kind of patient interaction a download or record belongs to.
    /// </summary>
    [Serializable]
    public enum InteractionTypes
    {
        /// <summary>
        /// Invalid is 0, the default of the enum, so an interaction field that is never assigned
        /// reads as Invalid.
        /// </summary>
        Invalid = 0,
        ComplianceDownload = 1,
        /// <summary>
        /// The numbers are not contiguous: 2, 6, 8, 21 and 34 have no member, and casting them
        /// gives unnamed values.
        /// </summary>
        FOSQ = 3,
        ComplianceTherapyDownload = 4,
        MedicalHistory = 5,
        DevicePrescription = 7,
        ComplianceDownloadREMstarAuto = 9,
        MaskPrescription = 10,
        HumidifierPrescription = 11,
        FilterReplacement = 12,
        TubingReplacement = 13,
        OtherAccessoryPrescription = 14,
        SleepLinkModemInitialization = 15,
        SleepLinkModemRemoteSettingsModification = 16,
        SleepLinkModemCall = 17,
        SleepLinkModemExceptionCall = 18,
        SleepLinkModemDeactivation = 19,
        SleepLinkComplianceDownload = 20,
        PrescriptionDeliverySuccess = 22,
        PrescriptionDeliveryFailure = 23,
        NOMAADSetup = 24,
        NOMAADStudy = 25,
        PatientContact = 26,
        SleepLinkOximetryDownload = 27,
        VentilatorTherapyDownload = 28,
        SleepTherapyComplianceDownload = 29,
        CPRSOrder = 30,
        IssueEquipment = 31,
        ReplaceEquipment = 32,
        PrescriptionSettingsChange = 33,
        VentilatorTherapyDownload2 = 35,
        SleepTherapyComplianceDownload2 = 36,
        SleepTherapyComplianceDownload3 = 37,
        CDB12ComplianceDownload = 38,
        PhoneInCompliance = 39,
        ESS = 40,
        FollowUpForm = 41,
        ShortFOSQ = 42,
        ComplianceVIC = 43,
        HL7ProcedureOrder = 44,
        PatientActive = 45,
        PatientInactive = 46
    }
}
