/*
 * Carries a PCEvent as a device message addressed like the message it arose from: the constructor
 * copies the source and destination net group, net node and PNA from that context message and
 * keeps the event.
 */
using FSM5000FSI.Interfaces;

namespace FSM5000FSI.Backend
{
    internal class InternalEventMessage : DeviceMessage
    {
        private PCEvent pcevt;

        internal PCEvent Event { get { return pcevt; } }

        internal InternalEventMessage(DeviceMessage contextmsg, PCEvent evt)
        {
            SourceNetGroup = contextmsg.SourceNetGroup;
            SourceNetNode  = contextmsg.SourceNetNode;
            SourcePNA      = contextmsg.SourcePNA;

            DestNetGroup   = contextmsg.DestNetGroup;
            DestNetNode    = contextmsg.DestNetNode;
            DestPNA        = contextmsg.DestPNA;

            pcevt = evt;
        }
    }
}
