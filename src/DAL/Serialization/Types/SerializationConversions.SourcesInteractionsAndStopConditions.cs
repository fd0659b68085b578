/*
 * Translates enum values one for one between the program's own data container enums and the
 * matching TherapyDataContainers enums, for device data sources, interaction types, transport
 * types and session stop conditions. Each converter is a static switch that returns the target
 * member with the same name as the source member. None of them keeps any state, so they can be
 * called in any order and from any thread. Device data sources convert in one direction only, into
 * the DC enum. Each of the other three kinds has a converter for each direction, and every pair is
 * the inverse of itself over the listed members. A source value with no case ends in an
 * ArgumentException rather than a silent default.
 */
using System;
using DC = Encore.TherapyData.DataContainer.Base;
using EDC = Encore.DataContainers;
using Containers = Zentevik.Obtedex.TherapyDataContainers;
using ContainersBase = Zentevik.Obtedex.TherapyDataContainers.Base;
using ContainersPTD = Zentevik.Obtedex.TherapyDataContainers.PTD;

namespace Encore.DAL.Serialization.Types
{
    using PTD = Encore.PTD.DataContainers;

    public static partial class SerializationConversions
    {
        /// <summary>
        /// Maps a ContainersBase device data source to the DC member of the same name. Each case
        /// label compares the source's numeric value, and each branch returns a named DC member.
        /// The two enums may therefore number their members differently without changing the
        /// result. For example, SC_CDB9 in yields DC SC_CDB9 out, whatever integer either enum
        /// gives it.
        /// </summary>
        internal static DC.DeviceDataSource ConvertDeviceDataSource(ContainersBase.DeviceDataSource dataSource)
        {
            // A C# switch rejects two case labels with the same constant, so this switch compiling
            // also shows that no two listed source members share a value. A case added for a
            // source member that reuses another member's number would not compile.
            switch (dataSource)
            {
                case ContainersBase.DeviceDataSource.SC_CDB1_2_4:
                    return DC.DeviceDataSource.SC_CDB1_2_4;
                case ContainersBase.DeviceDataSource.SC_CDB9:
                    return DC.DeviceDataSource.SC_CDB9;
                case ContainersBase.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_BasicCompliance;
                case ContainersBase.DeviceDataSource.EPImport_Classic:
                    return DC.DeviceDataSource.EPImport_Classic;
                case ContainersBase.DeviceDataSource.EPImport_ClassicPlus:
                    return DC.DeviceDataSource.EPImport_ClassicPlus;
                case ContainersBase.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V1_XPAP_Family_FC0_And_FC1_SuperCompliance;
                case ContainersBase.DeviceDataSource.SC_CDB3:
                    return DC.DeviceDataSource.SC_CDB3;
                case ContainersBase.DeviceDataSource.SC_CDB7:
                    return DC.DeviceDataSource.SC_CDB7;
                case ContainersBase.DeviceDataSource.SC_CDB8:
                    return DC.DeviceDataSource.SC_CDB8;
                case ContainersBase.DeviceDataSource.EPImport_Synchrony:
                    return DC.DeviceDataSource.EPImport_Synchrony;
                case ContainersBase.DeviceDataSource.EPImport_Sleep:
                    return DC.DeviceDataSource.EPImport_Sleep;
                case ContainersBase.DeviceDataSource.EPImport_Sleep2:
                    return DC.DeviceDataSource.EPImport_Sleep2;
                case ContainersBase.DeviceDataSource.EPImport_Sleep3:
                    return DC.DeviceDataSource.EPImport_Sleep3;
                case ContainersBase.DeviceDataSource.EPImport_Auto:
                    return DC.DeviceDataSource.EPImport_Auto;
                case ContainersBase.DeviceDataSource.EPImport_Vent:
                    return DC.DeviceDataSource.EPImport_Vent;
                case ContainersBase.DeviceDataSource.EPImport_Vent2:
                    return DC.DeviceDataSource.EPImport_Vent2;
                case ContainersBase.DeviceDataSource.EPImport_Vent3:
                    return DC.DeviceDataSource.EPImport_Vent3;
                case ContainersBase.DeviceDataSource.SC_CDB6:
                    return DC.DeviceDataSource.SC_CDB6;
                case ContainersBase.DeviceDataSource.EPImport_SLOx:
                    return DC.DeviceDataSource.EPImport_SLOx;
                case ContainersBase.DeviceDataSource.SC_CDB10:
                    return DC.DeviceDataSource.SC_CDB10;
                case ContainersBase.DeviceDataSource.SC_CDB13:
                    return DC.DeviceDataSource.SC_CDB13;
                case ContainersBase.DeviceDataSource.SC_CDB12:
                    return DC.DeviceDataSource.SC_CDB12;
                case ContainersBase.DeviceDataSource.SC_CDB14:
                    return DC.DeviceDataSource.SC_CDB14;
                case ContainersBase.DeviceDataSource.UDF_Diagnostics:
                    return DC.DeviceDataSource.UDF_Diagnostics;
                case ContainersBase.DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC2_BasicCompliance;
                case ContainersBase.DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC2_SuperCompliance;
                case ContainersBase.DeviceDataSource.UDF_V2_Vent_Family_FC0:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC0;
                case ContainersBase.DeviceDataSource.UDF_V2_AutoSV_Family_FC0:
                    return DC.DeviceDataSource.UDF_V2_AutoSV_Family_FC0;
                case ContainersBase.DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC1_And_FC2;
                case ContainersBase.DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC4_BasicCompliance;
                case ContainersBase.DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC4_SuperCompliance;
                case ContainersBase.DeviceDataSource.UDF_V2_Vent_Family_FC3:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC3;
                case ContainersBase.DeviceDataSource.UDF_V2_Vent_Family_FC4:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC4;
                case ContainersBase.DeviceDataSource.UDF_V2_Vent_Family_FC5:
                    return DC.DeviceDataSource.UDF_V2_Vent_Family_FC5;
                case ContainersBase.DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V2_Xpap_Family_FC5_BasicCompliance;
                case ContainersBase.DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance:
                    return DC.DeviceDataSource.UDF_V3_Xpap_Family_FC6_BasicCompliance;
                case ContainersBase.DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance:
                    return DC.DeviceDataSource.UDF_V3_Xpap_Family_FC6_SuperCompliance;
                // Invalid is mapped to Invalid rather than rejected. A source value already marked
                // Invalid therefore converts normally, and only values outside the listed members
                // reach the exception.
                case ContainersBase.DeviceDataSource.Invalid:
                    return DC.DeviceDataSource.Invalid;
            } 

            // Reached by any value with no matching case, including an integer cast into the enum
            // and any source member that has no case here. For an undefined value, ToString gives
            // the bare number, so a value of 999 produces a message ending in "999". DC members
            // are never checked here, so a DC member with no source counterpart can never be
            // returned by this method.
            throw new ArgumentException("DeviceDataSource has an invalid value: " + dataSource.ToString());
        }
        /// <summary>
        /// Converts an EDC interaction type into the Containers enum by matching member names. It
        /// is the inverse of the overload that follows: passing a listed value through one and then
        /// the other returns the original. The two overloads differ only in parameter type, so the
        /// type of the caller's argument picks the direction at compile time.
        /// </summary>
        internal static Containers.InteractionTypes ConvertInteractionTypes(EDC.InteractionTypes type)
        {
            // A new interaction type needs a case in this switch and in the reverse one. If either
            // case is left out, that member converts in one direction but throws in the other.
            switch (type)
            {
                // There is no default branch, so a value matches only if it is named in one of
                // these cases; Invalid is a mapped member, not a fallback.
                case EDC.InteractionTypes.Invalid:
                    return Containers.InteractionTypes.Invalid;
                case EDC.InteractionTypes.ComplianceDownload:
                    return Containers.InteractionTypes.ComplianceDownload;
                case EDC.InteractionTypes.FOSQ:
                    return Containers.InteractionTypes.FOSQ;
                case EDC.InteractionTypes.ComplianceTherapyDownload:
                    return Containers.InteractionTypes.ComplianceTherapyDownload;
                case EDC.InteractionTypes.MedicalHistory:
                    return Containers.InteractionTypes.MedicalHistory;
                case EDC.InteractionTypes.DevicePrescription:
                    return Containers.InteractionTypes.DevicePrescription;
                case EDC.InteractionTypes.ComplianceDownloadREMstarAuto:
                    return Containers.InteractionTypes.ComplianceDownloadREMstarAuto;
                case EDC.InteractionTypes.MaskPrescription:
                    return Containers.InteractionTypes.MaskPrescription;
                case EDC.InteractionTypes.HumidifierPrescription:
                    return Containers.InteractionTypes.HumidifierPrescription;
                case EDC.InteractionTypes.FilterReplacement:
                    return Containers.InteractionTypes.FilterReplacement;
                case EDC.InteractionTypes.TubingReplacement:
                    return Containers.InteractionTypes.TubingReplacement;
                case EDC.InteractionTypes.OtherAccessoryPrescription:
                    return Containers.InteractionTypes.OtherAccessoryPrescription;
                case EDC.InteractionTypes.SleepLinkModemInitialization:
                    return Containers.InteractionTypes.SleepLinkModemInitialization;
                case EDC.InteractionTypes.SleepLinkModemRemoteSettingsModification:
                    return Containers.InteractionTypes.SleepLinkModemRemoteSettingsModification;
                case EDC.InteractionTypes.SleepLinkModemCall:
                    return Containers.InteractionTypes.SleepLinkModemCall;
                case EDC.InteractionTypes.SleepLinkModemExceptionCall:
                    return Containers.InteractionTypes.SleepLinkModemExceptionCall;
                case EDC.InteractionTypes.SleepLinkModemDeactivation:
                    return Containers.InteractionTypes.SleepLinkModemDeactivation;
                case EDC.InteractionTypes.SleepLinkComplianceDownload:
                    return Containers.InteractionTypes.SleepLinkComplianceDownload;
                case EDC.InteractionTypes.PrescriptionDeliverySuccess:
                    return Containers.InteractionTypes.PrescriptionDeliverySuccess;
                case EDC.InteractionTypes.PrescriptionDeliveryFailure:
                    return Containers.InteractionTypes.PrescriptionDeliveryFailure;
                case EDC.InteractionTypes.NOMAADSetup:
                    return Containers.InteractionTypes.NOMAADSetup;
                case EDC.InteractionTypes.NOMAADStudy:
                    return Containers.InteractionTypes.NOMAADStudy;
                case EDC.InteractionTypes.PatientContact:
                    return Containers.InteractionTypes.PatientContact;
                case EDC.InteractionTypes.SleepLinkOximetryDownload:
                    return Containers.InteractionTypes.SleepLinkOximetryDownload;
                case EDC.InteractionTypes.VentilatorTherapyDownload:
                    return Containers.InteractionTypes.VentilatorTherapyDownload;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload:
                    return Containers.InteractionTypes.SleepTherapyComplianceDownload;
                case EDC.InteractionTypes.CPRSOrder:
                    return Containers.InteractionTypes.CPRSOrder;
                case EDC.InteractionTypes.IssueEquipment:
                    return Containers.InteractionTypes.IssueEquipment;
                case EDC.InteractionTypes.ReplaceEquipment:
                    return Containers.InteractionTypes.ReplaceEquipment;
                case EDC.InteractionTypes.PrescriptionSettingsChange:
                    return Containers.InteractionTypes.PrescriptionSettingsChange;
                // The numbered variants, such as VentilatorTherapyDownload2 and
                // SleepTherapyComplianceDownload3, are separate members. Each maps only to its own
                // counterpart, so no variant is folded into its base type.
                case EDC.InteractionTypes.VentilatorTherapyDownload2:
                    return Containers.InteractionTypes.VentilatorTherapyDownload2;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload2:
                    return Containers.InteractionTypes.SleepTherapyComplianceDownload2;
                case EDC.InteractionTypes.SleepTherapyComplianceDownload3:
                    return Containers.InteractionTypes.SleepTherapyComplianceDownload3;
                case EDC.InteractionTypes.CDB12ComplianceDownload:
                    return Containers.InteractionTypes.CDB12ComplianceDownload;
                case EDC.InteractionTypes.PhoneInCompliance:
                    return Containers.InteractionTypes.PhoneInCompliance;
                case EDC.InteractionTypes.ESS:
                    return Containers.InteractionTypes.ESS;
                case EDC.InteractionTypes.FollowUpForm:
                    return Containers.InteractionTypes.FollowUpForm;
                case EDC.InteractionTypes.ShortFOSQ:
                    return Containers.InteractionTypes.ShortFOSQ;
                case EDC.InteractionTypes.ComplianceVIC:
                    return Containers.InteractionTypes.ComplianceVIC;
                case EDC.InteractionTypes.HL7ProcedureOrder:
                    return Containers.InteractionTypes.HL7ProcedureOrder;
                case EDC.InteractionTypes.PatientActive:
                    return Containers.InteractionTypes.PatientActive;
                case EDC.InteractionTypes.PatientInactive:
                    return Containers.InteractionTypes.PatientInactive;
            } 

            // Thrown for an EDC value with no case above. The message text is the same as in the
            // reverse overload, so only the stack trace, not the text, shows which direction
            // failed.
            throw new ArgumentException("InteractionTypes has an invalid value: " + type.ToString());
        }
        /// <summary>
        /// Reverse of the previous overload, from the Containers enum back to EDC. Its cases list
        /// the same members in the same order as the forward switch, which lets the two switches be
        /// checked side by side when members change.
        /// </summary>
        internal static EDC.InteractionTypes ConvertInteractionTypes(Containers.InteractionTypes type)
        {
            // The match is made by name rather than by casting the integer, so the result stays
            // correct even if the two enums number a member differently. A plain cast would
            // instead pick whichever target member holds that number, or produce an undefined
            // value.
            switch (type)
            {
                case Containers.InteractionTypes.Invalid:
                    return EDC.InteractionTypes.Invalid;
                case Containers.InteractionTypes.ComplianceDownload:
                    return EDC.InteractionTypes.ComplianceDownload;
                case Containers.InteractionTypes.FOSQ:
                    return EDC.InteractionTypes.FOSQ;
                case Containers.InteractionTypes.ComplianceTherapyDownload:
                    return EDC.InteractionTypes.ComplianceTherapyDownload;
                case Containers.InteractionTypes.MedicalHistory:
                    return EDC.InteractionTypes.MedicalHistory;
                case Containers.InteractionTypes.DevicePrescription:
                    return EDC.InteractionTypes.DevicePrescription;
                case Containers.InteractionTypes.ComplianceDownloadREMstarAuto:
                    return EDC.InteractionTypes.ComplianceDownloadREMstarAuto;
                case Containers.InteractionTypes.MaskPrescription:
                    return EDC.InteractionTypes.MaskPrescription;
                case Containers.InteractionTypes.HumidifierPrescription:
                    return EDC.InteractionTypes.HumidifierPrescription;
                case Containers.InteractionTypes.FilterReplacement:
                    return EDC.InteractionTypes.FilterReplacement;
                case Containers.InteractionTypes.TubingReplacement:
                    return EDC.InteractionTypes.TubingReplacement;
                case Containers.InteractionTypes.OtherAccessoryPrescription:
                    return EDC.InteractionTypes.OtherAccessoryPrescription;
                case Containers.InteractionTypes.SleepLinkModemInitialization:
                    return EDC.InteractionTypes.SleepLinkModemInitialization;
                case Containers.InteractionTypes.SleepLinkModemRemoteSettingsModification:
                    return EDC.InteractionTypes.SleepLinkModemRemoteSettingsModification;
                case Containers.InteractionTypes.SleepLinkModemCall:
                    return EDC.InteractionTypes.SleepLinkModemCall;
                case Containers.InteractionTypes.SleepLinkModemExceptionCall:
                    return EDC.InteractionTypes.SleepLinkModemExceptionCall;
                case Containers.InteractionTypes.SleepLinkModemDeactivation:
                    return EDC.InteractionTypes.SleepLinkModemDeactivation;
                case Containers.InteractionTypes.SleepLinkComplianceDownload:
                    return EDC.InteractionTypes.SleepLinkComplianceDownload;
                case Containers.InteractionTypes.PrescriptionDeliverySuccess:
                    return EDC.InteractionTypes.PrescriptionDeliverySuccess;
                case Containers.InteractionTypes.PrescriptionDeliveryFailure:
                    return EDC.InteractionTypes.PrescriptionDeliveryFailure;
                case Containers.InteractionTypes.NOMAADSetup:
                    return EDC.InteractionTypes.NOMAADSetup;
                case Containers.InteractionTypes.NOMAADStudy:
                    return EDC.InteractionTypes.NOMAADStudy;
                case Containers.InteractionTypes.PatientContact:
                    return EDC.InteractionTypes.PatientContact;
                case Containers.InteractionTypes.SleepLinkOximetryDownload:
                    return EDC.InteractionTypes.SleepLinkOximetryDownload;
                case Containers.InteractionTypes.VentilatorTherapyDownload:
                    return EDC.InteractionTypes.VentilatorTherapyDownload;
                case Containers.InteractionTypes.SleepTherapyComplianceDownload:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload;
                case Containers.InteractionTypes.CPRSOrder:
                    return EDC.InteractionTypes.CPRSOrder;
                case Containers.InteractionTypes.IssueEquipment:
                    return EDC.InteractionTypes.IssueEquipment;
                case Containers.InteractionTypes.ReplaceEquipment:
                    return EDC.InteractionTypes.ReplaceEquipment;
                case Containers.InteractionTypes.PrescriptionSettingsChange:
                    return EDC.InteractionTypes.PrescriptionSettingsChange;
                case Containers.InteractionTypes.VentilatorTherapyDownload2:
                    return EDC.InteractionTypes.VentilatorTherapyDownload2;
                case Containers.InteractionTypes.SleepTherapyComplianceDownload2:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload2;
                case Containers.InteractionTypes.SleepTherapyComplianceDownload3:
                    return EDC.InteractionTypes.SleepTherapyComplianceDownload3;
                case Containers.InteractionTypes.CDB12ComplianceDownload:
                    return EDC.InteractionTypes.CDB12ComplianceDownload;
                case Containers.InteractionTypes.PhoneInCompliance:
                    return EDC.InteractionTypes.PhoneInCompliance;
                case Containers.InteractionTypes.ESS:
                    return EDC.InteractionTypes.ESS;
                case Containers.InteractionTypes.FollowUpForm:
                    return EDC.InteractionTypes.FollowUpForm;
                case Containers.InteractionTypes.ShortFOSQ:
                    return EDC.InteractionTypes.ShortFOSQ;
                case Containers.InteractionTypes.ComplianceVIC:
                    return EDC.InteractionTypes.ComplianceVIC;
                case Containers.InteractionTypes.HL7ProcedureOrder:
                    return EDC.InteractionTypes.HL7ProcedureOrder;
                case Containers.InteractionTypes.PatientActive:
                    return EDC.InteractionTypes.PatientActive;
                // PatientInactive is the last member handled; any other Containers value falls
                // through to the exception below.
                case Containers.InteractionTypes.PatientInactive:
                    return EDC.InteractionTypes.PatientInactive;
            } 

            // Same failure path as the forward overload. An unlisted or cast-in value, for example
            // (Containers.InteractionTypes)500, leaves the switch and is reported as
            // "InteractionTypes has an invalid value: 500".
            throw new ArgumentException("InteractionTypes has an invalid value: " + type.ToString());
        }
        /// <summary>
        /// Converts a DC transport type to the ContainersBase enum for the seven listed members,
        /// Invalid included. This direction runs from DC to ContainersBase, the opposite of
        /// ConvertDeviceDataSource, which reads ContainersBase and returns DC.
        /// </summary>
        internal static ContainersBase.TransportTypes ConvertTransportTypes(DC.TransportTypes transport)
        {
            // Import and EP2Import are distinct members on both sides and map separately; neither
            // is treated as a variant of the other.
            switch (transport)
            {
                case DC.TransportTypes.Import:
                    return ContainersBase.TransportTypes.Import;
                case DC.TransportTypes.Direct:
                    return ContainersBase.TransportTypes.Direct;
                case DC.TransportTypes.SmartCard:
                    return ContainersBase.TransportTypes.SmartCard;
                case DC.TransportTypes.MemoryCard:
                    return ContainersBase.TransportTypes.MemoryCard;
                case DC.TransportTypes.Modem:
                    return ContainersBase.TransportTypes.Modem;
                case DC.TransportTypes.EP2Import:
                    return ContainersBase.TransportTypes.EP2Import;
                case DC.TransportTypes.Invalid:
                    return ContainersBase.TransportTypes.Invalid;
            } 

            // Any DC transport value outside the seven cases reaches this throw, and its text
            // matches the reverse method's.
            throw new ArgumentException("TransportTypes has an invalid value: " + transport.ToString());
        }
        /// <summary>
        /// Inverse of the previous method, from ContainersBase to DC over the same seven members. A
        /// round trip through both methods returns the original value for each of them.
        /// </summary>
        internal static DC.TransportTypes ConvertTransportTypes(ContainersBase.TransportTypes transport)
        {
            switch (transport)
            {
                case ContainersBase.TransportTypes.Import:
                    return DC.TransportTypes.Import;
                case ContainersBase.TransportTypes.Direct:
                    return DC.TransportTypes.Direct;
                case ContainersBase.TransportTypes.SmartCard:
                    return DC.TransportTypes.SmartCard;
                case ContainersBase.TransportTypes.MemoryCard:
                    return DC.TransportTypes.MemoryCard;
                case ContainersBase.TransportTypes.Modem:
                    return DC.TransportTypes.Modem;
                case ContainersBase.TransportTypes.EP2Import:
                    return DC.TransportTypes.EP2Import;
                // As in the other switches, Invalid converts to Invalid instead of raising, so
                // deciding what an invalid transport means is left to the caller.
                case ContainersBase.TransportTypes.Invalid:
                    return DC.TransportTypes.Invalid;
            } 

            // Only values that no case names reach here, for example a number cast into
            // ContainersBase.TransportTypes; the message then ends in that number.
            throw new ArgumentException("TransportTypes has an invalid value: " + transport.ToString());
        }
        /// <summary>
        /// Converts a session stop condition from the PTD data container enum to its ContainersPTD
        /// counterpart. Unknown and Invalid are both listed as ordinary members, so each converts
        /// to itself. Neither serves as a fallback for values the switch does not name.
        /// </summary>
        internal static ContainersPTD.SessionStopConditions ConvertSessionStopConditions(PTD.SessionStopConditions stopCondition)
        {
            // Every listed member maps to the counterpart with the same name; for example,
            // SplitNight returns ContainersPTD SplitNight. A cast-in number with no PTD member
            // passes every case and is rejected below.
            switch (stopCondition)
            {
                // Unknown is matched by name like every other member, so it stays distinct from
                // Invalid after conversion.
                case PTD.SessionStopConditions.Unknown:
                    return ContainersPTD.SessionStopConditions.Unknown;
                case PTD.SessionStopConditions.ManualButtonPress:
                    return ContainersPTD.SessionStopConditions.ManualButtonPress;
                case PTD.SessionStopConditions.SerialCommand:
                    return ContainersPTD.SessionStopConditions.SerialCommand;
                case PTD.SessionStopConditions.AutoOff:
                    return ContainersPTD.SessionStopConditions.AutoOff;
                case PTD.SessionStopConditions.SafetyStop:
                    return ContainersPTD.SessionStopConditions.SafetyStop;
                case PTD.SessionStopConditions.ErrorState:
                    return ContainersPTD.SessionStopConditions.ErrorState;
                case PTD.SessionStopConditions.LineLoss:
                    return ContainersPTD.SessionStopConditions.LineLoss;
                case PTD.SessionStopConditions.AbnormalSessionEnd:
                    return ContainersPTD.SessionStopConditions.AbnormalSessionEnd;
                case PTD.SessionStopConditions.ModeChange:
                    return ContainersPTD.SessionStopConditions.ModeChange;
                case PTD.SessionStopConditions.TherapyStopped:
                    return ContainersPTD.SessionStopConditions.TherapyStopped;
                case PTD.SessionStopConditions.InternalOff:
                    return ContainersPTD.SessionStopConditions.InternalOff;
                case PTD.SessionStopConditions.SplitNight:
                    return ContainersPTD.SessionStopConditions.SplitNight;
                case PTD.SessionStopConditions.SettingsChange:
                    return ContainersPTD.SessionStopConditions.SettingsChange;
                case PTD.SessionStopConditions.PacketTooLarge:
                    return ContainersPTD.SessionStopConditions.PacketTooLarge;
                case PTD.SessionStopConditions.TwentyFourHrSession:
                    return ContainersPTD.SessionStopConditions.TwentyFourHrSession;
                case PTD.SessionStopConditions.Invalid:
                    return ContainersPTD.SessionStopConditions.Invalid;
            } 

            // Thrown for any PTD stop condition without a case. Because nothing is returned on
            // this path, a caller never receives a guessed stop condition.
            throw new ArgumentException("SessionStopConditions has an invalid value: " + stopCondition.ToString());
        }
        /// <summary>
        /// Reverse of the previous method, from ContainersPTD back to PTD over the same sixteen
        /// members, so a round trip returns the starting value. A new stop condition needs a case
        /// here and in the forward switch, or one direction will throw for it.
        /// </summary>
        internal static PTD.SessionStopConditions ConvertSessionStopConditions(ContainersPTD.SessionStopConditions stopCondition)
        {
            switch (stopCondition)
            {
                case ContainersPTD.SessionStopConditions.Unknown:
                    return PTD.SessionStopConditions.Unknown;
                case ContainersPTD.SessionStopConditions.ManualButtonPress:
                    return PTD.SessionStopConditions.ManualButtonPress;
                case ContainersPTD.SessionStopConditions.SerialCommand:
                    return PTD.SessionStopConditions.SerialCommand;
                case ContainersPTD.SessionStopConditions.AutoOff:
                    return PTD.SessionStopConditions.AutoOff;
                case ContainersPTD.SessionStopConditions.SafetyStop:
                    return PTD.SessionStopConditions.SafetyStop;
                case ContainersPTD.SessionStopConditions.ErrorState:
                    return PTD.SessionStopConditions.ErrorState;
                case ContainersPTD.SessionStopConditions.LineLoss:
                    return PTD.SessionStopConditions.LineLoss;
                case ContainersPTD.SessionStopConditions.AbnormalSessionEnd:
                    return PTD.SessionStopConditions.AbnormalSessionEnd;
                case ContainersPTD.SessionStopConditions.ModeChange:
                    return PTD.SessionStopConditions.ModeChange;
                case ContainersPTD.SessionStopConditions.TherapyStopped:
                    return PTD.SessionStopConditions.TherapyStopped;
                case ContainersPTD.SessionStopConditions.InternalOff:
                    return PTD.SessionStopConditions.InternalOff;
                case ContainersPTD.SessionStopConditions.SplitNight:
                    return PTD.SessionStopConditions.SplitNight;
                case ContainersPTD.SessionStopConditions.SettingsChange:
                    return PTD.SessionStopConditions.SettingsChange;
                case ContainersPTD.SessionStopConditions.PacketTooLarge:
                    return PTD.SessionStopConditions.PacketTooLarge;
                case ContainersPTD.SessionStopConditions.TwentyFourHrSession:
                    return PTD.SessionStopConditions.TwentyFourHrSession;
                // Invalid is the last member handled; any other ContainersPTD value falls through
                // to the exception.
                case ContainersPTD.SessionStopConditions.Invalid:
                    return PTD.SessionStopConditions.Invalid;
            } 

            // Reached only by values no case names; the message carries the value's ToString,
            // which for an undefined value is its number.
            throw new ArgumentException("SessionStopConditions has an invalid value: " + stopCondition.ToString());
        }
    }
}
