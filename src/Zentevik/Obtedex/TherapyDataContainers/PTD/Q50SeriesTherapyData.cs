/*
 * Per-session flags and counts that only Q50 series devices report, all plain settable values
 * without checks. PressurePointLoggingMechanism says whether pressure points mark only interval
 * starts or both ends.
 */
namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// Session data of the Q50 series devices.
    /// </summary>
    public class Q50SeriesTherapyData : DeviceSpecificTherapyData
    {
        public bool DeviceDetectsRERAs { get; set; }

        public bool DeviceDifferentiatesObstructedAndClearAirwayApneas { get; set; }

        public bool FlowSensorErrorAtSessionStart { get; set; }

        public int NumberOfRampActivations { get; set; }

        public PressurePointLoggingMechanismType PressurePointLoggingMechanism { get; set; }
    }
}
