/*
 * Tracks a node licence as a timed state: Start creates a stopped timer and sets NotUsed, and each
 * Renew sets Good, reports it and rearms the timer. The callback then moves Good to
 * GoodTimeExpired after one hour and, twelve hours later, GoodTimeExpired to NotUsed, stopping the
 * timer; every state change is passed on as a LicenceMessage for this node. Renew must follow
 * Start, as it uses the timer Start creates.
 */
using System;
using System.Threading;

using FSM5000FSIAPI.Version4;
using FSM5000FSI.Config;
using FSM5000FSI.Interfaces;

namespace FSM5000FSI.Backend
{
    internal class Licence
    {
        private const FunctionType lictype = FunctionType.FT_FSM5000FSINODELICENCE;
        private const int timDueTime = 3600000;    // after one hour the licence should expire
        /// <summary>
        /// Twelve hours in milliseconds (43,200,000), the gap between later ticks.
        /// </summary>
        private const int timPeriod = 12 * 3600000;
        private Timer timLicence;
	    private SILogicalState timLicenceState;

        private PassMessageFunction passMessage;

        internal static Item Item { get { return new Item(new SIID(NodeConfig.NetGroup, NodeConfig.NetNode, SIType.Licence, 0, 0), FunctionType.FT_FSM5000FSINODELICENCE, "Licence"); } }

        internal SILogicalState State { get { return timLicenceState; } }

        internal Licence(PassMessageFunction passMessageFunction)
	    {
            passMessage = passMessageFunction;
	    }

	    internal void Start()
	    {
            timLicence      = new Timer(new TimerCallback(timLicence_Callback), this, Timeout.Infinite, Timeout.Infinite);
	        timLicenceState = SILogicalState.SILS_NotUsed;
	    }

	    internal void Renew()
	    {
            // Calling Renew again, even in GoodTimeExpired, restarts the one-hour countdown.
            timLicence.Change(timDueTime, timPeriod);
	        timLicenceState = SILogicalState.SILS_Good;
            passMessage(new LicenceMessage(NodeConfig.NetGroup, NodeConfig.NetNode, NodeConfig.PNA, timLicenceState));
	    }

        /// <summary>
        /// Runs on a thread-pool thread; the Licence arrives as the timer state object.
        /// </summary>
        static void timLicence_Callback(Object sender)
        {
            ((Licence)sender).timLicence_tick();
        }

        internal void timLicence_tick()
        {
            if (timLicenceState == SILogicalState.SILS_Good)
            {
                timLicenceState = SILogicalState.SILS_GoodTimeExpired;
                passMessage(new LicenceMessage(NodeConfig.NetGroup, NodeConfig.NetNode, NodeConfig.PNA, timLicenceState));
                return;
            }

            if (timLicenceState == SILogicalState.SILS_GoodTimeExpired)
            {
                timLicenceState = SILogicalState.SILS_NotUsed;
                passMessage(new LicenceMessage(NodeConfig.NetGroup, NodeConfig.NetNode, NodeConfig.PNA, timLicenceState));
                timLicence.Change(Timeout.Infinite, Timeout.Infinite);
                return;
            }

            return;
        }
    }
}
