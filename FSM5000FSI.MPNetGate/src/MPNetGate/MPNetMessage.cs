/*
 * Wraps an outgoing connectionless message together with its send status and a flag that marks it
 * as a request or not. The sender sets the status when it sends and when the send completes. The
 * per-node queue reads the status to decide whether to hand the message out again, drop it, or
 * skip it.
 */
using MPNetCIL;

namespace FSM5000FSI.MPNetGate
{
    internal class MPNetMessage
    {
        internal ConnectionlessMessage msg;
        internal MPNetMessageStatus msgstatus;
        /// <summary>
        /// Only REQUEST_MESSAGE makes IsRequest true, and only request messages have their transfer
        /// result reported by the sender.
        /// </summary>
        internal enum FFlag : byte
        {
            REQUEST_MESSAGE = 0x00,
            OTHER_MESSAGE = 0x01
        }

        internal FFlag msgflag;

        internal MPNetMessage(ConnectionlessMessage msg, MPNetMessageStatus msgstatus, FFlag msgflag)
        {
            this.msg = msg;
            this.msgstatus = msgstatus;
            this.msgflag = msgflag;
        }

        internal bool IsRequest()
        {
            return msgflag == FFlag.REQUEST_MESSAGE;
        }

        internal MPNetMessageStatus GetStatus()
        {
            return msgstatus;
        }

        internal void SetStatus(MPNetMessageStatus iStatus)
        {
            msgstatus = iStatus;
        }

        internal bool HasStatus(MPNetMessageStatus iStatus)
        {
            return this.msgstatus == iStatus;
        }
    }
}
