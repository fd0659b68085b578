/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{
    [Serializable()] /* Start SleepLinkOximetryEventType */
    internal enum SleepLinkOximetryEventTypes
    { 
        /// <summary>
        /// Values 0–3 are explicit; 255 marks Invalid.
        /// </summary>
        SPO2Percent = 0, 

        DeSatOnsetSPO2 = 1, 

        DeSatMinSPO2 = 2, 

        LowSatPercent = 3, 

        Invalid = 255, 
    } 
} 
