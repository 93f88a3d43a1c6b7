/*
 * Routes this assembly's trace output through one TraceSource, named after the assembly and
 * obtained from TraceFactory. Debug, info and error text map to Verbose, Information and Error
 * events, each with id 0.
 */
using System.Reflection;
using System.Diagnostics;

namespace FSM5000FSI.Trace
{
    [global::CoverageExclude]
    internal static class Tracer
    {
        static private TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);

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

        /// <summary>
        /// Reads or changes only this source's switch level.
        /// </summary>
        internal static SourceLevels ActiveTraceLevels
        {
            get { return traceSource.Switch.Level; }
            set { traceSource.Switch.Level = value; }
        }
    }
}
