using MPNETAPI;

namespace MPNetCIL
{
	public partial class NetCommunicationProxy : INetCommunication
	{
		/// <summary>
		/// Holds the native pointer as given; it must stay valid while this proxy is used.
		/// </summary>
		private unsafe NetCommunicationIFC* m_pInterface;

		public unsafe NetCommunicationProxy(NetCommunicationIFC* pInterface)
		{
			m_pInterface = pInterface;
		}
	}
}
