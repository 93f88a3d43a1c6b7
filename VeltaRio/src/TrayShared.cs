using System;
using System.Runtime.Remoting.Lifetime;

namespace VeltaRio.TrayShared
{
    public delegate void TraceMessageReceivedDel(string message);

    public delegate void LicenseMessageReceivedDel(string message);

    public delegate void PanelMessageReceivedDel(string panel, string message);

    /// <summary>
    /// What the tray server offers its clients over .NET Remoting: trace lines, the licence
    /// state and the panels' connection states.
    /// </summary>
    public interface ITrayServerObject
    {
        event TraceMessageReceivedDel TraceMessageReceived;

        event LicenseMessageReceivedDel LicenseMessageReceived;

        event PanelMessageReceivedDel PanelMessageReceived;
    }

    /// <summary>
    /// Lives in the client and is handed to the server as the target of its events, so the
    /// server needs no type of the client; it passes each event on to the client's handlers.
    /// </summary>
    public class ClientEventsWrapper : MarshalByRefObject
    {
        public event TraceMessageReceivedDel TraceMessageReceived;

        public event LicenseMessageReceivedDel LicenseMessageReceived;

        public event PanelMessageReceivedDel PanelMessageReceived;

        public void TraceMessageReceivedHandler(string message)
        {
            TraceMessageReceived?.Invoke(message);
        }

        public void LicenseMessageReceivedHandler(string message)
        {
            LicenseMessageReceived?.Invoke(message);
        }

        public void PanelMessageReceivedHandler(string panel, string message)
        {
            PanelMessageReceived?.Invoke(panel, message);
        }
    }

    /// <summary>
    /// Keeps the client's wrapper alive for the server until it is deactivated.
    /// </summary>
    public class ClientEventsWrapperSponsor : MarshalByRefObject, ISponsor
    {
        private bool active = true;

        public TimeSpan Renewal(ILease lease)
        {
            return active ? lease.InitialLeaseTime : TimeSpan.Zero;
        }

        public void Deactivate()
        {
            active = false;
        }
    }
}
