namespace Encore.DataContainers
{ 
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System;
    using System.ComponentModel;
    using Encore.DAL.Serialization;

    
    /// <summary>
    /// Values are written as numbers, so the gaps at 2, 6, 8, 21 and 34 must not be reused and the
    /// explicit assignments must not move.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter))] 
    [Serializable()]
    internal enum InteractionTypes 
    { 
                Invalid, 
        
                /// <summary>
                /// This is 1, and the implicit values continue on from each explicit one:
                /// ComplianceTherapyDownload is 4 and MedicalHistory is 5.
                /// </summary>
                ComplianceDownload, 
        
                // The value 2 used to be CompliancePrescription, but was unused and removed in PTD.2.4.  ----
        
                FOSQ = 3, 
        
                ComplianceTherapyDownload, 
        
                MedicalHistory, 
        
                // The value 6 used to be PatientAssessment, but was unused and removed in PTD.2.4.  ----
        
                DevicePrescription = 7, 
        
                // The value 8 used to be unused and removed in PTD.2.4.  ----
        
                ComplianceDownloadREMstarAuto = 9, 
        
                /// <summary>
                /// Counting on from 9, this is 10, and SleepLinkComplianceDownload ends up as 20.
                /// </summary>
                MaskPrescription, 
        
                HumidifierPrescription, 
        
                FilterReplacement, 
        
                TubingReplacement, 
        
                OtherAccessoryPrescription, 
        
                SleepLinkModemInitialization, 
        
                SleepLinkModemRemoteSettingsModification, 
        
                SleepLinkModemCall, 
        
                SleepLinkModemExceptionCall, 
        
                SleepLinkModemDeactivation, 
        
                SleepLinkComplianceDownload, 
        
                // The value 21 used to be unused and removed in PTD.2.4.  ----
        
                PrescriptionDeliverySuccess = 22, 
        
                /// <summary>
                /// Counting on from 22, this is 23, and PrescriptionSettingsChange ends up as 33.
                /// </summary>
                PrescriptionDeliveryFailure, 
        
                NOMAADSetup, 
        
                NOMAADStudy, 
        
                PatientContact, 
        
                SleepLinkOximetryDownload, 
        
                VentilatorTherapyDownload, 
        
                SleepTherapyComplianceDownload, 
        
                CPRSOrder, 
        
                IssueEquipment, 
        
                ReplaceEquipment, 
        
                PrescriptionSettingsChange, 
        
                // The value 34 used to be CRFDownload, but was unused and removed in PTD.2.4.  ----
        
                VentilatorTherapyDownload2 = 35, 
        
                /// <summary>
                /// This is 36, SleepTherapyComplianceDownload3 is 37, and the list ends at
                /// PatientInactive as 47.
                /// </summary>
                SleepTherapyComplianceDownload2, 
        
                // This item will be deprecated in the PTD specification for release 3.0. This comment is due to false path.  ----
        
                SleepTherapyComplianceDownload3, 
        
                CDB12ComplianceDownload, 
        
                PhoneInCompliance, 
        
                ESS, 
        
                FollowUpForm, 
        
                ShortFOSQ, 
        
                ComplianceVIC, 
        
                HL7ProcedureOrder, 
        
                PatientActive, 
        
                PatientInactive, 
    } 
}
