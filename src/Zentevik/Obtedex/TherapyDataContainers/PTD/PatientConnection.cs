using System;

namespace Zentevik.Obtedex.TherapyDataContainers.PTD
{
    /// <summary>
    /// A span of a session during which the patient was connected to the device.
    /// </summary>
    public class PatientConnection
    {
        public PatientConnection(DateTime connectionStart, TimeSpan connectionDuration)
        {
            ConnectionStart = connectionStart;
            ConnectionDuration = connectionDuration;
        }

        public DateTime ConnectionStart { get; private set; }

        public TimeSpan ConnectionDuration { get; private set; }
    }
}
