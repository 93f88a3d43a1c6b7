/*
 * Keeps one license message in a binding list so that a bound control can show it. The constructor
 * adds a single entry with a default resource text. SetLicenseStatus then changes that same object
 * in place and tells the list it changed.
 */
using System;
using System.ComponentModel;
using VeltaRio.Tray.Properties;

namespace VeltaRio.Tray.Model
{
	public class LicenseStatus
	{
		private string license;

		#region Properties
		public string License
		{
			get
			{
				return license;
			}
			set
			{
				license = value;
			}
		}
		#endregion

		public LicenseStatus(string s)
		{
			license = s;
		}
	}

	/// <summary>
	/// Binding class for the license state 
	/// </summary>
	public class BindingLicenseStatus : BindingList<LicenseStatus>
	{
		private LicenseStatus currentStatus;

		#region Konstruktor + SetzenInitWerte
		/// <summary>
		/// Constructor, initializes generic data 
		/// </summary>
		public BindingLicenseStatus()
		{
			currentStatus = new LicenseStatus(Resource.LicenseWatchTamper);
			this.Add(currentStatus);
		}
		#endregion

		public void SetLicenseStatus(string status)
		{
			currentStatus.License = status;
			// LicenseStatus raises no change notification. Re-setting the item and calling
			// ResetItem fires ListChanged so bound controls read License again. IndexOf uses
			// reference equality here, so it finds the entry the constructor added.
			int index = this.IndexOf(currentStatus);
			this.SetItem(index, currentStatus);
			this.ResetItem(index);
		}
	}
}
