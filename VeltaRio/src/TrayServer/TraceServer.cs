using System;
using System.Collections.Generic;
using VeltaRio.TrayShared;

namespace VeltaRio.TrayServer
{
    internal class TraceServer
    {
        #region Fields

        /// <summary>
        /// Static lists, so the handlers belong to the process rather than to one instance.
        /// </summary>
        private static readonly List<TraceMessageReceivedDel> traceMessageHandlers = new List<TraceMessageReceivedDel>();
        private static readonly List<LicenseMessageReceivedDel> LicenseMessageHandlers = new List<LicenseMessageReceivedDel>();
        private static readonly List<PanelMessageReceivedDel> PanelMessageHandlers = new List<PanelMessageReceivedDel>();

        private static readonly TraceServer instance = new TraceServer();
        private static string LicenseInfo;
        /// <summary>
        /// Holds the last message for each panel, so new subscribers can be brought up to date.
        /// </summary>
        private static Dictionary<string, string> PanelInfo;

        #endregion

        #region Constructors

        private TraceServer()
        {
            // Until the first licence state arrives, new subscribers receive an empty string.
            LicenseInfo = "";
            PanelInfo = new Dictionary<string, string>();
        }

        #endregion

        #region Properties

        public static TraceServer Instance
        {
            get { return instance; }
        }

        #endregion

        #region Methods

        #region Trace Messages

        /// <summary>
        /// Occurs when the tray server receives a trace message.
        /// </summary>
        /// <remarks>
        /// Allows the tray client to respond to messages sent from the tray server.
        /// </remarks>
        public event TraceMessageReceivedDel TraceMessageReceived
        {
            add
            {
                lock (traceMessageHandlers)
                {
                    // A delegate that is already registered is not added again, so it is not
                    // called twice per message.
                    if (!traceMessageHandlers.Contains(value))
                    {
                        traceMessageHandlers.Add(value);
                    }
                }
            }

            remove
            {
                lock (traceMessageHandlers)
                {
                    traceMessageHandlers.Remove(value);
                }
            }
        }

        public void TraceMessage(String message)
        {
            OnTraceMessageReceived(message);
        }

        //! Description:  Invokes the delegate methods for each client on the server.
        private void OnTraceMessageReceived(String message)
        {
            TraceMessageReceivedDel[] handlers;
            lock (traceMessageHandlers)
            {
                // Handlers are copied under the lock and called outside it, so a slow or remote
                // client does not hold the lock and a handler can be removed inside the loop.
                handlers = traceMessageHandlers.ToArray();
            }

            // Send a tray icon update message to each registered client
            foreach (TraceMessageReceivedDel handler in handlers)
            {
                try
                {
                    handler(message);
                }
                catch (Exception)
                {
                    // An exception will occur when trying to communicate with a client listener that no longer exists
                    // (e.g., was not disconnected from the listener list by Stop() for whatever reason) - in this case, 
                    // remove it.                                        
                    TraceMessageReceived -= handler;
                }
            }
        }
        #endregion

        #region License Messages
        /// <summary>
        /// Occurs when the tray server receives a license status.
        /// </summary>
        /// <remarks>
        /// Allows the tray client to respond to messages sent from the tray server.
        /// </remarks>
        public event LicenseMessageReceivedDel LicenseMessageReceived
        {
            add
            {
                lock (LicenseMessageHandlers)
                {
                    if (!LicenseMessageHandlers.Contains(value))
                    {
                        LicenseMessageHandlers.Add(value);

                        // Sends the last known licence status to the new subscriber while the lock
                        // is held; if this call throws, the add fails even though the handler was
                        // already added.
                        value(LicenseInfo);

                    }
                }
            }

            remove
            {
                lock (LicenseMessageHandlers)
                {
                    LicenseMessageHandlers.Remove(value);
                }
            }
        }

        public void LicenseMessage(String message)
        {
            OnLicenseMessage(message);
        }

        //! Description:  Invokes the delegate methods for each client on the server.
        private void OnLicenseMessage(String message)
        {
            // Stored before delivery so later subscribers get this status.
            LicenseInfo = message;

            LicenseMessageReceivedDel[] handlers;
            lock (LicenseMessageHandlers)
            {
                handlers = LicenseMessageHandlers.ToArray();
            }

            // Send a tray icon update message to each registered client
            foreach (LicenseMessageReceivedDel handler in handlers)
            {
                try
                {
                    handler(message);
                }
                catch (Exception)
                {
                    // An exception will occur when trying to communicate with a client listener that no longer exists
                    // (e.g., was not disconnected from the listener list by Stop() for whatever reason) - in this case, 
                    // remove it.                                        
                    LicenseMessageReceived -= handler;
                }
            }
        }
        #endregion

        #region Panel Messages
        /// <summary>
        /// Occurs when the tray server receives a panel message.
        /// </summary>
        /// <remarks>
        /// Allows the tray client to respond to messages sent from the tray server.
        /// </remarks>
        public event PanelMessageReceivedDel PanelMessageReceived
        {
            add
            {
                lock (PanelMessageHandlers)
                {
                    if (!PanelMessageHandlers.Contains(value))
                    {
                        PanelMessageHandlers.Add(value);

                        // Replays every stored panel state so a new client starts with the full
                        // picture.
                        foreach (string key in PanelInfo.Keys)
                        {
                            value(key, PanelInfo[key]);
                        }
                    }
                }
            }

            remove
            {
                lock (PanelMessageHandlers)
                {
                    PanelMessageHandlers.Remove(value);
                }
            }
        }

        public void PanelMessage(string panel, string message)
        {
            OnPanelMessage(panel, message);
        }

        //! Description:  Invokes the delegate methods for each client on the server.
        private void OnPanelMessage(string panel, string message)
        {
            // PanelInfo is changed under the lock the add accessor enumerates it under.
            lock (PanelMessageHandlers)
            {
                if (!PanelInfo.ContainsKey(panel))
                {
                    PanelInfo.Add(panel, message);
                }
                else
                {
                    PanelInfo[panel] = message;
                }
            }

            PanelMessageReceivedDel[] handlers;
            lock (PanelMessageHandlers)
            {
                handlers = PanelMessageHandlers.ToArray();
            }

            // Send a tray icon update message to each registered client
            foreach (PanelMessageReceivedDel handler in handlers)
            {
                try
                {
                    handler(panel, message);
                }
                catch (Exception)
                {
                    // An exception will occur when trying to communicate with a client listener that no longer exists
                    // (e.g., was not disconnected from the listener list by Stop() for whatever reason) - in this case, 
                    // remove it.                                        
                    PanelMessageReceived -= handler;
                }
            }
        }
        #endregion

        #endregion
    }
}
