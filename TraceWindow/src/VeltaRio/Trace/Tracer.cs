using System.Diagnostics;
using System.Reflection;

namespace VeltaRio.Trace
{
    [CoverageExcludeAttribute]
    internal static class Tracer
    {
        /// <summary>
        /// A single static source named after this assembly, shared by every caller.
        /// </summary>
        private static TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);

        /// <summary>
        ///     Provides and output which is used for trace information where data is readily available
        ///     in the unit software.
        /// </summary>
        /// <param name="traceText">Trace text given by unit software.</param>
        internal static void TraceDebug(string traceText)
        {
            // All events use id 0; Verbose data is emitted only when the switch level includes
            // Verbose.
            Tracer.traceSource.TraceData(TraceEventType.Verbose, 0000, traceText);
        }

        /// <summary>
        /// Provides an output which is used for trace information.
        /// </summary>
        /// <param name="traceText">Trace text given by unit software.</param>
        internal static void TraceInfo(string traceText)
        {
            Tracer.traceSource.TraceData(TraceEventType.Information, 0000, traceText);
        }

        /// <summary>
        /// Provides an output which is used for reporting non-fatal exceptions.
        /// </summary>
        /// <param name="traceText">Trace text given by unit software.</param>
        internal static void TraceError(string traceText)
        {
            Tracer.traceSource.TraceData(TraceEventType.Error, 0000, traceText);
        }
        /// <summary>
        /// Changes the filter level of the shared source for every caller at once.
        /// </summary>
        internal static SourceLevels ActiveTraceLevels
        {
            get
            {
                return Tracer.traceSource.Switch.Level;
            }
            set
            {
                Tracer.traceSource.Switch.Level = value;
            }
        }
    }
}
