/*
 * Declares one handler per device-message action, each taking a DeviceMessage and returning an
 * IntResult; every member has the same shape as HandleMessageFunction, so an implementation's
 * methods can be passed around as that delegate.
 */
using FSM5000FSI.Interfaces;
using System.Timers;

namespace FSM5000FSI.Backend
{
    /// <summary>
    /// Internal, so only code in this assembly can implement or call these handlers.
    /// </summary>
    internal interface Activity
    {
        IntResult SendSoftwareVersionInfo(DeviceMessage devmsg);
        IntResult ProcessLicence(DeviceMessage devmsg);
        IntResult RemovePanel(DeviceMessage devmsg);
        IntResult RequestAssignment(DeviceMessage devmsg);
        IntResult RequestConfigChecksum(DeviceMessage devmsg);
        IntResult RequestItemTypes(DeviceMessage devmsg);
        IntResult ProcessItemTypes(DeviceMessage devmsg);
        IntResult ProcessItems(DeviceMessage devmsg);
        IntResult SavePanelConfigAndBeginSynchronization(DeviceMessage devmsg); 
        IntResult BeginSynchronization(DeviceMessage devmsg);
        IntResult EndSynchronization(DeviceMessage devmsg);
        IntResult SetState(DeviceMessage devmsg);
        IntResult SendCommand(DeviceMessage devmsg);
        IntResult SetCommunicationState(DeviceMessage devmsg);
        IntResult TraceUnexpectedEvent(DeviceMessage devmsg);
    }
}
