/*
 * Translates enum values one to one between the Encore data-container enums and the same-named
 * enums under Zentevik.Obtedex.TherapyDataContainers, covering session start conditions, therapy
 * modes, device event categories, pressure change event types and pressure point event types. Each
 * conversion is a static switch that matches the input member and returns the member of the same
 * name on the other side, so the mapping follows names, not underlying numbers. Four enums get a
 * pair of overloads, one per direction, chosen by parameter type; device event categories go from
 * Encore to Zentevik only. No state is kept, so calls may come in any order, and any value without
 * a case throws ArgumentException.
 */
using System;

namespace Encore.DAL.Serialization.Types
{
    public static partial class SerializationConversions
    {
        /// <summary>
        /// Maps an Encore session start condition to the Zentevik member of the same name. This
        /// overload and the next share a name and differ only in parameter and return types, so the
        /// compiler picks the direction from the argument's enum type. All 17 listed members,
        /// Unknown and Invalid among them, come through under the same name, which means Invalid is
        /// an ordinary result here and not an error.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions
            ConvertSessionStartConditions(
            Encore.PTD.DataContainers.SessionStartConditions startCondition)
        {
            // A switch on the member, rather than a cast between the two enums, keeps the result
            // right even if the enums give one name different numbers: if AutoOn were 3 on one
            // side and 5 on the other, a cast of 3 would land on whatever the Zentevik enum
            // numbers 3, while this case still returns AutoOn.
            switch (startCondition)
            {
                // Unknown is mapped like any other member, so it stays distinct from Invalid after
                // conversion and code on the other side that tests for either one still sees the
                // same member.
                case Encore.PTD.DataContainers.SessionStartConditions.Unknown:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.Unknown;
                case Encore.PTD.DataContainers.SessionStartConditions.ManualButtonPress:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ManualButtonPress;
                case Encore.PTD.DataContainers.SessionStartConditions.SerialCommand:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SerialCommand;
                case Encore.PTD.DataContainers.SessionStartConditions.AutoOn:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.AutoOn;
                case Encore.PTD.DataContainers.SessionStartConditions.ModeChange:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ModeChange;
                // Each BiFlex condition maps to its own BiFlex counterpart and not to the plain
                // condition of the same stem, so ManualButtonPress and ManualButtonPressBiFlex
                // remain two separate results after conversion.
                case Encore.PTD.DataContainers.SessionStartConditions.ManualButtonPressBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ManualButtonPressBiFlex;
                case Encore.PTD.DataContainers.SessionStartConditions.SerialCommandBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SerialCommandBiFlex;
                case Encore.PTD.DataContainers.SessionStartConditions.AutoOnBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.AutoOnBiFlex;
                case Encore.PTD.DataContainers.SessionStartConditions.ModeChangeBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ModeChangeBiFlex;
                // TherapyRestored and TherapyRestoredBiFlex follow the same pattern: each has its
                // own case and its own target, and neither shares a return with another case.
                case Encore.PTD.DataContainers.SessionStartConditions.TherapyRestored:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TherapyRestored;
                case Encore.PTD.DataContainers.SessionStartConditions.TherapyRestoredBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TherapyRestoredBiFlex;
                case Encore.PTD.DataContainers.SessionStartConditions.InternalOn:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.InternalOn;
                case Encore.PTD.DataContainers.SessionStartConditions.SplitNight:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SplitNight;
                case Encore.PTD.DataContainers.SessionStartConditions.SettingsChange:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SettingsChange;
                case Encore.PTD.DataContainers.SessionStartConditions.PacketTooLarge:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.PacketTooLarge;
                case Encore.PTD.DataContainers.SessionStartConditions.TwentyFourHrSession:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TwentyFourHrSession;
                // Invalid is returned as a member, not thrown; only inputs that match no case at
                // all reach the default below.
                case Encore.PTD.DataContainers.SessionStartConditions.Invalid:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.Invalid;
                // Reached only by a value matching none of the 17 cases, for example an integer
                // cast to SessionStartConditions that names no member; the message is built by
                // concatenating that value onto the text. A member later added to the Encore enum
                // also ends up here until it gets its own case, because C# does not require a
                // switch over an enum to list every member.
                default: 
                    throw new ArgumentException(
                        "SessionStartConditions has an invalid value: " + startCondition); 
            }
        }

