/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{ 
    /// <summary>
    /// The session start condition enum
    /// </summary>
    internal enum SessionStartConditions
    {
        /// <summary>
        /// Unknown is 0, the default value; Invalid at 1024 lies outside the device code range.
        /// </summary>
        Unknown = 0,

        ManualButtonPress = 1,

        SerialCommand = 2,

        AutoOn = 3,

        ModeChange = 4,

        ManualButtonPressBiFlex = 5,

        SerialCommandBiFlex = 6,

        AutoOnBiFlex = 7,

        ModeChangeBiFlex = 8,

        TherapyRestored = 9,

        TherapyRestoredBiFlex = 10,

        InternalOn = 11,

        SplitNight = 12,

        /// <summary>
        /// Session was started/ended because setting(s)
        /// were changed.
        /// </summary>
        SettingsChange = 13,

        /// <summary>
        /// Packet was too big to concatenate with
        /// previous packet.
        /// </summary>
        PacketTooLarge = 14,

        TwentyFourHrSession = 15,

        /// <summary>
        /// Invalid stays at 1024 so that new codes can use the range up from 16.
        /// </summary>
        Invalid = 1024      //don't use for new session types.
    }
}
