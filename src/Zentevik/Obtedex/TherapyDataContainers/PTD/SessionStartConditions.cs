using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum SessionStartConditions
    {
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
        SettingsChange = 13,
        PacketTooLarge = 14,
        TwentyFourHrSession = 15,
        Invalid = 1024
    }
}