        /// <summary>
        /// Reverse of the overload above, from the Zentevik enum back to the Encore enum, with the
        /// same 17 cases in the same order. For each listed member, converting one way and then
        /// back yields the member started with, e.g. SplitNight goes to Zentevik's SplitNight and
        /// returns as Encore's SplitNight; that round trip holds only while every member has a case
        /// in both overloads.
        /// </summary>
        internal static Encore.PTD.DataContainers.SessionStartConditions
            ConvertSessionStartConditions(
            Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions startCondition)
        {
            // The method leaves only through one of the returns or the throw in default; there is
            // no fallback member, so an input this switch does not know never quietly turns into
            // Unknown or Invalid.
            switch (startCondition)
            {
                // Unknown converts to Unknown in this direction too, so the forward and reverse
                // overloads agree member for member.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.Unknown:
                    return Encore.PTD.DataContainers.SessionStartConditions.Unknown;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ManualButtonPress:
                    return Encore.PTD.DataContainers.SessionStartConditions.ManualButtonPress;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SerialCommand:
                    return Encore.PTD.DataContainers.SessionStartConditions.SerialCommand;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.AutoOn:
                    return Encore.PTD.DataContainers.SessionStartConditions.AutoOn;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ModeChange:
                    return Encore.PTD.DataContainers.SessionStartConditions.ModeChange;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ManualButtonPressBiFlex:
                    return Encore.PTD.DataContainers.SessionStartConditions.ManualButtonPressBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SerialCommandBiFlex:
                    return Encore.PTD.DataContainers.SessionStartConditions.SerialCommandBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.AutoOnBiFlex:
                    return Encore.PTD.DataContainers.SessionStartConditions.AutoOnBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.ModeChangeBiFlex:
                    return Encore.PTD.DataContainers.SessionStartConditions.ModeChangeBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TherapyRestored:
                    return Encore.PTD.DataContainers.SessionStartConditions.TherapyRestored;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TherapyRestoredBiFlex:
                    return Encore.PTD.DataContainers.SessionStartConditions.TherapyRestoredBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.InternalOn:
                    return Encore.PTD.DataContainers.SessionStartConditions.InternalOn;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SplitNight:
                    return Encore.PTD.DataContainers.SessionStartConditions.SplitNight;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.SettingsChange:
                    return Encore.PTD.DataContainers.SessionStartConditions.SettingsChange;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.PacketTooLarge:
                    return Encore.PTD.DataContainers.SessionStartConditions.PacketTooLarge;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.TwentyFourHrSession:
                    return Encore.PTD.DataContainers.SessionStartConditions.TwentyFourHrSession;
                // Invalid again maps to Invalid, keeping this direction consistent with the
                // forward overload about which inputs are results and which are errors.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.SessionStartConditions.Invalid:
                    return Encore.PTD.DataContainers.SessionStartConditions.Invalid;
                // Uses the same exception type and message text as the forward overload, so the
                // message alone does not show which direction was called; the stack trace does.
                default: 
                    throw new ArgumentException(
                        "SessionStartConditions has an invalid value: " + startCondition); 
            }
        }

