/*
 * Runs a fixed-size dialog where each grid row is a VariableCollectionSetting pairing a call
 * variable and a greeting prompt with a terminating digit and minimum and maximum digit counts.
 * The list is handed in through the constructor, edited in place by the grid and returned through
 * CollectionSettings and Tag. Load builds the columns and lookup cells before binding. Every add
 * or delete changes the list first and then calls RefreshGrid, which rebinds the grid and enables
 * OK only while the list has rows. OK closes only when every row reports IsValid.
 */
namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Syncfusion.Windows.Forms;

    public partial class CollectDigitsForm : Office2007Form
    {
        #region Class Members

        /// <summary>
        /// When true, Cancel asks before discarding. Nothing else in this form reads it.
        /// </summary>
        private bool m_changes;
        /// <summary>
        /// The list the grid is bound to. Rows are edited in place, so after OK the caller gets
        /// this same reference back through CollectionSettings or Tag.
        /// </summary>
        private BindingList<VariableCollectionSetting> m_resultCollectionSettings;

        #endregion Class Members

        #region Constructors

        /// <summary>
        /// Builds the designer-defined controls. The overload below runs this first and then stores
        /// the list.
        /// </summary>
        public CollectDigitsForm()
        {
            this.InitializeComponent();
        }

        public CollectDigitsForm(BindingList<VariableCollectionSetting> collectionSettings)
            : this()
        {
            this.m_resultCollectionSettings = collectionSettings;
            // A null argument becomes an empty list, so later Count and Add calls have a list to
            // work on.
            if (this.m_resultCollectionSettings == null)
            {
                this.m_resultCollectionSettings = new BindingList<VariableCollectionSetting>();
            }
        }

        #endregion Constructors

        #region Properties

        public BindingList<VariableCollectionSetting> CollectionSettings
        {
            get
            {
                return this.m_resultCollectionSettings;
            }
        }
        #endregion Properties

        #region Form Methods

        private void CollectDigitsForm_Load(object sender, EventArgs e)
        {
            // InitializeGrid clears every column, so it must run before the setColumnDescriptor
            // calls below re-add them.
            this.InitializeGrid();
            // The fourth argument names the lookup cell type registered for this column by
            // AddLookupBrowseButtonCell further down, by matching strings. The width of 120 passed
            // here is then overridden to 170.
            this.gridCollectDigits.setColumnDescriptor("VariableRefID", "VariableRefID", Properties.Resource.Variable_Text, "VariableLookup", 120);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["VariableRefID"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["VariableRefID"].Width = 170;

            this.gridCollectDigits.setColumnDescriptor("GreetingPromptRefID", "GreetingPromptRefID", Properties.Resource.Greeting_Text, "PromptLookup", 120);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["GreetingPromptRefID"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["GreetingPromptRefID"].Width = 170;
            // The prompt lookup shows values taken from a new PromptCollection and writes the
            // chosen value into GreetingPromptRefID. The browse dialog lists each prompt's name,
            // category and description.
            var cellModel = new jaltaRen.CustomControls.CellModel.Office2007LookupBrowseButtonCellModel<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptCollection, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt>(
                                                                    this.gridCollectDigits.Grid.TableModel,
                                                                    jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList(new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.PromptCollection()),
                                                                    "GreetingPromptRefID");
            // Both lookup cells share one handler that repaints the grid after a selection.
            cellModel.LookupCellSelectedValueChanged += this.CellModel_LookupCellSelectedValueChanged;
            this.gridCollectDigits.AddLookupBrowseButtonCell("GreetingPromptRefID", "PromptLookup",
                cellModel,
                new jaltaRen.CustomControls.Dialog.BrowseEntityCollectionDialogInfo(Properties.Resource.SelectPromptTitle, new string[3]
                {
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Name.FieldName,
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Category.FieldName,
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Description.FieldName
                })
                {
                    AllowAdd = true,
                    BusinessObjectType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt)
                });

            // Unlike the prompt lookup, the variable lookup also passes
            // WhereClauseForCollectedDigits, narrowing which call variables it offers.
            var cm = new jaltaRen.CustomControls.CellModel.Office2007LookupBrowseButtonCellModel<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection, jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>(this.gridCollectDigits.Grid.TableModel,
                jaltaRen.Configuration.BusinessObjects.LookupManagerEx.GetLookupValueList(new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection()), "VariableRefID", new jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariableCollection().WhereClauseForCollectedDigits());
            cm.LookupCellSelectedValueChanged += this.CellModel_LookupCellSelectedValueChanged;
            this.gridCollectDigits.AddLookupBrowseButtonCell("VariableRefID", "VariableLookup", cm,
                new jaltaRen.CustomControls.Dialog.BrowseEntityCollectionDialogInfo(Properties.Resource.SelectCallVariableTitle, new string[3]
                {
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.DisplayName.Name,
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.Category.FieldName,
                    jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.Description.FieldName
                })
                {
                    AllowAdd = true,
                    BusinessObjectType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable)
                });

            this.gridCollectDigits.setColumnDescriptor("TerminatingDigit", "TerminatingDigit", Properties.Resource.TerminatingDigit_Text, "", 90);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].ReadOnly = false;
            // MaxLength 1 limits the terminating digit to a single character.
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Appearance.AnyRecordFieldCell.MaxLength = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Appearance.AnyRecordFieldCell.CellValue = "*";
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Width = 130;

            this.gridCollectDigits.setColumnDescriptor("MinDigitCollect", "MinDigitCollect", Properties.Resource.MinDigitsToCollect_Text, "", 90);
            // Both count columns use up-down editors with a floor of 1, so 0 cannot be entered. No
            // maximum is set, and nothing in this form compares the two counts. The only row check
            // here is IsValid in ValidateGrid.
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Appearance.AnyRecordFieldCell.NumericUpDown.Minimum = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Width = 130;

            this.gridCollectDigits.setColumnDescriptor("MaxDigitCollect", "MaxDigitCollect", Properties.Resource.MaxDigitsToCollect_Text, "", 90);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Appearance.AnyRecordFieldCell.NumericUpDown.Minimum = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Width = 130;

            this.gridCollectDigits.ColumnAutoSize = true;
            this.gridCollectDigits.AllowValidationInLine = true;

            // An empty list is replaced by a new list holding one default row, so the dialog opens
            // with a row ready to edit. CollectionSettings then returns the new list, not the one
            // the caller passed in.
            if (this.m_resultCollectionSettings.Count == 0)
            {
                this.m_resultCollectionSettings = new BindingList<VariableCollectionSetting>
                    {
                        new VariableCollectionSetting()
                    };
            }

            // RefreshGrid sets the data source again and also sets the initial enabled state of
            // OK.
            this.gridCollectDigits.Grid.DataSource = this.m_resultCollectionSettings;
            this.RefreshGrid();
        }

        private void CellModel_LookupCellSelectedValueChanged(object sender, jaltaRen.CustomControls.CellModel.LookupBrowseButtonCellSelectedValueChangedArgs e)
        {
            // Invalidates both the outer control and the inner grid so the new lookup value is
            // drawn at once.
            this.gridCollectDigits.Invalidate();
            this.gridCollectDigits.Grid.Refresh();
            this.gridCollectDigits.Grid.Invalidate();
        }
        #endregion Form Methods

        private void InitializeGrid()
        {
            this.gridCollectDigits.Grid.Engine.AllowCacheStyles = true;
            this.gridCollectDigits.Grid.BindToCurrencyManager = false;
            this.gridCollectDigits.Grid.AutoPopulateRelations = false;
            // With the built-in add-new rows hidden, rows are added only through the AddRow
            // handler, which keeps the list and the grid in step.
            this.gridCollectDigits.Grid.TopLevelGroupOptions.ShowAddNewRecordBeforeDetails = false;
            this.gridCollectDigits.Grid.TopLevelGroupOptions.ShowAddNewRecordAfterDetails = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns.Clear();
            this.gridCollectDigits.Grid.Appearance.AnyRecordFieldCell.Enabled = false;
            this.gridCollectDigits.Grid.TableDescriptor.AllowEdit = true;
            this.gridCollectDigits.AllowDragAndDropFromAnyCell = false;
            this.gridCollectDigits.Grid.TableOptions.AllowDropDownCell = true;
            this.gridCollectDigits.Grid.AllowDrop = false;
            this.gridCollectDigits.ShowCheckBoxesForEachRecord = false;
            this.gridCollectDigits.ShowGroupByToolBar = false;
            this.gridCollectDigits.ShowSearchToolBar = false;
            this.gridCollectDigits.Grid.TableControl.WantEscapeKey = false;
        }

        #region Form Button Methods

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If any row is invalid, the dialog stays open after the error message so the user can
            // correct it.
            if (this.ValidateGrid())
            {
                // Tag and CollectionSettings both refer to the same edited list.
                this.Tag = this.m_resultCollectionSettings;
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateGrid()
        {
            ////Verify its valid
            var sb = new System.Text.StringBuilder();

            foreach (var vcs in this.m_resultCollectionSettings)
            {
                // One message box is shown when any row is invalid. The method returns false when at
                // least one row is invalid and true when every row is valid, including when the
                // list is empty.
                if (!vcs.IsValid && sb.Length == 0)
                {
                    sb.Append(Properties.Resource.ErrorMessageStatement);
                }
            }
            if (sb.Length > 0)
            {
                MessageBox.Show(sb.ToString(), Properties.Resource.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sb.Length == 0;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Without pending changes the form closes at once. With them, only a Yes answer closes
            // it, and No leaves the form open. Neither path sets Tag.
            if (this.m_changes)
            {
                DialogResult dr = MessageBox.Show(Properties.Resource.DiscardChangesConfirmationDescription, Properties.Resource.DiscardChangesTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                if (dr == DialogResult.No)
                {
                    return;
                }
            }
            this.Close();
        }
        #endregion Form Button Methods


        #region Grid Events

        /// <summary>
        /// Adds a default row to the list rather than to the grid, then rebinds so it appears. The
        /// rebind also enables OK because the list is no longer empty.
        /// </summary>
        private void groupingFilteredList1_AddRow(object sender, jaltaRen.CustomControls.Types.AddRowEventArgs e)
        {
            var newVariableCollectionSettings = new VariableCollectionSetting();

            this.m_resultCollectionSettings.Add(newVariableCollectionSettings);
            this.RefreshGrid();
        }

        private void gridCollectDigits_QueryConfirmDelete(object sender, jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs e)
        {
            // Yes sets both Handled and ConfirmDelete to true. No sets both to false, so the rows
            // are kept.
            e.MessageBoxArgs.Result = MessageBox.Show(this, Properties.Resource.ConfirmDeletion, Properties.Resource.DeleteItem_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            e.Handled = (e.MessageBoxArgs.Result == DialogResult.Yes);
            e.ConfirmDelete = (e.MessageBoxArgs.Result == DialogResult.Yes);
        }

        private void gridCollectDigits_DeletingRow(object sender, jaltaRen.CustomControls.Types.DeleteRowEventArgs e)
        {
            // Removes each row by reference. After the last row is removed, RefreshGrid disables
            // OK because the count is zero.
            foreach (VariableCollectionSetting vcs in e.DeletedRows)
            {
                this.m_resultCollectionSettings.Remove(vcs);
            }
            this.RefreshGrid();
        }
        #endregion Grid Events

        /// <summary>
        /// Binds to null and then to the list again, so the grid rebuilds its records from the
        /// list's current contents after rows are added or removed.
        /// </summary>
        private void RefreshGrid()
        {
            this.gridCollectDigits.Grid.DataSource = null;
            this.gridCollectDigits.Grid.DataSource = this.m_resultCollectionSettings;
            this.gridCollectDigits.Refresh();
            this.gridCollectDigits.Invalidate();
            this.gridCollectDigits.Grid.Refresh();
            this.gridCollectDigits.Grid.Invalidate();
            // Convert.ToBoolean on an int is true for any nonzero value. A count of 0 disables OK,
            // and a count of 1 or 3 enables it.
            this.btnOK.Enabled = Convert.ToBoolean(this.m_resultCollectionSettings.Count);
        }

        private void CollectDigitsForm_Shown(object sender, EventArgs e)
        {
            // Once the form is visible, assigns "~" to the first row's terminating digit and then
            // restores the saved value. The stored value ends as it started, so the only lasting
            // effect is whatever the setter does besides storing. An empty list is skipped.
            if (m_resultCollectionSettings.Count > 0)
            {
                string tempDigit = m_resultCollectionSettings[0].TerminatingDigit;
                m_resultCollectionSettings[0].TerminatingDigit = "~";
                m_resultCollectionSettings[0].TerminatingDigit = tempDigit;
            }
        }
    }
}
