/*
 * Shows the panel status model in a grid. The form registers itself as the model's binding
 * control, then uses the model's list as the grid's data source.
 */
#region Using Directives
using VeltaRio.Tray.Model;
using VeltaRio.Tray.Properties;
using System.Windows.Forms;
#endregion

namespace VeltaRio.Tray.Views
{
	public partial class ConnectionStatusForm : Form
	{
		public ConnectionStatusForm(ModelPanelStatus model)
		{
			InitializeComponent();

			model.BindingControl = this;

			this.dataGridViewPanelStatus.DataSource = model.BindingList;
			this.Text = Resource.ConnectionWatchWindowTitle;
		}
	}
}
