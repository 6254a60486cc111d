using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one class of restriction (COR) of a media server: its name, group and whether it is the default, bound to the entity's properties.
    /// </summary>
    public class CORPage : DataPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblCORGroup;
        private TextBox txtCORGroup;
        private Label lblDefault;
        private CheckBox chkDefault;

        public CORPage()
        {
            InitializeComponent();
        }

        public COR DataSource
        {
            get { return base.DataSource as COR; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, COR.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(txtCORGroup, COR.Properties.CORGroup.Name, false, true, lblCORGroup));
            AddBoundControl(new BindingInfo(chkDefault, COR.Properties.Default.Name, false, true, lblDefault));
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = string.Empty;
            txtCORGroup.Text = string.Empty;
            chkDefault.Checked = false;
        }

        public override void FocusFirstControl()
        {
            txtName.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelContentContainer.SuspendLayout();
            SuspendLayout();
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(470, 116), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(200, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtCORGroup = new TextBox { Name = "txtCORGroup", Location = new Point(200, 47), Width = 250 };
            lblCORGroup = new Label { Name = "lblCORGroup", Text = "COR group", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblCORGroup);
            groupBoxGeneral.Controls.Add(txtCORGroup);
            chkDefault = new CheckBox { Name = "chkDefault", Location = new Point(200, 76), AutoSize = true };
            lblDefault = new Label { Name = "lblDefault", Text = "Default", Location = new Point(12, 78), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblDefault);
            groupBoxGeneral.Controls.Add(chkDefault);
            panelContentContainer.Controls.Add(groupBoxGeneral);
            kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.COR;
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.COR;
            kryptonHeader.Values.Image = null;
            AutoScaleMode = AutoScaleMode.Font;
            Name = "CORPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
