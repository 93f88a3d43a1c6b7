/*
 * Serializable description of an item function type. The description, command string and symbol
 * are fixed by the constructor, while the command array is attached later through
 * SetItemTypeCommands.
 */
using System;

namespace FSM5000FSIAPI.Version1
{
	[Serializable]
	public class ItemType
	{
		private FunctionType functiontype;
		private string description;
		private string commands;
		private string vdssymbol;
		/// <summary>
		/// Null until SetItemTypeCommands runs; the getter returns this same array, so element
		/// changes made by a caller show in this instance.
		/// </summary>
		private ItemTypeCommand[] itemtypeCommands;
		public FunctionType FunctionalType
		{
			get { return functiontype; }
		}
		public string Description
		{
			get { return description; }
		}
		public ItemTypeCommand[] ItemTypeCommands
		{
			get { return itemtypeCommands; }
		}
		public string VDSSymbol
		{
			get { return vdssymbol; }
		}
		public string  Commands
		{
			get { return commands; }
		}

		public ItemType(FunctionType functionaltype, string description, string commands, string vdssymbol)
		{
			this.functiontype = functionaltype;
			this.description = description;
			this.commands = commands;
			this.vdssymbol = vdssymbol;
		}
		public void SetItemTypeCommands(ItemTypeCommand[] itemtypeCommands)
		{
			this.itemtypeCommands = itemtypeCommands;
		}
	}
}
