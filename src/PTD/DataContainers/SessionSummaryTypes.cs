/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

namespace Encore.PTD.DataContainers
{
    /// <summary>
    /// The data type of session summary that is held
    /// in the therapy session.
    /// </summary>
    internal enum SessionSummaryTypes
    {   // Left-over from original 10Auto/pretD-1 port
        /// <summary>
        /// There is no value 0; None is 1024, and SessionStatisticData returns it when no summary
        /// is present.
        /// </summary>
        SleepTrend = 1,
        SleepTrend2 = 2,
        SmartAutoTrend = 3,
        VentilatorTrend = 4,
        ClassicTrend = 5,

	    /// <summary>
	    /// Original port from the pre-D-1 software - all future data should sure one of the others like SleepTrend2.
	    /// </summary>
	    SleepTrend3 = 6,

        VentilatorTrend2 = 7,

        Synchrony = 8,

        // This context session type is for Mermaid device data.
        QSeries2009 = 9,

        /// <summary>
        /// This context session type is for the Encore Z-series data stream.
        /// </summary>
        VentilatorTrend3 = 10,

        /// <summary>
        /// This context session type is for the Encore Z-series data stream.
        /// </summary>
        CSeries = 11,

        /// <summary>
        /// This contest session type is for the SleepLink therapy with SPO2 devices.
        /// </summary>
        Oximetry = 12,

        /// <summary>
        /// This session type is used for the ResMed Tx device types like Nirvana.
        /// </summary>
        AutoSV4 = 13,

        /// <summary>
        /// This session type is used for the ResMed Mx device types like Merlin.
        /// </summary>
        Merlin = 14,

        /// <summary>
        /// This session type is used for the QSeries 2011B device types.
        /// </summary>
        QSeries2011B = 15,

        /// <summary>
        /// This session type is used for the 2013 generation of devices that use the Cathy NRAH algorithm on Mx platforms.
        /// </summary>
        Nirvana = 16,

        /// <summary>
        /// This is the value returned for a session with no summary object.
        /// </summary>
        None = 1024
    }
}
