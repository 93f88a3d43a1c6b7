/*
 * Keeps at most one pending control request per destination PNA and retries it until a fitting
 * reply arrives. SendMessageRequest records and sends a request, ResolveMessageToRequest drops it
 * when a reply of the expected kind comes back from that PNA, and CheckMessageRequests, called
 * once per supervisor tick, counts each request down, resends it up to three times and then gives
 * it up. The SendMessageFunction delegate must be set before any request is sent.
 */
using System.Collections.Generic;

using APPCIL;
using FSM5000FSI.Interfaces;
using FSM5000FSI.Trace;

namespace FSM5000FSI.Backend
{
    internal class MessageRequestSupervisor
    {
        private Dictionary<byte, MessageRequest>    mapRequests;
        private SendMessageFunction                 sendMessage;

        internal SendMessageFunction SendMessageFunction { set { sendMessage = value; } }

        /// <summary>
        /// Ticks between sends: 300 integer-divided by the tick length, e.g. a tick of 100 gives 3.
        /// </summary>
        private int resendinterval = 300/SupervisorTimer.TimerTick;

        internal MessageRequestSupervisor()
        {
            mapRequests = new Dictionary<byte, MessageRequest>();
        }

        internal IntResult SendMessageRequest(DeviceControlMessage devctrlmsg)
        {
            IntResult intres = IntResult.Error;
 
            // A second request to a PNA with one still pending is refused with Error and not sent.
            if (mapRequests.ContainsKey(devctrlmsg.DestPNA))
            {
                Tracer.TraceError("Request conflict (" + devctrlmsg.DestPNA.ToString() + ", " + devctrlmsg.GetType().ToString() + " --> " + mapRequests[devctrlmsg.DestPNA].DeviceMessageRequest.GetType().ToString() + ")");
            }
            else
            {
                MessageRequest mdreq    = new MessageRequest();
                mdreq.DeviceMessageRequest    = devctrlmsg;
                mdreq.StateCount        = resendinterval;
                mdreq.ResendCount       = 3;
                // The entry is recorded before sending and kept whatever the send returns, so
                // retries still follow.
                mapRequests.Add(devctrlmsg.DestPNA, mdreq);

                intres = sendMessage(devctrlmsg);

                Tracer.TraceDebug("Request added (" + devctrlmsg.DestPNA.ToString() + ", " + devctrlmsg.DevControlCode.ToString() + ")");
            }

            return intres;
        }

        internal IntResult ResolveMessageToRequest(DeviceMessage devmsg)
        {
            IntResult intres = IntResult.Success;

            bool done = false;

            // Always returns Success; a message from a PNA with no pending request, or of a kind
            // that does not answer it, leaves the map unchanged. Requests with other control codes
            // are not resolved here and end only by timing out.
            if (mapRequests.ContainsKey(devmsg.SourcePNA))
            {
                switch (mapRequests[devmsg.SourcePNA].DeviceMessageRequest.DevControlCode)
                {
                    case OPCServerControlEnum.Device_RetrieveSeedSeqNum:
                        if (devmsg is DeviceControlMessage && ((DeviceControlMessage)devmsg).DevControlCode == OPCServerControlEnum.SeedSeqNum)
                        {
                            done = true;
                        }
                        break;

                    case OPCServerControlEnum.Device_RetrieveConfigChecksum:
                        if (devmsg is ConfigChecksumMessage)
                        {
                            done = true;
                        }
                        break;

                    case OPCServerControlEnum.Device_RetrieveItemTypes:
                        if (devmsg is ItemTypeMessage)
                        {
                            done = true;
                        }
                        break;

                    case OPCServerControlEnum.Device_RetrieveItems:
                        if (devmsg is ItemListMessage)
                        {
                            done = true;
                        }
                        break;
                }

                if (done)
                {
                    // Marked -1 so the StateCount >= 0 test in CheckMessageRequests skips this
                    // entry if that loop still holds it.
                    mapRequests[devmsg.SourcePNA].StateCount = -1;
                    mapRequests.Remove(devmsg.SourcePNA);

                    Tracer.TraceDebug("Message resolved (" + devmsg.SourcePNA.ToString() + ", " + devmsg.GetType().ToString() + ")");
                }
            }

            return intres;
        }

        internal byte[] CheckMessageRequests()
        {
            List<byte> list = new List<byte>();

            // Keys are copied first because entries are removed inside the loop, which would break
            // enumeration of the dictionary itself.
            byte[] pnalist = new byte[mapRequests.Keys.Count];

            mapRequests.Keys.CopyTo(pnalist, 0);

            foreach (byte pna in pnalist)
            {
                try
                {
                    MessageRequest mreq = mapRequests[pna];

                    // Trace with an interval of 3: checks take it 3→2→1→0, the fourth check finds
                    // 0 and resends, resets to 3 and the decrement below leaves 2, so later
                    // resends come every third check. After the third resend the next 0 adds the
                    // PNA to the result and removes the entry.
                    if (mreq.StateCount >= 0)
                    {
                        if (mreq.StateCount == 0)
                        {
                            if (mreq.ResendCount > 0)
                            {
                                sendMessage(mreq.DeviceMessageRequest);
                                mreq.StateCount = resendinterval;
                                mreq.ResendCount--;

                                Tracer.TraceDebug("Message resent (" + mreq.DeviceMessageRequest.DestPNA.ToString() + ", " + mreq.DeviceMessageRequest.DevControlCode.ToString() + ")");
                            }
                            else
                            {
                                list.Add(mreq.DeviceMessageRequest.DestPNA);
                                mapRequests.Remove(mreq.DeviceMessageRequest.DestPNA);

                                Tracer.TraceDebug("Message removed (" + mreq.DeviceMessageRequest.DestPNA.ToString() + ", " + mreq.DeviceMessageRequest.DevControlCode.ToString() + ")");
                            }
                        }
                        mreq.StateCount--;
                    }
                }
                catch (System.Exception e)
                {
                    // A failure for one PNA is traced and the remaining PNAs are still checked.
                    Tracer.TraceDebug("Exception " + e.Message);
                }
            }
            // Holds only the PNAs whose requests were given up in this call.
            return list.ToArray();
        }

        internal void ClearMessageRequests()
        {
            mapRequests.Clear();

            Tracer.TraceDebug("Message requests cleared");
        }

        private class MessageRequest
        {
            internal DeviceControlMessage DeviceMessageRequest;
            internal int StateCount;
            internal int ResendCount;
        }
    }
}
