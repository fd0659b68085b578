namespace Encore.PSTD.DataContainers
{
    /// <summary>
    /// These settings are not versionable. They are only used internally in EncorePTD.
    /// </summary>
    internal enum Settings
    {
        /// <summary>
        /// Device.Humidifier
        /// !True if humifier is misconfigured in setting change packets
        /// !Until settings presistence is implemented, assume this is the last setting for now
        /// !The setting is persistance in therapy packets as flags applied to Cpap, Ipap, and Epap settings
        /// !It should be possible to dectect a fault for "StillResistort" and "Unknown"
        /// </summary>
        Humidifier = 1,

        /// <summary>
        /// Each setting is paired with its following value, which holds the last-seen variant (for
        /// example, 1 and 2).
        /// </summary>
        Humidifier_last = 2,

        /// <summary>
        /// Flex
        /// !True if misconfigured in setting change packets
        /// !Until settings presistence is implemented, assume this is the last setting for now
        /// !It should be possible to dectect a flex fault if ever true
        /// </summary>
        Flex = 3,

        Flex_last = 4,

        /// <summary>
        /// Cpap
        /// !True if misconfigured in setting change packets or therapy packets
        /// !Using the first setting or therapy packets should be enough to know if we've seen the change
        /// !Using last setting as default.
        /// !It should be possible to detect machine misconfiguration if ever true
        /// </summary>
        Cpap = 5,

        /// <summary>
        /// The Cpap, Ipap and Epap groups each take four values in a row: base, last, min and max.
        /// </summary>
        Cpap_last = 6,

        Cpap_min = 7,

        Cpap_max = 8,

        /// <summary>
        /// IpAp
        /// !True if misconfigured in setting change packets or therapy packets
        /// !Using the first setting or therapy packets should be enough to know if we've seen the change
        /// !Using last setting as default.
        /// !It should be possible to detect machine misconfiguration if ever true
        /// </summary>
        Ipap = 9,

        Ipap_last = 10,

        Ipap_min = 11,

        Ipap_max = 12,

        /// <summary>
        /// Epap
        /// !True if misconfigured in setting change packets or therapy packets
        /// !Using the first setting or therapy packets should be enough to know if we've seen the change
        /// !Using last setting as default.
        /// !It should be possible to detect machine misconfiguration if ever true
        /// </summary>
        Epap = 13,

        Epap_last = 14,

        Epap_min = 15,

        Epap_max = 16,

        // Not a setting per se, but zMMAPS Bi-Level modes used this
        /// <summary>
        /// BreathRate
        /// !True if there is a breath rate setting
        /// !Presistent as a SettingChangePacket or TherapyPacket
        /// !Commented out in the original port, added back in.
        /// </summary>
        BreathRate = 17,

        /// <summary>
        /// From Therapy_Read; PressureSupport_min
        /// </summary>
        PressureSupport_min = 18,

        /// <summary>
        /// From Therapy_Read; PressureSupport_max
        /// </summary>
        PressureSupport_max = 19,

        /// <summary>
        /// From Therapy_Read; Pressure_max
        /// </summary>
        Pressure_max = 20,

        /// <summary>
        /// Setting for APAP with the rate based fixed BiFlex support setting or Synchrony with the auto-set BiFlex.
        /// </summary>
        AvapsRateSetting = 21,

        /// <summary>
        /// Values continue upward without gaps, from 17 through 28.
        /// </summary>
        TargetTidalVolumeSetting = 22,

        /// <summary>
        /// Setting used to alert the off-line app that the Z-series data
        /// should be examined based on the source of humidification
        /// during a therapy session.
        /// </summary>
        DominantHumidificationMethodSetting = 23,

        /// <summary>
        /// Setting used to indicate that the data was stored on a per-second basis and was
        /// to be used with the modern stats engine.
        /// </summary>
        AutoCheckStatsCapable = 24,

        /// <summary>
        /// Indicates if the heated tube setting varies between 49-51 in the period
        /// recorded, or is constant.
        /// </summary>
        HeatedTubeSettingVaries = 25,

        /// <summary>
        /// Indicates if the humidity level setting varies between 0-8, or is
        /// constant.
        /// </summary>
        HumidityLevelSettingVaries = 26,

        /// <summary>
        /// Indicates if the humidifier setting varies, or is constant. Valid values are
        /// Humidifier_OFF, Humidifier_Heated_Tube, and Humidifier_Humidifier.
        /// </summary>
        HumidifierSettingVaries = 27,

        /// <summary>
        /// This is the highest value; new settings go after it.
        /// </summary>
        InspiratoryTimeSetting = 28,
    }
}
