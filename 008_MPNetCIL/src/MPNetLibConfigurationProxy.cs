using global::System;
using MPNETAPI;

namespace MPNetCIL
{
	public partial class MPNetLibConfigurationProxy : IMPNetLibConfiguration
	{
		/// <summary>
		/// Holds the native pointer as given; it must stay valid while this proxy is used.
		/// </summary>
		private unsafe MPNetLibConfigurationIFC* m_pInterface;

		public unsafe MPNetLibConfigurationProxy(MPNetLibConfigurationIFC* pInterface)
		{
			m_pInterface = pInterface;
		}
	}
}
