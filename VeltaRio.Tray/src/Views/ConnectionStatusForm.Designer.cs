#region Using Directives

using System.ComponentModel;
using System.Windows.Forms;

#endregion

using VeltaRio.Tray.Properties;

namespace VeltaRio.Tray.Views
{
	public partial class ConnectionStatusForm : Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Dispose everything
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionStatusForm));
			this.dataGridViewPanelStatus = new System.Windows.Forms.DataGridView();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPanelStatus)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewPanelStatus
			// 
			this.dataGridViewPanelStatus.BackgroundColor = System.Drawing.SystemColors.Control;
			this.dataGridViewPanelStatus.AllowUserToAddRows = false;
			this.dataGridViewPanelStatus.AllowUserToDeleteRows = false;
			this.dataGridViewPanelStatus.AllowUserToResizeColumns = false;
			this.dataGridViewPanelStatus.AllowUserToResizeRows = false;
			this.dataGridViewPanelStatus.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleVertical;
			this.dataGridViewPanelStatus.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewPanelStatus.Location = new System.Drawing.Point(12, 22);
			this.dataGridViewPanelStatus.Name = "dataGridViewPanelStatus";
			this.dataGridViewPanelStatus.RowTemplate.ReadOnly = true;
			this.dataGridViewPanelStatus.Size = new System.Drawing.Size(475, 150);
			this.dataGridViewPanelStatus.TabIndex = 0;
			// 
			// ConnectionStatusForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(495, 186);
			this.Controls.Add(this.dataGridViewPanelStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectionStatusForm";
			this.Text = "ConnectionStatus";
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewPanelStatus)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private DataGridView dataGridViewPanelStatus;

	}
}
