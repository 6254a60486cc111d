/*
 * Edits a SetVariableContainer. The nested set-variable host shows the container's variables as a
 * collection, and OK writes that collection and the entered name back into the same container
 * object the caller passed in. The workflow type given to the constructor is handed to the nested
 * host, so it must be stored before the designer code builds that host. Whenever the host reports
 * a new DataSource, UpdateDialog re-checks whether OK may be enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;

using Elderix.Routing.Workflow.Activities.Inbound.Arguments;

using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Utils;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;


namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// A Dialog for Managing Arguments List
    /// </summary>
    public partial class SetVariableDialog : Syncfusion.Windows.Forms.Office2007Form
    {
        private bool m_Activated;
        private SetVariableContainer m_variables;
        private NestedDesignerHost.Hosts.NDHSetVariable ndhSetVariables;
        private WorkflowType m_workflowTypeFilter;


        public SetVariableDialog(SetVariableContainer variables) : this(variables, WorkflowType.None)
        {
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public SetVariableDialog(SetVariableContainer variables, WorkflowType workflowtype)
        {
            // Must run before InitializeComponent, which passes m_workflowTypeFilter to the nested
            // host's constructor; if set later, the host would receive the field's default value.
            m_workflowTypeFilter = workflowtype;
            m_Activated = false;
            m_variables = variables;
            InitializeComponent();
            mOkButton.Text = global::YourSiteExplorer.Properties.Resources.OK;
            mCancelButton.Text = global::YourSiteExplorer.Properties.Resources.Cancel;
            lblName.Text = global::YourSiteExplorer.Properties.Resources.Name;
            this.Text = Elderix.Routing.Workflow.Presentation.Properties.Resources.SetVariables_DisplayName;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public SetVariableDialog()
            : this(new SetVariableContainer())
        {
        }

        /// <summary>
        /// Load state from the variable container
        /// </summary>
        internal void LoadState()
        {
            // subscribe to events
            SubscribeToEvents();

            SetupSetVariableGrid();

            // call variable placeholders
            if (string.IsNullOrEmpty(m_variables.Name))
            {
                // An unnamed container shows the NotAssigned placeholder, which OkButtonClicked
                // recognizes so that it is not saved as a real name.
                mTbSetVariableName.Text = global::YourSiteExplorer.Properties.Resources.NotAssigned;
            }
            else
            {
                mTbSetVariableName.Text = m_variables.Name;
            }
            UpdateDialog();
        }

        private void DataSourceContainer_DataSourceChanged(object sender, YourSiteExplorer.ObjectModel.Types.ContainerDataSourceChangedEventArgs e)
        {
            UpdateDialog();
        }

        /// <summary>
        /// Setup for SetVariableGrid 
        /// </summary>
        private void SetupSetVariableGrid()
        {
        }
        /// <summary>
        /// Subscribe to events
        /// </summary>
        private void SubscribeToEvents()
        {

        }
        /// <summary>
        /// Unsubscribe from events
        /// </summary>
        private void UnsubscribeToEvents()
        {

        }

        private string ConvertEnumToString(Enum e)
        {
            List<KeyValuePair<Enum, string>> values = ResourceEnumConverter.GetValues(e.GetType());
            // If e has no entry, Find returns a default pair whose Value is null.
            return values.Find(delegate (KeyValuePair<Enum, string> x) { return x.Key.Equals(e); }).Value;
        }
        private void SetVariableDialog_Activated(object sender, System.EventArgs e)
        {
            if (!m_Activated)
            {
                m_Activated = true;
            }
        }
        #region Event handlers
        /// <summary>
        /// Handle cell changed event
        /// </summary>
        /// <param name="sender">SetVariableGrid</param>
        /// <param name="e">Arguments</param>
        private void CellChangedEventHandler(object sender, System.EventArgs e)
        {

        }


        /// <summary>
        /// OK Button clicked handler
        /// Saves SetVariables Grid and Name to container
        /// </summary>
        /// <param name="sender">OK Button</param>
        /// <param name="e">Arguments</param>
        private void OkButtonClicked(object sender, System.EventArgs e)
        {
            // The grid contents are written first, so they are saved even when the name is left
            // unchanged.
            WorkflowHelper.SetVariables(m_variables, ndhSetVariables.DataSource);
            // The name is skipped only when the container had no name and the text box still shows
            // the NotAssigned placeholder; any other text, including a new name for an unnamed
            // container, is stored.
            if (!(string.IsNullOrEmpty(m_variables.Name) && mTbSetVariableName.Text == global::YourSiteExplorer.Properties.Resources.NotAssigned))
            {
                m_variables.Name = mTbSetVariableName.Text;
            }
            // Sets DialogResult without calling Close; on a modally shown form, setting this value
            // closes it.
            this.DialogResult = DialogResult.OK;
        }
        #endregion
        /// <summary>
        /// Determines to enable the Ok Button
        /// </summary>
        private void UpdateDialog()
        {
            // OK is enabled only when the name box is non-empty, the collection holds at least one
            // variable, and every variable has a non-empty Action and a non-empty FKCallVariable.
            // Example: with a name entered and two variables where the second has Guid.Empty as
            // FKCallVariable, OK stays disabled.
            bool success = true;
            if (mTbSetVariableName.Text == string.Empty)
            {
                success = false;
            }
            foreach (Variable var in ndhSetVariables.DataSource)
            {
                // One incomplete variable is enough to disable OK, so the loop stops at the first
                // one found.
                if (var.Action == string.Empty || var.FKCallVariable == System.Guid.Empty)
                {
                    success = false;
                    break;
                }
            }

            if (ndhSetVariables.DataSource.Count == 0)
            {
                success = false;
            }

            mOkButton.Enabled = success;

        }

        private void mCancelButton_Click(object sender, EventArgs e)
        {
            UnsubscribeToEvents();
            // Cancel leaves m_variables untouched; only OkButtonClicked writes to it.
            DialogResult = DialogResult.Cancel;
        }

        private void SetVariableDialog_Load(object sender, EventArgs e)
        {
            // The handler is attached before DataSource is assigned, so a DataSource change
            // reported by this assignment already runs UpdateDialog.
            ndhSetVariables.PropertyChanged += new PropertyChangedEventHandler(ndhSetVariables_PropertyChanged);
            // The host receives a collection converted from the container, and OkButtonClicked
            // converts it back with WorkflowHelper.SetVariables.
            ndhSetVariables.DataSource = WorkflowHelper.ToVariableCollection(m_variables);
        }

        void ndhSetVariables_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DataSource")
            {
                UpdateDialog();
            }
        }
    }
}
