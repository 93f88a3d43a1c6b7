using VeltaRio.Trace;

using VeltaRio.OPCServer;

namespace VeltaRio.BISOPC
{
	/// <summary>
	/// Summary description for Panel.
	/// </summary>
	internal class Panel : DeviceItem
	{
 	

		static private string panelTitle = null;
		/// <summary>
		/// Falls back to the resource text when nothing was set. Setting null restores that
		/// fallback.
		/// </summary>
		static public string PanelTitle
		{
			get	
			{
				// default case
				if (panelTitle==null)
				{
					panelTitle = Resource.OPCServerFire_Panel;
				}
				return panelTitle; 
			}

			// switch Language if a SI object is initialized
			set { panelTitle = value; }
		}


		public Panel(byte groupNumber, byte nodeNumber)
			: base()
		{
            // Example: group 2, node 7 gives the title followed by " 2-7".
            Path = PanelTitle + " " +
					groupNumber.ToString()+"-"+nodeNumber.ToString()+ "";
		}

	}
}