        /// <summary>
        /// Maps an Encore therapy mode to the same-named Zentevik therapy mode over 50 cases.
        /// Unlike the session and event enums, both types here sit outside the PTD namespaces, in
        /// Encore.DataContainers and Zentevik.Obtedex.TherapyDataContainers. As with every switch
        /// in this class, the result depends only on which named member comes in, not on its
        /// numeric value.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.TherapyModes
            ConvertTherapyModes(
            Encore.DataContainers.TherapyModes mode)
        {
            // A mode such as BiLevelST enters at its own case and returns Zentevik's BiLevelST,
            // whatever number either enum gives it; if the numbering of the two enums ever drifts
            // apart, this mapping is unaffected while a plain cast would not be.
            switch (mode)
            {
                // Case order has no effect on the result, since each member appears once and every
                // case returns at once; the list is kept in the same order as the reverse
                // overload, which makes a case missing from one side easier to find by comparing
                // the two side by side.
                case Encore.DataContainers.TherapyModes.CPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAP;
                case Encore.DataContainers.TherapyModes.AutoCPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAP;
                case Encore.DataContainers.TherapyModes.BiLevel:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevel;
                case Encore.DataContainers.TherapyModes.SplitNight:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SplitNight;
                // Variants that share a base mode, such as BiLevel and BiLevelwithBiFlex, are
                // separate cases with separate targets; no variant is folded into its base mode.
                case Encore.DataContainers.TherapyModes.BiLevelwithBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelwithBiFlex;
                case Encore.DataContainers.TherapyModes.AutoBiLevel:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevel;
                case Encore.DataContainers.TherapyModes.AutoCPAPwithCFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithCFlex;
                case Encore.DataContainers.TherapyModes.AutoBiLevelwithBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelwithBiFlex;
                case Encore.DataContainers.TherapyModes.CPAPwithCFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithCFlex;
                case Encore.DataContainers.TherapyModes.BiLevelST:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelST;
                case Encore.DataContainers.TherapyModes.BiFlexST:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexST;
                case Encore.DataContainers.TherapyModes.BiLevelTimed:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTimed;
                case Encore.DataContainers.TherapyModes.PressureControl:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.PressureControl;
                case Encore.DataContainers.TherapyModes.BiFlexTimed:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexTimed;
                case Encore.DataContainers.TherapyModes.BiFlexPressureControl:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexPressureControl;
                case Encore.DataContainers.TherapyModes.BiLevelAVAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelAVAPS;
                case Encore.DataContainers.TherapyModes.BiLevelSTAVAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelSTAVAPS;
                case Encore.DataContainers.TherapyModes.BiLevelTimedAVAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTimedAVAPS;
                case Encore.DataContainers.TherapyModes.PressureControlAVAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.PressureControlAVAPS;
                case Encore.DataContainers.TherapyModes.Oximetry:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Oximetry;
                case Encore.DataContainers.TherapyModes.VAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.VAPS;
                case Encore.DataContainers.TherapyModes.AutoCPAPwithAFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithAFlex;
                case Encore.DataContainers.TherapyModes.BiPAPAutoSVHeartPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiPAPAutoSVHeartPAP;
                case Encore.DataContainers.TherapyModes.ASV:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASV;
                // S is an ordinary member name on both sides and maps to S like any other; its
                // single-letter name carries no special handling in this switch.
                case Encore.DataContainers.TherapyModes.S:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.S;
                case Encore.DataContainers.TherapyModes.SwithBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SwithBiFlex;
                case Encore.DataContainers.TherapyModes.SynchronyBiLevel:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SynchronyBiLevel;
                case Encore.DataContainers.TherapyModes.SynchronyCPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SynchronyCPAP;
                case Encore.DataContainers.TherapyModes.SwithAVAPS:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SwithAVAPS;
                case Encore.DataContainers.TherapyModes.ASVwithAutoEPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAP;
                case Encore.DataContainers.TherapyModes.BiLevelwithRiseTime:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelwithRiseTime;
                case Encore.DataContainers.TherapyModes.AutoBiLevelwithRiseTime:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelwithRiseTime;
                case Encore.DataContainers.TherapyModes.CPAPwithCFlexPlus:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithCFlexPlus;
                case Encore.DataContainers.TherapyModes.ASVwithAutoEPAPwithFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAPwithFlex;
                case Encore.DataContainers.TherapyModes.ASVwithAutoEPAPwithRiseTime:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAPwithRiseTime;
                // Invalid sits in the middle of the list rather than at the end, and it converts
                // to Invalid instead of throwing; the members after it are mapped the same way as
                // those before it.
                case Encore.DataContainers.TherapyModes.Invalid:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid;
                case Encore.DataContainers.TherapyModes.BiLevelTrial:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTrial;
                case Encore.DataContainers.TherapyModes.BiLevelTrialwBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTrialwBiFlex;
                case Encore.DataContainers.TherapyModes.AutoBiLevelTrial:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelTrial;
                case Encore.DataContainers.TherapyModes.AutoBiLevelTrialwBiFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelTrialwBiFlex;
                case Encore.DataContainers.TherapyModes.AutoCPAPwithPFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithPFlex;
                case Encore.DataContainers.TherapyModes.CPAPwithBasicFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithBasicFlex;
                case Encore.DataContainers.TherapyModes.AutoCPAPwithBasicFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithBasicFlex;
                case Encore.DataContainers.TherapyModes.AutoTrial:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrial;
                case Encore.DataContainers.TherapyModes.AutoTrialwithCFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrialwithCFlex;
                case Encore.DataContainers.TherapyModes.AutoTrialwithAFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrialwithAFlex;
                case Encore.DataContainers.TherapyModes.CPAPCheck:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheck;
                case Encore.DataContainers.TherapyModes.CPAPCheckwithCFlex:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheckwithCFlex;
                case Encore.DataContainers.TherapyModes.CPAPCheckwithCFlexPlus:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheckwithCFlexPlus;
                // AVAPS_AE is the last mapped mode; any member added after it in the Encore enum
                // needs a case here and a matching case in the reverse overload, or converting it
                // throws at run time.
                case Encore.DataContainers.TherapyModes.AVAPS_AE:
                    return Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AVAPS_AE;
                // Throws for any TherapyModes value outside the 50 cases, for instance an integer
                // cast to the enum that matches no member; the message appends the enum value to
                // the text so the failing input can be read from the exception.
                default: 
                    throw new ArgumentException(
                        "TherapyModes has an invalid value: " + mode); 
            }
        }

