/*
 * Hosts a modal database dialog with four panels: simple and advanced query, and simple and
 * advanced write. All four share one QuerySettings instance and one call variable collection
 * sorted by name. On load, CommandType decides whether the query or the write group is shown. The
 * TableName and SqlStatement values then pick the simple or the advanced panel, and radio buttons
 * switch between them. The chosen panel becomes ActiveUserControl, which the Test button uses.
 * Each panel's ButtonChange event controls the OK button. OK and Clear call SetQueryType or
 * ClearQuery on the visible panel of each pair, detach the events and close. The form needs the
 * QuerySettings constructor, because Load reads SimpleVerification.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Activities.Inbound.Arguments;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using YourSiteExplorer.Dialogs.Ivr.Query.Interfaces;
using YourSiteExplorer.Properties;
using Syncfusion.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace YourSiteExplorer.Dialogs.Ivr.Query
{
    using Resources = YourSiteExplorer.Properties.Resources;
    using CommandType = jaltaRen.Ivr.Workflow.Activities.CommandType;
    public class DatabaseForm : Office2007Form
    {
        public SimpleVerification SimpleVerification { get; set; }
        public AdvancedVerification AdvancedVerfiication { get; set; }
        public SimpleWrite SimpleWrite { get; set; }
        public AdvancedWrite AdvancedWrite { get; set; }

        /// <summary>
        /// The setter calls GetSqlString on the new control and enables OK only when it returns a
        /// non-empty string. Callers that must force OK on set btnOK.Enabled after this assignment.
        /// </summary>
        public IQuerySettings ActiveUserControl
        {
            get { return m_ActiveUserControl; }
            set
            {
                m_ActiveUserControl = value;
                AdvancedVerification_ButtonChange(this, new EnableEventArgs(!string.IsNullOrEmpty(m_ActiveUserControl.GetSqlString())));
            }
        }

        private IQuerySettings m_ActiveUserControl;

        private System.ComponentModel.IContainer components;
        private Button btnTest;
        private RadioButton rdoSimpleQuery;
        private RadioButton rdoAdvQuery;
        private Panel panel1;
        private GroupBox grpQueryTypes;
        private GroupBox grpQuerySetting;
        private Panel pnlSettings;
        private Label lblTestResults;
        private GroupBox grpUtilities;
        private KryptonButton btnCancel;
        private KryptonButton btnOK;
        private Panel pnlResult;
        private GroupBox grpWriteSetting;
        private Panel pnlWriteSettings;
        private GroupBox grpWriteTypes;
        private Panel panel2;
        private RadioButton rdoAdvWrite;
        private RadioButton rdoSimpleWrite;
        private FlowLayoutPanel flowLayoutPanel1;
        private DSExtension dsExtension1;
        private KryptonButton btnClear;
        private TextBox dbResultTxtBox;
        private TableLayoutPanel tableLayoutPanel1;

        public DatabaseForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ClearSettings runs on the caller's QuerySettings before the panels are built. All four
        /// panels receive that same instance, so an edit made through one panel is visible to the
        /// others and to the caller.
        /// </summary>
        public DatabaseForm(QuerySettings querySettings)
            : this()
        {
            var variables = new CallVariableCollection();
            variables = variables.OrderBy(CallVariable.Properties.Name).Load();
            querySettings.ClearSettings();
            SimpleVerification = new SimpleVerification(querySettings, variables);
            AdvancedVerfiication = new AdvancedVerification(querySettings, variables);
            SimpleWrite = new SimpleWrite(querySettings, variables);
            AdvancedWrite = new AdvancedWrite(querySettings, variables);

            SimpleVerification.Visible = false;
            SimpleVerification.Dock = DockStyle.Fill;

            AdvancedVerfiication.Visible = false;

            SimpleWrite.Visible = false;
            SimpleWrite.Dock = DockStyle.Fill;

            AdvancedWrite.Visible = false;

            AdvancedVerfiication.Dock = DockStyle.Fill;
            AdvancedWrite.Dock = DockStyle.Fill;

            pnlSettings.Controls.Add(SimpleVerification);
            pnlSettings.Controls.Add(AdvancedVerfiication);

            pnlWriteSettings.Controls.Add(SimpleWrite);
            pnlWriteSettings.Controls.Add(AdvancedWrite);

            //well since this form is manageing the buttons. hook into the clicks.
            AdvancedVerfiication.ButtonChange += AdvancedVerification_ButtonChange;
            AdvancedWrite.ButtonChange += AdvancedVerification_ButtonChange;
            SimpleVerification.ButtonChange += AdvancedVerification_ButtonChange;
            SimpleWrite.ButtonChange += AdvancedVerification_ButtonChange;
        }

        /// <summary>
        /// Detaches the handler from all four panels; every closing path calls this before Close.
        /// </summary>
        private void unHookEvents()
        {
            AdvancedVerfiication.ButtonChange -= AdvancedVerification_ButtonChange;
            AdvancedWrite.ButtonChange -= AdvancedVerification_ButtonChange;
            SimpleVerification.ButtonChange -= AdvancedVerification_ButtonChange;
            SimpleWrite.ButtonChange -= AdvancedVerification_ButtonChange;
        }

        /// <summary>
        /// OK follows the Enable flag the panel raises. When a panel reports ControlFailedToLoad,
        /// checking rdoAdvQuery raises rdoAdv_CheckedChanged, which shows the advanced query panel.
        /// Disabling rdoSimpleQuery then stops the user from switching back.
        /// </summary>
        void AdvancedVerification_ButtonChange(object sender, EnableEventArgs e)
        {
            btnOK.Enabled = e.Enable;

            //if the control failed to load, fall back to the advanced query and disable the simple option.
            if (e.ControlFailedToLoad)
            {
                rdoAdvQuery.Checked = true;
                rdoSimpleQuery.Enabled = false;
            }

        }

        /// <summary>
        /// The settings are read through SimpleVerification. All panels share the same instance, so
        /// any of them would give the same values.
        /// </summary>
        private void DatabaseForm_Load(object sender, EventArgs e)
        {
            //uses settings to set the settings for the dialog.
            SetActiveControl(SimpleVerification.QuerySettings);
        }

        /// <summary>
        /// Only the Query and Write command types change the layout; any other value leaves the
        /// designer's visibility as it is. Both branches use the same rule: an empty TableName with
        /// a non-empty SqlStatement selects advanced, and every other combination selects simple.
        /// For example, TableName "" with a stored statement selects advanced, and a set TableName
        /// selects simple even when a statement exists.
        /// </summary>
        private void SetActiveControl(QuerySettings querySettings)
        {
            if (querySettings.CommandType == CommandType.Query)
            {
                //Query type.
                grpWriteTypes.Visible = false;
                grpWriteSetting.Visible = false;

                grpQueryTypes.Visible = true;
                grpQuerySetting.Visible = true;

                Text = Resources.DatabaseLookup_Text;
                btnTest.Text = Resources.TestQuery_Text;


                //no table name but a statement means an advanced query.
                if (String.IsNullOrEmpty(querySettings.TableName) && !String.IsNullOrEmpty(querySettings.SqlStatement))
                {
                    rdoAdvQuery.Checked = true;
                }
                else
                {
                    rdoSimpleQuery.Checked = true;
                }
            }
            else if (querySettings.CommandType == CommandType.Write)
            {
                //Write type.
                Text = Resources.DatabaseWrite_Text;
                grpQueryTypes.Visible = false;
                grpQuerySetting.Visible = false;

                grpWriteTypes.Visible = true;
                grpWriteSetting.Visible = true;
                btnTest.Text = Resources.TestSyntax_Text;

                //see explanation above.
                if (String.IsNullOrEmpty(querySettings.TableName) && !String.IsNullOrEmpty(querySettings.SqlStatement))
                {
                    rdoAdvWrite.Checked = true;
                    // Setting Checked raises no CheckedChanged event when the button is already
                    // checked, so calling the handler directly still makes sure the matching write
                    // panel becomes visible and active.
                    rdoAdvWrite_CheckedChanged(this, EventArgs.Empty);
                }
                else
                {
                    rdoSimpleWrite.Checked = true;
                    rdoSimpleWrite_CheckedChanged(this, EventArgs.Empty);
                }

                // For SAPR3 and DB2 providers the utilities group, which holds the Test button and
                // result box, is hidden in write mode.
                if (querySettings.DatabaseProvider.DatabaseType == DatabaseType.SAPR3)
                {
                    grpUtilities.Visible = false;
                }

                //the utilities are hidden for DB2 providers as well.
                if (querySettings.DatabaseProvider.DatabaseType == DatabaseType.DB2)
                {
                    grpUtilities.Visible = false;
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so only the newly checked button acts.
        /// The utilities group is shown only while the simple panel is visible.
        /// </summary>
        private void rdoSimple_CheckedChanged(object sender, EventArgs e)
        {
            lblTestResults.Text = string.Empty;

            if (rdoSimpleQuery.Checked)
            {
                SimpleVerification.Visible = rdoSimpleQuery.Checked;
                AdvancedVerfiication.Visible = !rdoSimpleQuery.Checked;

                grpUtilities.Visible = !AdvancedVerfiication.Visible;

                //the OK button is always enabled for simple.(There is no way to create bad simple sql statements.)
                ActiveUserControl = SimpleVerification;
                // This must follow the ActiveUserControl assignment, whose setter may disable OK
                // when the simple statement is still empty.
                btnOK.Enabled = true;

                pnlResult.BringToFront();
            }
        }

        /// <summary>
        /// Hides the utilities group, so Test is not available for advanced queries.
        /// </summary>
        private void rdoAdv_CheckedChanged(object sender, EventArgs e)
        {
            lblTestResults.Text = string.Empty;

            if (rdoAdvQuery.Checked)
            {
                SimpleVerification.Visible = !rdoAdvQuery.Checked;
                AdvancedVerfiication.Visible = rdoAdvQuery.Checked;

                grpUtilities.Visible = !AdvancedVerfiication.Visible;

                ActiveUserControl = AdvancedVerfiication;

                pnlResult.SendToBack();
            }
        }

        private void rdoSimpleWrite_CheckedChanged(object sender, EventArgs e)
        {
            lblTestResults.Text = string.Empty;

            if (rdoSimpleWrite.Checked)
            {
                SimpleWrite.Visible = rdoSimpleWrite.Checked;
                AdvancedWrite.Visible = !rdoSimpleWrite.Checked;

                //the OK button is always enabled for simple.(There is no way to create bad simple sql statements.)
                ActiveUserControl = SimpleWrite;
                btnOK.Enabled = true;
                pnlResult.BringToFront();
            }


        }

        private void rdoAdvWrite_CheckedChanged(object sender, EventArgs e)
        {
            lblTestResults.Text = string.Empty;

            if (rdoAdvWrite.Checked)
            {
                SimpleWrite.Visible = !rdoAdvWrite.Checked;
                AdvancedWrite.Visible = rdoAdvWrite.Checked;

                ActiveUserControl = AdvancedWrite;

                pnlResult.SendToBack();
            }

        }
        /// <summary>
        /// Delegates to the active panel, which writes its result into dbResultTxtBox.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            ActiveUserControl.TestExecute(dbResultTxtBox);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            unHookEvents();
            Close();
        }

        /// <summary>
        /// Control.Visible is false when a parent group is hidden, so only panels in the group
        /// SetActiveControl showed are called. At most one panel of each pair is visible, so each
        /// pair gets at most one SetQueryType call.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;

            if (AdvancedVerfiication.Visible)
            {
                AdvancedVerfiication.SetQueryType();
            }
            else if (SimpleVerification.Visible)
            {
                SimpleVerification.SetQueryType();
            }

            if (AdvancedWrite.Visible)
            {
                AdvancedWrite.SetQueryType();
            }
            else if (SimpleWrite.Visible)
            {
                SimpleWrite.SetQueryType();
            }

            unHookEvents();
            Close();
        }

        /// <summary>
        /// Sets DialogResult to OK as well. Because ClearQuery empties the shared statement and
        /// both variable lists, the caller receives cleared settings instead of the previous ones.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            if (AdvancedVerfiication.Visible)
            {
                AdvancedVerfiication.ClearQuery();
            }
            else if (SimpleVerification.Visible)
            {
                SimpleVerification.ClearQuery();
            }

            if (AdvancedWrite.Visible)
            {
                AdvancedWrite.ClearQuery();
            }
            else if (SimpleWrite.Visible)
            {
                SimpleWrite.ClearQuery();
            }
            unHookEvents();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the settings groups flow at the top, and the OK, Cancel, Clear and
        /// utilities controls sit in pnlResult.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseForm));
            this.btnTest = new Button();
            this.rdoSimpleQuery = new RadioButton();
            this.rdoAdvQuery = new RadioButton();
            this.panel1 = new Panel();
            this.grpQueryTypes = new GroupBox();
            this.grpQuerySetting = new GroupBox();
            this.pnlSettings = new Panel();
            this.grpUtilities = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.dbResultTxtBox = new TextBox();
            this.lblTestResults = new Label();
            this.btnCancel = new KryptonButton();
            this.btnOK = new KryptonButton();
            this.grpWriteSetting = new GroupBox();
            this.pnlWriteSettings = new Panel();
            this.grpWriteTypes = new GroupBox();
            this.panel2 = new Panel();
            this.rdoSimpleWrite = new RadioButton();
            this.rdoAdvWrite = new RadioButton();
            this.pnlResult = new Panel();
            this.btnClear = new KryptonButton();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.dsExtension1 = new DSExtension();
            this.panel1.SuspendLayout();
            this.grpQueryTypes.SuspendLayout();
            this.grpQuerySetting.SuspendLayout();
            this.grpUtilities.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpWriteSetting.SuspendLayout();
            this.grpWriteTypes.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnlResult.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsExtension1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // rdoSimpleQuery
            // 
            resources.ApplyResources(this.rdoSimpleQuery, "rdoSimpleQuery");
            this.rdoSimpleQuery.Name = "rdoSimpleQuery";
            this.rdoSimpleQuery.TabStop = true;
            this.rdoSimpleQuery.UseVisualStyleBackColor = true;
            this.rdoSimpleQuery.CheckedChanged += new EventHandler(this.rdoSimple_CheckedChanged);
            // 
            // rdoAdvQuery
            // 
            resources.ApplyResources(this.rdoAdvQuery, "rdoAdvQuery");
            this.rdoAdvQuery.Name = "rdoAdvQuery";
            this.rdoAdvQuery.TabStop = true;
            this.rdoAdvQuery.UseVisualStyleBackColor = true;
            this.rdoAdvQuery.CheckedChanged += new EventHandler(this.rdoAdv_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoAdvQuery);
            this.panel1.Controls.Add(this.rdoSimpleQuery);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpQueryTypes
            // 
            this.grpQueryTypes.Controls.Add(this.panel1);
            resources.ApplyResources(this.grpQueryTypes, "grpQueryTypes");
            this.grpQueryTypes.Name = "grpQueryTypes";
            this.grpQueryTypes.TabStop = false;
            // 
            // grpQuerySetting
            // 
            this.grpQuerySetting.Controls.Add(this.pnlSettings);
            resources.ApplyResources(this.grpQuerySetting, "grpQuerySetting");
            this.grpQuerySetting.Name = "grpQuerySetting";
            this.grpQuerySetting.TabStop = false;
            // 
            // pnlSettings
            // 
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // grpUtilities
            // 
            this.grpUtilities.Controls.Add(this.tableLayoutPanel1);
            this.grpUtilities.Controls.Add(this.lblTestResults);
            resources.ApplyResources(this.grpUtilities, "grpUtilities");
            this.grpUtilities.Name = "grpUtilities";
            this.grpUtilities.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnTest, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.dbResultTxtBox, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // dbResultTxtBox
            // 
            this.dbResultTxtBox.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.dbResultTxtBox.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.dbResultTxtBox, "dbResultTxtBox");
            this.dbResultTxtBox.Name = "dbResultTxtBox";
            this.dbResultTxtBox.ReadOnly = true;
            // 
            // lblTestResults
            // 
            resources.ApplyResources(this.lblTestResults, "lblTestResults");
            this.lblTestResults.Name = "lblTestResults";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.ExtraText = resources.GetString("btnCancel.Values.ExtraText");
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.ExtraText = resources.GetString("btnOK.Values.ExtraText");
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // grpWriteSetting
            // 
            this.grpWriteSetting.Controls.Add(this.pnlWriteSettings);
            resources.ApplyResources(this.grpWriteSetting, "grpWriteSetting");
            this.grpWriteSetting.Name = "grpWriteSetting";
            this.grpWriteSetting.TabStop = false;
            // 
            // pnlWriteSettings
            // 
            resources.ApplyResources(this.pnlWriteSettings, "pnlWriteSettings");
            this.pnlWriteSettings.Name = "pnlWriteSettings";
            // 
            // grpWriteTypes
            // 
            this.grpWriteTypes.Controls.Add(this.panel2);
            resources.ApplyResources(this.grpWriteTypes, "grpWriteTypes");
            this.grpWriteTypes.Name = "grpWriteTypes";
            this.grpWriteTypes.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rdoSimpleWrite);
            this.panel2.Controls.Add(this.rdoAdvWrite);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rdoSimpleWrite
            // 
            resources.ApplyResources(this.rdoSimpleWrite, "rdoSimpleWrite");
            this.rdoSimpleWrite.Name = "rdoSimpleWrite";
            this.rdoSimpleWrite.TabStop = true;
            this.rdoSimpleWrite.UseVisualStyleBackColor = true;
            this.rdoSimpleWrite.CheckedChanged += new EventHandler(this.rdoAdvWrite_CheckedChanged);
            // 
            // rdoAdvWrite
            // 
            resources.ApplyResources(this.rdoAdvWrite, "rdoAdvWrite");
            this.rdoAdvWrite.Name = "rdoAdvWrite";
            this.rdoAdvWrite.TabStop = true;
            this.rdoAdvWrite.UseVisualStyleBackColor = true;
            this.rdoAdvWrite.CheckedChanged += new EventHandler(this.rdoSimpleWrite_CheckedChanged);
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.btnCancel);
            this.pnlResult.Controls.Add(this.btnOK);
            this.pnlResult.Controls.Add(this.btnClear);
            this.pnlResult.Controls.Add(this.grpUtilities);
            resources.ApplyResources(this.pnlResult, "pnlResult");
            this.pnlResult.Name = "pnlResult";
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.Values.ExtraText = resources.GetString("btnClear.Values.ExtraText");
            this.btnClear.Values.Text = resources.GetString("btnClear.Values.Text");
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.grpQueryTypes);
            this.flowLayoutPanel1.Controls.Add(this.grpWriteTypes);
            this.flowLayoutPanel1.Controls.Add(this.grpQuerySetting);
            this.flowLayoutPanel1.Controls.Add(this.grpWriteSetting);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // dsExtension1
            // 
            this.dsExtension1.DataSetName = "DSExtension";
            this.dsExtension1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // DatabaseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(199, 216, 237);
            this.Controls.Add(this.pnlResult);
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "DatabaseForm";
            this.ShowInTaskbar = false;
            this.Load += new EventHandler(this.DatabaseForm_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpQueryTypes.ResumeLayout(false);
            this.grpQuerySetting.ResumeLayout(false);
            this.grpUtilities.ResumeLayout(false);
            this.grpUtilities.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.grpWriteSetting.ResumeLayout(false);
            this.grpWriteTypes.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.pnlResult.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsExtension1)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
