namespace FSM5000FSI.Trace
{
    /// <summary>
    /// This interface provides information about the additional trace infos which are supported, e.g. timestamp.
    /// </summary>
    public interface IAdditionalTraceInfos
    {
        /// <summary>
        /// Specifies if the timestamp is written
        /// </summary>
        bool TimeStampInfo { get; set; }

        /// <summary>
        /// Specifies if the trace level is written
        /// </summary>
        bool TraceLevelInfo { get; set; }

        /// <summary>
        /// Specifies if the current thread id is written
        /// </summary>
        bool CurrentThreadInfo { get; set; }

        /// <summary>
        /// Specifies if the component id is written
        /// </summary>
        bool ComponentInfo { get; set; }

        /// <summary>
        /// Specifies if the class and method name is written
        /// </summary>
        bool ClassAndMethodInfo { get; set; }
    }
}
