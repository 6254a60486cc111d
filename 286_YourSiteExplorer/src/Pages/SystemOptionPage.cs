/*
 * Provides the editing page for a SystemOption business object, with two text boxes for the
 * registration and replacement access codes and four two-button radio groups for ACD settings.
 * LoadState registers every input with the base page's binding. It also hooks the login reason
 * buttons to a handler that writes ACDLoginReasonCode directly, and paints the inputs white before
 * handing over to the base. UpdateInformationBar then recolors each input from the object's broken
 * rules, matching rule property names against the same strings the designer stores in each radio
 * button's Tag.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Types;
using jaltaRen.Configuration.BusinessObjects;
using Csla;
using Csla.Core;
using Csla.Data;
using System.Linq;
using Syncfusion.Windows.Forms.Tools;
using Csla.Validation;
using System.Drawing;


namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// Represents a page that is able to edit the system options.
    /// </summary>
    public class SystemOptionPage : DataPageBase
    {
        #region Designer Created
        private Label lblMakeBusyOnLoginReason;
        private Label lblACDReaTimeEvents;
        private Label lblACDMBWalkAway;
        private Label lblACD200LastLogOn;
        private Label lblACD2000Info;
        private Label label2;
        private Label lblACDRealTimeInfo;
        private Label lblACDMBWalkAwayInfo;
        private Label lblReplacementAccessCode;
        private TextBox txtRegistrationAccessCode;
        private Label lblRegistrationAccessCode;
        private TextBox txtReplacementAccessCode;
        private TableLayoutPanel tableLayoutPanel1;
        private RadioButtonAdv rdoACD200LogoutOn;
        private RadioButtonAdv rdoACD200LogoutOff;
        private RadioButtonAdv rdoACDRealTime1;
        private RadioButtonAdv rdoACDRealTime0;
        private RadioButtonAdv rdoACDMBWalkAwayOn;
        private RadioButtonAdv rdoACDMBWalkAwayOff;
        private RadioButtonAdv rdoACDMakeBusyLoginReason1;
        private RadioButtonAdv rdoACDMakeBusyLoginReason0;
        private TableLayoutPanel tableACDMBWalkAway;
        private TableLayoutPanel tableACDRealTime;
        private TableLayoutPanel tableACD200Logout;
        private TableLayoutPanel tableACDMakeBusyLoginReason;
        #endregion


        /// <summary>
        /// Casts the base page's data source with as, so this is null when nothing is bound or the
        /// bound object is not a SystemOption.
        /// </summary>
        public SystemOption DataSource
        {
            get { return base.DataSource as SystemOption; }
        }

        public SystemOptionPage()
        {
            InitializeComponent();
        }


        public override void ResetState()
        {
            // Runs the base reset first, then disposes the data source container for this page
            // only when one exists.
            base.ResetState();

            if (DataSourceContainer != null)
                DataSourceContainer.Dispose(this);
        }

        public override void LoadState()
        {
            // Binding is suspended before any control is registered, and base.LoadState is called
            // last, after the bindings, handlers and colors are in place.
            BindingSuspended = true;
            HeaderVisible = false;

            
            // Radio buttons are registered without a property. Each one's designer Tag names the
            // property it stands for, for example ACD2000LastLogOn for both logout buttons.
            this.AddBoundControl(new BindingInfo(this.rdoACD200LogoutOn));
            this.AddBoundControl(new BindingInfo(this.rdoACD200LogoutOff));
            this.AddBoundControl(new BindingInfo(this.rdoACDRealTime1));
            this.AddBoundControl(new BindingInfo(this.rdoACDRealTime0));

            this.AddBoundControl(new BindingInfo(this.rdoACDMBWalkAwayOn));
            this.AddBoundControl(new BindingInfo(this.rdoACDMBWalkAwayOff));
            this.AddBoundControl(new BindingInfo(this.rdoACDMakeBusyLoginReason1));
            this.AddBoundControl(new BindingInfo(this.rdoACDMakeBusyLoginReason0));

            // The two text boxes get explicit SystemOption property descriptors, whose Name values
            // UpdateInformationBar compares against broken rules.
            this.AddBoundControl(new BindingInfo(this.txtRegistrationAccessCode,
                SystemOption.Properties.RegistrationAccessCode));
            this.AddBoundControl(new BindingInfo(this.txtReplacementAccessCode,
                SystemOption.Properties.ReplacementAccessCode));

            // Each LoadState call adds another subscription, so calling it twice would run the
            // handler twice per change.
            rdoACDMakeBusyLoginReason1.CheckChanged += new EventHandler(rdoACDMakeBusyLoginReason_CheckChanged);
            rdoACDMakeBusyLoginReason0.CheckChanged += new EventHandler(rdoACDMakeBusyLoginReason_CheckChanged);

            
            // Every input starts white, the same color UpdateInformationBar restores when a field
            // has no broken rule.
            tableACD200Logout.BackColor = Color.White;
            tableACDMBWalkAway.BackColor = Color.White;
            tableACDRealTime.BackColor = Color.White;
            
            tableACDMakeBusyLoginReason.BackColor = Color.White;
            txtRegistrationAccessCode.BackColor = Color.White;
            txtReplacementAccessCode.BackColor = Color.White;

            

            base.LoadState();


        }

        void rdoACDMakeBusyLoginReason_CheckChanged(object sender, EventArgs e)
        {
            // The direct cast assumes the sender is one of the two subscribed RadioButtonAdv
            // controls.
            RadioButtonAdv rdo = (RadioButtonAdv)sender;
            if (rdo.Checked)
            {
                // The login reason code is bound like the other radio pairs and is also pushed
                // into the business object by hand. Both buttons share this handler, so a single
                // click runs it twice, once for the button being cleared and once for the button
                // being set. Reason1 sets no CheckedInt or UncheckedInt in the designer, so it
                // relies on the control defaults. Reason0 writes 0 when checked and 1 when
                // cleared.
                DataSource.ACDLoginReasonCode = rdo.CheckedInt;
            }
            else
            {
                DataSource.ACDLoginReasonCode = rdo.UncheckedInt;
            }
        }

        /// <summary>
        /// Recolors all fields from the object's current broken rules rather than from the single
        /// rule passed in. The rule argument is not read.
        /// </summary>
        protected override void UpdateInformationBar(Csla.Validation.BrokenRule rule)
        {
            // With no SystemOption bound, every color is left as it was.
            if (DataSource != null)
            {
                // One flag per field records whether any broken rule named it. lAccessCode1 tracks
                // the replacement code and lAccessCode2 the registration code.
                bool lAB0 = false;
                bool lAB1 = false;
                bool lAB2 = false;
                bool lAB3 = false;
                bool lAccessCode1 = false;
                bool lAccessCode2 = false;
                // ToList takes a snapshot of the rules before iterating. Several rules on one
                // property just set the same color again.
                foreach (BrokenRule r in DataSource.BrokenRulesCollection.ToList())
                {
                    if (r.Property == "ACD2000LastLogOn")
                    {
                        this.tableACD200Logout.BackColor = SystemColors.Info;
                        lAB0 = true;
                    }
                    else if (r.Property == "ACDMakeBusyWalkAway")
                    {
                        tableACDMBWalkAway.BackColor = SystemColors.Info;
                        lAB1 = true;
                    }
                    else if (r.Property == "ACDRealTimeEvents")
                    {
                        tableACDRealTime.BackColor = SystemColors.Info;
                        lAB2 = true;
                    }
                    else if (r.Property == "ACDLoginReasonCode")
                    {
                        tableACDMakeBusyLoginReason.BackColor = SystemColors.Info;
                        lAB3 = true;
                    }
                    else if (r.Property == SystemOption.Properties.ReplacementAccessCode.Name)
                    {
                        // Text boxes turn light red (RGB 255, 192, 192), while radio groups use
                        // the system Info color.
                        txtReplacementAccessCode.BackColor = Color.FromArgb(255, 0xc0, 0xc0);
                        lAccessCode1 = true;
                    }
                    else if (r.Property == SystemOption.Properties.RegistrationAccessCode.Name)
                    {
                        txtRegistrationAccessCode.BackColor = Color.FromArgb(255, 0xc0, 0xc0);
                        lAccessCode2 = true;
                    }

                }
                // Any field without a broken rule is reset to white, so correcting a value clears
                // its highlight on the next pass. For example, if only ReplacementAccessCode is
                // broken, lAccessCode1 is true, that box stays light red and the other five inputs
                // go white.
                if (lAB0 == false)
                {
                    this.tableACD200Logout.BackColor = Color.White;
                }
                if (lAB1 == false)
                {
                    tableACDMBWalkAway.BackColor = Color.White;
                }
                if (lAB2 == false)
                {
                    tableACDRealTime.BackColor = Color.White;
                }
                if (lAB3 == false)
                {
                    tableACDMakeBusyLoginReason.BackColor = Color.White;
                }
                if (lAccessCode2 == false)
                {
                    txtRegistrationAccessCode.BackColor = Color.White;
                }
                if (lAccessCode1 == false)
                {
                    txtReplacementAccessCode.BackColor = Color.White;
                }

            }
        }

        #region Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemOptionPage));
            this.lblMakeBusyOnLoginReason = new System.Windows.Forms.Label();
            this.lblACDReaTimeEvents = new System.Windows.Forms.Label();
            this.lblACDMBWalkAway = new System.Windows.Forms.Label();
            this.lblACD200LastLogOn = new System.Windows.Forms.Label();
            this.lblACD2000Info = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblACDRealTimeInfo = new System.Windows.Forms.Label();
            this.lblACDMBWalkAwayInfo = new System.Windows.Forms.Label();
            this.txtReplacementAccessCode = new System.Windows.Forms.TextBox();
            this.txtRegistrationAccessCode = new System.Windows.Forms.TextBox();
            this.lblRegistrationAccessCode = new System.Windows.Forms.Label();
            this.lblReplacementAccessCode = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableACDMakeBusyLoginReason = new System.Windows.Forms.TableLayoutPanel();
            this.rdoACDMakeBusyLoginReason1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoACDMakeBusyLoginReason0 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.tableACD200Logout = new System.Windows.Forms.TableLayoutPanel();
            this.rdoACD200LogoutOn = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoACD200LogoutOff = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.tableACDRealTime = new System.Windows.Forms.TableLayoutPanel();
            this.rdoACDRealTime1 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoACDRealTime0 = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.tableACDMBWalkAway = new System.Windows.Forms.TableLayoutPanel();
            this.rdoACDMBWalkAwayOn = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            this.rdoACDMBWalkAwayOff = new Syncfusion.Windows.Forms.Tools.RadioButtonAdv();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMBWalkAwayOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMBWalkAwayOff)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableACDMakeBusyLoginReason.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMakeBusyLoginReason1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMakeBusyLoginReason0)).BeginInit();
            this.tableACD200Logout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACD200LogoutOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACD200LogoutOff)).BeginInit();
            this.tableACDMBWalkAway.SuspendLayout();
            this.tableACDRealTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDRealTime1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDRealTime0)).BeginInit();
            this.SuspendLayout();
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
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
            // 
            // lblMakeBusyOnLoginReason
            // 
            resources.ApplyResources(this.lblMakeBusyOnLoginReason, "lblMakeBusyOnLoginReason");
            this.lblMakeBusyOnLoginReason.Name = "lblMakeBusyOnLoginReason";
            // 
            // lblACDReaTimeEvents
            // 
            resources.ApplyResources(this.lblACDReaTimeEvents, "lblACDReaTimeEvents");
            this.lblACDReaTimeEvents.Name = "lblACDReaTimeEvents";
            // 
            // lblACDMBWalkAway
            // 
            resources.ApplyResources(this.lblACDMBWalkAway, "lblACDMBWalkAway");
            this.lblACDMBWalkAway.Name = "lblACDMBWalkAway";
            // 
            // lblACD200LastLogOn
            // 
            resources.ApplyResources(this.lblACD200LastLogOn, "lblACD200LastLogOn");
            this.lblACD200LastLogOn.Name = "lblACD200LastLogOn";
            // 
            // rdoACDMBWalkAwayOff
            // 
            this.rdoACDMBWalkAwayOff.AutoHeight = true;
            this.rdoACDMBWalkAwayOff.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDMBWalkAwayOff.CheckedInt = 0;
            resources.ApplyResources(this.rdoACDMBWalkAwayOff, "rdoACDMBWalkAwayOff");
            this.rdoACDMBWalkAwayOff.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDMBWalkAwayOff.Name = "rdoACDMBWalkAwayOff";
            this.rdoACDMBWalkAwayOff.TabStop = false;
            this.rdoACDMBWalkAwayOff.Tag = "ACDMakeBusyWalkAway";
            this.rdoACDMBWalkAwayOff.ThemesEnabled = true;
            // 
            // rdoACDMBWalkAwayOn
            // 
            this.rdoACDMBWalkAwayOn.AutoHeight = true;
            this.rdoACDMBWalkAwayOn.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDMBWalkAwayOn.Checked = true;
            resources.ApplyResources(this.rdoACDMBWalkAwayOn, "rdoACDMBWalkAwayOn");
            this.rdoACDMBWalkAwayOn.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDMBWalkAwayOn.Name = "rdoACDMBWalkAwayOn";
            this.rdoACDMBWalkAwayOn.Tag = "ACDMakeBusyWalkAway";
            this.rdoACDMBWalkAwayOn.ThemesEnabled = true;
            this.rdoACDMBWalkAwayOn.UncheckedInt = 1;
            // 
            // lblACD2000Info
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblACD2000Info, 2);
            resources.ApplyResources(this.lblACD2000Info, "lblACD2000Info");
            this.lblACD2000Info.Name = "lblACD2000Info";
            // 
            // label2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // lblACDRealTimeInfo
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblACDRealTimeInfo, 2);
            resources.ApplyResources(this.lblACDRealTimeInfo, "lblACDRealTimeInfo");
            this.lblACDRealTimeInfo.Name = "lblACDRealTimeInfo";
            // 
            // lblACDMBWalkAwayInfo
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblACDMBWalkAwayInfo, 2);
            resources.ApplyResources(this.lblACDMBWalkAwayInfo, "lblACDMBWalkAwayInfo");
            this.lblACDMBWalkAwayInfo.Name = "lblACDMBWalkAwayInfo";
            // 
            // txtReplacementAccessCode
            // 
            resources.ApplyResources(this.txtReplacementAccessCode, "txtReplacementAccessCode");
            this.txtReplacementAccessCode.Name = "txtReplacementAccessCode";
            // 
            // txtRegistrationAccessCode
            // 
            resources.ApplyResources(this.txtRegistrationAccessCode, "txtRegistrationAccessCode");
            this.txtRegistrationAccessCode.Name = "txtRegistrationAccessCode";
            // 
            // lblRegistrationAccessCode
            // 
            resources.ApplyResources(this.lblRegistrationAccessCode, "lblRegistrationAccessCode");
            this.lblRegistrationAccessCode.Name = "lblRegistrationAccessCode";
            // 
            // lblReplacementAccessCode
            // 
            resources.ApplyResources(this.lblReplacementAccessCode, "lblReplacementAccessCode");
            this.lblReplacementAccessCode.Name = "lblReplacementAccessCode";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableACDMakeBusyLoginReason, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.tableACD200Logout, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableACDMBWalkAway, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblMakeBusyOnLoginReason, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblACDMBWalkAwayInfo, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblACDMBWalkAway, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblRegistrationAccessCode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtRegistrationAccessCode, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblACDRealTimeInfo, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblACDReaTimeEvents, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtReplacementAccessCode, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblReplacementAccessCode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblACD200LastLogOn, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblACD2000Info, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.tableACDRealTime, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableACDMakeBusyLoginReason
            // 
            resources.ApplyResources(this.tableACDMakeBusyLoginReason, "tableACDMakeBusyLoginReason");
            this.tableACDMakeBusyLoginReason.Controls.Add(this.rdoACDMakeBusyLoginReason0, 1, 0);
            this.tableACDMakeBusyLoginReason.Controls.Add(this.rdoACDMakeBusyLoginReason1, 0, 0);
            this.tableACDMakeBusyLoginReason.Name = "tableACDMakeBusyLoginReason";
            // 
            // rdoACDMakeBusyLoginReason1
            // 
            this.rdoACDMakeBusyLoginReason1.AutoHeight = true;
            this.rdoACDMakeBusyLoginReason1.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDMakeBusyLoginReason1.Checked = true;
            resources.ApplyResources(this.rdoACDMakeBusyLoginReason1, "rdoACDMakeBusyLoginReason1");
            this.rdoACDMakeBusyLoginReason1.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDMakeBusyLoginReason1.Name = "rdoACDMakeBusyLoginReason1";
            this.rdoACDMakeBusyLoginReason1.Tag = "ACDLoginReasonCode";
            this.rdoACDMakeBusyLoginReason1.ThemesEnabled = true;
            // 
            // rdoACDMakeBusyLoginReason0
            // 
            this.rdoACDMakeBusyLoginReason0.AutoHeight = true;
            this.rdoACDMakeBusyLoginReason0.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDMakeBusyLoginReason0.CheckedInt = 0;
            resources.ApplyResources(this.rdoACDMakeBusyLoginReason0, "rdoACDMakeBusyLoginReason0");
            this.rdoACDMakeBusyLoginReason0.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDMakeBusyLoginReason0.Name = "rdoACDMakeBusyLoginReason0";
            this.rdoACDMakeBusyLoginReason0.TabStop = false;
            this.rdoACDMakeBusyLoginReason0.Tag = "ACDLoginReasonCode";
            this.rdoACDMakeBusyLoginReason0.ThemesEnabled = true;
            this.rdoACDMakeBusyLoginReason0.UncheckedInt = 1;
            // 
            // tableACD200Logout
            // 
            resources.ApplyResources(this.tableACD200Logout, "tableACD200Logout");
            this.tableACD200Logout.Controls.Add(this.rdoACD200LogoutOn, 0, 0);
            this.tableACD200Logout.Controls.Add(this.rdoACD200LogoutOff, 1, 0);
            this.tableACD200Logout.Name = "tableACD200Logout";
            // 
            // rdoACD200LogoutOn
            // 
            this.rdoACD200LogoutOn.AutoHeight = true;
            this.rdoACD200LogoutOn.BackColor = System.Drawing.Color.Transparent;
            this.rdoACD200LogoutOn.Checked = true;
            resources.ApplyResources(this.rdoACD200LogoutOn, "rdoACD200LogoutOn");
            this.rdoACD200LogoutOn.MetroColor = System.Drawing.Color.Empty;
            this.rdoACD200LogoutOn.Name = "rdoACD200LogoutOn";
            this.rdoACD200LogoutOn.Tag = "ACD2000LastLogOn";
            this.rdoACD200LogoutOn.ThemesEnabled = true;
            this.rdoACD200LogoutOn.UncheckedInt = 1;
            // 
            // rdoACD200LogoutOff
            // 
            this.rdoACD200LogoutOff.AutoHeight = true;
            this.rdoACD200LogoutOff.BackColor = System.Drawing.Color.Transparent;
            this.rdoACD200LogoutOff.CheckedInt = 0;
            resources.ApplyResources(this.rdoACD200LogoutOff, "rdoACD200LogoutOff");
            this.rdoACD200LogoutOff.MetroColor = System.Drawing.Color.Empty;
            this.rdoACD200LogoutOff.Name = "rdoACD200LogoutOff";
            this.rdoACD200LogoutOff.TabStop = false;
            this.rdoACD200LogoutOff.Tag = "ACD2000LastLogOn";
            this.rdoACD200LogoutOff.ThemesEnabled = true;
            // 
            // tableACDMBWalkAway
            // 
            resources.ApplyResources(this.tableACDMBWalkAway, "tableACDMBWalkAway");
            this.tableACDMBWalkAway.Controls.Add(this.rdoACDMBWalkAwayOn, 0, 0);
            this.tableACDMBWalkAway.Controls.Add(this.rdoACDMBWalkAwayOff, 1, 0);
            this.tableACDMBWalkAway.Name = "tableACDMBWalkAway";
            // 
            // tableACDRealTime
            // 
            resources.ApplyResources(this.tableACDRealTime, "tableACDRealTime");
            this.tableACDRealTime.Controls.Add(this.rdoACDRealTime1, 0, 0);
            this.tableACDRealTime.Controls.Add(this.rdoACDRealTime0, 1, 0);
            this.tableACDRealTime.Name = "tableACDRealTime";
            // 
            // rdoACDRealTime1
            // 
            this.rdoACDRealTime1.AutoHeight = true;
            this.rdoACDRealTime1.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDRealTime1.Checked = true;
            resources.ApplyResources(this.rdoACDRealTime1, "rdoACDRealTime1");
            this.rdoACDRealTime1.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDRealTime1.Name = "rdoACDRealTime1";
            this.rdoACDRealTime1.Tag = "ACDRealTimeEvents";
            this.rdoACDRealTime1.ThemesEnabled = true;
            this.rdoACDRealTime1.UncheckedInt = 1;
            // 
            // rdoACDRealTime0
            // 
            this.rdoACDRealTime0.AutoHeight = true;
            this.rdoACDRealTime0.BackColor = System.Drawing.Color.Transparent;
            this.rdoACDRealTime0.CheckedInt = 0;
            resources.ApplyResources(this.rdoACDRealTime0, "rdoACDRealTime0");
            this.rdoACDRealTime0.MetroColor = System.Drawing.Color.Empty;
            this.rdoACDRealTime0.Name = "rdoACDRealTime0";
            this.rdoACDRealTime0.TabStop = false;
            this.rdoACDRealTime0.Tag = "ACDRealTimeEvents";
            this.rdoACDRealTime0.ThemesEnabled = true;
            // 
            // SystemOptionPage
            // 
            resources.ApplyResources(this, "$this");
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.HeaderVisible = false;
            this.Name = "SystemOptionPage";
            this.ShowInformationBar = false;
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMBWalkAwayOff)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMBWalkAwayOn)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableACDMakeBusyLoginReason.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMakeBusyLoginReason0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDMakeBusyLoginReason1)).EndInit();
            this.tableACD200Logout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoACD200LogoutOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACD200LogoutOff)).EndInit();
            this.tableACDMBWalkAway.ResumeLayout(false);
            this.tableACDRealTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDRealTime0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdoACDRealTime1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