        /// <summary>
        /// Reverse of the forward therapy mode conversion, with the same 50 cases in the same
        /// order. The two form a round trip: CPAPCheckwithCFlexPlus, for example, goes to
        /// Zentevik's CPAPCheckwithCFlexPlus and this overload brings it back unchanged. Overload
        /// resolution picks this method whenever the argument is typed as the Zentevik enum.
        /// </summary>
        internal static Encore.DataContainers.TherapyModes
            ConvertTherapyModes(
            Zentevik.Obtedex.TherapyDataContainers.TherapyModes mode)
        {
            // Because the match is on named members, a Zentevik mode converts correctly as long as
            // an Encore member of the same name has a case here, whether or not the two members
            // share a number.
            switch (mode)
            {
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAP:
                    return Encore.DataContainers.TherapyModes.CPAP;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAP:
                    return Encore.DataContainers.TherapyModes.AutoCPAP;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevel:
                    return Encore.DataContainers.TherapyModes.BiLevel;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SplitNight:
                    return Encore.DataContainers.TherapyModes.SplitNight;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelwithBiFlex:
                    return Encore.DataContainers.TherapyModes.BiLevelwithBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevel:
                    return Encore.DataContainers.TherapyModes.AutoBiLevel;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithCFlex:
                    return Encore.DataContainers.TherapyModes.AutoCPAPwithCFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelwithBiFlex:
                    return Encore.DataContainers.TherapyModes.AutoBiLevelwithBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithCFlex:
                    return Encore.DataContainers.TherapyModes.CPAPwithCFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelST:
                    return Encore.DataContainers.TherapyModes.BiLevelST;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexST:
                    return Encore.DataContainers.TherapyModes.BiFlexST;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTimed:
                    return Encore.DataContainers.TherapyModes.BiLevelTimed;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.PressureControl:
                    return Encore.DataContainers.TherapyModes.PressureControl;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexTimed:
                    return Encore.DataContainers.TherapyModes.BiFlexTimed;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiFlexPressureControl:
                    return Encore.DataContainers.TherapyModes.BiFlexPressureControl;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelAVAPS:
                    return Encore.DataContainers.TherapyModes.BiLevelAVAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelSTAVAPS:
                    return Encore.DataContainers.TherapyModes.BiLevelSTAVAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTimedAVAPS:
                    return Encore.DataContainers.TherapyModes.BiLevelTimedAVAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.PressureControlAVAPS:
                    return Encore.DataContainers.TherapyModes.PressureControlAVAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Oximetry:
                    return Encore.DataContainers.TherapyModes.Oximetry;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.VAPS:
                    return Encore.DataContainers.TherapyModes.VAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithAFlex:
                    return Encore.DataContainers.TherapyModes.AutoCPAPwithAFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiPAPAutoSVHeartPAP:
                    return Encore.DataContainers.TherapyModes.BiPAPAutoSVHeartPAP;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASV:
                    return Encore.DataContainers.TherapyModes.ASV;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.S:
                    return Encore.DataContainers.TherapyModes.S;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SwithBiFlex:
                    return Encore.DataContainers.TherapyModes.SwithBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SynchronyBiLevel:
                    return Encore.DataContainers.TherapyModes.SynchronyBiLevel;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SynchronyCPAP:
                    return Encore.DataContainers.TherapyModes.SynchronyCPAP;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.SwithAVAPS:
                    return Encore.DataContainers.TherapyModes.SwithAVAPS;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAP:
                    return Encore.DataContainers.TherapyModes.ASVwithAutoEPAP;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelwithRiseTime:
                    return Encore.DataContainers.TherapyModes.BiLevelwithRiseTime;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelwithRiseTime:
                    return Encore.DataContainers.TherapyModes.AutoBiLevelwithRiseTime;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithCFlexPlus:
                    return Encore.DataContainers.TherapyModes.CPAPwithCFlexPlus;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAPwithFlex:
                    return Encore.DataContainers.TherapyModes.ASVwithAutoEPAPwithFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.ASVwithAutoEPAPwithRiseTime:
                    return Encore.DataContainers.TherapyModes.ASVwithAutoEPAPwithRiseTime;
                // Invalid converts to Invalid in this direction as well, so both overloads treat
                // it as a value and neither throws for it.
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.Invalid:
                    return Encore.DataContainers.TherapyModes.Invalid;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTrial:
                    return Encore.DataContainers.TherapyModes.BiLevelTrial;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.BiLevelTrialwBiFlex:
                    return Encore.DataContainers.TherapyModes.BiLevelTrialwBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelTrial:
                    return Encore.DataContainers.TherapyModes.AutoBiLevelTrial;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoBiLevelTrialwBiFlex:
                    return Encore.DataContainers.TherapyModes.AutoBiLevelTrialwBiFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithPFlex:
                    return Encore.DataContainers.TherapyModes.AutoCPAPwithPFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPwithBasicFlex:
                    return Encore.DataContainers.TherapyModes.CPAPwithBasicFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoCPAPwithBasicFlex:
                    return Encore.DataContainers.TherapyModes.AutoCPAPwithBasicFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrial:
                    return Encore.DataContainers.TherapyModes.AutoTrial;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrialwithCFlex:
                    return Encore.DataContainers.TherapyModes.AutoTrialwithCFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AutoTrialwithAFlex:
                    return Encore.DataContainers.TherapyModes.AutoTrialwithAFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheck:
                    return Encore.DataContainers.TherapyModes.CPAPCheck;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheckwithCFlex:
                    return Encore.DataContainers.TherapyModes.CPAPCheckwithCFlex;
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.CPAPCheckwithCFlexPlus:
                    return Encore.DataContainers.TherapyModes.CPAPCheckwithCFlexPlus;
                // AVAPS_AE closes the list here too; keeping the last case of both overloads
                // identical is a quick check that neither side has gained a mode the other lacks.
                case Zentevik.Obtedex.TherapyDataContainers.TherapyModes.AVAPS_AE:
                    return Encore.DataContainers.TherapyModes.AVAPS_AE;
                // Any input with no case here throws ArgumentException, including a member that
                // exists on the Zentevik side with no case written for it; the message text
                // matches the forward overload's.
                default: 
                    throw new ArgumentException(
                        "TherapyModes has an invalid value: " + mode); 
            }
        }

