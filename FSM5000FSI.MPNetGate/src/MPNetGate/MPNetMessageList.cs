/*
 * Retry queue that groups messages by destination PNA, one MPNetNode per address, and walks the
 * nodes in ascending PNA order with the cursor currentpna. The value 0 marks the end of the walk,
 * and MoveToNextNode only scans addresses 1 to 255. Every member locks the instance, so send
 * callbacks adding messages can interleave with the sending loop.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSI.MPNetGate
{
    internal class MPNetMessageList
    {
        /// <summary>
        /// A node is created on its first Add, and nothing here removes it, even after its list
        /// empties.
        /// </summary>
        private Dictionary<byte, MPNetNode> mpnetnodetable;
        /// <summary>
        /// 0 means no node is selected, and IsEndOfNodeList reads that as the end of the walk.
        /// </summary>
        private byte currentpna;

        internal MPNetMessageList()
        {
            mpnetnodetable = new Dictionary<byte, MPNetNode>();
            currentpna = 0;
        }

        internal void Add(MPNetMessage mpnetmsg)
        {
            lock (this)
            {
                // Messages are filed under their destination address.
                byte pna = mpnetmsg.msg.Destination;
                if (!mpnetnodetable.ContainsKey(pna))
                {
                    mpnetnodetable[pna] = new MPNetNode();
                }
                mpnetnodetable[pna].Add(mpnetmsg);
            }
        }

        internal MPNetMessage FetchNextMessageFromNode()
        {
            MPNetMessage result = null;
            lock (this)
            {
                // With the cursor at 0, or at a PNA with no node, this returns null.
                if (mpnetnodetable.ContainsKey(currentpna))
                {
                    result = mpnetnodetable[currentpna].FetchNextMessage();
                }
            }
            return result;
        }

        internal bool IsEndOfNodeList()
        {
            lock (this)
            {
                return (currentpna == 0);
            }
        }

        /// <summary>
        /// Selects the first node above the cursor that holds messages. For example, with nodes 3
        /// and 7 non-empty and the cursor at 3 it picks 7, and from 7 it drops to 0. The int
        /// counter keeps the loop from wrapping at 255.
        /// </summary>
        internal byte MoveToNextNode()
        {
            lock (this)
            {
                int pnanbr = currentpna + 1;
                // Cleared first, so a scan that finds nothing leaves the end marker in place.
                currentpna = 0;
                while (pnanbr <= byte.MaxValue)
                {
                    byte pna = (byte)pnanbr;
                    if (mpnetnodetable.ContainsKey(pna) && mpnetnodetable[pna].Count > 0)
                    {
                        currentpna = pna;
                        // A node whose fetch position has run off its end is rewound, so fetching
                        // restarts at its first message.
                        if (mpnetnodetable[pna].IsEndOfList())
                            mpnetnodetable[pna].Reset();
                        break;
                    }
                    pnanbr++;
                }
                return currentpna;
            }
        }

        /// <summary>
        /// Counts the messages for one address that pass the optional filter, or all of them when
        /// the filter is null. An unknown address gives 0.
        /// </summary>
        internal int GetMessageCount(byte pna, Func<MPNetMessage, bool> filter = null)
        {
            int result = 0;
            lock(this)
            {
                if (mpnetnodetable.ContainsKey(pna))
                    result = mpnetnodetable[pna].GetMessageCount(filter);
            }
            return result;
        }

        /// <summary>
        /// Only the cursor is reset; each node's fetch position is kept.
        /// </summary>
        internal void Reset()
        {
            lock (this)
            {
                currentpna = 0;
            }
        }
    }
}
