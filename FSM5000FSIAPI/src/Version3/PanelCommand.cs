using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version3
{
    /// <summary>
    /// A structure to store information about an analog command. An analog command is intended to be sent to foundation items that are analog in nature such as mimic analog indicators or data indicators of sorts. For Foundation items that can be ramped (for which RAMPABLE flag is set to true in the ItemTypeCommands definition list) it is possible to ramp content of PanelCommand structure.
    /// </summary>
    [Serializable]
    public class PanelCommand
    {
        #region private variables
        /// <summary>
        /// A System Identifier.  It is used as a unique indentifier for every Foundation Item in a given network managed by a FSM 5000 Master Panel. It is comprised of the Net Group Number, Net Node Number, Function Type and SI Number. The three first items together are called an absolute SIID. They represent the path to the item on the Foundation network.
        /// </summary>
        private SIID siid;
        /// <summary>
        /// A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD. In this example, the FSI application sends "SetESD" as operator command name to the Control point associated with the ESD pushbutton of a switchgear located at Net Group 1 Net Node 1.
        /// </summary>
        private String name;
        /// <summary>
        /// A description of an Operator Type. Some of the operator types used within the coal-fired power plant domain are FSI_GENERIC [0], ControlEnable [1], GROUP_CONTROL [3].
        /// </summary>
        private OperatorType operatorType;
        /// <summary>
        /// Seed and Sequence number providing a unique message identification scheme.
        /// </summary>
        private SeedSequenceNumber seedSequenceNumber;

        /// <summary>
        /// Understanding that a PanelCommand instance may or may not have Params. 
        /// 
        /// Since the need to send Params may very rather greatly, create a list for ease of use.
        /// </summary>
        private List<PanelCommandParameter> cmdparameters = new List<PanelCommandParameter>();
        #endregion

        /// <summary>
        /// Gets a System Identifier.  It is used as a unique indentifier for every Foundation Item in a given network managed by a FSM 5000 Master Panel. It is comprised of the Net Group Number, Net Node Number, Function Type and SI Number. The three first items together are called an absolute SIID. They represent the path to the item on the Foundation network.
        /// </summary>
        /// <value>The absolute SIID.</value>
        public SIID SIID
        {
            get
            {
                return siid;
            }
           
        }
        /// <summary>
        /// Gets a user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD. In this example, the FSI application sends "SetESD" as operator command name to the Control point associated with the ESD pushbutton of a switchgear located at Net Group 1 Net Node 1.
        /// </summary>
        /// <value>The name.</value>
        public String Name
        {
            get
            {
                return name;
            }
        }
        /// <summary>
        /// Gets a description of an Operator Type. Some of the operator types used within the coal-fired power plant domain are FSI_GENERIC [0], ControlEnable [1], GROUP_CONTROL [3].
        /// </summary>
        /// <value>Type of the operator.</value>
        public OperatorType OperatorType
        {
            get
            {
                return operatorType;
            }
        }
        /// <summary>
        /// Gets a seed and sequence number providing a unique message identification scheme.
        /// </summary>
        /// <value>The seed and sequence number.</value>
        public SeedSequenceNumber SeedSequenceNumber
        {
            get
            {
                return seedSequenceNumber;
            }
        }

        /// <summary>
        /// gets the associated command parameters.
        /// 
        /// PanelCommandParameter is a generic type to send Params in an array.
        /// </summary>
        /// <value>The associated command parameters array.</value>
        public PanelCommandParameter[] PanelCommandParameters
        {
            get
            {
                // Returns a copy on every call, so a caller cannot change the parameter list
                // through it.
                PanelCommandParameter[] pcParams = new PanelCommandParameter[cmdparameters.Count];
                cmdparameters.CopyTo(pcParams);
                return pcParams;
            }
        }

        /// <summary>
        /// Constructor for PanelCommand taking operator command without parameters as arguments
        /// </summary>
        /// <param name="siid">A System Identifier.</param>
        /// <param name="name">A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD.</param>
        public PanelCommand(SIID siid, String name)
        {
            this.siid = siid;
            this.name = name;
            this.operatorType = OperatorType.FSI_GENERIC;
            // Without a number supplied, the command carries the zero seed and sequence, which
            // IsValid reports as false.
            this.seedSequenceNumber = new SeedSequenceNumber();
        }

        /// <summary>
        /// Constructor for PanelCommand taking operator command without parameters as arguments + Operator type
        /// </summary>
        /// <param name="siid">A System Identifier.</param>
        /// <param name="name">A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD.</param>
        /// <param name="operatorT">A description of an Operator Type. Some of the operator types used within the coal-fired power plant domain are FSI_GENERIC [0], ControlEnable [1], GROUP_CONTROL [3].</param>
        public PanelCommand(SIID siid, String name, OperatorType operatorT)
        {
            this.siid = siid;
            this.name = name;
            this.operatorType = operatorT;
            this.seedSequenceNumber = new SeedSequenceNumber();
        }

        /// <summary>
        /// Constructor for PanelCommand taking operator command without parameters as arguments
        /// </summary>
        /// <param name="siid">A System Identifier.</param>
        /// <param name="name">A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD.</param>
        /// <param name="ssn">Seed and Sequence number providing a unique message identification scheme.</param>
        public PanelCommand(SIID siid, String name, SeedSequenceNumber ssn)
        {
            this.siid = siid;
            this.name = name;
            this.operatorType = OperatorType.FSI_GENERIC;
            // The number is stored as given and may be null.
            this.seedSequenceNumber = ssn;

        }

        /// <summary>
        /// Constructor for PanelCommand taking operator command without parameters as arguments
        /// </summary>
        /// <param name="siid">A System Identifier.</param>
        /// <param name="name">A user defined string that identifies the command e.g. Inc, Dec, SetAUTO, SetESD, ResetESD.</param>
        /// <param name="operatorT">A description of an Operator Type. Some of the operator types used within the coal-fired power plant domain are FSI_GENERIC [0], ControlEnable [1], GROUP_CONTROL [3].</param>
        /// <param name="ssn">Seed and Sequence number providing a unique message identification scheme.</param>
        public PanelCommand(SIID siid, String name, OperatorType operatorT, SeedSequenceNumber ssn)
        {
            this.siid = siid;
            this.name = name;
            this.operatorType = operatorT;
            this.seedSequenceNumber = ssn;

        }
                
        /// <summary>
        /// Appends a parameter to the list
        /// </summary>
        /// <param name="parameter"></param>
        public void AddParameter(PanelCommandParameter parameter)
        {
            // Parameters are kept in the order they are added, and duplicates are allowed.
            cmdparameters.Add(parameter);
        }
        /// <summary>
        /// Appends a parameter to the list
        /// </summary>
        /// <param name="name">name of the parameter</param>
        /// <param name="value">Value passed into the parameter. Can be an System.Integer, System.Float, System.String or System.Boolean object</param>
        public void AddParameter(string name, object value)
        {
            cmdparameters.Add(new PanelCommandParameter(name, value));
        }

    }
}
