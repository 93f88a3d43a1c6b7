/*
 * Queues device messages in arrival order for a producer/consumer hand-off synchronised on the
 * monitor of the inner list. Add locks and pulses one waiter itself; a consumer calls LockQueue,
 * waits while Count is zero, calls Remove, then ReleaseQueue.
 */
using System;
using System.Collections;
using System.Threading;

using FSM5000FSI.Interfaces;

namespace FSM5000FSI.Backend
{
    internal class DeviceMessageQueue
    {
        private uint   cnt;
        private SortedList  queue;

        internal virtual int Count
        {
            get { return queue.Count; }
        }

        internal DeviceMessageQueue()
        {
            queue = new SortedList();
        }

        internal void Add(DeviceMessage devmsg)
        {
            Monitor.Enter(queue);

            // Keys are the counter right-aligned to 12 characters, e.g. 7 gives "M", eleven spaces
            // and "7", so equal-length keys sort in insertion order.
            string key = "M" + String.Format("{0,12}", ++cnt);
            queue.Add(key, devmsg);

            Monitor.Pulse(queue);
            Monitor.Exit(queue);
        }

        internal DeviceMessage Remove()
        {
            // GetByIndex(0) throws on an empty list, so Count must be checked first.
            DeviceMessage devmsg = (DeviceMessage)queue.GetByIndex(0);
            queue.RemoveAt(0);

            return devmsg;
        }

        internal void LockQueue()
        {
            Monitor.Enter(queue);
        }

        internal void ReleaseQueue()
        {
            Monitor.Exit(queue);
        }

        internal void Wait()
        {
            Monitor.Wait(queue);
        }

        internal void Wait(int timeout)
        {
            Monitor.Wait(queue, timeout);
        }
    }
}
