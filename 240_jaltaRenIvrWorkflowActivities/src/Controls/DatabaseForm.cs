namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    using System;
    using System.Windows.Forms;
    using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

    /// <summary>
    /// Dialog for configuring database lookup and write settings.
    /// </summary>
    public partial class DatabaseForm : Syncfusion.Windows.Forms.Office2007Form
    {

        /// <summary>
        /// Gets or sets the simple verification.
        /// </summary>
        /// <value>The simple verification.</value>
        public SimpleVerification SimpleVerification { get; set; }

        /// <summary>
        /// Gets or sets the advanced verfiication.
        /// </summary>
        /// <value>The advanced verfiication.</value>
        public AdvancedVerification AdvancedVerfiication { get; set; }

        /// <summary>
        /// Gets or sets the simple write.
        /// </summary>
        /// <value>The simple write.</value>
        public SimpleWrite SimpleWrite { get; set; }

        /// <summary>
        /// Gets or sets the advanced write.
        /// </summary>
        /// <value>The advanced write.</value>
        public AdvancedWrite AdvancedWrite { get; set; }

        /// <summary>
        /// This holds whichever child control the selected radio button has made current; Test and
        /// the OK-state check go through it.
        /// </summary>
        private Controls.Interfaces.IQuerySettings m_ActiveUserControl;
        /// <summary>
        /// Gets or sets the active user control.
        /// </summary>
        /// <value>The active user control.</value>
        public jaltaRen.Ivr.Workflow.Activities.Controls.Interfaces.IQuerySettings ActiveUserControl
        {
            get { return m_ActiveUserControl; }
            // The value must not be null, because the setter reads its SQL at once. OK is enabled
            // only when that control already holds a non-empty SQL string.
            set { m_ActiveUserControl = value; AdvancedVerification_ButtonChange(this, new EnableEventArgs(!string.IsNullOrEmpty(m_ActiveUserControl.GetSqlString()))); }
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseForm"/> class.
        /// </summary>
        public DatabaseForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseForm"/> class.
        /// </summary>
        /// <param name="querySettings">The query settings.</param>
        public DatabaseForm(global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings querySettings)
            : this()
        {
            // The call variables are loaded once, sorted by name, and the same collection is
            // passed to all four child controls.
            CallVariableCollection variables = new CallVariableCollection().OrderBy(CallVariable.Properties.Name).Load();
            // The settings are cleared before the child controls are built from them, so every
            // child starts from the same cleared instance.
            querySettings.ClearSettings();
            SimpleVerification = new SimpleVerification(querySettings, variables);
            this.AdvancedVerfiication = new AdvancedVerification(querySettings, variables);
            SimpleWrite = new SimpleWrite(querySettings, variables);
            AdvancedWrite = new AdvancedWrite(querySettings, variables);
            // All four children start hidden. SetActiveControl later shows only the one that
            // matches the command type and the chosen mode.
            SimpleVerification.Visible = false;
            SimpleVerification.Dock = DockStyle.Fill;
            AdvancedVerfiication.Visible = false;
            SimpleWrite.Visible = false;
            SimpleWrite.Dock = DockStyle.Fill;
            AdvancedWrite.Visible = false;
            AdvancedVerfiication.Dock = DockStyle.Fill;
            AdvancedWrite.Dock = DockStyle.Fill;
            // Lookup controls go in the query-settings panel and write controls go in the
            // write-settings panel, so hiding one group box hides its pair.
            this.pnlSettings.Controls.Add(SimpleVerification);
            this.pnlSettings.Controls.Add(AdvancedVerfiication);
            this.pnlWriteSettings.Controls.Add(SimpleWrite);
            this.pnlWriteSettings.Controls.Add(AdvancedWrite);
            // Every child reports through the same handler, so the OK button follows whichever
            // control raised the event last.
            this.AdvancedVerfiication.ButtonChange += this.AdvancedVerification_ButtonChange;
            this.AdvancedWrite.ButtonChange += this.AdvancedVerification_ButtonChange;
            this.SimpleVerification.ButtonChange += this.AdvancedVerification_ButtonChange;
            this.SimpleWrite.ButtonChange += this.AdvancedVerification_ButtonChange;
        }

        /// <summary>
        /// Unhooks the events.
        /// </summary>
        private void unHookEvents()
        {
            // The handlers are removed before the form closes, so the children no longer call back
            // into a closed form.
            this.AdvancedVerfiication.ButtonChange -= this.AdvancedVerification_ButtonChange;
            this.AdvancedWrite.ButtonChange -= this.AdvancedVerification_ButtonChange;
            this.SimpleVerification.ButtonChange -= this.AdvancedVerification_ButtonChange;
            this.SimpleWrite.ButtonChange -= this.AdvancedVerification_ButtonChange;
        }

        /// <summary>
        /// Handles the ButtonChange event of the AdvancedVerification control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jaltaRen.Ivr.Workflow.Activities.Controls.EnableEventArgs"/> instance containing the event data.</param>
        private void AdvancedVerification_ButtonChange(object sender, EnableEventArgs e)
        {
            this.btnOK.Enabled = e.Enable;
            // When a control fails to load, the dialog forces the advanced query mode and disables
            // the simple option, so the user can't switch back to it.
            if (e.ControlFailedToLoad)
            {
                this.rdoAdvQuery.Checked = true;
                this.rdoSimpleQuery.Enabled = false;
            }
        }

        /// <summary>
        /// Handles the Load event of the DatabaseForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void DatabaseForm_Load(object sender, EventArgs e)
        {
            // All children share one settings instance, so reading it through SimpleVerification
            // gives the same values as reading it through any other child.
            SetActiveControl(SimpleVerification.QuerySettings);
        }

        /// <summary>
        /// Sets the active control.
        /// </summary>
        /// <param name="querySettings">The query settings.</param>
        private void SetActiveControl(global::Elderix.Routing.Workflow.Activities.Inbound.Arguments.QuerySettings querySettings)
        {
            // Lookup shows only the query groups and write shows only the write groups. Any other
            // command type leaves the layout as the designer set it.
            if (querySettings.CommandType == jaltaRen.Ivr.Workflow.Activities.CommandType.Query)
            {
                grpWriteTypes.Visible = false;
                grpWriteSetting.Visible = false;
                this.grpQueryTypes.Visible = true;
                this.grpQuerySetting.Visible = true;
                this.Text = Properties.Resource.DatabaseLookup_Text;
                btnTest.Text = Properties.Resource.TestQuery_Text;
                // Settings with SQL but no table name are treated as hand-written, so the advanced
                // mode opens. Otherwise, including when both are empty, the simple mode opens.
                if (string.IsNullOrEmpty(querySettings.TableName) && !string.IsNullOrEmpty(querySettings.SqlStatement))
                {
                    this.rdoAdvQuery.Checked = true;
                }
                else
                {
                    this.rdoSimpleQuery.Checked = true;
                }
            }
            else if (querySettings.CommandType == jaltaRen.Ivr.Workflow.Activities.CommandType.Write)
            {
                this.Text = Properties.Resource.DatabaseWrite_Text;
                this.grpQueryTypes.Visible = false;
                this.grpQuerySetting.Visible = false;
                this.grpWriteTypes.Visible = true;
                this.grpWriteSetting.Visible = true;
                btnTest.Text = Properties.Resource.TestSyntax_Text;
                if (string.IsNullOrEmpty(querySettings.TableName) && !string.IsNullOrEmpty(querySettings.SqlStatement))
                {
                    this.rdoAdvWrite.Checked = true;
                    // The handler is also called directly, so the write panel is set up even when
                    // the radio button's Checked value did not change and no event fired.
                    this.rdoAdvWrite_CheckedChanged(this, EventArgs.Empty);
                }
                else
                {
                    // For the CRM web-services provider the test utilities are hidden in the
                    // simple write mode.
                    if (querySettings.DatabaseProvider.DatabaseType == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases.DatabaseType.DynamicsCRM)
                    {
                        grpUtilities.Visible = false;
                    }
                    this.rdoSimpleWrite.Checked = true;
                    this.rdoSimpleWrite_CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoSimple control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rdoSimple_CheckedChanged(object sender, EventArgs e)
        {
            // Results from an earlier test are cleared on every mode change.
            this.lblTestResults.Text = string.Empty;
            if (this.rdoSimpleQuery.Checked)
            {
                // Each handler acts only when its own radio button is checked, so the change event
                // from the button being unchecked does nothing.
                this.SimpleVerification.Visible = this.rdoSimpleQuery.Checked;
                this.AdvancedVerfiication.Visible = !rdoSimpleQuery.Checked;
                this.grpUtilities.Visible = !AdvancedVerfiication.Visible;
                this.ActiveUserControl = this.SimpleVerification;
                // The simple mode always enables OK, overriding the state the ActiveUserControl
                // setter has just applied.
                this.btnOK.Enabled = true;
                // The z-order of the result panel is swapped between modes, so the simple and
                // advanced layouts can share the same area.
                pnlResult.BringToFront();
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoAdv control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rdoAdv_CheckedChanged(object sender, EventArgs e)
        {
            this.lblTestResults.Text = string.Empty;
            if (this.rdoAdvQuery.Checked)
            {
                this.SimpleVerification.Visible = !rdoAdvQuery.Checked;
                this.AdvancedVerfiication.Visible = rdoAdvQuery.Checked;
                this.grpUtilities.Visible = ! AdvancedVerfiication.Visible;
                this.ActiveUserControl = this.AdvancedVerfiication;
                // In the advanced mode OK stays as the setter left it, enabled only when SQL text
                // is present.
                pnlResult.SendToBack();
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoSimpleWrite control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rdoSimpleWrite_CheckedChanged(object sender, EventArgs e)
        {
            this.lblTestResults.Text = string.Empty;
            // Each handler checks its own radio button's state, so it does the right work
            // whichever button's change event called it.
            if (rdoSimpleWrite.Checked)
            {
                this.SimpleWrite.Visible = rdoSimpleWrite.Checked;
                this.AdvancedWrite.Visible = !rdoSimpleWrite.Checked;
                this.ActiveUserControl = this.SimpleWrite;
                this.btnOK.Enabled = true;
                pnlResult.BringToFront();
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the rdoAdvWrite control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rdoAdvWrite_CheckedChanged(object sender, EventArgs e)
        {
            this.lblTestResults.Text = string.Empty;
            if (rdoAdvWrite.Checked)
            {
                this.SimpleWrite.Visible = !rdoAdvWrite.Checked;
                this.AdvancedWrite.Visible = rdoAdvWrite.Checked;
                this.ActiveUserControl = this.AdvancedWrite;
                pnlResult.SendToBack();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnTest control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnTest_Click(object sender, EventArgs e)
        {
            // Test results are written to the read-only text box. The label cleared on mode
            // changes is a different control.
            this.ActiveUserControl.TestExecute(dbResultTxtBox);
        }        

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
			// DialogResult is set before the events are unhooked and the form is closed, so the
			// caller sees Cancel.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            unHookEvents();
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Only the visible control in each pair saves its query type; hidden controls keep
            // whatever values they hold.
            if (AdvancedVerfiication.Visible) { AdvancedVerfiication.SetQueryType(); }
            else if (SimpleVerification.Visible) { SimpleVerification.SetQueryType(); }
            if (AdvancedWrite.Visible) { AdvancedWrite.SetQueryType(); }
            else if (SimpleWrite.Visible) { SimpleWrite.SetQueryType(); }
			unHookEvents();
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // Clear also closes with OK, so the caller applies the cleared settings instead of
            // discarding them.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            if (AdvancedVerfiication.Visible) { AdvancedVerfiication.ClearQuery(); }
            else if (SimpleVerification.Visible) { SimpleVerification.ClearQuery(); }
            // The lookup pair and the write pair are checked separately. Only one group is shown
            // for a given command type, so in practice at most one control is cleared.
            if (AdvancedWrite.Visible) { AdvancedWrite.ClearQuery(); }
            else if (SimpleWrite.Visible) { SimpleWrite.ClearQuery(); }
            unHookEvents();
            this.Close();
        }
    }
}
