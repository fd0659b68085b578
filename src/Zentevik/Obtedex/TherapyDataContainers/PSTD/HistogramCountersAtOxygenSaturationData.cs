using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// The counter of one histogram bin at an oxygen saturation level.
    /// </summary>
    [Serializable]
    public class HistogramCountersAtOxygenSaturationData
    {
        public HistogramCountersAtOxygenSaturationData(int oximetryLevel)
        {
            OximetryLevel = oximetryLevel;
            DeviceDataSource = DeviceDataSource.Invalid;
        }

        public int OximetryLevel { get; private set; }

        public float CounterAtOximetryLevel { get; set; }

        public DeviceDataSource DeviceDataSource { get; set; }
    }
}
