/*
 * Serializable command for a panel item. Besides the target SIID, name and parameter list, it
 * carries the operator type issuing it and a seed sequence number. The four constructors cover
 * each combination of those two optional values. Parameters are appended in call order and read
 * back as a fresh array on every access.
 */
using System;
using System.Collections.Generic;

namespace FSM5000FSIAPI.Version2
{
	[Serializable]
	public class PanelCommand
	{
		private SIID siid;
		private string name;
		private OperatorType operatorType;
		private SeedSequenceNumber seedSequenceNumber;

		public SIID SIID
		{
			get { return siid; }
		}
		public string Name
		{
			get { return name; }
		}
		public OperatorType OperatorType
		{
			get { return operatorType; }
		}
		public SeedSequenceNumber SeedSequenceNumber
		{
			get { return seedSequenceNumber; }
		}
		public PanelCommandParameter[] PanelCommandParameters
		{
			get 
			{ 
				PanelCommandParameter[] tmp = new PanelCommandParameter[cmdparameters.Count];
				cmdparameters.CopyTo(tmp);
				return tmp;
			}
		}

		private List<PanelCommandParameter> cmdparameters = new List<PanelCommandParameter>();
		
		public PanelCommand(SIID siid, string name)
		{
			this.siid = siid;
			this.name = name;
			this.operatorType = OperatorType.FSI_GENERIC;
			// The default SSN has sequence 0 and seed 0, which IsValid reports as false. Since ==
			// between two invalid SSNs returns false, a command left with this default SSN never
			// compares equal by SSN, not even to itself through Equals.
			this.seedSequenceNumber = new SeedSequenceNumber();
		}
		
		public PanelCommand(SIID siid, string name, OperatorType operatorT)
		{
			this.siid = siid;
			this.name = name;
			this.operatorType = operatorT;
			this.seedSequenceNumber = new SeedSequenceNumber();
		}
		
		public PanelCommand(SIID siid, string name, SeedSequenceNumber ssn)
		{
			this.siid = siid;
			this.name = name;
			this.operatorType = OperatorType.FSI_GENERIC;
			this.seedSequenceNumber = ssn;
		}
		
		public PanelCommand(SIID siid, string name, OperatorType operatorT, SeedSequenceNumber ssn)
		{
			this.siid = siid;
			this.name = name;
			this.operatorType = operatorT;
			this.seedSequenceNumber = ssn;
		}

		public void AddParameter(PanelCommandParameter parameter)
		{
			cmdparameters.Add(parameter);
		}
		public void AddParameter(string name, object value)
		{
			cmdparameters.Add(new PanelCommandParameter(name, value));
		}
	}
}
