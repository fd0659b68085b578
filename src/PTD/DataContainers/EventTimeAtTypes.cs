/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */


namespace Encore.PTD.DataContainers
{
    internal enum EventTimeAtTypes
    { 
        /// <summary>
        /// Valid values are 0–2, and 255 marks Invalid.
        /// </summary>
        timeAtLargeLeak = 0, 

        timeAtApnea, 

        timeAtVarBreathing, 
                
        Invalid = 255,
    } 
}
