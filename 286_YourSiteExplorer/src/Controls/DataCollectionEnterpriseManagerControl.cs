/*
 * Edits the FTP connection settings of a VoiceMediaServerBase data source: IP address, port, user
 * name, password and remote directory. LoadState copies the values from SMDRConnection into the
 * text boxes with binding suspended. Once hookEvents has run, each edit writes the value to both
 * SMDRConnection and ACDConnection, validates SMDRConnection and marks the data source dirty.
 * Validation failures reach the information bar through the SMDRConnection ValidationError
 * handler. hookEvents and unhookEvents add and remove the same set of handlers.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Common;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;

namespace YourSiteExplorer.Controls
{
    using App = YourSiteExplorer.ObjectModel.App;
    /// <summary>
    /// Connection settings used for enterprise data collection
    /// </summary>
    public class DataCollectionEnterpriseManagerControl : DataPageBase
    {
        #region Private Data Members
        /// <summary>
        /// Owns bannerTextProvider and is disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TextBox textBoxOPSManagerIpAddress;
        private Label labelIpAddress;
        private Label labelFTPPort;
        private Label labelFTPUsername;
        private TextBox textBoxFTPUsername;
        private Label labelFTPPassword;
        private TextBox textBoxFTPPassword;
        private Label labelRemoteDirectory;
        private TextBox textBoxRemoteDirectory;
        private Syncfusion.Windows.Forms.Tools.IntegerTextBox integerTextBoxFTPPort;
        private BannerTextProvider bannerTextProvider;
        private TableLayoutPanel tableLayoutPanel1;
        #endregion
        #region Auto properties
        /// <summary>
        /// Returns null when DataSource is not a VoiceMediaServerBase. Every handler except
        /// unhookEvents dereferences the result without a check, so the page needs such a data
        /// source before it loads or hooks events.
        /// </summary>
        public VoiceMediaServerBase VoiceMediaDataSource
        {
            get { return DataSource as VoiceMediaServerBase; }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionEnterpriseManagerControl"/> class.
        /// </summary>
        public DataCollectionEnterpriseManagerControl()
        {
            InitializeComponent();
            // Puts example text from resources into the remote directory box's banner and makes
            // the banner visible.
            bannerTextProvider.GetBannerText(textBoxRemoteDirectory).Text= YourSiteExplorer.Properties.Resources.MediaServerEnterpriseDataCollectionExampleText;
            bannerTextProvider.GetBannerText(textBoxRemoteDirectory).Visible = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataCollectionEnterpriseManagerControl"/> class.
        /// </summary>
        /// <param name="entityContainer">The <see cref="BusinessObjectContainer"/> containing <see cref="IEntity"/>s to be bound to this page.</param>
        public DataCollectionEnterpriseManagerControl(BusinessObjectContainer entityContainer)
            : this()
        {
            // Runs after this(), so the controls already exist when the container is assigned.
            DataSourceContainer = entityContainer;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads the state.
        /// </summary>
        public override void LoadState()
        {
            // Set first so that filling the text boxes below does not let the TextChanged handlers
            // write back, revalidate and mark the data source dirty. This method sets the flag but
            // does not clear it.
            this.BindingSuspended = true;
            // Values are read only from SMDRConnection. ACDConnection is kept equal only because
            // every edit handler writes the same value to both.
            textBoxOPSManagerIpAddress.Text = VoiceMediaDataSource.SMDRConnection.IPAddress;
            integerTextBoxFTPPort.Text = VoiceMediaDataSource.SMDRConnection.PortNumber.ToString();
            textBoxFTPUsername.Text = VoiceMediaDataSource.SMDRConnection.FTPUserName;
            textBoxFTPPassword.Text = VoiceMediaDataSource.SMDRConnection.FTPPassword;
            textBoxRemoteDirectory.Text = VoiceMediaDataSource.SMDRConnection.FTPSubDir;
            base.LoadState();

            // When saving is disabled, every input field is disabled after loading, so values stay
            // visible but cannot be edited.
            if (!App.SaveButtonEnabled)
            {
                textBoxOPSManagerIpAddress.Enabled = false;
                integerTextBoxFTPPort.Enabled = false;
                textBoxFTPUsername.Enabled = false;
                textBoxFTPPassword.Enabled = false;
                textBoxRemoteDirectory.Enabled = false;
            }
        }

        public override void Activate()
        {
            // Validates before the base activation, so rule failures in the current values are
            // raised through ValidationError.
            VoiceMediaDataSource.SMDRConnection.Validate();
            base.Activate();
        }
        #endregion

        #region Protected Methods
        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.DataCollectionEnterpriseManagerHeading;
        }

        protected override void hookEvents()
        {
            // Only SMDRConnection is watched for validation errors. ACDConnection receives the
            // same values but is never validated on this page.
            VoiceMediaDataSource.SMDRConnection.ValidationError += new System.EventHandler<ValidationErrorEventArgs>(SMDRConnection_ValidationError);

            this.textBoxOPSManagerIpAddress.TextChanged += new System.EventHandler(this.textBoxOPSManagerIpAddress_TextChanged);
            this.integerTextBoxFTPPort.TextChanged += new System.EventHandler(this.integerTextBoxFTPPort_TextChanged);
            this.textBoxFTPUsername.TextChanged += new System.EventHandler(this.textBoxFTPUsername_TextChanged);
            this.textBoxFTPPassword.TextChanged += new System.EventHandler(this.textBoxFTPPassword_TextChanged);
            this.textBoxRemoteDirectory.TextChanged += new System.EventHandler(this.textBoxRemoteDirectory_TextChanged);
           
            base.hookEvents();
        }

        protected override void unhookEvents()
        {
            // Guards against a data source that is missing or of another type, or that has no
            // SMDRConnection, when events are removed. The text box handlers are removed
            // regardless.
            if (VoiceMediaDataSource != null && VoiceMediaDataSource.SMDRConnection != null)
            {
                VoiceMediaDataSource.SMDRConnection.ValidationError -= new System.EventHandler<ValidationErrorEventArgs>(SMDRConnection_ValidationError);
            }

            this.textBoxOPSManagerIpAddress.TextChanged -= new System.EventHandler(this.textBoxOPSManagerIpAddress_TextChanged);
            this.integerTextBoxFTPPort.TextChanged -= new System.EventHandler(this.integerTextBoxFTPPort_TextChanged);
            this.textBoxFTPUsername.TextChanged -= new System.EventHandler(this.textBoxFTPUsername_TextChanged);
            this.textBoxFTPPassword.TextChanged -= new System.EventHandler(this.textBoxFTPPassword_TextChanged);
            this.textBoxRemoteDirectory.TextChanged -= new System.EventHandler(this.textBoxRemoteDirectory_TextChanged);

            base.unhookEvents();
        }

        /// <summary>
        /// The empty override means this page ignores the active entity's validation notifications.
        /// Messages come only from SMDRConnection_ValidationError.
        /// </summary>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            
        }
        #endregion

        #region Control Event Handlers
        /// <summary>
        /// All five edit handlers follow the same steps: skip while binding is suspended, copy the
        /// value into both connections, validate SMDRConnection, then mark the data source dirty.
        /// </summary>
        private void textBoxRemoteDirectory_TextChanged(object sender, System.EventArgs e)
        {
            if (!BindingSuspended)
            {
                VoiceMediaDataSource.SMDRConnection.FTPSubDir = textBoxRemoteDirectory.Text;
                VoiceMediaDataSource.ACDConnection.FTPSubDir = textBoxRemoteDirectory.Text;
                VoiceMediaDataSource.SMDRConnection.Validate(); 
                VoiceMediaDataSource.MarkDirty();
            }
        }

        private void textBoxFTPUsername_TextChanged(object sender, System.EventArgs e)
        {
            if (!BindingSuspended)
            {
                VoiceMediaDataSource.SMDRConnection.FTPUserName = textBoxFTPUsername.Text;
                VoiceMediaDataSource.ACDConnection.FTPUserName = textBoxFTPUsername.Text;
                VoiceMediaDataSource.SMDRConnection.Validate();
                VoiceMediaDataSource.MarkDirty();
            }
        }

        private void textBoxFTPPassword_TextChanged(object sender, System.EventArgs e)
        {
            if (!BindingSuspended)
            {
                VoiceMediaDataSource.SMDRConnection.FTPPassword = textBoxFTPPassword.Text;
                VoiceMediaDataSource.ACDConnection.FTPPassword = textBoxFTPPassword.Text;
                VoiceMediaDataSource.SMDRConnection.Validate();
                VoiceMediaDataSource.MarkDirty();
            }
        }

        private void integerTextBoxFTPPort_TextChanged(object sender, System.EventArgs e)
        {
            if (!BindingSuspended)
            {
                // The port box allows null with an empty null string, so the user can clear it. A
                // cleared box is stored as -1 in both connections.
                if (string.IsNullOrEmpty(integerTextBoxFTPPort.Text))
                {
                    VoiceMediaDataSource.SMDRConnection.PortNumber = VoiceMediaDataSource.ACDConnection.PortNumber = -1;
                }
                else
                {
                    // IntegerValue is a long and is cast to int for PortNumber. The designer sets
                    // a minimum of 0 and an initial value of 21.
                    VoiceMediaDataSource.SMDRConnection.PortNumber = VoiceMediaDataSource.ACDConnection.PortNumber = (int)integerTextBoxFTPPort.IntegerValue;
                }
                VoiceMediaDataSource.SMDRConnection.Validate();
                VoiceMediaDataSource.MarkDirty();
            }
        }

        private void textBoxOPSManagerIpAddress_TextChanged(object sender, System.EventArgs e)
        {
            if (!BindingSuspended)
            {
                VoiceMediaDataSource.SMDRConnection.IPAddress = textBoxOPSManagerIpAddress.Text;
                VoiceMediaDataSource.ACDConnection.IPAddress = textBoxOPSManagerIpAddress.Text;
                VoiceMediaDataSource.SMDRConnection.Validate();
                VoiceMediaDataSource.MarkDirty();
            }
        }
        #endregion

        #region Entity Event Handlers
        private void SMDRConnection_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            
            // Passes the failing rule to the information bar.
            UpdateInformationBar(e.Rule);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal, then lets the base
            // release the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCollectionEnterpriseManagerControl));
            this.textBoxOPSManagerIpAddress = new System.Windows.Forms.TextBox();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.labelFTPPort = new System.Windows.Forms.Label();
            this.labelFTPUsername = new System.Windows.Forms.Label();
            this.textBoxFTPUsername = new System.Windows.Forms.TextBox();
            this.labelFTPPassword = new System.Windows.Forms.Label();
            this.textBoxFTPPassword = new System.Windows.Forms.TextBox();
            this.labelRemoteDirectory = new System.Windows.Forms.Label();
            this.textBoxRemoteDirectory = new System.Windows.Forms.TextBox();
            this.integerTextBoxFTPPort = new Syncfusion.Windows.Forms.Tools.IntegerTextBox();
            this.bannerTextProvider = new Syncfusion.Windows.Forms.BannerTextProvider(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBoxFTPPort)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;

            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.HeaderStyle = ComponentFactory.Krypton.Toolkit.HeaderStyle.Secondary;
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            // 
            // textBoxOPSManagerIpAddress
            // 
            resources.ApplyResources(this.textBoxOPSManagerIpAddress, "textBoxOPSManagerIpAddress");
            this.textBoxOPSManagerIpAddress.Name = "textBoxOPSManagerIpAddress";
            // 
            // labelIpAddress
            // 
            resources.ApplyResources(this.labelIpAddress, "labelIpAddress");
            this.labelIpAddress.Name = "labelIpAddress";
            // 
            // labelFTPPort
            // 
            resources.ApplyResources(this.labelFTPPort, "labelFTPPort");
            this.labelFTPPort.Name = "labelFTPPort";
            // 
            // labelFTPUsername
            // 
            resources.ApplyResources(this.labelFTPUsername, "labelFTPUsername");
            this.labelFTPUsername.Name = "labelFTPUsername";
            // 
            // textBoxFTPUsername
            // 
            resources.ApplyResources(this.textBoxFTPUsername, "textBoxFTPUsername");
            this.textBoxFTPUsername.Name = "textBoxFTPUsername";
            // 
            // labelFTPPassword
            // 
            resources.ApplyResources(this.labelFTPPassword, "labelFTPPassword");
            this.labelFTPPassword.Name = "labelFTPPassword";
            // 
            // textBoxFTPPassword
            // 
            resources.ApplyResources(this.textBoxFTPPassword, "textBoxFTPPassword");
            this.textBoxFTPPassword.Name = "textBoxFTPPassword";
            this.textBoxFTPPassword.UseSystemPasswordChar = true;
            // 
            // labelRemoteDirectory
            // 
            resources.ApplyResources(this.labelRemoteDirectory, "labelRemoteDirectory");
            this.labelRemoteDirectory.Name = "labelRemoteDirectory";
            // 
            // textBoxRemoteDirectory
            // 
            resources.ApplyResources(this.textBoxRemoteDirectory, "textBoxRemoteDirectory");
            this.textBoxRemoteDirectory.Name = "textBoxRemoteDirectory";
            // 
            // integerTextBoxFTPPort
            // 
            this.integerTextBoxFTPPort.AllowNull = true;
            resources.ApplyResources(this.integerTextBoxFTPPort, "integerTextBoxFTPPort");
            this.integerTextBoxFTPPort.BackGroundColor = System.Drawing.SystemColors.Window;
            this.integerTextBoxFTPPort.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.integerTextBoxFTPPort.IntegerValue = ((long)(21));
            this.integerTextBoxFTPPort.Metrocolor = System.Drawing.Color.Empty;
            this.integerTextBoxFTPPort.MinValue = ((long)(0));
            this.integerTextBoxFTPPort.Name = "integerTextBoxFTPPort";
            this.integerTextBoxFTPPort.NullString = "";
            this.integerTextBoxFTPPort.NumberGroupSeparator = "";
            this.integerTextBoxFTPPort.OverflowIndicatorToolTipText = null;
            this.integerTextBoxFTPPort.SelectAllOnFocus = false;
            this.integerTextBoxFTPPort.SpecialCultureValue = Syncfusion.Windows.Forms.Tools.SpecialCultureValues.None;
            this.integerTextBoxFTPPort.Style = Syncfusion.Windows.Forms.Tools.TextBoxExt.theme.Default;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.labelFTPUsername, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxRemoteDirectory, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFTPPassword, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.labelIpAddress, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelFTPPort, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.labelRemoteDirectory, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.textBoxOPSManagerIpAddress, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labelFTPPassword, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.textBoxFTPUsername, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.integerTextBoxFTPPort, 1, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // DataCollectionEnterpriseManagerControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "DataCollectionEnterpriseManagerControl";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.integerTextBoxFTPPort)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion      
    }
}
