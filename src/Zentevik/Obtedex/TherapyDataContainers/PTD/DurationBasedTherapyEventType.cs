using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum DurationBasedTherapyEventType
    {
        LargeLeak = 0,
        PeriodicBeathing = 1,
        VariableBreathing = 2,
        PressurePulse = 3,
        LargeLeakAH = 4,
        RelativeO2Desaturation = 5,
        TimedBreath = 6,
        Invalid = 255
    }
}
