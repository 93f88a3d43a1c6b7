/*
 * Keeps one row per panel name in a binding list. A dictionary maps each name to its row object.
 * SetPanelStatus either changes an existing row in place or appends a new one. For example,
 * ("A","ok") followed by ("A","down") leaves one row for A showing "down".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace VeltaRio.Tray.Model
{
	public class PanelStatus
	{
		private string panel = "";
		private string status = "";

		#region Properties
		public string Panel
		{
			get
			{
				return panel;
			}
			set 
			{ 
				panel = value;
			}
		}

		public string Status
		{
			get
			{
				return status;
			}
			set 
			{ 
				status = value;
			}
		}
		#endregion

		public PanelStatus(string p, string s)
		{
			this.panel = p;
			this.status = s;
		}
	}

	public class BindingPanelStatus : BindingList<PanelStatus>
	{
		private Dictionary<string, PanelStatus> currentStatus = new Dictionary<string, PanelStatus>();

		public BindingPanelStatus()
		{
		}

		public void SetPanelStatus(string panel, string status)
		{
			int index;

			// A null panel name makes the dictionary throw. Names are matched case-sensitively, so
			// "A" and "a" get separate rows.
			if (currentStatus.ContainsKey(panel))	// Update existing Panel
			{
				currentStatus[panel].Status = status;
				index = this.IndexOf(currentStatus[panel]);
				// PanelStatus has no change notification, so ResetItem is what makes bound grids
				// redraw the updated row.
				this.ResetItem(index);
			}
			else
			{
				PanelStatus ps = new PanelStatus(panel, status);
				currentStatus.Add(panel, ps);
				this.Add(ps);
			}
		}
	}

}
