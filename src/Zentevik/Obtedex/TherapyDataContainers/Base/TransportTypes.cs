using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// How a download reached the application.
    /// </summary>
    [Serializable]
    public enum TransportTypes
    {
        Import = 1,
        Direct = 2,
        SmartCard = 3,
        MemoryCard = 4,
        Modem = 5,
        EP2Import = 7,
        Invalid = 255
    }
}
