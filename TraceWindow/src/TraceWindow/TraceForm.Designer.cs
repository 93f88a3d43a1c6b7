namespace TraceWindow
{
    partial class TraceForm
    {
        #region private member variables

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lBTrace;
        private System.Windows.Forms.BindingSource traceMessagesBindingSource;

        #endregion

        #region Methods

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceForm));
            this.lBTrace = new System.Windows.Forms.ListBox();
            this.traceMessagesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.traceMessagesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // lBTrace
            // 
            this.lBTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lBTrace.DataSource = this.traceMessagesBindingSource;
            this.lBTrace.FormattingEnabled = true;
            this.lBTrace.Location = new System.Drawing.Point(0, 3);
            this.lBTrace.Name = "lBTrace";
            this.lBTrace.Size = new System.Drawing.Size(1061, 719);
            this.lBTrace.TabIndex = 0;
            this.lBTrace.Click += new System.EventHandler(this.lBTrace_Click);
            // 
            // TraceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1061, 717);
            this.Controls.Add(this.lBTrace);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TraceForm";
            this.Text = "Trace Form";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TraceForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TraceForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.traceMessagesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
