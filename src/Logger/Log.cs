using System;
using System.Diagnostics;

namespace Encore.Logger
{
    /// <summary>
    /// Writes errors caught by the serializers to the trace listeners.
    /// </summary>
    internal static class Log
    {
        /// <summary>
        /// Traces the message with the exception and the type that caught it.
        /// </summary>
        internal static void LogError(string message, Exception exception, Type source)
        {
            Trace.TraceError("{0}: {1} {2}", source, message, exception);
        }
    }
}
