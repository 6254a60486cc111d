namespace Forecasting
{
    partial class LoginForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.mLoginButton = new System.Windows.Forms.Button();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mPasswordLabel = new System.Windows.Forms.Label();
            this.mEnterpriseAddressLabel = new System.Windows.Forms.Label();
            this.mEnterpriseAddressTextBox = new System.Windows.Forms.TextBox();
            this.mUserNameTextBox = new System.Windows.Forms.TextBox();
            this.mPasswordTextBox = new System.Windows.Forms.TextBox();
            this.mUserNameLabel = new System.Windows.Forms.Label();
            this.mProgressBar = new System.Windows.Forms.ProgressBar();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLoginButton
            // 
            resources.ApplyResources(this.mLoginButton, "mLoginButton");
            this.mLoginButton.Name = "mLoginButton";
            this.mLoginButton.UseVisualStyleBackColor = true;
            this.mLoginButton.Click += new System.EventHandler(this.OnLoginClick);
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mPasswordLabel, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mEnterpriseAddressLabel, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mEnterpriseAddressTextBox, 1, 0);
            this.mTableLayoutPanel.Controls.Add(this.mUserNameTextBox, 1, 1);
            this.mTableLayoutPanel.Controls.Add(this.mPasswordTextBox, 1, 2);
            this.mTableLayoutPanel.Controls.Add(this.mUserNameLabel, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mPasswordLabel
            // 
            resources.ApplyResources(this.mPasswordLabel, "mPasswordLabel");
            this.mPasswordLabel.Name = "mPasswordLabel";
            // 
            // mEnterpriseAddressLabel
            // 
            resources.ApplyResources(this.mEnterpriseAddressLabel, "mEnterpriseAddressLabel");
            this.mEnterpriseAddressLabel.Name = "mEnterpriseAddressLabel";
            // 
            // mEnterpriseAddressTextBox
            // 
            resources.ApplyResources(this.mEnterpriseAddressTextBox, "mEnterpriseAddressTextBox");
            this.mEnterpriseAddressTextBox.Name = "mEnterpriseAddressTextBox";
            // 
            // mUserNameTextBox
            // 
            resources.ApplyResources(this.mUserNameTextBox, "mUserNameTextBox");
            this.mUserNameTextBox.Name = "mUserNameTextBox";
            // 
            // mPasswordTextBox
            // 
            resources.ApplyResources(this.mPasswordTextBox, "mPasswordTextBox");
            this.mPasswordTextBox.Name = "mPasswordTextBox";
            this.mPasswordTextBox.UseSystemPasswordChar = true;
            // 
            // mUserNameLabel
            // 
            resources.ApplyResources(this.mUserNameLabel, "mUserNameLabel");
            this.mUserNameLabel.Name = "mUserNameLabel";
            // 
            // mProgressBar
            // 
            resources.ApplyResources(this.mProgressBar, "mProgressBar");
            this.mProgressBar.Name = "mProgressBar";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.mLoginButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mProgressBar);
            this.Controls.Add(this.mTableLayoutPanel);
            this.Controls.Add(this.mLoginButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.Shown += new System.EventHandler(this.OnShown);
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button mLoginButton;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private System.Windows.Forms.Label mPasswordLabel;
        private System.Windows.Forms.Label mEnterpriseAddressLabel;
        private System.Windows.Forms.TextBox mEnterpriseAddressTextBox;
        private System.Windows.Forms.TextBox mUserNameTextBox;
        private System.Windows.Forms.TextBox mPasswordTextBox;
        private System.Windows.Forms.Label mUserNameLabel;
        private System.Windows.Forms.ProgressBar mProgressBar;
    }
}
