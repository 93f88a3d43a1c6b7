/*
 * Serializable description of one parameter of an item-type command in the Version2 namespace. The
 * name, display name, description, value type and min/max bounds are set once by the constructor
 * and are only read afterwards.
 */
using System;

namespace FSM5000FSIAPI.Version2
{
	[Serializable]
	public class ItemTypeCommandParameter
	{
		private string name;
		private string displayName;
		private string description;
		private string valueType;
		/// <summary>
		/// The bounds stay as strings; no parsing or range check happens here.
		/// </summary>
		private string minValue;
		private string maxValue;

		public string Name
		{
			get { return name; }
		}
		public string DisplayName
		{
			get { return displayName; }
		}
		public string Description
		{
			get { return description; }
		}
		public string ValueType
		{
			get { return valueType; }
		}
		public string MinValue
		{
			get { return minValue; }
		}
		public string MaxValue
		{
			get { return maxValue; }
		}

		public ItemTypeCommandParameter(string name, string displayname, string description, string valuetype, string minvalue, string maxvalue)
		{
			this.name = name;
			this.displayName = displayname;
			this.description = description;
			this.valueType = valuetype;
			this.minValue = minvalue;
			this.maxValue = maxvalue;
		}
	}
}
