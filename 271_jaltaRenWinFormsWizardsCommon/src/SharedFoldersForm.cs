using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.Wizards.Common
{
    /// <summary>
    /// This class will be responsible for displaying a form (<see cref="SharedFoldersForm"/>) that will allow the users to select one or more folders to configure on their system.  These folders include data storage folder, logs storage folder, backup folder (where db backup files will be stored during database backup/re-install) and reporting directory (file based reports will be stored here)
    /// </summary>
    public partial class SharedFoldersForm : Form
    {
        /// <summary>
        /// This variable will be used to pass the string for the back-up media directory during the installation process.
        /// </summary>
        private readonly string mBackupsDir;

        /// <summary>
        /// This variable will be used to pass the string for the data directory during the installation process.
        /// </summary>
        private readonly string mDataDir;

        /// <summary>
        /// This variable will be used to pass the string for the logs directory during the installation process.
        /// </summary>
        private readonly string mLogsDir;

        /// <summary>
        /// This variable will be used to pass the string for the Reporting directory during the installation process.
        /// </summary>
        private readonly string mReportingDir;

        /// <summary>
        /// This variable will be used to pass the string for the MCC media directory during the installation process.
        /// </summary>
        private readonly string mMccMediaDir;

        /// <summary>
        /// This variable will be used to pass the string for the Media directory during the installation process.
        /// </summary>
        private readonly string mIvrMediaDir;

        /// <summary>
        /// This variable will be used to persist args during the FormClose event.
        /// </summary>
        private FormClosedEventArgs mClosingArgs;

        #region properties

        /// <summary>
        /// This returns the MCC text as typed. The UNC check and the folder creation happen only
        /// when the form closes with OK.
        /// </summary>
        public string MccMediaDir { get { return txtMCCMediaDir.Text; } }

        /// <summary>
        /// This property will be responsible for getting the path (as specified by the user) for the database's back-up folder.
        /// It will get the path from the <see cref="txtBackupDir"/>.
        /// </summary>
        public string BackupDir { get { return txtBackupDir.Text; } }

        /// <summary>
        /// This property will be responsible for getting the path (as specified by the user) for the Media (.wav files) files.
        /// It will get the path from the <see cref="txtIvrMediaDir"/>.
        /// </summary>
        public string IvrMediaDir { get { return txtIvrMediaDir.Text; } }

        /// <summary>
        /// This property will be responsible for getting the path (as specified by the user) for the shared data directory.
        /// It will get the path from the <see cref="txtDataDir"/>.
        /// </summary>
        public string DataDir { get { return txtDataDir.Text; } }

        /// <summary>
        /// This property will be responsible for getting the path (as specified by the user) for the shared Reporting directory.
        /// It will get the path from the <see cref="txtReportingDir"/>.
        /// </summary>
        public string ReportingDir { get { return txtReportingDir.Text; } }

        /// <summary>
        /// This property will be responsible for getting the path (as specified by the user) for the shared Logs directory.
        /// It will get the path from the <see cref="txtLogDir"/>.
        /// </summary>
        public string LogsDir { get { return txtLogDir.Text; } }

        /// <summary>
        /// Indicates if the common paths are used or not. This property will return true if the common paths are used, else it will return false.
        /// The Logs, Backup, Reporting, Media and Data folders must share the same parent folder; the MCC Data Storage folder may be one level deeper.
        /// If any ONE of the paths is different than the rest, the property will return false.
        /// If no path can be evaluated, the property returns true only when all of the paths are empty.
        /// </summary>
        public bool CommonPaths
        {
            // Every path must be evaluated before anything is compared. An empty path makes
            // DirectoryInfo throw, and a drive root has a null Parent, so its FullName throws.
            // Both cases land in the catch below rather than returning.
            get
            {
                try
                {
                    var log = new DirectoryInfo(txtLogDir.Text);
                    var backup = new DirectoryInfo(txtBackupDir.Text);
                    var report = new DirectoryInfo(txtReportingDir.Text);
                    var data = new DirectoryInfo(txtDataDir.Text);
                    var media = new DirectoryInfo(txtIvrMediaDir.Text);
                    var mediaMcc = new DirectoryInfo(txtMCCMediaDir.Text);
                    // The comparison is an exact string match on the parent folders. Example:
                    // C:\Prod\Logs, C:\Prod\Backup, C:\Prod\Reports, C:\Prod\Data and
                    // C:\Prod\Media all have the parent C:\Prod. The MCC folder may be
                    // C:\Prod\Mcc, or one level deeper as C:\Prod\Media\Mcc, whose Parent.Parent
                    // is C:\Prod.
                    return log.Parent.FullName == backup.Parent.FullName && log.Parent.FullName == report.Parent.FullName && log.Parent.FullName == media.Parent.FullName && (log.Parent.FullName == mediaMcc.Parent.FullName || (mediaMcc.Parent.Parent != null && log.Parent.FullName == mediaMcc.Parent.Parent.FullName)) && log.Parent.FullName == data.Parent.FullName;
                }
                catch { }
                // This is reached only when a path could not be evaluated. All six boxes empty
                // counts as common, so a blank form reports true. Any other failure reports false.
                if (string.IsNullOrEmpty(txtLogDir.Text) && string.IsNullOrEmpty(txtBackupDir.Text) && string.IsNullOrEmpty(txtReportingDir.Text) && string.IsNullOrEmpty(txtDataDir.Text) && string.IsNullOrEmpty(txtIvrMediaDir.Text)) return string.IsNullOrEmpty(txtMCCMediaDir.Text);
                return false;
            }
        }

        #endregion

        #region Event Definations

        /// <summary>
        /// The event will be triggered whenever the validation changes.
        /// </summary>
        public event EventHandler ValidationChanged;

        /// <summary>
        /// This is raised from the FormClosing handler with the class's own FormClosedEventArgs,
        /// and only when the close is accepted with OK.
        /// </summary>
        public event EventHandler<FormClosedEventArgs> FormClosed;

        /// <summary>
        /// Protected Virtual method declaration to invoke <see cref="ValidationChanged"/> event.
        /// </summary>
        protected virtual void OnValidationChanged(object sender, EventArgs e)
        {
            // The null check avoids a NullReferenceException when nobody has subscribed to the
            // event.
            if (ValidationChanged != null)
            {
                ValidationChanged(sender, e);
            }
        }

        #endregion

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public SharedFoldersForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Simple Constructor to create a new instance of this windows form.  This will set various properties such as Data, reporting, Logs and backups directory.
        /// </summary>
        /// <param name="logsDir">Logs Directory</param>
        /// <param name="reportingDir">Reporting Directory</param>
        /// <param name="backupsDir">Backups Directory</param>
        /// <param name="dataDir">Data Directory</param>
        /// <param name="ivrMediaDir">Media Directory</param>
        /// <param name="mccMediaDir">MultiMedia Collector Directory</param>
        /// <param name="disableMCCMediaDirInput">Disable the input for the mCC media directory</param>
        public SharedFoldersForm(string logsDir, string reportingDir, string backupsDir, string dataDir, string ivrMediaDir, string mccMediaDir, bool disableMCCMediaDirInput)
        {
            InitializeComponent();
            // Empty arguments leave the readonly fields null. This lets the Load handler fall back
            // to the settings.
            if (!string.IsNullOrEmpty(backupsDir))
            {
                mBackupsDir = backupsDir;
                txtBackupDir.Text = backupsDir;
            }
            if (!string.IsNullOrEmpty(logsDir))
            {
                mLogsDir = logsDir;
                txtLogDir.Text = logsDir;
            }
            if (!string.IsNullOrEmpty(reportingDir))
            {
                mReportingDir = reportingDir;
                txtReportingDir.Text = reportingDir;
            }
            if (!string.IsNullOrEmpty(dataDir))
            {
                mDataDir = dataDir;
                txtDataDir.Text = dataDir;
            }
            if (!string.IsNullOrEmpty(ivrMediaDir))
            {
                mIvrMediaDir = ivrMediaDir;
                txtIvrMediaDir.Text = ivrMediaDir;
            }
            if (!string.IsNullOrEmpty(mccMediaDir))
            {
                mMccMediaDir = mccMediaDir;
                txtMCCMediaDir.Text = mccMediaDir;
                // The MCC input is locked only when a value was also supplied. Otherwise the user
                // could not enter one.
                if (disableMCCMediaDirInput)
                {
                    txtMCCMediaDir.Enabled = false;
                    btnMCCDataStorage.Enabled = false;
                }
            }
        }

        #region Events

        private void BtnMccDataStorageClick(object sender, EventArgs e)
        {
            // The dialog opens at the current value, so the user starts browsing from the path
            // already entered. The other Browse handlers below do the same for their own boxes.
            folderBrowserDialog.SelectedPath = txtMCCMediaDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location to store multimedia files";
            // Cancelling the folder dialog leaves the text unchanged. Accepting it fires
            // TextChanged, which runs ValidationCheck again.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtMCCMediaDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnLogsDir"/> event <b>OnClick</b>.  This method will open a folder browser dialog (<see cref="folderBrowserDialog"/>) that will allow the user to select an existing or create a new folder location.  Once the location has been selected, the method will assign the selected location (see <see cref="SelectedPath"/> to the textbox (<see cref="txtLogDir"/>) text.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnLogsDirClick(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtLogDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location to store log files";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtLogDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnReporting"/> event <b>OnClick</b>.  This method will open a folder browser dialog (<see cref="folderBrowserDialog"/>) that will allow the user to select an existing or create a new folder location.  Once the location has been selected, the method will assign the selected location (see <see cref="SelectedPath"/> to the textbox (<see cref="txtReportingDir"/>) text.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnReportingClick(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtReportingDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location for persisted reports";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtReportingDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnDataDir"/> event <b>OnClick</b>.  This method will open a folder browser dialog (<see cref="folderBrowserDialog"/>) that will allow the user to select an existing or create a new folder location.  Once the location has been selected, the method will assign the selected location (see <see cref="SelectedPath"/> to the textbox (<see cref="txtDataDir"/>) text.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnDataDirClick(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtDataDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location to store data";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtDataDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnBackupDir"/> event <b>OnClick</b>.  This method will open a folder browser dialog (<see cref="folderBrowserDialog"/>) that will allow the user to select an existing or create a new folder location.  Once the location has been selected, the method will assign the selected location (see <see cref="SelectedPath"/> to the textbox (<see cref="txtBackupDir"/>) text.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnBackupDirClick(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtBackupDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location to store database backups";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtBackupDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnBrowseMediaDir"/> event <b>OnClick</b>.  This method will open a folder browser dialog (<see cref="folderBrowserDialog"/>) that will allow the user to select an existing or create a new folder location.  Once the location has been selected, the method will assign the selected location (see <see cref="SelectedPath"/> to the textbox (<see cref="txtIvrMediaDir"/>) text.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnBrowseMediaDirClick(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = txtIvrMediaDir.Text;
            folderBrowserDialog.ShowNewFolderButton = true;
            folderBrowserDialog.Description = @"Please select a location to store wav files";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK) txtIvrMediaDir.Text = folderBrowserDialog.SelectedPath;
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnOK"/> event <b>OnClick</b>.  This method will close the form.
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnOkClick(object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the FormClosing handler sees OK and runs
            // its checks.
            DialogResult = DialogResult.OK;
            mClosingArgs = new FormClosedEventArgs { CommonPaths = CommonPaths };
            // The common path handed back is the parent of the Logs folder. By the CommonPaths
            // rule, all folders share that parent.
            if (CommonPaths) mClosingArgs.CommonPath = new DirectoryInfo(txtLogDir.Text).Parent.FullName;
            Close();
        }

        /// <summary>
        /// This method is the event handler of the <see cref="btnCancel"/> event <b>OnClick</b>.  This method will close the form.
        /// This method will also reset the screen back to its original values
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">Event Arguments</param>
        private void BtnCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            mClosingArgs = new FormClosedEventArgs();
            // The original values are restored first, so CommonPaths is worked out from what the
            // form started with, not from what the user edited.
            SharedFoldersFormLoad(this, new EventArgs());
            mClosingArgs.CommonPaths = CommonPaths;
            // When every box is empty, CommonPaths is true. The guard is needed because
            // DirectoryInfo would throw on the empty Logs path.
            if (CommonPaths) mClosingArgs.CommonPath = string.IsNullOrEmpty(txtLogDir.Text) ? string.Empty : new DirectoryInfo(txtLogDir.Text).Parent.FullName;
            Close();
        }

        /// <summary>
        /// This method will be triggered on the on Load event of the form.
        /// The form will be populated with the values provided via the constructor, falling back to the values pulled from the settings.
        /// </summary>
        private void SharedFoldersFormLoad(object sender, EventArgs e)
        {
            // Constructor values take priority. The settings are used only where the constructor
            // got null or empty, because the fields are assigned only for non-empty arguments.
            txtLogDir.Text = mLogsDir ?? jaltaRen.BAL.Settings.Common.LogsDir;
            txtReportingDir.Text = mReportingDir ?? jaltaRen.BAL.Settings.Common.ReportingDir;
            txtDataDir.Text = mDataDir ?? jaltaRen.BAL.Settings.Common.DataDir;
            txtBackupDir.Text = mBackupsDir ?? jaltaRen.BAL.Settings.Common.BackupDir;
            // The IVR box falls back to IvrDirName, not to a full directory setting.
            txtIvrMediaDir.Text = mIvrMediaDir ?? jaltaRen.BAL.Settings.Common.IvrDirName;
            txtMCCMediaDir.Text = mMccMediaDir ?? jaltaRen.BAL.Settings.Common.MediaDir;
            // The TextChanged handlers fire while the boxes are filled, but the OK state is
            // checked once more after all six are set.
            ValidationCheck();
        }

        /// <summary>
        /// This method will be triggered on the Validated event of the form.
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void SharedFoldersFormValidated(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// This method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void ValidationCheck()
        {
            // The IVR media box is not part of this check, so OK can be enabled while it is empty.
            // That box is hidden in the designer.
            if (txtBackupDir.Text == string.Empty || txtDataDir.Text == string.Empty || txtLogDir.Text == string.Empty || txtReportingDir.Text == string.Empty || txtMCCMediaDir.Text == string.Empty)
            {
                btnOK.Enabled = false;
            }
            else
            {
                btnOK.Enabled = true;
            }
            // Listeners are notified after every check, whether or not OK changed. EventArgs is
            // passed as null.
            OnValidationChanged(this, null);
        }

        /// <summary>
        /// This method will be called whenever the text property of <see cref="txtLogDir"/> is changed.
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void TxtLogDirTextChanged(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// This method will be called whenever the text property of <see cref="txtReportingDir"/> is changed.
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void TxtReportingDirTextChanged(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// This method will be called whenever the text property of <see cref="txtDataDir"/> is changed.
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void TxtDataDirTextChanged(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// This method will be called whenever the text property of <see cref="txtBackupDir"/> is changed.
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void TxtBackupDirTextChanged(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// The method will check if all the required textboxes on this form have valid texts.
        /// If any one of them fails the validation, the OK button will be <b>disabled</b> else the OK button will be <b>Enabled</b>.
        /// </summary>
        private void TxtMediaDirTextChanged(object sender, EventArgs e)
        {
            ValidationCheck();
        }

        /// <summary>
        /// This method will validate the <see cref="txtLogDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtLogDirLeave(object sender, EventArgs e)
        {
            try
            {
                var tempDir = new DirectoryInfo(txtLogDir.Text);
                // A folder that does not exist yet is still accepted, as long as its parent
                // exists. No message is shown and the OK button state is left as it was.
                if (!tempDir.Exists)
                {
                    // For a drive root, Parent is null. This line then throws and the catch below
                    // handles it.
                    if (!Directory.Exists(tempDir.Parent.FullName))
                    {
                        MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location for the Logs directory", @"Invalid Logs Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = false;
                    }
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                // An empty box throws in DirectoryInfo. It is treated as missing input rather than
                // an invalid folder, so no message is shown.
                if (txtLogDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtLogDir.Text + @" is not a valid folder.  Please select another location for the Logs directory", @"Invalid Logs Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will validate the <see cref="txtReportingDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtReportingDirLeave(object sender, EventArgs e)
        {
            try
            {
                var tempDir = new DirectoryInfo(txtReportingDir.Text);
                if (!tempDir.Exists)
                {
                    if (!Directory.Exists(tempDir.Parent.FullName))
                    {
                        MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location for the Reporting directory", @"Invalid Reporting Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = false;
                    }
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                if (txtReportingDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtReportingDir.Text + @" is not a valid folder.  Please select another location for the Reporting directory", @"Invalid Reporting Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will validate the <see cref="txtDataDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtDataDirLeave(object sender, EventArgs e)
        {
            try
            {
                var tempDir = new DirectoryInfo(txtDataDir.Text);
                if (!tempDir.Exists)
                {
                    if (!Directory.Exists(tempDir.Parent.FullName))
                    {
                        MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location for the Data directory", @"Invalid Data Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = false;
                    }
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                if (txtDataDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtDataDir.Text + @" is not a valid folder.  Please select another location for the Data directory", @"Invalid Data Directory", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will validate the <see cref="txtBackupDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtBackupDirLeave(object sender, EventArgs e)
        {
            try
            {
                var tempDir = new DirectoryInfo(txtBackupDir.Text);
                if (!tempDir.Exists)
                {
                    if (!Directory.Exists(tempDir.Parent.FullName))
                    {
                        MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location to store Backups", @"Invalid Backup location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = false;
                    }
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                if (txtBackupDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtBackupDir.Text + @" is not a valid folder.  Please select another location to store Backups", @"Invalid Backup location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will validate the <see cref="txtIvrMediaDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtMediaDirLeave(object sender, EventArgs e)
        {
            try
            {
                var tempDir = new DirectoryInfo(txtIvrMediaDir.Text);
                if (!tempDir.Exists)
                {
                    if (!Directory.Exists(tempDir.Parent.FullName))
                    {
                        MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location to store wave files", @"Invalid Media location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnOK.Enabled = false;
                    }
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                if (txtIvrMediaDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtIvrMediaDir.Text + @" is not a valid folder.  Please select another location to store wave files", @"Invalid Media location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will validate the <see cref="txtMCCMediaDir"/> input when the user leaves the textbox.
        /// The method will try to access the text of the textbox as directory path, if it fails to do so, the method will provide visual feedback to the user and set the OK button as disabled.
        /// </summary>
        private void TxtMCCDirLeave(object sender, EventArgs e)
        {
            try
            {
                // An empty MCC path is not reported as an error here. ValidationCheck disables OK
                // for it instead.
                if (string.IsNullOrEmpty(txtMCCMediaDir.Text))
                {
                    ValidationCheck(); return;
                }
                // Unlike the other Leave handlers, this one does not require the parent folder to
                // exist.
                var tempDir = new DirectoryInfo(txtMCCMediaDir.Text);
                if (!tempDir.Exists)
                {
                    if (Path.IsPathRooted(txtMCCMediaDir.Text)) return;
                    MessageBox.Show(tempDir.FullName + @" is not a valid folder.  Please select another location to store mcc files", @"Invalid MCC Data location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
                else
                {
                    ValidationCheck();
                }
            }
            catch
            {
                if (txtMCCMediaDir.Text == string.Empty)
                {
                    ValidationCheck();
                }
                else
                {
                    MessageBox.Show(txtMCCMediaDir.Text + @" is not a valid folder.  Please select another location to store mcc files", @"Invalid MCC Data location", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    btnOK.Enabled = false;
                }
            }
        }

        /// <summary>
        /// This method will handle the <see cref="SharedFoldersForm"/> <b>FormClosing</b> event.
        /// The method will be responsible for performing any final validation checks on the properties provided by this form.
        /// These checks include:
        ///  - The MCC Data Storage folder must be a local path (it is created if it does not exist)
        ///  - Nested custom folders  (for example logs directory should not contain backups or, backups should not contain data directory and so on)
        /// </summary>
        private void SharedFoldersFormFormClosing(object sender, FormClosingEventArgs e)
        {
            // This stays null when the form is closed without OK or Cancel being clicked, so it is
            // created here before any flag is set on it.
            if (mClosingArgs == null) mClosingArgs = new FormClosedEventArgs();
            // Cancel skips every check and never raises FormClosed. Only IsCancelled is recorded.
            if (DialogResult == DialogResult.Cancel)
            {
                mClosingArgs.IsCancelled = true;
                return;
            }
            mClosingArgs.IsCancelled = false;
            var customFolders = new List<string>
                                    {
                                        txtBackupDir.Text,
                                        txtDataDir.Text,
                                        txtLogDir.Text,
                                        txtIvrMediaDir.Text,
                                        txtReportingDir.Text
                                    };

            // This matches a path that starts with two backslashes, which is the form of a network
            // share. Only the MCC folder is checked this way, and the close is refused rather than
            // the path being changed.
            if (MccMediaDir.StartsWith("\\\\"))
            {
                MessageBox.Show(@"MCC Data Storage path must be a local directory.  You cannot use a unc share.", @"Local path only", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
                mClosingArgs.IsCancelled = true;
                return;
            }
            // The MCC folder is created here, before the nested-folder check. If that check then
            // cancels the close, the folder is left in place.
            if (!Directory.Exists(MccMediaDir))
            {
                Logger.Log(Level.INFO, "MccMediaDir is {0}", MccMediaDir);
                try
                {
                    Directory.CreateDirectory(MccMediaDir);
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.ERROR, "Exception caught while attempting to create the MCC Data Storage folder: {0}", ex);
                    MessageBox.Show(MccMediaDir + @" is not a valid folder.  Please select another location to store mcc files", @"Invalid MCC Data location", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    e.Cancel = true;
                    mClosingArgs.IsCancelled = true;
                    return;
                }
            }
            var hasNestedDirs = false;
            // Each folder is compared against the other four. Remove drops only the first entry
            // equal to the current folder. If two boxes hold the same path, the duplicate
            // therefore stays in the list and is reported as nested.
            foreach (var folder in customFolders)
            {
                try
                {
                    var others = customFolders.Select(item => (string)item.Clone()).ToList();
                    others.Remove(folder);
                    // The test is a case-insensitive whole-folder prefix match in both directions. Example:
                    // C:\Prod and C:\Prod\Logs are flagged whichever of the two comes first. The
                    // result is ORed so that one match flags the whole set.
                    hasNestedDirs = others.Any(other => IsSameOrInside(folder, other) || IsSameOrInside(other, folder)) || hasNestedDirs;
                }
                catch (Exception ex)
                {
                    // A failure on one folder is only logged. The loop goes on, and that folder
                    // counts as not nested.
                    Logger.Log(Level.ERROR, "Exception caught while attempting to figure out if any custom folder contained another: {0}", ex);
                }
            }
            // Refusing the close keeps the dialog open so the user can edit the paths. IsCancelled
            // is set so that listeners reading the args see no accepted result.
            if (hasNestedDirs)//nested custom folders, flag to user and cancel close.
            {
                MessageBox.Show(@"One or more folders you have selected are nested inside eachother.  You cannot have one of your custom folders containing another.", @"Nested custom folders not supported", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                e.Cancel = true;
                mClosingArgs.IsCancelled = true;
                return;
            }
            // This is raised only after every check has passed. The class's own FormClosed event
            // carries the FormClosedEventArgs defined below.
            if (FormClosed != null)
            {
                FormClosed(this, mClosingArgs);
            }
        }

        /// <summary>
        /// Returns true when path is the same folder as, or lies inside, folder (case-insensitive).
        /// </summary>
        private static bool IsSameOrInside(string path, string folder)
        {
            var p = path.Replace('/', '\\').TrimEnd('\\').ToLower() + "\\";
            var f = folder.Replace('/', '\\').TrimEnd('\\').ToLower() + "\\";
            return p.StartsWith(f);
        }

        #endregion

        #region Nested Classes

        /// <summary>
        /// This class will hold custom properties that are returned upon closing the form.
        /// </summary>
        [Serializable]
        public class FormClosedEventArgs : EventArgs
        {
            /// <summary>
            /// Indicates if the common paths were used.
            /// </summary>
            public bool CommonPaths { get; set; }
            /// <summary>
            /// Holds the common root path (only used if <see cref="CommonPaths"/> is set to true).
            /// </summary>
            public string CommonPath { get; set; }
            /// <summary>
            /// Indicates if the Form was cancelled.
            /// </summary>
            public bool IsCancelled { get; set; }
        }

        #endregion
    }
}
