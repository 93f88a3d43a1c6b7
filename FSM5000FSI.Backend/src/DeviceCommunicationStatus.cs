/*
 * Holds one device's communication data as assembly-visible fields with no logic, so any code in
 * the assembly may read or change them and nothing here keeps them consistent.
 */
using System.Collections.Generic;
using FSM5000FSI.Backend;
using FSM5000FSI.Trace;
using FSM5000FSI.Interfaces;
using System.Threading;
using APPCIL;

namespace FSM5000FSI.Backend
{
    class DeviceCommunicationStatus
    {
        internal byte NetGroup;
        internal byte NetNode;
        internal byte PNA;
        internal PCState CurrentState;
        internal byte NoConfigTelegram;
        internal FSM5000FSI.Interfaces.DeviceMessage DeviceMessage;
        internal FSM5000FSI.Interfaces.TransferResult TxResult;
        internal uint Timeout;
        internal Dictionary<string, bool> ItemStateControl;
    } 
}
