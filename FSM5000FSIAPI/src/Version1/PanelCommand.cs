/*
 * Serializable command aimed at a panel item: the target SIID and command name come from the
 * constructor, and named parameters are appended afterwards in call order.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version1
{
	[Serializable]
	public class PanelCommand
	{
		private SIID siid;
		private string name;
		public SIID SIID
		{
			get { return siid; }
		}
		public string Name
		{
			get { return name; }
		}
		public PanelCommandParameter[] PanelCommandParameters
		{
			get 
			{ 
				PanelCommandParameter[] tmp = new PanelCommandParameter[cmdparameters.Count];
				cmdparameters.CopyTo(tmp);
				return tmp;
			}
		}

		/// <summary>
		/// Initialized at declaration, so the constructor starts with an empty list;
		/// PanelCommandParameters copies it into a fresh array on each read.
		/// </summary>
		private List<PanelCommandParameter> cmdparameters = new List<PanelCommandParameter>();
		
		public PanelCommand(SIID siid, string name)
		{
			this.siid = siid;
			this.name = name;
		}

		public void AddParameter(PanelCommandParameter parameter)
		{
			cmdparameters.Add(parameter);
		}
		public void AddParameter(string name, object value)
		{
			cmdparameters.Add(new PanelCommandParameter(name, value));
		}
	}
}
