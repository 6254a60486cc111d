namespace YourSiteExplorer.Pages
{
    using System;
    using System.Windows.Forms;
    using YourSiteExplorer.ObjectModel.Types;

    public class CallTypePage : DataPageBase
    {
        #region Private Member Variables

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Private Member Variables

        private Label labelName;

        private TextBox textBoxName;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the CallTypePage.
        /// </summary>
        public CallTypePage()
        {
            InitializeComponent();
        }

        #endregion

        #region Overridden Methods

        public override void ResetState()
        {
            base.ResetState();

            textBoxName.Text = String.Empty;
        }

		public override void FocusFirstControl()
		{
			textBoxName.Focus();
		}

        public override void LoadState()
        {
            BindingSuspended = true;

            AddBoundControl(new BindingInfo(textBoxName, "Name", false, true, labelName));

            base.LoadState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallTypePage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // informationBarControl
            // 
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            this.informationBarControl.TabStop = false;
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
			// 
			// labelName
			// 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.BackColor = System.Drawing.Color.Transparent;
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CallTypePage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
