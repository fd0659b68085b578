using System;
using DC = Encore.TherapyData.DataContainer.Base;
using EDC = Encore.DataContainers;
using YVH = Zentevik.Obtedex.TherapyDataContainers;
using YVHBase = Zentevik.Obtedex.TherapyDataContainers.Base;
using YVHPTD = Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace Encore.DAL.Serialization.Types
{
    using PTD = Encore.PTD.DataContainers;

    public static partial class SerializationConversions
    {
        /// <summary>
        /// Maps the library's data source code to the application's, matching by member name rather
        /// than casting the number, so the two enums need not share numeric values. Only this
        /// direction is shown here. A caller needing the reverse cannot rely on this method.
        /// </summary>
        internal static DC.DeviceDataSource ConvertDeviceDataSource(YVHBase.DeviceDataSource dataSource)
        {
            switch (dataSource)
            {
                // Cases are not in any sort order. Leaving out a case is never caught at compile
                // time, because the method falls through to the throw below instead.
                case YVHBase.DeviceDataSource.SC_CDB1_2_4:
                    return DC.DeviceDataSource.SC_CDB1_2_4;
                case YVHBase.DeviceDataSource.SC_CDB9:
                    return DC.DeviceDataSource.SC_CDB9;
                case YVHBase.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance;
                case YVHBase.DeviceDataSource.EPImport_Classic:
                    return DC.DeviceDataSource.EPImport_Classic;
                case YVHBase.DeviceDataSource.EPImport_ClassicPlus:
                    return DC.DeviceDataSource.EPImport_ClassicPlus;
                case YVHBase.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance;
                case YVHBase.DeviceDataSource.SC_CDB3:
                    return DC.DeviceDataSource.SC_CDB3;
                case YVHBase.DeviceDataSource.SC_CDB7:
                    return DC.DeviceDataSource.SC_CDB7;
                case YVHBase.DeviceDataSource.SC_CDB8:
                    return DC.DeviceDataSource.SC_CDB8;
                case YVHBase.DeviceDataSource.EPImport_Synchrony:
                    return DC.DeviceDataSource.EPImport_Synchrony;
                case YVHBase.DeviceDataSource.EPImport_Sleep:
                    return DC.DeviceDataSource.EPImport_Sleep;
                case YVHBase.DeviceDataSource.EPImport_Sleep2:
                    return DC.DeviceDataSource.EPImport_Sleep2;
                case YVHBase.DeviceDataSource.EPImport_Sleep3:
                    return DC.DeviceDataSource.EPImport_Sleep3;
                case YVHBase.DeviceDataSource.EPImport_Auto:
                    return DC.DeviceDataSource.EPImport_Auto;
                case YVHBase.DeviceDataSource.EPImport_Vent:
                    return DC.DeviceDataSource.EPImport_Vent;
                case YVHBase.DeviceDataSource.EPImport_Vent2:
                    return DC.DeviceDataSource.EPImport_Vent2;
                case YVHBase.DeviceDataSource.EPImport_Vent3:
                    return DC.DeviceDataSource.EPImport_Vent3;
                case YVHBase.DeviceDataSource.SC_CDB6:
                    return DC.DeviceDataSource.SC_CDB6;
                case YVHBase.DeviceDataSource.EPImport_SLOx:
                    return DC.DeviceDataSource.EPImport_SLOx;
                case YVHBase.DeviceDataSource.SC_CDB10:
                    return DC.DeviceDataSource.SC_CDB10;
                case YVHBase.DeviceDataSource.SC_CDB13:
                    return DC.DeviceDataSource.SC_CDB13;
                case YVHBase.DeviceDataSource.SC_CDB12:
                    return DC.DeviceDataSource.SC_CDB12;
                case YVHBase.DeviceDataSource.SC_CDB14:
                    return DC.DeviceDataSource.SC_CDB14;
                case YVHBase.DeviceDataSource.UDF_Diagnostics:
                    return DC.DeviceDataSource.UDF_Diagnostics;
                case YVHBase.DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance;
                case YVHBase.DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance;
                case YVHBase.DeviceDataSource.UDF_V2_Vent_Family_FC0:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC0;
                case YVHBase.DeviceDataSource.UDF_V2_AutoSV_Family_FC0:
                    return DC.DeviceDataSource.UDF_V2_AutoSV_Family_FC0;
                case YVHBase.DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2;
                case YVHBase.DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance;
                case YVHBase.DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance;
                case YVHBase.DeviceDataSource.UDF_V2_Vent_Family_FC3:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC3;
                case YVHBase.DeviceDataSource.UDF_V2_Vent_Family_FC4:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC4;
                case YVHBase.DeviceDataSource.UDF_V2_Vent_Family_FC5:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC5;
                case YVHBase.DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance;
                case YVHBase.DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance;
                case YVHBase.DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance;
                // Invalid is a member like any other, so it is passed through as the application's
                // Invalid instead of being rejected. Only values outside the listed members throw.
                case YVHBase.DeviceDataSource.Invalid:
                    return DC.DeviceDataSource.Invalid;
            } 

            // Any value without a case lands here, including an integer cast to the enum that
            // names no member. ToString then gives the bare number, so the message still shows
            // what arrived. A member added to the library's enum without a case here compiles
            // cleanly and only fails at runtime with this exception.
            throw new ArgumentException("DeviceDataSource has an invalid value: " + dataSource.ToString());
        }
        /// <summary>
        /// Converts the application's interaction type to the library's by name. Every case here
        /// must have a partner in the overload below, or a value could go one way and fail on the
        /// way back.
        /// </summary>
        internal static YVH.InteractionTypes ConvertInteractionTypes(EDC.InteractionTypes type)
        {
            switch (type)
            {
                // Invalid maps to Invalid in both directions and does not raise an error, so
                // callers must check for it themselves when it is not acceptable.
                case EDC.InteractionTypes.Invalid:
                    return YVH.InteractionTypes.Invalid;
                case EDC.InteractionTypes.ComplianceDownload:
                    return YVH.InteractionTypes.ComplianceDownload;
                case EDC.InteractionTypes.FOSQ:
                    return YVH.InteractionTypes.FOSQ;
                case EDC.InteractionTypes.ComplianceTherapyDownload:
                    return YVH.InteractionTypes.ComplianceTherapyDownload;
                case EDC.InteractionTypes.MedicalHistory:
                    return YVH.InteractionTypes.MedicalHistory;
                case EDC.InteractionTypes.DevicePrescription:
                    return YVH.InteractionTypes.DevicePrescription;
                case EDC.InteractionTypes.ComplianceDownloadREMstarAuto:
                    return YVH.InteractionTypes.ComplianceDownloadREMstarAuto;
                case EDC.InteractionTypes.MaskPrescription:
                    return YVH.InteractionTypes.MaskPrescription;
                case EDC.InteractionTypes.HumidifierPrescription:
                    return YVH.InteractionTypes.HumidifierPrescription;
                case EDC.InteractionTypes.FilterReplacement:
                    return YVH.InteractionTypes.FilterReplacement;
                case EDC.InteractionTypes.TubingReplacement:
                    return YVH.InteractionTypes.TubingReplacement;
                case EDC.InteractionTypes.OtherAccessoryPrescription:
                    return YVH.InteractionTypes.OtherAccessoryPrescription;
                case EDC.InteractionTypes.SleepLinkModemInitialization:
                    return YVH.InteractionTypes.SleepLinkModemInitialization;
                case EDC.InteractionTypes.SleepLinkModemRemoteSettingsModification:
                    return YVH.InteractionTypes.SleepLinkModemRemoteSettingsModification;
                case EDC.InteractionTypes.SleepLinkModemCall:
                    return YVH.InteractionTypes.SleepLinkModemCall;
                case EDC.InteractionTypes.SleepLinkModemExceptionCall:
                    return YVH.InteractionTypes.SleepLinkModemExceptionCall;
                case EDC.InteractionTypes.SleepLinkModemDeactivation:
                    return YVH.InteractionTypes.SleepLinkModemDeactivation;
                case EDC.InteractionTypes.SleepLinkComplianceDownload:
                    return YVH.InteractionTypes.SleepLinkComplianceDownload;
                case EDC.InteractionTypes.PrescriptionDeliverySuccess:
                    return YVH.InteractionTypes.PrescriptionDeliverySuccess;
                case EDC.InteractionTypes.PrescriptionDeliveryFailure:
                    return YVH.InteractionTypes.PrescriptionDeliveryFailure;
                case EDC.InteractionTypes.NOMAADSetup:
                    return YVH.InteractionTypes.NOMAADSetup;
                case EDC.InteractionTypes.NOMAADStudy:
                    return YVH.InteractionTypes.NOMAADStudy;
                case EDC.InteractionTypes.PatientContact:
                    return YVH.InteractionTypes.PatientContact;
                case EDC.InteractionTypes.SleepLinkOximetryDownload:
                    return YVH.InteractionTypes.SleepLinkOximetryDownload;
                case EDC.InteractionTypes.VentilatorTherapyDownload:
                    return YVH.InteractionTypes.VentilatorTherapyDownload;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload:
                    return YVH.InteractionTypes.SleepTherapyComplianceDownload;
                case EDC.InteractionTypes.CPRSOrder:
                    return YVH.InteractionTypes.CPRSOrder;
                case EDC.InteractionTypes.IssueEquipment:
                    return YVH.InteractionTypes.IssueEquipment;
                case EDC.InteractionTypes.ReplaceEquipment:
                    return YVH.InteractionTypes.ReplaceEquipment;
                case EDC.InteractionTypes.PrescriptionSettingsChange:
                    return YVH.InteractionTypes.PrescriptionSettingsChange;
                case EDC.InteractionTypes.VentilatorTherapyDownload2:
                    return YVH.InteractionTypes.VentilatorTherapyDownload2;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload2:
                    return YVH.InteractionTypes.SleepTherapyComplianceDownload2;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload3:
                    return YVH.InteractionTypes.SleepTherapyComplianceDownload3;
                case EDC.InteractionTypes.CDB12ComplianceDownload:
                    return YVH.InteractionTypes.CDB12ComplianceDownload;
                case EDC.InteractionTypes.PhoneInCompliance:
                    return YVH.InteractionTypes.PhoneInCompliance;
                case EDC.InteractionTypes.ESS:
                    return YVH.InteractionTypes.ESS;
                case EDC.InteractionTypes.FollowUpForm:
                    return YVH.InteractionTypes.FollowUpForm;
                case EDC.InteractionTypes.ShortFOSQ:
                    return YVH.InteractionTypes.ShortFOSQ;
                case EDC.InteractionTypes.ComplianceVIC:
                    return YVH.InteractionTypes.ComplianceVIC;
                case EDC.InteractionTypes.HL7ProcedureOrder:
                    return YVH.InteractionTypes.HL7ProcedureOrder;
                case EDC.InteractionTypes.PatientActive:
                    return YVH.InteractionTypes.PatientActive;
                case EDC.InteractionTypes.PatientInactive:
                    return YVH.InteractionTypes.PatientInactive;
            } 

            // Reached for any value with no case, including numbers that name no member. The
            // message is the same one used by the overload in the other direction, so it alone
            // does not show which side the value came from.
            throw new ArgumentException("InteractionTypes has an invalid value: " + type.ToString());
        }
        /// <summary>
        /// Reverse of the overload above, with the same members in the same order. Keeping the two
        /// lists in step lets a value make the round trip and come back unchanged.
        /// </summary>
        internal static EDC.InteractionTypes ConvertInteractionTypes(YVH.InteractionTypes type)
        {
            switch (type)
            {
                case YVH.InteractionTypes.Invalid:
                    return EDC.InteractionTypes.Invalid;
                case YVH.InteractionTypes.ComplianceDownload:
                    return EDC.InteractionTypes.ComplianceDownload;
                case YVH.InteractionTypes.FOSQ:
                    return EDC.InteractionTypes.FOSQ;
                case YVH.InteractionTypes.ComplianceTherapyDownload:
                    return EDC.InteractionTypes.ComplianceTherapyDownload;
                case YVH.InteractionTypes.MedicalHistory:
                    return EDC.InteractionTypes.MedicalHistory;
                case YVH.InteractionTypes.DevicePrescription:
                    return EDC.InteractionTypes.DevicePrescription;
                case YVH.InteractionTypes.ComplianceDownloadREMstarAuto:
                    return EDC.InteractionTypes.ComplianceDownloadREMstarAuto;
                case YVH.InteractionTypes.MaskPrescription:
                    return EDC.InteractionTypes.MaskPrescription;
                case YVH.InteractionTypes.HumidifierPrescription:
                    return EDC.InteractionTypes.HumidifierPrescription;
                case YVH.InteractionTypes.FilterReplacement:
                    return EDC.InteractionTypes.FilterReplacement;
                case YVH.InteractionTypes.TubingReplacement:
                    return EDC.InteractionTypes.TubingReplacement;
                case YVH.InteractionTypes.OtherAccessoryPrescription:
                    return EDC.InteractionTypes.OtherAccessoryPrescription;
                case YVH.InteractionTypes.SleepLinkModemInitialization:
                    return EDC.InteractionTypes.SleepLinkModemInitialization;
                case YVH.InteractionTypes.SleepLinkModemRemoteSettingsModification:
                    return EDC.InteractionTypes.SleepLinkModemRemoteSettingsModification;
                case YVH.InteractionTypes.SleepLinkModemCall:
                    return EDC.InteractionTypes.SleepLinkModemCall;
                case YVH.InteractionTypes.SleepLinkModemExceptionCall:
                    return EDC.InteractionTypes.SleepLinkModemExceptionCall;
                case YVH.InteractionTypes.SleepLinkModemDeactivation:
                    return EDC.InteractionTypes.SleepLinkModemDeactivation;
                case YVH.InteractionTypes.SleepLinkComplianceDownload:
                    return EDC.InteractionTypes.SleepLinkComplianceDownload;
                case YVH.InteractionTypes.PrescriptionDeliverySuccess:
                    return EDC.InteractionTypes.PrescriptionDeliverySuccess;
                case YVH.InteractionTypes.PrescriptionDeliveryFailure:
                    return EDC.InteractionTypes.PrescriptionDeliveryFailure;
                case YVH.InteractionTypes.NOMAADSetup:
                    return EDC.InteractionTypes.NOMAADSetup;
                case YVH.InteractionTypes.NOMAADStudy:
                    return EDC.InteractionTypes.NOMAADStudy;
                case YVH.InteractionTypes.PatientContact:
                    return EDC.InteractionTypes.PatientContact;
                case YVH.InteractionTypes.SleepLinkOximetryDownload:
                    return EDC.InteractionTypes.SleepLinkOximetryDownload;
                case YVH.InteractionTypes.VentilatorTherapyDownload:
                    return EDC.InteractionTypes.VentilatorTherapyDownload;
                case YVH.InteractionTypes.SleepTherapyComplianceDownload:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload;
                case YVH.InteractionTypes.CPRSOrder:
                    return EDC.InteractionTypes.CPRSOrder;
                case YVH.InteractionTypes.IssueEquipment:
                    return EDC.InteractionTypes.IssueEquipment;
                case YVH.InteractionTypes.ReplaceEquipment:
                    return EDC.InteractionTypes.ReplaceEquipment;
                case YVH.InteractionTypes.PrescriptionSettingsChange:
                    return EDC.InteractionTypes.PrescriptionSettingsChange;
                case YVH.InteractionTypes.VentilatorTherapyDownload2:
                    return EDC.InteractionTypes.VentilatorTherapyDownload2;
                case YVH.InteractionTypes.SleepTherapyComplianceDownload2:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload2;
                case YVH.InteractionTypes.SleepTherapyComplianceDownload3:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload3;
                case YVH.InteractionTypes.CDB12ComplianceDownload:
                    return EDC.InteractionTypes.CDB12ComplianceDownload;
                case YVH.InteractionTypes.PhoneInCompliance:
                    return EDC.InteractionTypes.PhoneInCompliance;
                case YVH.InteractionTypes.ESS:
                    return EDC.InteractionTypes.ESS;
                case YVH.InteractionTypes.FollowUpForm:
                    return EDC.InteractionTypes.FollowUpForm;
                case YVH.InteractionTypes.ShortFOSQ:
                    return EDC.InteractionTypes.ShortFOSQ;
                case YVH.InteractionTypes.ComplianceVIC:
                    return EDC.InteractionTypes.ComplianceVIC;
                case YVH.InteractionTypes.HL7ProcedureOrder:
                    return EDC.InteractionTypes.HL7ProcedureOrder;
                case YVH.InteractionTypes.PatientActive:
                    return EDC.InteractionTypes.PatientActive;
                case YVH.InteractionTypes.PatientInactive:
                    return EDC.InteractionTypes.PatientInactive;
            } 

            // Unlisted or out-of-range values end up here. ToString shows a name for known members
            // and a number otherwise.
            throw new ArgumentException("InteractionTypes has an invalid value: " + type.ToString());
        }
        /// <summary>
        /// Converts the application's transport type to the library's by member name. Seven members
        /// are handled, including Invalid. Any other value throws.
        /// </summary>
        internal static YVHBase.TransportTypes ConvertTransportTypes(DC.TransportTypes transport)
        {
            switch (transport)
            {
                case DC.TransportTypes.Import:
                    return YVHBase.TransportTypes.Import;
                case DC.TransportTypes.Direct:
                    return YVHBase.TransportTypes.Direct;
                case DC.TransportTypes.SmartCard:
                    return YVHBase.TransportTypes.SmartCard;
                case DC.TransportTypes.MemoryCard:
                    return YVHBase.TransportTypes.MemoryCard;
                case DC.TransportTypes.Modem:
                    return YVHBase.TransportTypes.Modem;
                case DC.TransportTypes.EP2Import:
                    return YVHBase.TransportTypes.EP2Import;
                case DC.TransportTypes.Invalid:
                    return YVHBase.TransportTypes.Invalid;
            } 

            // An integer cast to TransportTypes that matches no case arrives here, and the
            // exception text carries its number.
            throw new ArgumentException("TransportTypes has an invalid value: " + transport.ToString());
        }
        /// <summary>
        /// Inverse of the method above. Both lists hold the same seven members, so for these values
        /// converting there and back returns the original value.
        /// </summary>
        internal static DC.TransportTypes ConvertTransportTypes(YVHBase.TransportTypes transport)
        {
            switch (transport)
            {
                case YVHBase.TransportTypes.Import:
                    return DC.TransportTypes.Import;
                case YVHBase.TransportTypes.Direct:
                    return DC.TransportTypes.Direct;
                case YVHBase.TransportTypes.SmartCard:
                    return DC.TransportTypes.SmartCard;
                case YVHBase.TransportTypes.MemoryCard:
                    return DC.TransportTypes.MemoryCard;
                case YVHBase.TransportTypes.Modem:
                    return DC.TransportTypes.Modem;
                case YVHBase.TransportTypes.EP2Import:
                    return DC.TransportTypes.EP2Import;
                case YVHBase.TransportTypes.Invalid:
                    return DC.TransportTypes.Invalid;
            } 

            // Same message as the opposite direction. The stack trace, not the text, tells which
            // overload was called.
            throw new ArgumentException("TransportTypes has an invalid value: " + transport.ToString());
        }
        /// <summary>
        /// Converts the application's stop condition to the library's by name. Unknown and Invalid
        /// are separate members and each maps to its own counterpart; neither is folded into the
        /// other.
        /// </summary>
        internal static YVHPTD.SessionStopConditions ConvertSessionStopConditions(PTD.SessionStopConditions stopCondition)
        {
            switch (stopCondition)
            {
                // Unknown is a normal mapped value, not an error. Only values outside the sixteen
                // cases throw.
                case PTD.SessionStopConditions.Unknown:
                    return YVHPTD.SessionStopConditions.Unknown;
                case PTD.SessionStopConditions.ManualButtonPress:
                    return YVHPTD.SessionStopConditions.ManualButtonPress;
                case PTD.SessionStopConditions.SerialCommand:
                    return YVHPTD.SessionStopConditions.SerialCommand;
                case PTD.SessionStopConditions.AutoOff:
                    return YVHPTD.SessionStopConditions.AutoOff;
                case PTD.SessionStopConditions.SafetyStop:
                    return YVHPTD.SessionStopConditions.SafetyStop;
                case PTD.SessionStopConditions.ErrorState:
                    return YVHPTD.SessionStopConditions.ErrorState;
                case PTD.SessionStopConditions.LineLoss:
                    return YVHPTD.SessionStopConditions.LineLoss;
                case PTD.SessionStopConditions.AbnormalSessionEnd:
                    return YVHPTD.SessionStopConditions.AbnormalSessionEnd;
                case PTD.SessionStopConditions.ModeChange:
                    return YVHPTD.SessionStopConditions.ModeChange;
                case PTD.SessionStopConditions.TherapyStopped:
                    return YVHPTD.SessionStopConditions.TherapyStopped;
                case PTD.SessionStopConditions.InternalOff:
                    return YVHPTD.SessionStopConditions.InternalOff;
                case PTD.SessionStopConditions.SplitNight:
                    return YVHPTD.SessionStopConditions.SplitNight;
                case PTD.SessionStopConditions.SettingsChange:
                    return YVHPTD.SessionStopConditions.SettingsChange;
                case PTD.SessionStopConditions.PacketTooLarge:
                    return YVHPTD.SessionStopConditions.PacketTooLarge;
                case PTD.SessionStopConditions.TwentyFourHrSession:
                    return YVHPTD.SessionStopConditions.TwentyFourHrSession;
                // Invalid passes through here just as Unknown does. A caller that wants to reject
                // it has to check the result.
                case PTD.SessionStopConditions.Invalid:
                    return YVHPTD.SessionStopConditions.Invalid;
            } 

            // Any value with no case ends here. A member added to PTD.SessionStopConditions will
            // throw until a case is added here and in the reverse overload.
            throw new ArgumentException("SessionStopConditions has an invalid value: " + stopCondition.ToString());
        }
        /// <summary>
        /// Inverse of the method above, with the same sixteen members. For these members,
        /// converting one way and then back gives the starting value.
        /// </summary>
        internal static PTD.SessionStopConditions ConvertSessionStopConditions(YVHPTD.SessionStopConditions stopCondition)
        {
            switch (stopCondition)
            {
                case YVHPTD.SessionStopConditions.Unknown:
                    return PTD.SessionStopConditions.Unknown;
                case YVHPTD.SessionStopConditions.ManualButtonPress:
                    return PTD.SessionStopConditions.ManualButtonPress;
                case YVHPTD.SessionStopConditions.SerialCommand:
                    return PTD.SessionStopConditions.SerialCommand;
                case YVHPTD.SessionStopConditions.AutoOff:
                    return PTD.SessionStopConditions.AutoOff;
                case YVHPTD.SessionStopConditions.SafetyStop:
                    return PTD.SessionStopConditions.SafetyStop;
                case YVHPTD.SessionStopConditions.ErrorState:
                    return PTD.SessionStopConditions.ErrorState;
                case YVHPTD.SessionStopConditions.LineLoss:
                    return PTD.SessionStopConditions.LineLoss;
                case YVHPTD.SessionStopConditions.AbnormalSessionEnd:
                    return PTD.SessionStopConditions.AbnormalSessionEnd;
                case YVHPTD.SessionStopConditions.ModeChange:
                    return PTD.SessionStopConditions.ModeChange;
                case YVHPTD.SessionStopConditions.TherapyStopped:
                    return PTD.SessionStopConditions.TherapyStopped;
                case YVHPTD.SessionStopConditions.InternalOff:
                    return PTD.SessionStopConditions.InternalOff;
                case YVHPTD.SessionStopConditions.SplitNight:
                    return PTD.SessionStopConditions.SplitNight;
                case YVHPTD.SessionStopConditions.SettingsChange:
                    return PTD.SessionStopConditions.SettingsChange;
                case YVHPTD.SessionStopConditions.PacketTooLarge:
                    return PTD.SessionStopConditions.PacketTooLarge;
                case YVHPTD.SessionStopConditions.TwentyFourHrSession:
                    return PTD.SessionStopConditions.TwentyFourHrSession;
                case YVHPTD.SessionStopConditions.Invalid:
                    return PTD.SessionStopConditions.Invalid;
            } 

            // Reached by library values that have no case, including members the library may add
            // later. The message names the value so it can be found in logs.
            throw new ArgumentException("SessionStopConditions has an invalid value: " + stopCondition.ToString());
        }
    }
}
