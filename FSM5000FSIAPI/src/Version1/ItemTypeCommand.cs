/*
 * Serializable command definitions for an item type. ItemTypeCommand holds an id, names and a
 * description, and collects its parameters one at a time through AddCommandParameter.
 * ItemTypeCommandParameter holds a parameter's names, value type and bounds, all as strings passed
 * to its constructor.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version1
{
	[Serializable]
	public class ItemTypeCommand
	{
		private byte id;
		private string name;
		private string displayName;
		private string description;
		/// <summary>
		/// Created empty in the constructor, so AddCommandParameter and the getter work without a
		/// null check; insertion order is kept and duplicates are allowed.
		/// </summary>
		private List<ItemTypeCommandParameter> cmdparamlist;
		public byte Id
		{
			get { return id; }
		}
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
		public ItemTypeCommandParameter[] ItemTypeCommandParameters
		{
			get
			{
				// Builds a new array on every read, so resizing or replacing its entries leaves
				// the command's list unchanged; the parameter objects themselves are shared.
				ItemTypeCommandParameter[] tmp = new ItemTypeCommandParameter[cmdparamlist.Count];
				cmdparamlist.CopyTo(tmp);
				return tmp;
			}
		}

		public ItemTypeCommand(byte id, string name, string displayname, string description)
		{
			this.id = id;
			this.name = name;
			this.displayName = displayname;
			this.description = description;
			this.cmdparamlist = new List<ItemTypeCommandParameter>();
		}
		public void AddCommandParameter(ItemTypeCommandParameter cmdparameter)
		{
			this.cmdparamlist.Add(cmdparameter);
		}
	}

	[Serializable]
	public class ItemTypeCommandParameter
	{
		private string name;
		private string displayName;
		private string description;
		private string valueType;
		/// <summary>
		/// Bounds are kept as text and are never parsed or compared here.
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
