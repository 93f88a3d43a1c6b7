/*
 * Version1 controller contract. A caller starts the controller with an FSIConfig and registers
 * listeners. Panel-config listeners receive item types, items and removals by SIID, and state
 * listeners receive item states and network time. Panel commands go in through ReceiveCommand, and
 * most calls report a Result code.
 */
using System;
using System.Diagnostics;
using System.IO; 

namespace FSM5000FSIAPI.Version1
{
	[APIInfo("1", "FSM5000FSIAPI.Version1.IFSM5000FSIController", 1, Description = "Pre-MCP API version")]
	public interface IFSM5000FSIController : IFSM5000FSIAPI
	{
		Result Startup(FSIConfig cfgFSI);
		Result Shutdown();
		Result AddListener(IPanelConfigListener devConfigListener);
		Result RemoveListener(IPanelConfigListener devConfigListener);
		/// <summary>
		/// AddListener and RemoveListener are overloaded on the listener interface, so passing an
		/// object whose class implements both interfaces needs a cast to choose one.
		/// </summary>
		Result AddListener(IStateListener devStateListener);
		Result RemoveListener(IStateListener devStateListener);
		void ReceiveCommand(PanelCommand command);

		void AddTraceTextWriter(TextWriter textWriter);
		void RemoveTraceTextWriter(TextWriter textWriter);
		void SetTraceLevel(SourceLevels traceLevel);
		string GetVersion();
	}

	public interface IPanelConfigListener
	{
		void SetItemType(ItemType devItemType);
		void SetItem(Item devItem);
		void RemoveItem(SIID address);
	}

	public interface IStateListener
	{
		void SetItemState(ItemState devItemState);
		void SetMPNetTime(DateTime mpNetTime);
	}

	[Serializable]
	public enum Result : byte
	{
		SUCCESS,
		FAILED,
		INCOMPLETE,
		MISSING
	}

}
