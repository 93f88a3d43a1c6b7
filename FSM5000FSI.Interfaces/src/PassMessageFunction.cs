/*
 * Callback types for handing on a device message or the network time.
 */
using System;

namespace FSM5000FSI.Interfaces
{
    public delegate void PassMessageFunction(DeviceMessage devmsg);

    public delegate void PassMPNetTimeFunction(DateTime nettim);
}
