/*
 * Window that shows the model's trace messages in a list box bound through a BindingSource, with
 * optional follow-the-newest scrolling. On load it hands itself to the model as Control, switches
 * auto-scroll on and binds Messages; on close it undoes all three. Clicking the list toggles
 * auto-scroll.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace TraceWindow
{
    using Model;

    public partial class TraceForm : Form
    {
        #region private variables
        private ITraceModel model = null;
        private bool traceAutoScroll = false;
        #endregion

        #region constructor
        public TraceForm(ITraceModel traceModel)
        {
            this.InitializeComponent();
            this.Text = "FPA5000OPCServer Trace";
            string formText = this.Text;
            formText += " ";
            formText += System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            this.Text = formText;
            this.model = traceModel;
        }
        #endregion

        #region private methods

        private bool TraceAutoScroll
        {
            get { return this.traceAutoScroll; }
            set
            {
                // The guard keeps the handler subscribed at most once; removal with a new delegate
                // works because delegates for the same method and target compare equal.
                if (this.traceAutoScroll != value)
                {
                    this.traceAutoScroll = value;
                    if (value == true)
                    {
                        this.traceMessagesBindingSource.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.TraceMessagesBindingSource_ListChanged);
                    }
                    else
                    {
                        this.traceMessagesBindingSource.ListChanged -= new System.ComponentModel.ListChangedEventHandler(this.TraceMessagesBindingSource_ListChanged);
                    }
                }
            }
        }

        private void TraceMessagesBindingSource_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Reset counts too, because assigning a new DataSource raises it, so the view also
            // jumps to the last message then.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded || e.ListChangedType == System.ComponentModel.ListChangedType.Reset)
            {
                traceMessagesBindingSource.MoveLast();
            }
        }

        #endregion

        #region private event handler

        private void TraceForm_Load(object sender, EventArgs e)
        {
            this.model.Control = this;
            // Auto-scroll is turned on before binding so the Reset raised by the next line already
            // moves to the newest message.
            this.TraceAutoScroll = true;
            this.traceMessagesBindingSource.DataSource = this.model.Messages;
        }

        private void TraceForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.model.Control = null;
            this.TraceAutoScroll = false;
            this.traceMessagesBindingSource.DataSource = null;
        }

        private void lBTrace_Click(object sender, EventArgs e)
        {
            this.TraceAutoScroll = !this.TraceAutoScroll;
        }

        #endregion
    }
}
