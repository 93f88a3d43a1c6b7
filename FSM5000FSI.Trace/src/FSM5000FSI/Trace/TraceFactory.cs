using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace FSM5000FSI.Trace
{
    /// <summary>
    /// Class to create TraceSources. 
    /// </summary>
    public static class TraceFactory
    {
        /// <summary>
        /// One listener instance is shared by every source created here, so writers and info flags
        /// set on it apply to all components.
        /// </summary>
        private static TraceListener traceListener = new ExtendedTextWriterTraceListener();
        private static List<TraceSource> traceSources = new List<TraceSource>();
        /// <summary>
        /// Sources created later start at this level, so they match ones already adjusted by
        /// SetGlobalTraceLevel.
        /// </summary>
        private static SourceLevels globalTraceLevel = SourceLevels.All;

        /// <summary>
        /// Returns TraceSource with given TraceSourceName if existing, otherwilse null object. 
        /// </summary>
        /// <param name="traceSourceName">name of the Component</param>
        /// <returns>TraceSource or null object</returns>
        private static TraceSource FindTraceSource(string traceSourceName)
        {
            TraceSource traceSource = null;

            foreach (TraceSource tSource in traceSources)
            {
                if (tSource.Name == traceSourceName)
                {
                    traceSource = tSource;
                    break;
                }
            }

            return traceSource;
        }

        /// <summary>
        /// Create TraceSource with given TraceSourceName. 
        /// </summary>
        /// <param name="traceSourceName">name of the Component</param>
        /// <returns>TraceSource</returns>
        public static TraceSource CreateTraceSource(string traceSourceName)
        {
            // Names are unique in the list: a repeated request returns the existing source
            // unchanged, with its listener and the current global level.
            TraceSource traceSource = FindTraceSource(traceSourceName);

            if (traceSource == null)
            {
                traceSource = new TraceSource(traceSourceName);
                // Only the listener set at this moment is attached; SetTraceListener affects
                // sources created after it.
                traceSource.Listeners.Add(traceListener);
                traceSource.Switch.Level = globalTraceLevel;
                traceSources.Add(traceSource);
            }

            return traceSource;
        }

        /// <summary>
        /// Remove TraceSource with given TraceSourceName. 
        /// </summary>
        /// <param name="traceSourceName">name of the Component</param>
        public static void RemoveTraceSource(string traceSourceName)
        {
            TraceSource traceSource = FindTraceSource(traceSourceName);

            if (traceSource != null)
            {
                // Detaches the listener so the removed source no longer writes to the shared text
                // writers.
                traceSource.Listeners.Remove(traceListener);
                traceSources.Remove(traceSource);
            }
        }

        /// <summary>
        /// Set global Trace Level for all existing Component. 
        /// </summary>
        /// <param name="newLevel">Trace Level</param>
        public static void SetGlobalTraceLevel(SourceLevels newLevel)
        {
            globalTraceLevel = newLevel;

            foreach (TraceSource traceSource in traceSources)
            {
                // Existing sources are updated as well, so every component always shares one
                // level.
                traceSource.Switch.Level = globalTraceLevel;
            }
        }

        /// <summary>
        /// Specifies whether additional Trace Infos are supported. 
        /// </summary>
        public static IAdditionalTraceInfos AdditionalTraceInfos
        {
            get
            {
                IAdditionalTraceInfos additionalTraceInfos = null;

                // Null when a listener of another type has been set through SetTraceListener,
                // since only the extended listener has these flags.
                if (traceListener is ExtendedTextWriterTraceListener)
                {
                    additionalTraceInfos = ((ExtendedTextWriterTraceListener)traceListener).AdditionalTraceInfos;
                }

                return additionalTraceInfos;
            }
        }

        /// <summary>
        /// Changes the Trace Listener implementation. 
        /// </summary>
        /// <param name="traceListener">Trace Listener</param>
        public static void SetTraceListener(TraceListener traceListener)
        {
            TraceFactory.traceListener = traceListener;
        }

        public static void AddTextWriter(TextWriter textWriter)
        {
            // Does nothing when another listener type is set, so the writer is silently not
            // registered.
            if (traceListener is ExtendedTextWriterTraceListener)
            {
                ((ExtendedTextWriterTraceListener)traceListener).AddTextWriter(textWriter);
            }
        }

        public static void RemoveTextWriter(TextWriter textWriter)
        {
            if (traceListener is ExtendedTextWriterTraceListener)
            {
                ((ExtendedTextWriterTraceListener)traceListener).RemoveTextWriter(textWriter);
            }
        }
    }
}
