using System;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// A class to store information about item types that makes up the complete Foundation common database.
    /// </summary>
    [Serializable]
    public class ItemType
    {
        #region private variables
        /// <summary>
        /// Foundation equipment/position type.
        /// </summary>
        private FunctionType functiontype;
        /// <summary>
        /// Text description of the Foundation item type.
        /// </summary>
        private String description;
        /// <summary>
        /// For a CONTROL the available commands.
        /// </summary>
        private String commands;
        /// <summary>
        /// VDS Symbol used to identify the equipment/position type in which is instantiated the associated item.
        /// </summary>
        private String vdssymbol;
        /// <summary>
        /// An array of ItemTypeCommand structure to store information about the supported commands for a Foundation item.
        /// </summary>
        private ItemTypeCommand[] itemtypeCommands;
        #endregion

        /// <summary>
        /// Gets the foundation equipment/position type.
        /// </summary>
        /// <value>The type of the functional.</value>
        public FunctionType FunctionalType
        {
            get
            {
                return functiontype;
            }
        }

        /// <summary>
        /// Gets the the text description of the Foundation item type.
        /// </summary>
        /// <value>The description.</value>
        public String Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// Gets the array of ItemTypeCommand structure to store information about the supported commands for a Foundation item.
        /// </summary>
        /// <value>The item type commands.</value>
        public ItemTypeCommand[] ItemTypeCommands
        {
            get
            {
                // This is null until SetItemTypeCommands is called. The internal array is
                // returned, so callers share it.
                return itemtypeCommands;
            }
        }

        /// <summary>
        /// Gets the VDS symbol used to identify the equipment/position type in which is instantiated the associated item.
        /// </summary>
        /// <value>The VDS symbol.</value>
        public String VDSSymbol
        {
            get
            {
                return vdssymbol;
            }
        }

        /// <summary>
        /// Gets the list of all commands supported by the Foundation item. This could be a combination of any of the commands found in the itemTypeCommandDefinitions list of the Master Panel. Note that the current version of this API is not implementing the itemTypeCommandDefinitions list. Refer to Version 3 of the API.
        /// </summary>
        /// <value>The available commands.</value>
        public String Commands
        {
            get
            {
                return commands;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionaltype">Foundation equipment/position type</param>
        /// <param name="description">The text description of the Foundation item type</param>
        /// <param name="commands">A list of all commands supported by the Foundation item.</param>
        /// <param name="vdssymbol">The VDS symbol.</param>
        public ItemType(FunctionType functionaltype, String description, String commands, String vdssymbol)
        {
            this.functiontype = functionaltype;
            this.description = description;
            this.commands = commands;
            this.vdssymbol = vdssymbol;
        }

        /// <summary>
        /// Configures the ItemTypeCommands. Note that this function is only for the library internal use.
        /// </summary>
        /// <param name="itemtypeCommands">Array of ItemTypeCommands.</param>
        public void SetItemTypeCommands(ItemTypeCommand[] itemtypeCommands)
        {
            // The array is stored without copying, and any later change to it by the caller shows
            // here.
            this.itemtypeCommands = itemtypeCommands;
        }
    }
}
