/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{ 
    internal enum PressurePointLoggingMechanismType
    { 
        /// <summary>
        /// There are two options: 0 logs only the start of each interval, and 1 logs both its start
        /// and end.
        /// </summary>
        StartOfPressureIntervalOnly = 0, 

        StartAndEndOfPressureInterval, 
    } 
}
