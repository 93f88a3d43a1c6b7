/*
 * Holds two listener lists and fans out data coming from the backend: item types and items go to
 * panel-configuration listeners, and item states and network time go to state listeners. Each list
 * is locked on itself for both registration and dispatch, so registration from another thread
 * cannot change a list in the middle of a dispatch. Configuration dispatch runs over a copy made
 * under the lock. State dispatch holds the lock for the whole loop, so a slow state listener
 * delays registration calls until every listener has been called.
 */
using System;
using System.Collections.Generic;
using FSM5000FSIAPI.Version4;
using FSM5000FSI.Trace;

namespace FSM5000FSI
{
    internal class ItemTransfer : IItemTransfer
    {
        private List<IStateListener> devStateListenerList;
        private List<IPanelConfigListener> devConfigListenerList;

        internal ItemTransfer()
        {
            devStateListenerList = new List<IStateListener>();
            devConfigListenerList = new List<IPanelConfigListener>();
        }

        /// <summary>
        /// Returns SUCCESS only when the listener is new. Adding the same instance again returns
        /// ERROR and leaves a single entry, so each listener is called once per dispatch. Any
        /// exception is swallowed and also yields ERROR.
        /// </summary>
        internal Result AddListener(IPanelConfigListener devConfigListener)
        {
            Result result = Result.ERROR;
            try
            {
                System.Threading.Monitor.Enter(devConfigListenerList);
                if (! devConfigListenerList.Contains(devConfigListener))
                {
                    devConfigListenerList.Add(devConfigListener);
                    result = Result.SUCCESS;
                }
            }
            catch
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(devConfigListenerList);
            }
            return result;
        }

        /// <summary>
        /// Separates an unregistered listener (UNKNOWN_IDENTIFIER) from a failure (ERROR); only an
        /// actual removal gives SUCCESS.
        /// </summary>
        internal Result RemoveListener(IPanelConfigListener devConfigListener)
        {
            Result result = Result.ERROR;
            try
            {
                System.Threading.Monitor.Enter(devConfigListenerList);
                if (devConfigListenerList.Contains(devConfigListener))
                {
                    devConfigListenerList.Remove(devConfigListener);
                    result = Result.SUCCESS;
                }
                else
                {
                    result = Result.UNKNOWN_IDENTIFIER;
                }
            }
            catch
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(devConfigListenerList);
            }
            return result;
        }

        /// <summary>
        /// Follows the same rules as the configuration-listener overload: a duplicate returns
        /// ERROR, and exceptions are swallowed.
        /// </summary>
        internal Result AddListener(IStateListener devStateListener)
        {
            Result result = Result.ERROR;
            try
            {
                System.Threading.Monitor.Enter(devStateListenerList);
                if (!devStateListenerList.Contains(devStateListener))
                {
                    devStateListenerList.Add(devStateListener);
                    result = Result.SUCCESS;
                }
            }
            catch
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(devStateListenerList);
            }
            return result;
        }

        /// <summary>
        /// Takes the state list's own lock, the one PassItemState and PassMPNetTime hold while
        /// calling listeners, so a removal waits until any running dispatch completes.
        /// </summary>
        internal Result RemoveListener(IStateListener devStateListener)
        {
            Result result = Result.ERROR;
            try
            {
                System.Threading.Monitor.Enter(devStateListenerList);
                if (devStateListenerList.Contains(devStateListener))
                {
                    devStateListenerList.Remove(devStateListener);
                    result = Result.SUCCESS;
                }
                else
                {
                    result = Result.UNKNOWN_IDENTIFIER;
                }
            }
            catch
            {
            }
            finally
            {
                System.Threading.Monitor.Exit(devStateListenerList);
            }
            return result;
        }

        internal override void PassItemType(ItemType[] devItemTypes)
        {
            // The loop runs over a snapshot, taken under the list's lock, because adding or removing
            // a listener while a List is being enumerated would throw. Each listener gets every
            // item type in array order before the next listener starts.
            IPanelConfigListener[] devConfigListeners;
            lock (devConfigListenerList) devConfigListeners = devConfigListenerList.ToArray();
            foreach (IPanelConfigListener devConfigListener in devConfigListeners)
            {
                foreach (ItemType devItemType in devItemTypes)
                {
                    Tracer.TraceDebug("Set ItemTypeV4  (" + devItemType.FunctionalType.ToString() + ")");
                    devConfigListener.SetItemType(devItemType);
                }
            }
        }

        /// <summary>
        /// Each item's Validated flag picks the call: a validated item is set, and any other is
        /// removed by its SIID. For items A (validated) and B (not), each listener in turn receives
        /// SetItem(A) and then RemoveItem with B's SIID.
        /// </summary>
        internal override void PassItem(Item[] devItems)
        {
            IPanelConfigListener[] devConfigListeners;
            // Takes a snapshot under the lock, as PassItemType does, so listeners may be added or
            // removed while the calls run.
            lock (devConfigListenerList) devConfigListeners = devConfigListenerList.ToArray();
            foreach (IPanelConfigListener devConfigListener in devConfigListeners)
            {
                foreach (Item devItem in devItems)
                {
                    if (devItem.Validated)
                    {
                        Tracer.TraceDebug("Set ItemV4  (" + devItem.SIID + ")");
                        devConfigListener.SetItem(devItem);
                    }
                    else
                    {
                        Tracer.TraceDebug("Remove ItemV4  (" + devItem.SIID + ")");
                        devConfigListener.RemoveItem(devItem.SIID);
                    }
                }
            }
        }

        /// <summary>
        /// Every state listener receives the same ItemState object. If a listener throws, the
        /// remaining listeners are skipped and the exception reaches the caller, but the finally
        /// block still releases the lock.
        /// </summary>
        internal override void PassItemState(ItemState devItemState)
        {
            System.Threading.Monitor.Enter(devStateListenerList);
            try
            {
                foreach (IStateListener devStateListener in devStateListenerList)
                {
                    Tracer.TraceDebug("Set ItemState " + devItemState.SIID.ToString() + "(" + devItemState.CompoundState.ToString() + ")");
                    devStateListener.SetItemState(devItemState);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(devStateListenerList);
            }
        }

        /// <summary>
        /// Linked as the network-time callback in FSIController.DoStartup. Only the time of day is
        /// traced, but listeners receive the full DateTime.
        /// </summary>
        internal override void PassMPNetTime(DateTime nettim)
        {
            Tracer.TraceDebug("MPNetTime = " + nettim.TimeOfDay.ToString());
            System.Threading.Monitor.Enter(devStateListenerList);
            try
            {
                foreach (IStateListener devStateListener in devStateListenerList)
                {
                    devStateListener.SetMPNetTime(nettim);
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(devStateListenerList);
            }
        }

    }
}
