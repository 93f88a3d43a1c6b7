using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace FSM5000FSIAPI.Version1
{
	/// <summary>
	/// Contains all the configuration settings for FSI
	/// </summary>
	public class FSIConfig : MarshalByRefObject
	{
		private byte netGroupNumber;
		private byte netNodeNumber;

		private byte pna;

		private byte[] localIPAddress;

		private string repositoryLocation;

		private SourceLevels appTraceLevel;
		private SourceLevels netstackTraceLevel;

		public byte MPNetGroup
		{
			get { return netGroupNumber; }
			set { netGroupNumber = value; }
		}
		public byte MPNetNode
		{
			get { return netNodeNumber; }
			set { netNodeNumber = value; }
		}

		public byte PNA
		{
			get { return pna; }
			set { pna = value; }
		}

		public byte[] LocalIPAddress
		{
			get { return localIPAddress; }
			// Only 4-byte values are stored; others are ignored silently, and null throws.
			set { if (value.Length == 4) localIPAddress = value; }
		}
		public string RepositoryLocation
		{
			get { return repositoryLocation; }
			set { repositoryLocation = value; }
		}

		/// <summary>
		/// Gets or set the Trace Level of the FSI Library.
		/// </summary>
		public SourceLevels TraceLevel
		{
			get { return appTraceLevel; }
			set { appTraceLevel = value; }
		}
		/// <summary>
		/// Gets or set the Trace Level of the FSI Net Stack.
		/// </summary>
		public SourceLevels NetstackTraceLevel
		{
			get { return netstackTraceLevel; }
			set { netstackTraceLevel = value; }
		}
	}
}
