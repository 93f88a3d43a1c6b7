/*
 * Puts the network library's interfaces over one NetCommunicationIFC node: settings and
 * configuration are edited through proxies and handed to the node by Initialize, and the node's
 * state changes become NSV reports for every registered listener. Line supervision answers with
 * undefined states only. Fill in the configuration first, since starting without a local address
 * does nothing and logs nothing.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using MPNETAPI;

namespace MPNetCIL
{
	/// <summary>
	/// The network library control over the stand-in network. It serves node supervision itself,
	/// and line supervision, which the stand-in does not have: no line reports, lines undefined.
	/// </summary>
	internal class MPNetLibControl : IMPNetLibControl, INodeSupervision, ILineSupervision
	{
		/// <summary>
		/// Start keeps this object: NodeTimeout and SendTimeout are read on each use, but
		/// HeartbeatInterval fixes the timer period, so a change to it needs Reinitialize.
		/// </summary>
		private readonly MPNetLibSettingsIFC settings = new MPNetLibSettingsIFC();

		private readonly MPNetLibConfigurationIFC configuration = new MPNetLibConfigurationIFC();

		private readonly NetCommunicationIFC communication = new NetCommunicationIFC();

		private readonly List<INSVNotificationListener> nsvListeners = new List<INSVNotificationListener>();

		private readonly Dictionary<string, LogLevel> logLevels = new Dictionary<string, LogLevel>();

		private ILogOutput logOutput;

		internal MPNetLibControl()
		{
			NetCommunication = new NetCommunicationProxy(communication);
			SystemSettings = new MPNetLibSettingsProxy(settings);
			Configuration = new MPNetLibConfigurationProxy(configuration);
			// Raised from the receive thread or the timer while the node holds its own lock, so
			// OnNodeStateChanged runs there.
			communication.NodeStateChanged += OnNodeStateChanged;
		}

		public INetCommunication NetCommunication { get; }

		public IMPNetLibSettings SystemSettings { get; }

		public IMPNetLibConfiguration Configuration { get; }

		public INodeSupervision NodeSupervision
		{
			get
			{
				return this;
			}
		}

		public ILineSupervision LineSupervision
		{
			get
			{
				return this;
			}
		}

		public ILogOutput LogOutput
		{
			set
			{
				logOutput = value;
			}
		}

		public byte PNA
		{
			get
			{
				// Read live; the running node keeps the PNA that Start copied until Reinitialize.
				return configuration.PNA;
			}
		}

		/// <summary>
		/// Starts the network with the configuration; a local address that cannot be bound is
		/// logged and leaves the network stopped.
		/// </summary>
		public void Initialize()
		{
			try
			{
				communication.Start(configuration, settings);
			}
			catch (SocketException e)
			{
				Log("MPNET", LogLevel.LOGLEVEL_ERROR, "Cannot open " + configuration.LocalAddress + ": " + e.Message);
			}
		}

		public void Reinitialize()
		{
			// Stop frees the bound port so Initialize can bind it again; waiting sends fail, and
			// nodes are forgotten without Missed reports.
			communication.Stop();
			Initialize();
		}

		public void StopNetworkServices()
		{
			communication.Stop();
		}

		public void Destroy()
		{
			communication.Stop();
		}

		/// <summary>
		/// Only errors are logged; a component set below LOGLEVEL_ERROR gets none.
		/// </summary>
		public void SetLogLevel(string ipComponent, LogLevel iLogLevel)
		{
			logLevels[ipComponent] = iLogLevel;
		}

		private void Log(string component, LogLevel level, string message)
		{
			LogLevel limit;
			// Passes at or below the component's limit: with limit LOGLEVEL_ERROR an error passes,
			// being equal. Without a LogOutput it is dropped.
			if (logOutput != null && (!logLevels.TryGetValue(component, out limit) || level <= limit))
			{
				logOutput.Log(component, level, message);
			}
		}

		/// <summary>
		/// The listener first learns the states of the nodes heard so far.
		/// </summary>
		public void AddNotificationListener(INSVNotificationListener ipListener)
		{
			lock (nsvListeners)
			{
				nsvListeners.Add(ipListener);
			}
			// The listener is added before the snapshot, so a change in between still arrives
			// live; with no node heard there is no catch-up call.
			List<NSVChangedStateReport> reports = new List<NSVChangedStateReport>();
			foreach (KeyValuePair<byte, NodeState> node in communication.GetNodeStates())
			{
				reports.Add(new NSVChangedStateReport(node.Key, NSVNodeState.NSV_STATE_UNDEFINED, Convert(node.Value)));
			}
			if (reports.Count > 0)
			{
				ipListener.NotifyChangedState(reports.ToArray());
			}
		}

		public void RemoveNotificationListener(INSVNotificationListener ipListener)
		{
			lock (nsvListeners)
			{
				nsvListeners.Remove(ipListener);
			}
		}

		public NSVNodeState GetNodeState(byte iPNA)
		{
			NodeState state;
			// An unknown PNA leaves state at its default, NodeState.Undefined, which converts to
			// NSV_STATE_UNDEFINED.
			communication.GetNodeStates().TryGetValue(iPNA, out state);
			return Convert(state);
		}

		private void OnNodeStateChanged(byte pna, NodeState stateOld, NodeState stateNew)
		{
			NSVChangedStateReport[] reports = { new NSVChangedStateReport(pna, Convert(stateOld), Convert(stateNew)) };
			INSVNotificationListener[] listeners;
			lock (nsvListeners)
			{
				// Copied under the list's lock so listeners can be added or removed while reports
				// go out.
				listeners = nsvListeners.ToArray();
			}
			foreach (INSVNotificationListener listener in listeners)
			{
				listener.NotifyChangedState(reports);
			}
		}

		private static NSVNodeState Convert(NodeState state)
		{
			return state == NodeState.Detected ? NSVNodeState.NSV_STATE_DETECTED : state == NodeState.Missed ? NSVNodeState.NSV_STATE_MISSED : NSVNodeState.NSV_STATE_UNDEFINED;
		}

		void ILineSupervision.AddNotificationListener(ILSVNotificationListener iListener)
		{
		}

		void ILineSupervision.RemoveNotificationListener(ILSVNotificationListener ipListener)
		{
		}

		public LSVState GetLineState(byte iInterfaceId)
		{
			return LSVState.LSV_STATE_UNDEFINED;
		}
	}
}
