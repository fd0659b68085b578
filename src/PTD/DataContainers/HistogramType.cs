/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{
    internal enum HistogramType
    {
        /// <summary>
        /// None is 0, so a default HistogramType means that no histogram is present.
        /// </summary>
        None,

        smartAuto,

        sleepHisto1,

        SLOximetry
    }
}
