/*
 * Serializable name/value pair attached to a Version2 panel command; ValueType returns the full
 * runtime type name, for example System.String, and requires a non-null value.
 */
using System;

namespace FSM5000FSIAPI.Version2
{
	[Serializable]
	public class PanelCommandParameter
	{
		private string name;
		private object value;

		public string Name
		{
			get { return name; }
		}
		public object Value
		{
			get { return value; }
		}
		public string ValueType
		{
			get { return value.GetType().ToString(); }
		}

		public PanelCommandParameter(string name, object value)
		{
			this.name = name;
			this.value = value;
		}
	}
}