        /// <summary>
        /// Converts an Encore device event category to the same-named Zentevik category across nine
        /// cases, in this one direction only. None of its cases is an Invalid member, unlike the
        /// other enum pairs here, so every value outside the nine listed categories goes straight
        /// to the throw rather than to a catch-all result.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory
            ConvertDeviceEventCategory(
            Encore.PTD.DataContainers.DeviceEventCategory category)
        {
            // The switch matches on the category member, so Flow or TimeAt convert by name even if
            // the two enums number them differently.
            switch (category)
            {
                // This SettingsChange belongs to DeviceEventCategory and is a different type from
                // SessionStartConditions.SettingsChange above; the fully qualified names keep the
                // two from being mixed up in either switch.
                case Encore.PTD.DataContainers.DeviceEventCategory.SettingsChange:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.SettingsChange;
                case Encore.PTD.DataContainers.DeviceEventCategory.PressureChange:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressureChange;
                case Encore.PTD.DataContainers.DeviceEventCategory.StateChange:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.StateChange;
                case Encore.PTD.DataContainers.DeviceEventCategory.Therapy:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.Therapy;
                case Encore.PTD.DataContainers.DeviceEventCategory.PressurePoint:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.PressurePoint;
                // SleepLinkOximetry maps to its own counterpart; it is a separate category here,
                // distinct from the Oximetry therapy mode used in the therapy mode conversion.
                case Encore.PTD.DataContainers.DeviceEventCategory.SleepLinkOximetry:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.SleepLinkOximetry;
                case Encore.PTD.DataContainers.DeviceEventCategory.Flow:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.Flow;
                case Encore.PTD.DataContainers.DeviceEventCategory.TimeAt:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.TimeAt;
                // DurationBasedTherapy is the last listed category; a category added to the Encore
                // enum after it needs a case before the default, or converting it throws.
                case Encore.PTD.DataContainers.DeviceEventCategory.DurationBasedTherapy:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.DeviceEventCategory.DurationBasedTherapy;
                // Throws ArgumentException with the category value in the message; since no case
                // acts as a catch-all, there is no value this method can return for an input it
                // does not recognise.
                default: 
                    throw new ArgumentException(
                        "DeviceEventCategory has an invalid value: " + category); 
            }
        }

