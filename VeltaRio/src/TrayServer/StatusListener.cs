/*
 * Receives item states from the FSI controller through IStateListener and turns those of licence
 * and panel item number 0 into text for TraceServer. Licence states become one of three texts.
 * Panel states become "connected" or "disconnected", keyed by a panel id built from the net group
 * and node numbers.
 */
namespace VeltaRio.TrayServer
{
    using FSM5000FSIAPI.Version4;
    using System;

    internal class StatusListener : IStateListener
    {
        #region Fields

        private readonly TraceServer traceServer;
        bool bFirstCall = true;

        #endregion

        #region Constructors

        public StatusListener(TraceServer traceServer)
        {
            this.traceServer = traceServer;
        }

        #endregion

        #region Methods

        #region IStateListener Members

        public void SetItemState(ItemState devItemState)
        {
            if (bFirstCall)
            {
                bFirstCall = false;
            }

            // Only item number 0 of the Licence and Panel types is forwarded; all other states are
            // ignored.
            if (ItemIsLicence(devItemState.SIID))
            {
                var message = CreateLicenseMessage(devItemState);

                // TraceServer stores this text as the current licence info and replays it to each
                // client that subscribes later.
                traceServer.LicenseMessage(message);
            }
            else if (ItemIsPanel(devItemState.SIID))
            {
                var panel = CreatePanelID(devItemState);
                var message = CreatePanelMessage(devItemState);

                // TraceServer keeps the latest text per panel id, so late subscribers still
                // receive each panel's last state.
                traceServer.PanelMessage(panel, message);
            }
        }

        /// <summary>
        /// Time updates from the network are ignored.
        /// </summary>
        public void SetMPNetTime(DateTime mpNetTime)
        {
        }

        private bool ItemIsLicence(SIID siid)
        {
            // Licence items with any number other than 0 fall through both checks and are dropped.
            return siid.SIType == SIType.Licence && siid.SINumber == 0;
        }

        private bool ItemIsPanel(SIID siid)
        {
            return siid.SIType == SIType.Panel && siid.SINumber == 0;
        }

        private string CreateLicenseMessage(ItemState devItemState)
        {
            string message;

            // Every logical state other than countdown or expired, including states not listed
            // here, reports "Licence OK".
            switch (devItemState.LogicalState)
            {
                case SILogicalState.LicenseCountdown:
                    message = string.Format("Licence countdown started");
                    break;
                case SILogicalState.LicenseExpired:
                    message = string.Format("Licence expired");
                    break;
                default:
                    message = string.Format("Licence OK");
                    break;
            }

            return message;
        }

        private string CreatePanelID(ItemState devItemState)
        {
            // Example: NetGroupNbr 2 and NetNodeNbr 5 give "Panel 2-5", which is the key
            // TraceServer stores per panel.
            return string.Format("Panel {0}-{1}", devItemState.SIID.NetGroupNbr, devItemState.SIID.NetNodeNbr);
        }

        private string CreatePanelMessage(ItemState devItemState)
        {
            // Any logical state other than Connected, not only an explicit disconnect, reports
            // "disconnected".
            string message = "disconnected";

            if (SILogicalState.Connected == devItemState.LogicalState)
            {
                message = "connected";
            }

            return message;
        }

        #endregion

        #endregion
    }
}
