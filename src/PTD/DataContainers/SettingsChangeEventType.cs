/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    [Serializable()] /* Start SettingsChange */
    internal enum SettingsChangeEventType
    { 
        /// <summary>
        /// Implicit values reach BiPAPComfort as 12; 13 is skipped before BreathRateSetting at 14.
        /// </summary>
        MinCPAPPressure = 0, 

        MaxCPAPPressure, 

        FlexComfort, 

        Humidifier, 

        IPAPPressure, 

        EPAPPressure, 

        CPAPPressure, 

        MinEPAPPressure, 

        MaxEPAPPressure, 

        MaxIPAPPressure, 

        MinPressureSupport, 

        MaxPressureSupport, 

        BiPAPComfort, 
        
        BreathRateSetting = 14, 

        MinIPAPPressure = 15, 

        /// <summary>
        /// 255 is the Invalid marker shared by these event enums.
        /// </summary>
        Invalid = 255, 

    } 
} 
