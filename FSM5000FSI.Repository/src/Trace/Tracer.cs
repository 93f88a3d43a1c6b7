/*
 * Routes this assembly's trace output through one TraceSource named after the assembly and created
 * by TraceFactory, writing debug, info and error texts as Verbose, Information and Error events
 * with id 0.
 */
using System.Diagnostics;
using System.Reflection;

namespace FSM5000FSI.Trace
{
    [CoverageExcludeAttribute]
    internal static class Tracer
    {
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
        /// <summary>
        /// The switch level decides which events are written; for example Error lets TraceError
        /// through but drops TraceDebug and TraceInfo.
        /// </summary>
        internal static SourceLevels ActiveTraceLevels
        {
            get
            {
                return traceSource.Switch.Level;
            }
            set
            {
                traceSource.Switch.Level = value;
            }
        }
    }
}
