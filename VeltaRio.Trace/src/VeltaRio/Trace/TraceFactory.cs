/*
 * Hands out named TraceSources that all share one ExtendedTextWriterTraceListener, so every
 * source's output goes to the same writers with the same header settings. A static list keeps the
 * sources, so a repeated name returns the existing one and a new global level reaches all of them.
 * Writers and header flags are reached through the factory, which forwards to the shared listener.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;

namespace VeltaRio.Trace
{
    /// <summary>
    /// Exposes the five header flags of the shared listener, each switching one prefix field on or
    /// off.
    /// </summary>
    public interface IAdditionalTraceInfos
    {
        bool TimeStampInfo { get; set; }
        bool TraceLevelInfo { get; set; }
        bool CurrentThreadInfo { get; set; }
        bool ComponentInfo { get; set; }
        bool ClassAndMethodInfo { get; set; }
    }

    public static class TraceFactory
    {
        private static ExtendedTextWriterTraceListener traceListener =
            new ExtendedTextWriterTraceListener();

        private static List<TraceSource> traceSources =
            new List<TraceSource>();

        /// <summary>
        /// Applied to each source when it is created and to all listed sources when the level
        /// changes.
        /// </summary>
        private static SourceLevels globalTraceLevel = SourceLevels.All;

        /// <summary>
        /// Name comparison is exact and case-sensitive. Returns null if no listed source has the
        /// name.
        /// </summary>
        private static TraceSource FindTraceSource(string traceSourceName)
        {
            TraceSource findTraceSource = null;

            foreach (TraceSource traceSource in traceSources)
            {
                if (traceSource.Name == traceSourceName)
                {
                    findTraceSource = traceSource;
                    break;
                }
            }

            return findTraceSource;
        }

        /// <summary>
        /// A repeated name returns the same instance without touching its level or listeners. A new
        /// source gets the current global level, which replaces the level it started with.
        /// </summary>
        public static TraceSource CreateTraceSource(string traceSourceName)
        {
            TraceSource traceSource = FindTraceSource(traceSourceName);

            if (traceSource == null)
            {
                traceSource = new TraceSource(traceSourceName);
                traceSource.Listeners.Add(traceListener);
                traceSource.Switch.Level = globalTraceLevel;

                traceSources.Add(traceSource);
            }

            return traceSource;
        }

        /// <summary>
        /// Detaches the shared listener and drops the source from the list. Code still holding the
        /// source can trace, but its output no longer reaches the shared writers, and
        /// SetGlobalTraceLevel no longer changes it. A later CreateTraceSource with the same name
        /// builds a new instance.
        /// </summary>
        public static void RemoveTraceSource(string traceSourceName)
        {
            TraceSource removeTraceSource = FindTraceSource(traceSourceName);

            if (removeTraceSource != null)
            {
                removeTraceSource.Listeners.Remove(traceListener);
                traceSources.Remove(removeTraceSource);
            }
        }

        public static void SetGlobalTraceLevel(SourceLevels newLevel)
        {
            globalTraceLevel = newLevel;

            foreach (TraceSource traceSource in traceSources)
            {
                traceSource.Switch.Level = globalTraceLevel;
            }
        }

        public static IAdditionalTraceInfos AdditionalTraceInfos
        {
            get { return traceListener.AdditionalTraceInfos; }
        }

        public static void AddTextWriter(TextWriter textWriter)
        {
            traceListener.AddTextWriter(textWriter);
        }

        public static void RemoveTextWriter(TextWriter textWriter)
        {
            traceListener.RemoveTextWriter(textWriter);
        }
    }
}
