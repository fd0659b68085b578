using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum SessionStopConditions
    {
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
        SettingsChange = 12,
        PacketTooLarge = 13,
        TwentyFourHrSession = 14,
        Invalid = 1024
    }
}
