using global::System;
using MPNETAPI;

namespace MPNetCIL
{
	public partial class MPNetLibSettingsProxy : IMPNetLibSettings
	{
		/// <summary>
		/// The stand-in network's settings that this proxy forwards to.
		/// </summary>
		private MPNetLibSettingsIFC m_pInterface;

		public MPNetLibSettingsProxy(MPNetLibSettingsIFC pInterface)
		{
			m_pInterface = pInterface;
		}

		public void SetDefaultSettings()
		{
			m_pInterface.SetDefaultSettings();
		}
	}
}
