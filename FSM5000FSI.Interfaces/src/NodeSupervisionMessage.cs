/*
 * Device message that reports a node's supervision state, which is fixed at construction and read
 * through NodeState.
 */
namespace FSM5000FSI.Interfaces
{
    internal class NodeSupervisionMessage : DeviceMessage
    {
        private NodeStatus nodestate;

        /// <summary>
        /// Byte-sized codes; UNDEFINED is zero, the enum's default value.
        /// </summary>
        internal enum NodeStatus : byte
        {
            UNDEFINED = 0,
            MISSED = 1,
            DETECTED = 2,
            REMOVED = 3
        };

        internal NodeStatus NodeState
        {
            get { return nodestate; }
        }

        internal NodeSupervisionMessage(NodeStatus nodestate)
        {
            this.nodestate = nodestate;
        }

    }
}
