using System;
using System.Collections;
using System.Collections.Generic;

namespace APPCIL
{
	/// <summary>
	/// Net group number of a node, compared by value.
	/// </summary>
	[Serializable]
	public class NetGroupNbr
	{
		private byte value;

		public NetGroupNbr(byte value)
		{
			this.value = value;
		}

		public byte Value
		{
			get { return value; }
		}

		public override bool Equals(object obj)
		{
			NetGroupNbr other = obj as NetGroupNbr;
			return (object)other != null && other.value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public static bool operator ==(NetGroupNbr p1, NetGroupNbr p2)
		{
			return Equals(p1, p2);
		}

		public static bool operator !=(NetGroupNbr p1, NetGroupNbr p2)
		{
			return !Equals(p1, p2);
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}

	/// <summary>
	/// Net node number of a node, compared by value.
	/// </summary>
	[Serializable]
	public class NetNodeNbr
	{
		private byte value;

		public NetNodeNbr(byte value)
		{
			this.value = value;
		}

		public byte Value
		{
			get { return value; }
		}

		public override bool Equals(object obj)
		{
			NetNodeNbr other = obj as NetNodeNbr;
			return (object)other != null && other.value == value;
		}

		public override int GetHashCode()
		{
			return value;
		}

		public static bool operator ==(NetNodeNbr p1, NetNodeNbr p2)
		{
			return Equals(p1, p2);
		}

		public static bool operator !=(NetNodeNbr p1, NetNodeNbr p2)
		{
			return !Equals(p1, p2);
		}

		public override string ToString()
		{
			return value.ToString();
		}
	}

	/// <summary>
	/// Group and node of the node that sends a datagram.
	/// </summary>
	[Serializable]
	public class LogicalNodeAddress
	{
		private NetGroupNbr netGroupNbr;
		private NetNodeNbr netNodeNbr;

		public LogicalNodeAddress(byte netGroup, byte netNode)
		{
			netGroupNbr = new NetGroupNbr(netGroup);
			netNodeNbr = new NetNodeNbr(netNode);
		}

		public NetGroupNbr NetGroupNbr
		{
			get { return netGroupNbr; }
		}

		public NetNodeNbr NetNodeNbr
		{
			get { return netNodeNbr; }
		}
	}

	/// <summary>
	/// Header of every datagram: source and destination service port and the sender's logical
	/// node address.
	/// </summary>
	[Serializable]
	public class Datagram
	{
		private ushort source;
		private ushort destination;
		private LogicalNodeAddress logicalNodeAddress = new LogicalNodeAddress(0, 0);

		public ushort Source
		{
			get { return source; }
			set { source = value; }
		}

		public ushort Destination
		{
			get { return destination; }
			set { destination = value; }
		}

		public LogicalNodeAddress LogicalNodeAddress
		{
			get { return logicalNodeAddress; }
			set { logicalNodeAddress = value; }
		}

		public NetGroupNbr NetGroupNbr
		{
			get { return logicalNodeAddress.NetGroupNbr; }
		}

		public NetNodeNbr NetNodeNbr
		{
			get { return logicalNodeAddress.NetNodeNbr; }
		}
	}

	/// <summary>
	/// A datagram whose body DatagramSerializer writes.
	/// </summary>
	[Serializable]
	public class SerializableDatagram : Datagram
	{
	}

	/// <summary>
	/// A datagram that replicates counters, states or reports of a node.
	/// </summary>
	[Serializable]
	public class ReplicationDtg : Datagram
	{
	}

	/// <summary>
	/// Announces a changed network configuration; it carries no body.
	/// </summary>
	[Serializable]
	public class NetworkConfigIDDtg : SerializableDatagram
	{
	}

	/// <summary>
	/// Item states with the panel's own time stamp and handling.
	/// </summary>
	[Serializable]
	public class FSIItemStateDtg : SerializableDatagram
	{
		private FSIItemStateList fsiItemStateList = new FSIItemStateList();

		public FSIItemStateList FSIItemStateList
		{
			get { return fsiItemStateList; }
		}
	}

	/// <summary>
	/// An ordered list of datagram elements.
	/// </summary>
	[Serializable]
	public class DataList<T> : IEnumerable<T>
	{
		protected List<T> elements = new List<T>();

		public int Elements
		{
			get { return elements.Count; }
		}

		public IEnumerator<T> GetEnumerator()
		{
			return elements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return elements.GetEnumerator();
		}
	}

	[Serializable]
	public class FSIItemStateList : DataList<FSIItemState>
	{
		public void AddData(FSIItemState itemState)
		{
			elements.Add(itemState);
		}
	}

	[Serializable]
	public class OPCItemTypeList : DataList<OPCItemType>
	{
		public void AddData(OPCItemType itemType)
		{
			elements.Add(itemType);
		}
	}

	[Serializable]
	public class OPCItemList : DataList<OPCItem>
	{
		public void AddData(OPCItem item)
		{
			elements.Add(item);
		}
	}

	[Serializable]
	public class StateDataList : DataList<StateData>
	{
		public void AddState(StateData state)
		{
			elements.Add(state);
		}

		public int GetNumberOfElements()
		{
			return elements.Count;
		}
	}

	[Serializable]
	public class CounterDataList : DataList<CounterData>
	{
		public void AddCounter(CounterData counter)
		{
			elements.Add(counter);
		}
	}

	[Serializable]
	public class ReportDataList : DataList<ReportData>
	{
		public void AddData(ReportData report)
		{
			elements.Add(report);
		}
	}
}
