using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum EventLocationWithinSession
    {
        AtConnectionStart = 0,
        AtConnectionEnd = 1,
        InsideConnection = 2,
        OutsideConnection = 3,
        InsideConnectionEncoreGenerated = 4,
        Unknown = 255
    }
}
