/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{ 
    [Serializable()] /* Start category */
    internal enum DeviceEventCategory
    { 
        /// <summary>
        /// Starts at 1, so 0 is not a category; the rest count up to DurationBasedTherapy at 9.
        /// </summary>
        SettingsChange = 1, 

        PressureChange, 

        StateChange, 

        Therapy, 

        PressurePoint, 

        SleepLinkOximetry, 

        Flow, 

        TimeAt, 

        DurationBasedTherapy, 
    } 
}
