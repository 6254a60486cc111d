/*
 * Sets up a page for creating subscribers in bulk. LoadState fills the plan drop-down with stored
 * plans, placing a "none selected" entry first. RunButtonClicked checks the start and end numbers.
 * It then packs the range, prefix, postfix, chosen plan and start-text width into a
 * QuickSetupInfoSubscriber and pairs it with SubscriberCollection.QuickSetUp. These fields are set
 * before the base handler is called.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Pages
{
    public partial class SubscriberQuickSetupPage : QuickSetupBasePage  
    {
        #region Constructor

        public SubscriberQuickSetupPage()
            : this(true)
        {
        }

        /// <summary>
        /// Passing false skips InitializeComponent and is forwarded to the base constructor, so the
        /// plan combo box and tab controls stay unset.
        /// </summary>
        public SubscriberQuickSetupPage(bool initialize)
            : base(initialize)
        {
            if (initialize)
                InitializeComponent();
        }

        #endregion

        #region Public Methods

        // Reload all states
        public override void LoadState()
        {
            BindingSuspended = true;
            cmbSubscriberPlan.ValueMember = "ID";
            SubscriberPlanCollection plans = new SubscriberPlanCollection().Load();

            // Add NoneSelected item to subscriber plan list
            SubscriberPlan none = SubscriberPlan.EmptySubscriberPlan;
            none.Name = Properties.Resources.noneSelected;
            // Index 0 puts the none entry ahead of every loaded plan, so binding starts with it
            // selected.
            plans.Insert(0, none);

            cmbSubscriberPlan.DataSource = plans;
            cmbSubscriberPlan.DisplayMember = "Name";
            base.LoadState();
        }

        protected override void updateHeader()
        {
            kryptonHeader.Values.Heading = Properties.Resources.Subscriber + " " + Properties.Resources.QuickSetup_Text;
            kryptonHeader.Values.Image = Properties.Resources.QuickSetupImg32x32;

        }

        protected override void RunButtonClicked(object sender, EventArgs e)
        {
            // Text that is not a whole number in the int range is refused here.
            int start;
            int end;
            if (!int.TryParse(txtStart.Text, out start) || !int.TryParse(txtEnd.Text, out end))
            {
                System.Windows.Forms.MessageBox.Show(this, "Start and end must be whole numbers.", kryptonHeader.Values.Heading,
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                // On bad input no setup fields are assigned and the base handler is not reached.
                return;
            }

            mQuickSetupStatusMessage = Properties.Resources.QuickSetupSubscriberProcessing;

            // txtStart.Text.Length is passed along with the parsed numbers, so a start like "007"
            // carries a width of 3 that the number 7 alone loses.
            mQuickSetupInfo = new QuickSetupInfoSubscriber(start, end,
                txtPrefix.Text, txtPostfix.Text, cmbSubscriberPlan.SelectedItem as SubscriberPlan,txtStart.Text.Length);

            // Delegate to execute bulk add
            mQuickSetupFunc = new Func<IQuickSetupInfo, QuickSetUpResponse>(SubscriberCollection.QuickSetUp);

            // Call base function to execute task
            base.RunButtonClicked(sender, e);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// The designer container is disposed only on an explicit dispose, while the base cleanup
        /// runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Inherited panels have their layout suspended before their sizes change and resumed
        /// after, so the new tab control is laid out once.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubscriberQuickSetupPage));
            this.tabControlAdv = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
            this.tabPageGeneral = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
            this.lblSubscriberPlan = new System.Windows.Forms.Label();
            this.cmbSubscriberPlan = new System.Windows.Forms.ComboBox();
            this.pnlGeneral.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.panelContentContainer.SuspendLayout();
            this.tabControlAdv.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlGeneral
            // 
            this.pnlGeneral.Size = new System.Drawing.Size(660, 100);
            // 
            // btnRun
            // 
            this.btnRun.Location = new System.Drawing.Point(582, 1);
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.tabControlAdv);
            this.pnlTab.Size = new System.Drawing.Size(660, 158);
            this.pnlTab.Controls.SetChildIndex(this.tabControlAdv, 0);
            // 
            // kryptonHeader
            // 
            this.kryptonHeader.Size = new System.Drawing.Size(660, 40);
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.kryptonHeader.Text = null;
            this.kryptonHeader.Values.Description = null;
            this.kryptonHeader.Values.Heading = null;
            this.kryptonHeader.Values.Image = null;
            // 
            // informationBarControl
            // 
            this.informationBarControl.CloseVisible = false;
            this.informationBarControl.Size = new System.Drawing.Size(660, 22);
            // 
            // panelContentContainer
            // 
            this.panelContentContainer.Size = new System.Drawing.Size(660, 280);
            // 
            // tabControlAdv
            // 
            this.tabControlAdv.Controls.Add(this.tabPageGeneral);
            this.tabControlAdv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlAdv.Location = new System.Drawing.Point(0, 0);
            this.tabControlAdv.Name = "tabControlAdv";
            this.tabControlAdv.Size = new System.Drawing.Size(660, 131);
            this.tabControlAdv.TabIndex = 1;
            this.tabControlAdv.TabPanelBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.tabControlAdv.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.TabRendererOffice2007);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.cmbSubscriberPlan);
            this.tabPageGeneral.Controls.Add(this.lblSubscriberPlan);
            this.tabPageGeneral.Location = new System.Drawing.Point(1, 29);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Size = new System.Drawing.Size(657, 100);
            this.tabPageGeneral.TabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabPageGeneral.TabIndex = 1;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.ThemesEnabled = false;
            // 
            // lblSubscriberPlan
            // 
            this.lblSubscriberPlan.AutoSize = true;
            this.lblSubscriberPlan.Location = new System.Drawing.Point(6, 26);
            this.lblSubscriberPlan.Name = "lblSubscriberPlan";
            this.lblSubscriberPlan.Size = new System.Drawing.Size(83, 13);
            this.lblSubscriberPlan.TabIndex = 1;
            this.lblSubscriberPlan.Text = "Subscriber plan:";
            // 
            // cmbSubscriberPlan
            // 
            this.cmbSubscriberPlan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSubscriberPlan.FormattingEnabled = true;
            this.cmbSubscriberPlan.Location = new System.Drawing.Point(95, 23);
            this.cmbSubscriberPlan.Name = "cmbSubscriberPlan";
            this.cmbSubscriberPlan.Size = new System.Drawing.Size(199, 21);
            this.cmbSubscriberPlan.TabIndex = 2;
            this.cmbSubscriberPlan.Tag = "SubscriberPlanRefId";
            // 
            // SubscriberQuickSetupPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SubscriberQuickSetupPage";
            this.Size = new System.Drawing.Size(607, 320);
            this.pnlGeneral.ResumeLayout(false);
            this.pnlGeneral.PerformLayout();
            this.pnlTab.ResumeLayout(false);
            this.panelContentContainer.ResumeLayout(false);
            this.tabControlAdv.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
