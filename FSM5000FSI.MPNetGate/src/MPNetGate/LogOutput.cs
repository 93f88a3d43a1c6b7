/*
 * Receives log entries from the network library and hands them to the tracer, joining component
 * name and text with one space; the netstack level fixed at construction decides whether non-error
 * entries get through.
 */
using FSM5000FSI.Trace;
using MPNetCIL;
using System.Diagnostics;

namespace FSM5000FSI.MPNetGate
{
    /// <summary>
    /// Sends network stack log output to the tracer: errors always, everything else only at Verbose
    /// level.
    /// </summary>
    internal class LogOutput : ILogOutput
    {
        private SourceLevels traceLevelNetstack;

        internal LogOutput(SourceLevels traceLevelNetstack)
        {
            this.traceLevelNetstack = traceLevelNetstack;
        }

        void MPNetCIL.ILogOutput.Log(string ipComponent, MPNetCIL.LogLevel iLogLevel, string ipMessage)
        {
            string message = ipComponent + " " + ipMessage;
            if (iLogLevel == global::MPNetCIL.LogLevel.LOGLEVEL_ERROR || iLogLevel == global::MPNetCIL.LogLevel.LOGLEVEL_FATAL)
            {
                Tracer.TraceError(message);
            }
            else
            {
                // Exact comparison, so a level of All, which is a different value from Verbose,
                // also drops non-error entries.
                if (traceLevelNetstack == SourceLevels.Verbose)
                    Tracer.TraceDebug(message);
            }
        }
    }
}
