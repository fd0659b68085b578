/* Generated XML parsing file from PTD definition file.
 * DevicePTD v3.20 rev 53874
 * Date: 9/29/2020
 * Time: 3:36:12 PM
 */

using System;

namespace Encore.PTD.DataContainers
{ 
    [Serializable()] /* Start Location */
    internal enum EventLocationWithinSession
    { 
        /// <summary>
        /// InsideConnectionEncoreGenerated is 4; Unknown uses 255, outside the normal range.
        /// </summary>
        AtConnectionStart = 0, 

        AtConnectionEnd, 

        InsideConnection, 

        OutsideConnection, 

        InsideConnectionEncoreGenerated, 

        Unknown = 255, 
    } 
}
