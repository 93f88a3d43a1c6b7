/*
 * Forwards trace text to one TraceSource, named after the executing assembly and created when the
 * class is first used, as Verbose, Information or Error events with id 0.
 */
using System;
using System.Reflection;
using System.Diagnostics;

namespace VeltaRio.Trace
{
    [CoverageExclude()]
    static class Tracer
    {
        static TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        internal static void TraceDebug(String traceText)
        {
            traceSource.TraceData(TraceEventType.Verbose, 0, traceText);
        }

        internal static void TraceInfo(String traceText)
        {
            traceSource.TraceData(TraceEventType.Information, 0, traceText);
        }

        internal static void TraceError(String traceText)
        {
            traceSource.TraceData(TraceEventType.Error, 0, traceText);
        }

        /// <summary>
        /// Setting this switch level, for example to Information, makes the source drop
        /// TraceDebug's Verbose events.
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
