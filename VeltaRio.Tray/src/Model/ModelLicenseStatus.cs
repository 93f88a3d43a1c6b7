namespace VeltaRio.Tray.Model {
    using System;
    using System.Windows.Forms;


    /// <summary>
    /// maintains and updates the licensing status model.
    /// PostMessage updates the model.
    /// PostMessage is called either directly or indirectly by the LicenseMessageReceivedHandler.
    /// PostMessage is called indirectly when using BeginInvoke whose delegate can only take one argument.
    /// </summary>
    public class ModelLicenseStatus {
        #region members

        private Control control;
        private BindingLicenseStatus source;

        #endregion

        public Control BindingControl {
            get { return control; }
            set { control = value; }
        }

        public BindingLicenseStatus BindingList {
            get { return source; }
        }

        /// <summary>
        /// constructor
        /// </summary>
        public ModelLicenseStatus() {
            source = new BindingLicenseStatus();
        }

        public void LicenseMessageReceivedHandler(String message) {
            // An empty message is treated like an expired licence, so the view shows the expired
            // state rather than keeping a stale one.
            if (message.Length == 0) {
                message = "Licence expired";
            }
            
            try {
                // Must do the new string through the control's thread
                if (BindingControl != null) {
                    if (BindingControl.IsHandleCreated && !BindingControl.IsDisposed) {
                        TrayShared.LicenseMessageReceivedDel d = new TrayShared.LicenseMessageReceivedDel(this.PostMessage);
                        // BeginInvoke queues the update on the control's thread and returns at
                        // once, so the status changes later, not before this call returns.
                        BindingControl.BeginInvoke(d, message);
                    }
                    else {
                        // Shutting down - can't do it, but still call it directly to remove all the devices.
                        this.PostMessage(message);
                    }
                }
                else {
                    // Start up - no form yet, just do it directly.
                    this.PostMessage(message);
                }
            }
            catch(Exception) {
                // Any failure to marshal, such as the handle being destroyed between the check and
                // BeginInvoke, still applies the update on the calling thread.
                this.PostMessage(message);
            }
        }

        /// <summary>
        /// Starts this model and its view.
        /// </summary>
        public void Started() {
            if(control != null && !control.IsDisposed) {
                control.Show();
            }
        }

        /// <summary>
        /// Stops this model and its view.
        /// </summary>
        public void Stopped() {
            // Holding the lock here does not block a queued PostMessage on the UI thread; it only
            // takes the same lock once that delegate runs.
            lock (source) {
                this.LicenseMessageReceivedHandler("Licence expired");
            }

            if (control != null) {
                control.Hide();
            }
        }

        /// <summary>
        /// Only the three exact strings change the status; any other text leaves it as it is.
        /// </summary>
        private void PostMessage(String message) {
            lock (source) {
                // Equals is ordinal and case-sensitive, so the spelling must match the sender's
                // text exactly.
                if (message.Equals("Licence expired")) {
                    source.SetLicenseStatus(Resource.LicenseWatchTamper);
                }
                else if (message.Equals("Licence OK")) {
                    source.SetLicenseStatus(Resource.LicenseWatchAvailable);
                }
                else if (message.Equals("Licence countdown started")) {
                    source.SetLicenseStatus(Resource.LicenseWatchCountdown);
                }
            }
        }
    }
}
