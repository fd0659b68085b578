/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{ 
    internal enum SessionStopConditions
    {
        /// <summary>
        /// Stop codes are numbered separately from start codes, so values with the same name
        /// differ: SplitNight is 12 when starting and 11 when stopping.
        /// </summary>
        Unknown = 0,

        ManualButtonPress = 1,

        SerialCommand = 2,

        AutoOff = 3,

        SafetyStop = 4,

        ErrorState = 5,

        LineLoss = 6,

        AbnormalSessionEnd = 7,

        ModeChange = 8,

        TherapyStopped = 9,

        InternalOff = 10,

        SplitNight = 11,

        /// <summary>
        /// Session was started/ended because setting(s) was
        /// changed.
        /// </summary>
        SettingsChange = 12,

        /// <summary>
        /// Packet was too big to concatenate with
        /// previous packet.
        /// </summary>
        PacketTooLarge = 13,

        TwentyFourHrSession = 14,

        /// <summary>
        /// Invalid stays at 1024; new stop codes follow on from 15.
        /// </summary>
        Invalid = 1024	// don't use for new session types.
    }
}
