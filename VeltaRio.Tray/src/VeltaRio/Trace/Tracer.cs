/*
 * Sends application trace text through one shared TraceSource named after the executing assembly,
 * at Verbose, Information or Error severity with event id zero.
 */
using System.Diagnostics;
using System.Reflection;

namespace VeltaRio.Trace
{
    /// <summary>
    /// Wrapper around Trace for our application
    /// </summary>
    [CoverageExcludeAttribute]
    internal static class Tracer
    {
        /// <summary>
        /// Initialized once with the type, so all three methods and the level property share this
        /// source.
        /// </summary>
        private static TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        internal static void TraceDebug(string traceText)
        {
            traceSource.TraceData(TraceEventType.Verbose, 0, traceText);
        }

        internal static void TraceInfo(string traceText)
        {
            traceSource.TraceData(TraceEventType.Information, 0, traceText);
        }

        internal static void TraceError(string traceText)
        {
            traceSource.TraceData(TraceEventType.Error, 0, traceText);
        }

        internal static SourceLevels ActiveTraceLevels
        {
            get { return traceSource.Switch.Level; }
            // Setting SourceLevels.Information, for example, filters out TraceDebug's Verbose
            // messages while info and error messages still pass.
            set { traceSource.Switch.Level = value; }
        }
    }
}
