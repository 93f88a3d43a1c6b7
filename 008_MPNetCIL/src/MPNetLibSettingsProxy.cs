using global::System;
using MPNETAPI;

namespace MPNetCIL
{
	public partial class MPNetLibSettingsProxy : IMPNetLibSettings
	{
		/// <summary>
		/// Holds the native pointer as given; it must stay valid while this proxy is used.
		/// </summary>
		private unsafe MPNetLibSettingsIFC* m_pInterface;

		public unsafe MPNetLibSettingsProxy(MPNetLibSettingsIFC* pInterface)
		{
			m_pInterface = pInterface;
		}
	}
}
