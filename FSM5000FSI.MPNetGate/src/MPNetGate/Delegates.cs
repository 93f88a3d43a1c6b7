/*
 * Declares the callback signature for handing on a connectionless message.
 */
using System;
using MPNetCIL;

namespace FSM5000FSI.MPNetGate
{
    public delegate Boolean ReceiveConnectionlessMessageFunction(ConnectionlessMessage iMessage);
}
