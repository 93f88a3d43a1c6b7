/*
 * Exposes the TraceServer singleton's trace, licence and panel events to remoting clients, and
 * keeps this object alive for as long as the process runs. Each subscription here goes to
 * TraceServer's static handler lists, so that class handles duplicate checks, replay of stored
 * state and removal of failing handlers.
 */
namespace VeltaRio.TrayServer
{
    using global::VeltaRio.TrayShared;
    using System;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Lifetime;

    /// <summary>
    /// Remoting facade for the tray client; each event subscription goes to the shared TraceServer
    /// handler lists.
    /// </summary>
    internal class TrayServerObject : MarshalByRefObject, ITrayServerObject
    {
        #region Methods

        public override object InitializeLifetimeService()
        {
            ILease lease = (ILease)base.InitializeLifetimeService();

            // Lease properties can be changed only while the lease is still in its Initial state.
            if (lease.CurrentState == LeaseState.Initial)
            {
                // Set lease to infinite
                lease.InitialLeaseTime = TimeSpan.Zero;
            }

            return lease;
        } 

        #endregion

        #region Events

        public event TraceMessageReceivedDel TraceMessageReceived
        {
            // Adding the same delegate twice still leaves just one registration, because
            // TraceServer ignores duplicates.
            add { TraceServer.Instance.TraceMessageReceived += value; }
            remove { TraceServer.Instance.TraceMessageReceived -= value; }
        }

        public event LicenseMessageReceivedDel LicenseMessageReceived
        {
            // A new subscriber is called at once with the last stored licence status.
            add { TraceServer.Instance.LicenseMessageReceived += value; }
            remove { TraceServer.Instance.LicenseMessageReceived -= value; }
        }
        public event PanelMessageReceivedDel PanelMessageReceived
        {
            add { TraceServer.Instance.PanelMessageReceived += value; }
            remove { TraceServer.Instance.PanelMessageReceived -= value; }
        }
        #endregion
    }
}