        /// <summary>
        /// Maps an Encore pressure change event type to its Zentevik namesake over six cases,
        /// Invalid included. The overload below is its exact inverse, so an event type sent through
        /// both, e.g. EPAP to Zentevik's EPAP and back, ends up as the same member it started as.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType
            ConvertPressureChangeEventType(
            Encore.PTD.DataContainers.PressureChangeEventType eventType)
        {
            // Matching by member keeps IPAP and EPAP apart on both sides; a numeric cast would
            // give the same results only if both enums happened to number them identically.
            switch (eventType)
            {
                case Encore.PTD.DataContainers.PressureChangeEventType.CPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.CPAP;
                // SplitNightDelay maps straight to its own counterpart and is not folded into CPAP
                // or any other pressure type.
                case Encore.PTD.DataContainers.PressureChangeEventType.SplitNightDelay:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.SplitNightDelay;
                case Encore.PTD.DataContainers.PressureChangeEventType.IPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.IPAP;
                case Encore.PTD.DataContainers.PressureChangeEventType.EPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.EPAP;
                // AveragePressure is converted by name like the other types; the switch does no
                // arithmetic or averaging of its own.
                case Encore.PTD.DataContainers.PressureChangeEventType.AveragePressure:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.AveragePressure;
                // Invalid is a member this method returns, not a reason to throw.
                case Encore.PTD.DataContainers.PressureChangeEventType.Invalid:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.Invalid;
                // Only values outside the six named cases arrive here, such as an integer cast to
                // the enum with no matching member; the value is concatenated into the message.
                default: 
                    throw new ArgumentException(
                        "PressureChangeEventType has an invalid value: " + eventType); 
            }
        }

