/*
 * A dialog view for editing the browser monitor's title, start URL and refresh rate in seconds. On
 * load it copies WebBrowserState into its controls and validates the URL, and it re-validates on
 * every edit. The OK button is enabled only while the URL parses as an absolute URI. OK writes the
 * values back to the state and asks the controller to show the browser, which reapplies them to
 * open monitors. Cancel closes the dialog without touching the state.
 */
using System;
using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForms.Monitors.WebBrowser
{
    public class WebBrowserProperties : WindowsFormView
    //--------------------------------------------------
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button mOkButton;
        private System.Windows.Forms.Button mCancelButton;
        private System.Windows.Forms.Label mTitleLabel;
        private System.Windows.Forms.TextBox mTitleTextBox;
        private System.Windows.Forms.TextBox mUrlTextBox;
        private System.Windows.Forms.Label mUrlLabel;
        private System.Windows.Forms.Label mRefreshRateLabel;
        private System.Windows.Forms.ErrorProvider mErrorProvider;
        private System.Windows.Forms.NumericUpDown mRefreshRateUpDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private readonly string mErrorText;

        public WebBrowserProperties()
        //--------------------------------------------------
        {
            InitializeComponent();

            System.ComponentModel.ComponentResourceManager lResources = new System.ComponentModel.ComponentResourceManager(typeof(WebBrowserProperties));
            // This is the same resource string the designer assigns as the initial URL error, so
            // the check in CheckForErrors compares against consistent text.
            mErrorText = lResources.GetString("mUrlTextBox.Error");
        }

        public override void WinFormViewOnLoad(object source, EventArgs e)
        {
            base.WinFormViewOnLoad(source, e);
            LoadPropertiesFromState();
        }

        private WebBrowserController Controller { get { return (WebBrowserController)base.Controller; } }
        private WebBrowserState State { get { return Controller.State; } }

        private void OnUrlTextBoxTextChanged(object aSender, EventArgs aArgs)
        {
            Uri lUri;
            bool lResult = Uri.TryCreate(mUrlTextBox.Text, UriKind.Absolute, out lUri);
            // Setting an empty string clears the error icon, and CheckForErrors treats an empty
            // error as valid.
            mErrorProvider.SetError(mUrlTextBox, lResult ? string.Empty : mErrorText);
            CheckForErrors();
        }

        private void CheckForErrors()
        {
            // The URL is the only field validated; the title may be anything, including empty.
            mOkButton.Enabled = (mErrorProvider.GetError(mUrlTextBox) == string.Empty);
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
            State.Title = mTitleTextBox.Text;
            // This cannot throw for an invalid URL, because OK is only enabled after Uri.TryCreate
            // has accepted the same text.
            State.StartUrl = new Uri(mUrlTextBox.Text);
            // A value of 0 disables periodic refresh in the monitor; for example, 90 becomes a
            // rate of 1.5 minutes.
            State.RefreshRate = TimeSpan.FromSeconds((double)mRefreshRateUpDown.Value);

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Controller.ShowBrowser();
        }

        private void LoadPropertiesFromState()
        {
            mTitleTextBox.Text = State.Title;
            mUrlTextBox.Text = State.StartUrl==null ? string.Empty : State.StartUrl.ToString();
            // The state's default rate of 5 minutes appears here as 300.
            mRefreshRateUpDown.Value = (decimal)State.RefreshRate.TotalSeconds;
            // Validation is called directly because assigning text identical to what the box
            // already holds does not raise TextChanged, and the designer starts the box in the
            // error state.
            OnUrlTextBoxTextChanged(null, null);
        }
        
        #region Component Designer generated code
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebBrowserProperties));
            this.mOkButton = new System.Windows.Forms.Button();
            this.mCancelButton = new System.Windows.Forms.Button();
            this.mTitleLabel = new System.Windows.Forms.Label();
            this.mTitleTextBox = new System.Windows.Forms.TextBox();
            this.mUrlTextBox = new System.Windows.Forms.TextBox();
            this.mUrlLabel = new System.Windows.Forms.Label();
            this.mRefreshRateLabel = new System.Windows.Forms.Label();
            this.mErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.mRefreshRateUpDown = new System.Windows.Forms.NumericUpDown();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshRateUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mOkButton
            // 
            resources.ApplyResources(this.mOkButton, "mOkButton");
            this.mOkButton.Name = "mOkButton";
            this.mOkButton.UseVisualStyleBackColor = true;
            this.mOkButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // mCancelButton
            // 
            resources.ApplyResources(this.mCancelButton, "mCancelButton");
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.UseVisualStyleBackColor = true;
            // 
            // mTitleLabel
            // 
            resources.ApplyResources(this.mTitleLabel, "mTitleLabel");
            this.mTitleLabel.Name = "mTitleLabel";
            // 
            // mTitleTextBox
            // 
            this.mTitleTextBox.AcceptsTab = true;
            resources.ApplyResources(this.mTitleTextBox, "mTitleTextBox");
            this.mTitleTextBox.Name = "mTitleTextBox";
            // 
            // mUrlTextBox
            // 
            resources.ApplyResources(this.mUrlTextBox, "mUrlTextBox");
            this.mErrorProvider.SetError(this.mUrlTextBox, resources.GetString("mUrlTextBox.Error"));
            this.mUrlTextBox.Name = "mUrlTextBox";
            this.mUrlTextBox.TextChanged += new System.EventHandler(this.OnUrlTextBoxTextChanged);
            // 
            // mUrlLabel
            // 
            resources.ApplyResources(this.mUrlLabel, "mUrlLabel");
            this.mUrlLabel.Name = "mUrlLabel";
            // 
            // mRefreshRateLabel
            // 
            resources.ApplyResources(this.mRefreshRateLabel, "mRefreshRateLabel");
            this.mRefreshRateLabel.Name = "mRefreshRateLabel";
            // 
            // mErrorProvider
            // 
            this.mErrorProvider.ContainerControl = this;
            // 
            // mRefreshRateUpDown
            // 
            resources.ApplyResources(this.mRefreshRateUpDown, "mRefreshRateUpDown");
            this.mRefreshRateUpDown.Maximum = new decimal(new int[] {
            -1981284353,
            -1966660860,
            0,
            0});
            this.mRefreshRateUpDown.Name = "mRefreshRateUpDown";
            this.mRefreshRateUpDown.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mRefreshRateUpDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mTitleTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.mRefreshRateLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mUrlLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mUrlTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mTitleLabel, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // WebBrowserProperties
            // 
            this.AcceptButton = this.mOkButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancelButton;
            this.Controls.Add(this.mCancelButton);
            this.Controls.Add(this.mOkButton);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "WebBrowserProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.mErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRefreshRateUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
