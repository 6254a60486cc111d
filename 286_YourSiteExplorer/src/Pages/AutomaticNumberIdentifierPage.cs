using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Edit page for one automatic number identifier (ANI): its name and the calling number it matches, bound to the entity's properties.
    /// </summary>
    public class AutomaticNumberIdentifierPage : DataPageBase
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox groupBoxGeneral;
        private Label lblName;
        private TextBox txtName;
        private Label lblAni;
        private TextBox txtAni;

        public AutomaticNumberIdentifierPage()
        {
            InitializeComponent();
        }

        public AutomaticNumberIdentifier DataSource
        {
            get { return base.DataSource as AutomaticNumberIdentifier; }
        }

        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(txtName, AutomaticNumberIdentifier.Properties.Name.Name, false, true, lblName));
            AddBoundControl(new BindingInfo(txtAni, AutomaticNumberIdentifier.Properties.Ani.Name, false, true, lblAni));
            base.LoadState();
        }

        public override void ResetState()
        {
            base.ResetState();
            txtName.Text = string.Empty;
            txtAni.Text = string.Empty;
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
            groupBoxGeneral = new GroupBox { Name = "groupBoxGeneral", Text = "General", Location = new Point(8, 8), Size = new Size(470, 88), TabStop = false };
            txtName = new TextBox { Name = "txtName", Location = new Point(200, 19), Width = 250 };
            lblName = new Label { Name = "lblName", Text = "Name", Location = new Point(12, 22), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblName);
            groupBoxGeneral.Controls.Add(txtName);
            txtAni = new TextBox { Name = "txtAni", Location = new Point(200, 47), Width = 250 };
            lblAni = new Label { Name = "lblAni", Text = "ANI", Location = new Point(12, 50), AutoSize = true };
            groupBoxGeneral.Controls.Add(lblAni);
            groupBoxGeneral.Controls.Add(txtAni);
            panelContentContainer.Controls.Add(groupBoxGeneral);
            kryptonHeader.Values.Description = YourSiteExplorer.Properties.Resources.AutomaticNumberIdentifier;
            kryptonHeader.Values.Heading = YourSiteExplorer.Properties.Resources.AutomaticNumberIdentifier;
            kryptonHeader.Values.Image = null;
            AutoScaleMode = AutoScaleMode.Font;
            Name = "AutomaticNumberIdentifierPage";
            panelContentContainer.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
