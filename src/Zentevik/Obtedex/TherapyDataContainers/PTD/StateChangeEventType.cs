using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum StateChangeEventType
    {
        RampStart = 0,
        RampComplete = 1,
        SplitNightTransition = 2,
        BlowerOn = 3,
        BlowerOff = 4,
        Disconnect = 5,
        Reconnect = 6,
        Blower = 7,
        PatientConnect = 8,
        Ramp = 9,
        Invalid = 255
    }
}
