using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Container-side counterpart of the device-format enum of the same name; numbered as that enum.
    /// </summary>
    [Serializable]
    public enum SessionSummaryTypes
    {
        ST = 1,
        ST2 = 2,
        SAT = 3,
        VT = 4,
        CT = 5,
        ST3 = 6,
        VT2 = 7,
        SNCH = 8,
        QS2009 = 9,
        VT3 = 10,
        C = 11,
        OXI = 12,
        AUTOSV2009 = 13,
        MERLIN = 14,
        QS2011B = 15,
        NIR = 16,
        NONE = 1024
    }
}
