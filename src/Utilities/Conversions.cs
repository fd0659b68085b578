using System;

namespace Encore.Utilities
{
    /// <summary>
    /// Converts between DateTime and the device's ctime structure: whole seconds since
    /// 1970-01-01. Device times are local times, so neither direction shifts the time zone.
    /// </summary>
    internal static class Conversions
    {
        private static readonly DateTime CtimeEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Unspecified);

        /// <summary>
        /// Gives the whole seconds from the epoch to the time; fractions of a second are dropped.
        /// </summary>
        internal static uint DateTimeToCtimeStructure(this DateTime dateTime)
        {
            return (uint)((dateTime.Ticks - CtimeEpoch.Ticks) / TimeSpan.TicksPerSecond);
        }

        /// <summary>
        /// Gives the time that lies the given seconds after the epoch.
        /// </summary>
        internal static DateTime CtimeStructureToDateTime(this uint ctime)
        {
            return CtimeEpoch.AddSeconds(ctime);
        }
    }
}
