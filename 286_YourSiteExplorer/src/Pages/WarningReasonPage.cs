/*
 * Edit page for a WarningReason record with one Name text box. LoadState registers the text box
 * against the Name field through AddBoundControl, and ResetState blanks it again.
 */
namespace YourSiteExplorer.Pages
{
    using ComponentFactory.Krypton.Toolkit;
    using jaltaRen.Configuration.BusinessObjects;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    public class WarningReasonPage : DataPageBase
    {
        private IContainer components;
        private Label labelName;
        private TextBox textBoxName;

        public WarningReasonPage()
            : base()
        {
            this.InitializeComponent();
        }
        
        public override void ResetState()
        {
            base.ResetState();
            this.textBoxName.Text = string.Empty;
        }

        public WarningReason DataSource
        {
            get
            {
                // The as-cast yields null when the base data source is missing or is not a
                // WarningReason.
                return base.DataSource as WarningReason;
            }
        }

        public override void FocusFirstControl()
        {
            this.textBoxName.Focus();
        }

        public override void LoadState()
        {
            // Binding is suspended and the Name control registered before base.LoadState runs, so
            // the base load happens after the registration.
            this.BindingSuspended = true;
            this.AddBoundControl(new ObjectModel.Types.BindingInfo(this.textBoxName, WarningReason.Properties.Name.FieldName, false, true, this.labelName));
            base.LoadState();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, and the field may still be
            // null.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the label and text box inside the inherited content panel and restyles the
        /// inherited header.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WarningReasonPage));
            this.labelName = new Label();
            this.textBoxName = new TextBox();
            ((ISupportInitialize)this.mSyncIncompleteTimer).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.SuspendLayout();
            this.mSyncIncompleteTimer.Enabled = false;
            this.kryptonHeader.AutoSize = false;
            this.kryptonHeader.Dock = DockStyle.Fill;
            this.kryptonHeader.HeaderStyle = HeaderStyle.Primary;
            this.kryptonHeader.Location = new Point(0, 0);
            this.kryptonHeader.Margin = new Padding(0);
            this.kryptonHeader.MinimumSize = new Size(0, 25);
            this.kryptonHeader.Name = "kryptonHeader";
            this.kryptonHeader.Size = new Size(805, 31);
            this.kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Color2 = Color.FromArgb(153, 180, 209);
            this.kryptonHeader.StateCommon.Back.Image = (Image)resources.GetObject("kryptonHeader.StateCommon.Back.Image");
            this.kryptonHeader.StateCommon.Back.ImageStyle = PaletteImageStyle.Stretch;
            this.kryptonHeader.TabIndex = 3;
            this.kryptonHeader.Values.Description = "";
            this.kryptonHeader.Values.Heading = "";
            this.kryptonHeader.Values.Image = null;
            this.informationBarControl.FixItVisible = true;
            this.informationBarControl.Size = new Size(805, 22);
            this.panelContentContainer.Controls.Add(this.labelName);
            this.panelContentContainer.Controls.Add(this.textBoxName);
            this.panelBaseHeader.Controls.SetChildIndex(this.informationBarControl, 0);
            this.panelBaseHeader.Controls.SetChildIndex(this.kryptonHeader, 0);
            this.labelName.AutoSize = true;
            this.labelName.BackColor = Color.Transparent;
            this.labelName.ImeMode = ImeMode.NoControl;
            this.labelName.Location = new Point(18, 29);
            this.labelName.Name = "labelName";
            this.labelName.Size = new Size(35, 13);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Name";
            this.textBoxName.Location = new Point(163, 26);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(150, 20);
            this.textBoxName.TabIndex = 2;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "WarningReasonPage";
            this.Size = new Size(805, 421);
            ((ISupportInitialize)this.mSyncIncompleteTimer).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelContentContainer.PerformLayout();
            this.panelBaseHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
