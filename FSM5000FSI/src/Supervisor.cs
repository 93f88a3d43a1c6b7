using System;
using System.Threading;
using FSM5000FSI.MPNetGate;
using FSM5000FSI.Backend;
using FSM5000FSI.Interfaces;


namespace FSM5000FSI
{
    /// <summary>
    /// Uses a one-shot timer that is re-armed after each tick, so ticks never overlap. TimerTick
    /// counts ticks per second, the unit of the handler's timeouts.
    /// </summary>
    internal class Supervisor
    {
        private static int timPeriod = 1000 / FSM5000FSI.Interfaces.SupervisorTimer.TimerTick;
        private Timer timSupervisor;
        private MPNetController mpnc;
        private DeviceMessageHandler dmh;

        internal MPNetController MPNetController
        {
            set { mpnc = value; }
        }

        internal DeviceMessageHandler DeviceMessageHandler
        {
            set { dmh = value; }
        }

        internal Supervisor()
        {
            // The timer is created disarmed, with an infinite due time, and only runs after Start.
            timSupervisor = new Timer(new TimerCallback(timSupervisor_Callback), this, Timeout.Infinite, Timeout.Infinite);
        }

        internal void Start()
        {
            timSupervisor.Change(timPeriod, Timeout.Infinite);
        }

        private static void timSupervisor_Callback(Object sender)
        {
            ((Supervisor)sender).timSupervisor_tick();
        }

        private void timSupervisor_tick()
        {
            mpnc.timer_tick();
            dmh.timer_tick();
            // Re-arming after the work means each interval is measured from the end of the
            // previous tick. A Stop during the work has disposed the timer, which stays so.
            try
            {
                timSupervisor.Change(timPeriod, Timeout.Infinite);
            }
            catch (ObjectDisposedException)
            {
            }
        }

        internal void Stop()
        {
            // Disarms the timer, then waits up to 60 s for a callback that is already running to
            // finish.
            timSupervisor.Change(Timeout.Infinite, Timeout.Infinite);
            using (var waitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.ManualReset))
            {
                timSupervisor.Dispose(waitHandle);
                waitHandle.WaitOne(60000);
            }
        }
    }
}
