using System.Diagnostics;
using System.Reflection;

namespace FSM5000FSI.Trace
{
    [CoverageExcludeAttribute]
    static class Tracer
    {
        /// <summary>
        /// Gets or sets the active Trace levels
        /// </summary>
        static internal SourceLevels ActiveTraceLevels
        {
            // Changing the level affects every caller, since all tracing in the assembly goes
            // through this one source.
            set { traceSource.Switch.Level = value; }
            get { return traceSource.Switch.Level;  }
        }

        /// <summary>
        /// Logs a verbose debug message with a string.
        /// </summary>
        static internal void TraceDebug(string traceText)
        {
            // Verbose messages appear only when ActiveTraceLevels includes Verbose; the event id
            // is always 0.
            traceSource.TraceData(TraceEventType.Verbose, 0, traceText);
        }

        /// <summary>
        /// Logs an information message with a string.
        /// </summary>
        static internal void TraceInfo(string traceText)
        {
            traceSource.TraceData(TraceEventType.Information, 0, traceText);
        }

        /// <summary>
        /// Logs an error message with a string.
        /// </summary>
        static internal void TraceError(string traceText)
        {
            // Error is the level IsConfigurationValid uses to report missing settings.
            traceSource.TraceData(TraceEventType.Error, 0, traceText);
        }

        /// <summary>
        /// The TraceSource for this application
        /// </summary>
        static TraceSource traceSource = TraceFactory.CreateTraceSource(Assembly.GetExecutingAssembly().GetName().Name);
    }
}
