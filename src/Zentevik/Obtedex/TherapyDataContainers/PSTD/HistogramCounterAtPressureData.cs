using System;
using Zentevik.Obtedex.TherapyDataContainers.Base;

namespace Zentevik.Obtedex.TherapyDataContainers.PSTD
{
    /// <summary>
    /// The counters of one histogram bin at a pressure. Source and mode start as Invalid, the
    /// values the stored forms hold when they were never set.
    /// </summary>
    [Serializable]
    public class HistogramCounterAtPressureData
    {
        public HistogramCounterAtPressureData(float pressure)
        {
            Pressure = pressure;
            DeviceDataSource = DeviceDataSource.Invalid;
            TherapyMode = TherapyModes.Invalid;
        }

        public float Pressure { get; private set; }

        public float CpapCounterAtPressure { get; set; }

        public float IpapCounterAtPressure { get; set; }

        public float EpapCounterAtPressure { get; set; }

        public DeviceDataSource DeviceDataSource { get; set; }

        public TherapyModes TherapyMode { get; set; }
    }
}
