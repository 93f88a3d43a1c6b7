/*
 * Serializable command sent to one item, addressed by its SIID and named by a string. It also
 * carries an operator type, a seed-sequence number and an ordered list of name/value parameters.
 * Four constructors cover the combinations of the two optional values. When omitted, the operator
 * type defaults to FSI_GENERIC and the seed-sequence number to SeedSequenceNumber.NullValue().
 * Parameters are appended after construction.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version4
{
  [Serializable]
  public class PanelCommand
  {
     private SIID siid;
     private String name;
     private OperatorType operatorType;
     private SeedSequenceNumber seedSequenceNumber;

     public SIID SIID { get { return siid; } }
     public String Name { get { return name; } }
     public OperatorType OperatorType { get { return operatorType; } }
     public SeedSequenceNumber SeedSequenceNumber { get { return seedSequenceNumber; } }

     public PanelCommandParameter[] PanelCommandParameters
     {
        // Builds a fresh array copy on each read, so the internal list can grow only through
        // AddParameter.
        get { PanelCommandParameter[] arr = new PanelCommandParameter[cmdparameters.Count]; cmdparameters.CopyTo(arr); return arr; }
     }

     /// <summary>
     /// Initialized at declaration, so every constructor starts with an empty list without setting
     /// it itself.
     /// </summary>
     private List<PanelCommandParameter> cmdparameters = new List<PanelCommandParameter>();

     public PanelCommand(SIID siid, String name)
     {
        this.siid = siid;
        this.name = name;
        this.operatorType      = OperatorType.FSI_GENERIC;
        // Callers without a seed-sequence number get the null value object rather than a null
        // reference.
        this.seedSequenceNumber = SeedSequenceNumber.NullValue();
     }

    public PanelCommand(SIID siid, String name, OperatorType operatorT)
     {
        this.siid = siid;
        this.name = name;
        this.operatorType      = operatorT;
        this.seedSequenceNumber = SeedSequenceNumber.NullValue();
     }

    public PanelCommand(SIID siid, String name, SeedSequenceNumber ssn)
     {
        this.siid = siid;
        this.name = name;
        this.operatorType      = OperatorType.FSI_GENERIC;
        this.seedSequenceNumber = ssn;
     }

  public PanelCommand(SIID siid, String name, OperatorType operatorT, SeedSequenceNumber ssn)
     {
        this.siid = siid;
        this.name = name;
        this.operatorType      = operatorT;
        this.seedSequenceNumber = ssn;
     }

     public void AddParameter(PanelCommandParameter parameter)
     {
        this.cmdparameters.Add(parameter);
     }
     /// <summary>
     /// Wraps the pair in a new PanelCommandParameter; the effect is the same as the other
     /// overload.
     /// </summary>
     public void AddParameter(String name, object value)
     {
        this.cmdparameters.Add(new PanelCommandParameter(name, value));
     }
  }
}
