using System;
using MPNETAPI;

namespace MPNetCIL
{
	public partial class NetCommunicationProxy : INetCommunication
	{
		/// <summary>
		/// The stand-in network's communication object that this proxy forwards to.
		/// </summary>
		private NetCommunicationIFC m_pInterface;

		public NetCommunicationProxy(NetCommunicationIFC pInterface)
		{
			m_pInterface = pInterface;
		}

		/// <summary>
		/// Returns a boxed SendResult: MPNET_SR_SUCCESS when the message is accepted, and its final
		/// result reaches the callback later; MPNET_SR_NO_ROUTE, with no callback, when it is not.
		/// </summary>
		public Enum SendConnectionless(ConnectionlessMessage message, IConnectionlessSendCallback callback)
		{
			ConnectionlessMessageC sent = new ConnectionlessMessageC { Destination = message.Destination, Source = message.Source, Port = message.Port, TransmissionType = (byte)message.TransmissionTypeValue, Priority = (byte)message.PriorityValue, DataType = (byte)message.DataTypeValue, Data = message.Data };
			bool accepted = m_pInterface.SendConnectionless(sent, delivered => callback.OnEndSend(delivered ? SendResult.MPNET_SR_SUCCESS : SendResult.MPNET_SR_FAILED));
			return accepted ? SendResult.MPNET_SR_SUCCESS : SendResult.MPNET_SR_NO_ROUTE;
		}

		/// <summary>
		/// One listener per port; false when the port has one already.
		/// </summary>
		public bool RegisterReceiveListener(byte iPort, IReceiveListener ipListener)
		{
			return m_pInterface.RegisterReceiveListener(iPort, received => ipListener.OnReceive(new ConnectionlessMessage(received)));
		}

		public void UnregisterReceiveListener(byte iPort, IReceiveListener ipListener)
		{
			m_pInterface.UnregisterReceiveListener(iPort);
		}
	}
}