        /// <summary>
        /// Inverse of the forward pressure change conversion, from the Zentevik enum to the Encore
        /// enum, with the same six cases in the same order; the parameter type alone decides which
        /// of the two overloads runs.
        /// </summary>
        internal static Encore.PTD.DataContainers.PressureChangeEventType
            ConvertPressureChangeEventType(
            Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType eventType)
        {
            // Each case returns at once, so the first match is the only match; duplicate names
            // cannot occur, since an enum has only one member of each name.
            switch (eventType)
            {
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.CPAP:
                    return Encore.PTD.DataContainers.PressureChangeEventType.CPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.SplitNightDelay:
                    return Encore.PTD.DataContainers.PressureChangeEventType.SplitNightDelay;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.IPAP:
                    return Encore.PTD.DataContainers.PressureChangeEventType.IPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.EPAP:
                    return Encore.PTD.DataContainers.PressureChangeEventType.EPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.AveragePressure:
                    return Encore.PTD.DataContainers.PressureChangeEventType.AveragePressure;
                // Invalid converts to Invalid here as well, keeping the two directions in
                // agreement.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressureChangeEventType.Invalid:
                    return Encore.PTD.DataContainers.PressureChangeEventType.Invalid;
                // Same exception and message text as the forward overload; any event type added to
                // either enum needs a case in both overloads to avoid reaching this throw.
                default: 
                    throw new ArgumentException(
                        "PressureChangeEventType has an invalid value: " + eventType); 
            }
        }

        /// <summary>
        /// Maps an Encore pressure point event type to the same-named Zentevik type over seven
        /// cases, Invalid among them. Together with the overload below it gives a round trip, so
        /// AdaptiveThresholdPressure, for instance, converts to Zentevik and back without change.
        /// </summary>
        internal static Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType
            ConvertPressurePointEventType(
            Encore.PTD.DataContainers.PressurePointEventType eventType)
        {
            // As in every switch here, the result is picked by member name, not by number, so the
            // two enums may order or number their members differently without changing the
            // outcome.
            switch (eventType)
            {
                case Encore.PTD.DataContainers.PressurePointEventType.CPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.CPAP;
                case Encore.PTD.DataContainers.PressurePointEventType.IPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.IPAP;
                case Encore.PTD.DataContainers.PressurePointEventType.EPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.EPAP;
                // MaxAttainedIPAP and MinAttainedIPAP each map to their own counterpart, so a
                // maximum is never delivered as a minimum or the other way round.
                case Encore.PTD.DataContainers.PressurePointEventType.MaxAttainedIPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.MaxAttainedIPAP;
                case Encore.PTD.DataContainers.PressurePointEventType.MinAttainedIPAP:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.MinAttainedIPAP;
                case Encore.PTD.DataContainers.PressurePointEventType.AdaptiveThresholdPressure:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.AdaptiveThresholdPressure;
                // Invalid passes through as a value and does not throw.
                case Encore.PTD.DataContainers.PressurePointEventType.Invalid:
                    return Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.Invalid;
                // Reached only by values that match none of the seven cases; the message carries
                // the value appended to the text.
                default: 
                    throw new ArgumentException(
                        "PressurePointEventType has an invalid value: " + eventType); 
            }
        }

        /// <summary>
        /// Inverse of the forward pressure point conversion, with the same seven cases in the same
        /// order, chosen by overload resolution when the argument is typed as the Zentevik enum.
        /// </summary>
        internal static Encore.PTD.DataContainers.PressurePointEventType
            ConvertPressurePointEventType(
            Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType eventType)
        {
            // The switch has no fallback member; an input is either one of the seven named types
            // or an error.
            switch (eventType)
            {
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.CPAP:
                    return Encore.PTD.DataContainers.PressurePointEventType.CPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.IPAP:
                    return Encore.PTD.DataContainers.PressurePointEventType.IPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.EPAP:
                    return Encore.PTD.DataContainers.PressurePointEventType.EPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.MaxAttainedIPAP:
                    return Encore.PTD.DataContainers.PressurePointEventType.MaxAttainedIPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.MinAttainedIPAP:
                    return Encore.PTD.DataContainers.PressurePointEventType.MinAttainedIPAP;
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.AdaptiveThresholdPressure:
                    return Encore.PTD.DataContainers.PressurePointEventType.AdaptiveThresholdPressure;
                // Invalid converts to Invalid, matching the forward overload's handling.
                case Zentevik.Obtedex.TherapyDataContainers.PTD.PressurePointEventType.Invalid:
                    return Encore.PTD.DataContainers.PressurePointEventType.Invalid;
                // Throws ArgumentException for any value outside the seven cases, with the same
                // message text as the forward overload; a new pressure point type needs a case
                // here and in the forward overload to convert without error.
                default: 
                    throw new ArgumentException(
                        "PressurePointEventType has an invalid value: " + eventType); 
            }
        }
    }
}
