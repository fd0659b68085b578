/*
 * Serializable pair of unsigned 32-bit values: an absolute date-time and a duration.
 */
using System;

namespace Encore.DAL.Serialization.PSTDv2
{
    [Serializable]
    public class AbsoluteTimeDuration
    {
        public uint AbsoluteDateTime { get; set; }
        
        public uint Duration { get; set; }
    }
}
