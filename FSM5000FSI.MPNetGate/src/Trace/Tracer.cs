/*
 * Wraps a single TraceSource named after the executing assembly, and offers debug, info and error
 * trace calls plus a property to read or change its switch level.
 */
using System.Diagnostics;
using System.Reflection;

namespace FSM5000FSI.Trace
{
    [CoverageExcludeAttribute]
    static class Tracer
    {
        /// <summary>
        /// The source is created once by the static initializer, and all methods share it.
        /// </summary>
        static TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        #region methods to trace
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
        #endregion

        #region control trace level
        /// <summary>
        /// Setting this filters later calls; for example, SourceLevels.Information suppresses the
        /// Verbose events written by TraceDebug.
        /// </summary>
        internal static SourceLevels ActiveTraceLevels
        {
            set { traceSource.Switch.Level = value; }
            get { return traceSource.Switch.Level; }
        }
        #endregion
    }
}
