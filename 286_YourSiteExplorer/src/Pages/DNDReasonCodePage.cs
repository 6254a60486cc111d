/*
 * Edits a single DND reason code through two text boxes bound to its Name and Reporting
 * properties. Reporting can be edited only while the record is new. That check runs after loading
 * and again after each save completes, so once a code has been saved its Reporting box is locked.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using System.ComponentModel;
using System.Windows.Forms;

namespace YourSiteExplorer.Pages
{   
    public class DNDReasonCodePage : DataPageBase
	{
		private System.ComponentModel.IContainer components = null;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelReporting;
        private TextBox textBoxReporting;

        /// <summary>
        /// Hides the base DataSource with a typed view, which is null when the base data source is
        /// not a DNDReasonCode.
        /// </summary>
        public new DNDReasonCode DataSource
        {
            get { return base.DataSource as DNDReasonCode; }
        }

        public DNDReasonCodePage()
		{
			InitializeComponent();
		}

        public override void  ResetState()
        {
            base.ResetState();
            // Only the Name box is cleared here; the Reporting box keeps its text.
            textBoxName.Text = string.Empty;
        }

		public override void LoadState()
		{
            BindingSuspended = true;
			// Add bound controls
            AddBoundControl(new BindingInfo(textBoxName, "Name"));
            AddBoundControl(new BindingInfo(textBoxReporting, "Reporting", false, true, labelReporting));
		
            base.LoadState();
            // Runs after the base load, so the check reads the record the page now shows.
            SetReportingTextBoxState();
		}

        protected override void App_SaveCompleted(object sender, SaveCompletedEventArgs e)
        {
            base.App_SaveCompleted(sender, e);
            // Rechecked after each save, since a save can change IsNew and with it whether
            // Reporting stays editable.
            SetReportingTextBoxState();
        }
        
        private void SetReportingTextBoxState()
        {
            textBoxReporting.Enabled = DataSource.IsNew;
        }

		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DNDReasonCodePage));
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelReporting = new System.Windows.Forms.Label();
            this.textBoxReporting = new System.Windows.Forms.TextBox();
            this.panelContentContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.GlassBottom;
            this.kryptonHeader.Values.Description = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Heading = Properties.Resources.AnswerByPosition;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelContentContainer.Controls.Add(this.labelReporting);
            this.panelContentContainer.Controls.Add(this.textBoxReporting);
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            resources.ApplyResources(this.labelReporting, "labelReporting");
            this.labelReporting.Name = "labelReporting";
            resources.ApplyResources(this.textBoxReporting, "textBoxReporting");
            this.textBoxReporting.Name = "textBoxReporting";
            this.textBoxReporting.Tag = "Reporting";
            // 
            // DNDReasonCodePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DNDReasonCodePage";
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
