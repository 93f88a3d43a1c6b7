/*
 * Shows the license text by binding the text box's Text to the License property of the model's
 * list, after registering itself with the model as its binding control.
 */
#region Using Directives
using VeltaRio.Tray.Model;
using VeltaRio.Tray.Properties;
using System.Windows.Forms;
#endregion

namespace VeltaRio.Tray.Views
{
	public partial class LicenseStatusForm : Form
	{
		public LicenseStatusForm(ModelLicenseStatus model)
		{
			InitializeComponent();

			model.BindingControl = this;

			this.textBoxMessage.DataBindings.Add("Text", model.BindingList, "License");
			this.Text = Resource.LicenseWatchWindowTitel;
		}
	}
}
