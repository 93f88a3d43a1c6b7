/*
 * Declares two callback signatures: one receives a PanelCommand, the other an XML command string.
 */
using VeltaRio.Trace;
using FSM5000FSIAPI.Version4;

namespace VeltaRio.BISOPC
{
	public delegate void ReceiveCommandFunction(PanelCommand command);
    internal delegate void ReceiveXMLCommand(string xmlCommand);
}
