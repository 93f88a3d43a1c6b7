/*
 * Holds the messages for one destination in insertion order, with a fetch position that walks them
 * one pass at a time. Fetching returns the next QUEUED or FAILED message and steps over
 * TRANSFERRING ones. SUCCESS messages are removed only when a pass reaches them. The node has no
 * lock of its own and is used inside MPNetMessageList's lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FSM5000FSI.MPNetGate
{
    internal class MPNetNode
    {
        /// <summary>
        /// Index of the next message to inspect. It equals Count when a pass is finished.
        /// </summary>
        private int fetchpos;
        private List<MPNetMessage> msglist;

        internal int Count
        {
            get { return msglist.Count; }
        }
        
        internal MPNetNode()
        {
            fetchpos = 0;
            msglist = new List<MPNetMessage>();
        }

        internal void Add(MPNetMessage item)
        {
            msglist.Add(item);
        }

        internal MPNetMessage FetchNextMessage()
        {
            // A finished pass returns null once and rewinds, so the caller sees the end of each
            // pass before the next one starts.
            if (Count == 0)
                return null;
            else if (IsEndOfList())
            {
                // list ends here, reset the fetch pos 
                Reset();
                return null;
            }
            else
            {
                MPNetMessage nextmessage = null;
                while (fetchpos < msglist.Count)
                {
                    MPNetMessage msg = this.msglist[fetchpos];
                    switch (msg.GetStatus())
                    {
                        case MPNetMessageStatus.QUEUED:
                        case MPNetMessageStatus.FAILED:
                            nextmessage = msg;
                            fetchpos++;
                            break;

                        case MPNetMessageStatus.TRANSFERRING:
                            fetchpos++;
                            break;

                        case MPNetMessageStatus.SUCCESS:
                            // Removing at fetchpos shifts the next message into this index, so
                            // fetchpos stays put. For example, [SUCCESS, QUEUED] at position 0
                            // loses its first entry and then returns the QUEUED message, with
                            // fetchpos ending at 1.
                            this.msglist.RemoveAt(fetchpos);
                            break;
                    }
                    if (nextmessage != null)
                        break;
                }
                // Null here means the rest of the list held only TRANSFERRING or SUCCESS messages,
                // and fetchpos now sits at the end.
                return nextmessage;
            }
        }

        internal int GetMessageCount(Func<MPNetMessage, bool> filter = null)
        {
            int msgcount = 0;
            foreach (MPNetMessage msg in this.msglist)
            {
                if(filter==null || filter(msg))
                    ++msgcount;
            }
            return msgcount;
        }
        
        internal bool IsEndOfList()
        {
            // True both for an empty list and after the last message has been inspected.
            return (fetchpos >= msglist.Count);
        }

        internal void Reset()
        {
            fetchpos = 0;
        }
    }
}
