/*
 * Serializable description of one functional type: a description, a command string, a symbol
 * string and an array of command definitions. The constructor sets the four values once and they
 * are exposed read-only. The command array is attached afterwards through SetItemTypeCommands and
 * is null until then.
 */
using System;

namespace FSM5000FSIAPI.Version4
{
    [Serializable]
    public class ItemType
    {
        private FunctionType functiontype;
        private String description;
        private String commands;
        private String vdssymbol;

        private ItemTypeCommand[] itemtypeCommands;

        //
        // constructor
		  //
        public ItemType(FunctionType functionaltype, String description, String commands, String vdssymbol)
        {
            functiontype = functionaltype;
            this.description = description;
            this.commands = commands;
            this.vdssymbol = vdssymbol;
        }

        public void SetItemTypeCommands(ItemTypeCommand[] itemtypeCommands)
        {
            // Keeps the caller's array reference, so later changes to that array show through
            // ItemTypeCommands.
            this.itemtypeCommands = itemtypeCommands;
        }
        /*---------------------------------------------------------------------------*/
        // properties
        public FunctionType FunctionalType { get { return functiontype; } }
        public String Description { get { return description; } }
        /// <summary>
        /// Returns the stored array itself, not a copy.
        /// </summary>
        public ItemTypeCommand[] ItemTypeCommands { get { return itemtypeCommands; } }
        public String VDSSymbol { get { return vdssymbol; } }
        public String Commands { get { return commands; } }
    } // end of class ItemType
}
