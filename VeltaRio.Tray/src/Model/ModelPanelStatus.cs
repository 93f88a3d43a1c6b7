namespace VeltaRio.Tray.Model {
    using System;
    using System.Windows.Forms;


    
    /// <summary>
    /// maintains and updates the panel status model.
    /// PostMessage updates the model.
    /// PostMessage is called either directly or indirectly by the PanelMessageReceivedHandler.
    /// PostMessage is called indirectly when using BeginInvoke whose delegate can only take one argument.
    /// </summary>
    public class ModelPanelStatus {
        #region members

        private Control control;
        private BindingPanelStatus source;

        #endregion

        public Control BindingControl {
            get { return control; }
            set { control = value; }
        }

        public BindingPanelStatus BindingList {
            get { return source; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ModelPanelStatus() {
            source = new BindingPanelStatus();
        }
        
        public void PanelMessageReceivedHandler(String panel, String message) {
            try {
                // Must do the new string through the control's thread
                if (BindingControl != null) {
                    if (BindingControl.IsHandleCreated && !BindingControl.IsDisposed) {
                        TrayShared.PanelMessageReceivedDel d = new TrayShared.PanelMessageReceivedDel(this.PostMessage);
                        // The delegate takes two arguments, panel and message, and they are passed
                        // in that order.
                        BindingControl.BeginInvoke(d, panel, message);
                    }
                    else {
                        // Shutting down - can't do it, but still call it directly to remove all the devices.
                        this.PostMessage(panel, message);
                    }
                }
                else {
                    // Start up - no form yet, just do it directly.
                    this.PostMessage(panel, message);
                }
            }
            catch (Exception) {
                // A marshalling failure falls back to updating on the calling thread so the panel
                // state is never dropped.
                this.PostMessage(panel, message);
            }
        }

        /// <summary>
        /// Starts this model and its view.
        /// </summary>
        public void Started() {
            if (control != null && !control.IsDisposed) {
                control.Show();
            }
        }

        /// <summary>
        /// Stops this model and its view.
        /// </summary>
        public void Stopped() {
            lock (source) {
                // The panel updates this loop posts through the control are only queued, so the
                // list is not changed while it is being enumerated.
                foreach (PanelStatus panel in source) {
                    this.PanelMessageReceivedHandler(panel.Panel, "disconnected");
                }
            }

            if (control != null) {
                control.Hide();
            }
        }

        private void PostMessage(String panel, String message) {
            lock (source) {
                // Matching is exact and case-sensitive; other messages are ignored and an unknown
                // panel is passed on to SetPanelStatus.
                if (message.Equals("connected")) {
                    source.SetPanelStatus(panel, Resource.ConnectionWatchConnected);
                }
                else if (message.Equals("disconnected")) {
                    source.SetPanelStatus(panel, Resource.ConnectionWatchDisconnected);
                }
            }
        }
    }
}
