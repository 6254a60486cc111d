/*
 * A user control that collects a license code through a code-entry control and, optionally, a
 * folder path, then reports whether the wizard may move on. Loading, editing the path box and
 * entering a code each call validationCheck. That call recomputes AllowContinue and raises
 * ValidationChanged with null event args. Hosts should read AllowContinue and SerialNumber after
 * that event. The offline-registration button only forwards its click through
 * RegisterOfflineClicked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using Desaware.MachineLicense35;

namespace jaltaRen.WinForms.Wizards.Common{
	public partial class ConfigurationLicensing : UserControl{

		private bool m_allowContinue;
		private bool mValidCode;
		private string m_serialNumber;
		/// <summary>
		/// File name that LicenseFilesFound looks for inside the chosen folder.
		/// </summary>
		private readonly string c_CCMV5DLSC = "CCMv5.dlsc";

		public event EventHandler ValidationChanged;
		public event EventHandler RegisterOfflineClicked;

		public ConfigurationLicensing() {
			InitializeComponent();
		}

		public string SelectedPath {
			get {
				return txtPathToFiles.Text;
			}

			set {
				txtPathToFiles.Text = value;
			}
		}

		public string SerialNumber {
			get {
				return m_serialNumber;
			}
		}

		public bool AllowContinue {
			get {
				return m_allowContinue;
			}
		}

		[Browsable(false)]
		public bool ShowPathSelectionUIComponents{
			get {
				return btnBrowse.Visible;
			}

			set
			{
				// Hiding these controls also removes the non-empty path requirement in
				// validationCheck.
				txtPathToFiles.Visible = btnBrowse.Visible = lblPathToFiles.Visible = value;
			}
		}

		[DefaultValue(false)]
		public bool ShowRegisterOffline{
			get { return btnRegisterOffine.Visible; }
			set { btnRegisterOffine.Visible = value; }
		}

		[DefaultValue(false)]
		public bool ShowRegisterOfflineMessage{
			get { return lblOfflineMessage.Visible; }
			set { lblOfflineMessage.Visible = value; }
		}

		private void loadFolderBrowser(string description){
			folderBrowserDialog1.ShowNewFolderButton = true;
			folderBrowserDialog1.Description = description;
		    // If reading the install directory throws, the dialog opens with an empty starting
		    // path.
		    var selectedPath = string.Empty;
            try
		    {
                selectedPath = jaltaRen.BAL.Settings.Server.InstallDir;
		    } catch (Exception) { }
			folderBrowserDialog1.SelectedPath = selectedPath;
			if (folderBrowserDialog1.ShowDialog() == DialogResult.OK){
				txtPathToFiles.Text = folderBrowserDialog1.SelectedPath;
			}
		}

		private void btnBrowse_Click(object sender, EventArgs e){
			loadFolderBrowser("Please browse to the folder which contains your license files");
		}

		protected virtual void OnValidationChanged(object sender, EventArgs e){
			if (ValidationChanged != null){
				ValidationChanged(sender, e);
			}
		}

		/// <summary>
		/// For example, "C:\Lic" becomes "C:\Lic\" and the check is for "C:\Lic\CCMv5.dlsc"; a null
		/// path throws.
		/// </summary>
		public bool LicenseFilesFound(string pathToLicenseFiles){
			if (!pathToLicenseFiles.EndsWith("\\")){
				pathToLicenseFiles += "\\";
			}
			if(!System.IO.File.Exists(pathToLicenseFiles + c_CCMV5DLSC)){
				return false;
			}
			return true;
		}

		private void txtPathToFiles_TextChanged(object sender, EventArgs e){
			validationCheck();
		}

		private void codeEntryControl_LicenseCodeEntered(object Sender, CodeEntryEventArgs e){
			mValidCode = e.IsValid;
			// The serial number is stored even when the entered code is invalid.
			m_serialNumber = codeEntryControl.InstallCode;
			validationCheck();
		}

		private void validationCheck(){
			// A valid code with the path UI hidden gives true. With the path UI shown and an empty
			// box it gives false.
			m_allowContinue = mValidCode && (ShowPathSelectionUIComponents? txtPathToFiles.Text != string.Empty : true);
			OnValidationChanged(this, null);
		}

		private void btnRegisterOffine_Click(object sender, EventArgs e){
			if (RegisterOfflineClicked != null){
				RegisterOfflineClicked(sender, e);
			}
		}

		private void ConfigurationLicensingLoad(object sender, EventArgs e){
			validationCheck();
		}
	}
}
