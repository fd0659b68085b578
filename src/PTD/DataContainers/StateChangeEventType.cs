using System;

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// These state change types were based on the official PTD specification
    /// file version 2.10, rev 42609.
    /// </summary>
    [Serializable]
    internal enum StateChangeEventType
    {
        /// <summary>
        /// Values run from 0 to Ramp as 9, and 255 marks Invalid.
        /// </summary>
        RampStart = 0,

        RampComplete,

        SplitNightTransition,

        BlowerOn,

        BlowerOff,

        Disconnect,

        Reconnect,

        Blower,

        PatientConnect,

        Ramp,

        Invalid = 255
    }
}
