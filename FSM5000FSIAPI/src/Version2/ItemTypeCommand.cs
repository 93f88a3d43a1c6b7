using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version2
{
    /// <summary>
    /// Current version of the Foundation Service Manager 5000 API is not implementing the full capabilities of the Foundation Master Panel and is intended for the Visual Display Server application development. Only the minimum portion of the common database is implemented.
    /// 
    /// A structure to store information about the supported commands for a Foundation item.
    /// </summary>
    [Serializable]
    public class ItemTypeCommand
    {
        #region private variables
        /// <summary>
        /// /// A id that may be defined for any item type. The command identifier range is defined in a separate C header file: MP_PUBLIC_TYPES.h. Master Panel supplied commands are in the 1-99 range.
        /// </summary>
        private byte id;
        /// <summary>
        /// A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD
        /// </summary>
        private String name;
        /// <summary>
        /// A user defined string that identifies the command name as it would appear on a user interface e.g. Toggle, Active, SFC Initial Step
        /// </summary>
        private String displayName;
        /// <summary>
        /// User defined description of the command usage and limitations. Used to describe floating point and integer command limitations
        /// </summary>
        private String description;
        /// <summary>
        /// A list of user defined parameters sent with the operator command.
        /// </summary>
        private List<ItemTypeCommandParameter> cmdparamlist;
        /// <summary>
        /// Whether this command requires a seed sequence number.
        /// </summary>
        private bool requiresSeedSequenceNumber;
        #endregion

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>A id that may be defined for any item type. The command identifier range is defined in a separate C header file: MP_PUBLIC_TYPES.h. Master Panel supplied commands are in the 1-99 range.</value>
        public byte Id
        {
            get
            {
                return id;
            }
        }
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD</value>
        public String Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>A user defined string that identifies the command name as it would appear on a user interface e.g. Toggle, Active, SFC Initial Step</value>
        public String DisplayName
        {
            get
            {
                return displayName;
            }
        }
        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>User defined description of the command usage and limitations. Used to describe floating point and integer command limitations</value>
        public String Description
        {
            get
            {
                return description;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance requires seed sequence number.
        /// </summary>
        public bool RequiresSeedSequenceNumber
        {
            get
            {
               return requiresSeedSequenceNumber;
            }
        }
        /// <summary>
        /// Gets the item type command parameters.
        /// </summary>
        /// <value>Array of ItemTypeCommandParameters.</value>
        public ItemTypeCommandParameter[] ItemTypeCommandParameters
        {
            get
            {
                // The copy protects the internal list. Changing the returned array does not change
                // the command.
                ItemTypeCommandParameter[] itcParams = new ItemTypeCommandParameter[cmdparamlist.Count];
                cmdparamlist.CopyTo(itcParams);                    
                return itcParams;
                
            }
        }
                     
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="displayname">The displayname, display name.</param>
        /// <param name="description">The description.</param>
        /// <param name="bSSNReq">Whether this command requires a seed sequence number.</param>
        public ItemTypeCommand(byte id, String name, String displayname, String description, bool bSSNReq)
        {
            this.id = id;
            this.name = name;
            this.displayName = displayname;
            this.description = description;
            this.requiresSeedSequenceNumber = bSSNReq;
            // The list always exists, so the getter returns an empty array, never null, when no
            // parameters were added.
            this.cmdparamlist = new List<ItemTypeCommandParameter>();
        }

        /// <summary>
        /// Configures the item type command parameters.
        /// </summary>
        /// <param name="cmdparameter">The command parameter to add.</param>
        public void AddCommandParameter(ItemTypeCommandParameter cmdparameter)
        {
            // Duplicates and null entries are accepted, and the order of adding is kept.
            cmdparamlist.Add(cmdparameter);
        }       
    }
} //end namespace
