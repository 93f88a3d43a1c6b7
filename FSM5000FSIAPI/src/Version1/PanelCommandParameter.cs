/*
 * Serializable name/value pair for a panel command; ValueType gives the value's runtime type name,
 * such as System.Int32 for a boxed int, and needs a non-null value.
 */
using System;

namespace FSM5000FSIAPI.Version1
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
