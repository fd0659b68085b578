using System;

namespace Zentevik.Obtedex.TherapyDataContainers.Base
{
    /// <summary>
    /// Broad family of the device data source.
    /// </summary>
    [Serializable]
    public enum SourceCategories
    {
        XpapClassic = 1,
        XpapClassicPlus = 2,
        XpapSuper = 3,
        Vent = 4,
        SLOximetry = 5,
        Diagnostics = 6,
        Invalid = 255
    }
}
