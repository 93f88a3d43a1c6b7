/*
 * Turns node supervision state-change reports into NodeSupervisionMessage objects and hands each
 * one to the PassMessageFunction given at construction. Every report is traced first. Only nodes
 * whose PNA does not exceed NSV_NODE_USER_LAST produce a message, and the new state is mapped to a
 * NodeStatus.
 */
using MPNetCIL;
using FSM5000FSI.Trace;
using FSM5000FSI.Interfaces;

namespace FSM5000FSI.MPNetGate
{
    class NodeSupervisionReceiver: INSVNotificationListener
    {
        private PassMessageFunction PassMessage;
        internal NodeSupervisionReceiver(PassMessageFunction passMsg)
        {
            PassMessage = passMsg;
        }

        #region INSVNotificationListener Members

        public void NotifyChangedState(NSVChangedStateReport[] reports)
        {
            foreach (NSVChangedStateReport report in reports)
            {
                Tracer.TraceDebug("NSV: " + report.PNA.ToString() + " " + report.StateNew.ToString());
                // Reports for PNAs above the last user node are traced but dropped, so no message
                // is passed for them.
                if (report.PNA <= (byte)NSVNodeRange.NSV_NODE_USER_LAST)
                {
                    NodeSupervisionMessage msg = new NodeSupervisionMessage(NodeStatus(report.StateNew));
                    msg.SourcePNA = report.PNA;
                    PassMessage(msg);
                }
            }
        }

        /// <summary>
        /// Any state other than INVALID or MISSED, including values not listed, maps to
        /// DETECTED.
        /// </summary>
        private NodeSupervisionMessage.NodeStatus NodeStatus(NSVNodeState nsvNodeState)
        {
            // DETECTED is preset, so the switch only has to override it for INVALID, which becomes
            // UNDEFINED, and for MISSED.
            NodeSupervisionMessage.NodeStatus status = NodeSupervisionMessage.NodeStatus.DETECTED;
            switch (nsvNodeState)
            {
                case NSVNodeState.NSV_STATE_DETECTED:
                    status = NodeSupervisionMessage.NodeStatus.DETECTED;
                    break;
                case NSVNodeState.NSV_STATE_INVALID:
                    status = NodeSupervisionMessage.NodeStatus.UNDEFINED;
                    break;
                case NSVNodeState.NSV_STATE_MISSED:
                    status = NodeSupervisionMessage.NodeStatus.MISSED;
                    break;
            }
            return status;
        }

        #endregion
    }
}
