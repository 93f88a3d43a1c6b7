/*
 * Listens for line supervision callbacks. For each node-state report, it writes a trace line and
 * maps the new state to a LineSupervisionMessage status. It then hands the message, tagged with
 * the reporting node's number, to the delegate supplied at construction.
 */
using FSM5000FSI.Interfaces;
using FSM5000FSI.Trace;
using MPNetCIL;

namespace FSM5000FSI.MPNetGate
{
    /// <summary>
    /// Turns node state changes from line supervision into LineSupervisionMessage objects for the
    /// backend.
    /// </summary>
    internal class LineSupervisionReceiver : ILSVNotificationListener
    {
        /// <summary>
        /// Each built message leaves this class only through this delegate, one call per report.
        /// </summary>
        private PassMessageFunction PassMessage;

        internal LineSupervisionReceiver(PassMessageFunction passMsg)
        {
            this.PassMessage = passMsg;
        }

        public void NotifyChangedState(LSVChangedStateReport[] reports)
        {
        }

        /// <summary>
        /// Reports are handled in array order, one message each, so an empty array sends nothing.
        /// </summary>
        public void NotifyChangedNodeState(LSVChangedNodeStateReport[] reports)
        {
            foreach(LSVChangedNodeStateReport report in reports) 
            {
                Tracer.TraceDebug("LSV: " + report.NodeNr.ToString() + "  "+ report.StateNew.ToString());
                LineSupervisionMessage msg = new LineSupervisionMessage(LSVNodeStatus(report.StateNew));
                // The report's node number becomes the message's source PNA.
                msg.SourcePNA = report.NodeNr;
                PassMessage(msg);
            }
        }

        /// <summary>
        /// OK maps to DETECTED and MISSED maps to MISSED.
        /// </summary>
        private LineSupervisionMessage.LSVNodeStatus LSVNodeStatus(LSVNodeState lsvNodeState)
        {
            // Any state not listed below is reported as detected.
            LineSupervisionMessage.LSVNodeStatus result = global::FSM5000FSI.Interfaces.LineSupervisionMessage.LSVNodeStatus.DETECTED;
            switch (lsvNodeState)
            {
                case LSVNodeState.LSV_NODESTATE_OK:
                    result = global::FSM5000FSI.Interfaces.LineSupervisionMessage.LSVNodeStatus.DETECTED;
                    break;
                case LSVNodeState.LSV_NODESTATE_MISSED:
                    result = global::FSM5000FSI.Interfaces.LineSupervisionMessage.LSVNodeStatus.MISSED;
                    break;
            }
            return result;
        }
    }
}
