/*
 * Shows a dialog for editing a list of VariableCollectionSetting rows in a grouping grid, one row
 * per variable to collect digits into, with greeting prompt, terminating digit and minimum and
 * maximum digit counts, plus speech recognition columns when speech options are on. On Load the
 * grid is set up, its columns and custom cell types are registered, and the list is bound, so grid
 * edits write straight into the list's objects. Add and delete change the list and then rebind it
 * through RefreshGrid. OK validates every setting, puts the list in Tag and sets DialogResult.OK.
 * With speech options, the grammar cell of each row switches between a file browse button and a
 * built-in grammar combo box, following the row's grammar type.
 */
using Csla;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.CustomControls.Dialog;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Utils;
using jaltaRen.CustomControls.Types;
using System.Threading;
using Elderix.Routing.Workflow.Common.Speech;
using Elderix.Routing.Workflow.Activities.Inbound.StaticBranch.Properties;

namespace YourSiteExplorer.Dialogs.Ivr
{
    /// <summary>
    /// Callers read the edited rows from CollectionSettings or from Tag after OK. The list passed
    /// in may be replaced during Load, so the caller's own list instance is not always the one that
    /// was edited.
    /// </summary>
    public class CollectDigitsForm : Office2007Form
    {
        /// <summary>
        /// When true, Cancel asks for confirmation before closing. No code in this class sets it to
        /// true.
        /// </summary>
        private bool m_changes = false;
        private System.ComponentModel.IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonHeader hdrCollectDigits;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnOK;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private GroupingFilteredList gridCollectDigits;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Bound to the grid and edited in place. It is only replaced in the constructor when null,
        /// and in Load when null or empty.
        /// </summary>
        private BindingList<VariableCollectionSetting> m_resultCollectionSettings;
        /// <summary>
        /// Controls whether the five speech columns, the RecordValueChanging handler and the
        /// grammar reset on variable selection are active.
        /// </summary>
        private bool m_ShowSpeechOptions = false;
        public CollectDigitsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this() runs InitializeComponent first. A null list becomes an empty one, which Load then
        /// replaces with a one-row list.
        /// </summary>
        public CollectDigitsForm(BindingList<VariableCollectionSetting> collectionSettings, bool ShowSpeechOptions = false)
            : this()
        {
            this.m_resultCollectionSettings = collectionSettings;
            m_ShowSpeechOptions = ShowSpeechOptions;
            if (m_resultCollectionSettings == null)
            {
                m_resultCollectionSettings = new BindingList<VariableCollectionSetting>();
            }
        }

        /// <summary>
        /// After Load this may be a different instance from the one given to the constructor, for
        /// example when that one was empty.
        /// </summary>
        public BindingList<VariableCollectionSetting> CollectionSettings
        {
            get { return m_resultCollectionSettings; }
        }

        /// <summary>
        /// Both lookup cell models, for prompts and for variables, raise this event. With speech
        /// options on, picking a variable on a row whose grammar type is BuiltinGrammar resets that
        /// row's grammar to the default for the variable's type. Prompt picks are excluded by the
        /// sender type check and by BoundPropertyName. The grid is repainted in every case.
        /// </summary>
        private void CellModel_LookupCellSelectedValueChanged(object sender, LookupBrowseButtonCellSelectedValueChangedArgs e)
        {
            if (m_ShowSpeechOptions)
            {
                GridTableControl tableControl = this.gridCollectDigits.Grid.TableControl;
                GridCurrentCellInfo currentCellInfo = tableControl.Model.CurrentCellInfo;
                // The row being edited is taken from the table's current record, not from the
                // event arguments.
                Syncfusion.Grouping.Record currentRecord = tableControl.Table.CurrentRecord;
                VariableCollectionSetting record = (VariableCollectionSetting)currentRecord.GetData();
                Office2007LookupBrowseButtonCellModel<CallVariableCollection, CallVariable> cellModel = null;

                if (sender is Office2007LookupBrowseButtonCellModel<CallVariableCollection, CallVariable>)
                {
                    cellModel = sender as Office2007LookupBrowseButtonCellModel<CallVariableCollection, CallVariable>;
                    // Loads the call variable whose ID matches the row's VariableRefID.
                    // FirstOrDefault gives null when no variable matches, and then the grammar is
                    // left alone.
                    var selectedVar = new CallVariableCollection()
                            .Where(CallVariable.Properties.ID, record.VariableRefID)
                            .Load()
                            .FirstOrDefault();

                    if (selectedVar != null &&
                        record.SpeechGrammarType == GrammarTypes.BuiltinGrammar &&
                        cellModel != null &&
                        cellModel.BoundPropertyName == "VariableRefID")
                    {
                        record.SpeechGrammar = SpeechHelper.GetDefaultBuiltinGrammar(selectedVar.VariableType);
                    }
                }
            }
            // Repainting lets Grid_QueryCellStyleInfo pick the grammar cell type again from the
            // updated record.
            this.gridCollectDigits.Invalidate();
            this.gridCollectDigits.Grid.Refresh();
            this.gridCollectDigits.Grid.Invalidate();
        }

        /// <summary>
        /// Opens a file dialog for a single grammar file. On OK it switches the record to SRGS and
        /// stores the full path of the chosen file as its grammar. On cancel the record is
        /// unchanged. The result is true either way.
        /// </summary>
        private bool ImportGrammarFile(VariableCollectionSetting var)
        {
            var appConfigDir = Common.IVRSharedDir;
            var grammarPath = Path.Combine(appConfigDir, SpeechHelper.SpeechGrammarDirName);

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // The text before the bar is the label shown in the dialog, and the part after it
                // lists the two extensions offered.
                dlg.Filter = "Speech Recognition Grammar Specification files (.grxml;.xml) | *.grxml;*.xml";
                dlg.Multiselect = false;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    var.SpeechGrammarType = GrammarTypes.SRGS;
                    var.SpeechGrammar = dlg.FileName;
                }
            }

            return true;
        }

        /// <summary>
        /// The order matters. InitializeGrid clears the columns, LoadColumns adds columns that name
        /// the "VariableLookup" and "PromptLookup" cell types, and InitializeCustomCellModels then
        /// registers those types.
        /// </summary>
        private void CollectDigitsForm_Load(object sender, EventArgs e)
        {
            InitializeGrid();
            LoadColumns();
            InitializeCustomCellModels();

            this.gridCollectDigits.ColumnAutoSize = true;
            this.gridCollectDigits.AllowValidationInLine = true;

            // An empty or null list gets one default row, so the grid starts with a row to edit
            // and RefreshGrid leaves OK enabled.
            if (m_resultCollectionSettings == null ||
                m_resultCollectionSettings.Count == 0)
            {
                m_resultCollectionSettings = new BindingList<VariableCollectionSetting>
                {
                    new VariableCollectionSetting()
                };
            }

            // RefreshGrid below clears and sets this same DataSource again, then sets the OK
            // button state.
            this.gridCollectDigits.Grid.DataSource = m_resultCollectionSettings;
            RefreshGrid();
        }

        private void LoadColumns()
        {
            this.gridCollectDigits.setColumnDescriptor("VariableRefID", "VariableRefID", YourSiteExplorer.Properties.Resources.Variable_Text, "VariableLookup", 120);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["VariableRefID"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["VariableRefID"].Width = 170;

            this.gridCollectDigits.setColumnDescriptor("GreetingPromptRefID", "GreetingPromptRefID", YourSiteExplorer.Properties.Resources.Greeting_Text, "PromptLookup", 120);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["GreetingPromptRefID"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["GreetingPromptRefID"].Width = 170;

            this.gridCollectDigits.setColumnDescriptor("TerminatingDigit", "TerminatingDigit", YourSiteExplorer.Properties.Resources.TerminatingDigit_Text, "", 90);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].ReadOnly = false;
            // A MaxLength of 1 limits the terminating digit to a single typed character.
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Appearance.AnyRecordFieldCell.MaxLength = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Appearance.AnyRecordFieldCell.CellValue = "*";
            this.gridCollectDigits.Grid.TableDescriptor.Columns["TerminatingDigit"].Width = 105;

            this.gridCollectDigits.setColumnDescriptor("MinDigitCollect", "MinDigitCollect", YourSiteExplorer.Properties.Resources.MinDigitsToCollect_Text, "", 90);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
            // The spinner stops at 1 as its lowest value. Min and Max are separate columns here,
            // and nothing in this method relates them to each other.
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Appearance.AnyRecordFieldCell.NumericUpDown.Minimum = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MinDigitCollect"].Width = 130;

            this.gridCollectDigits.setColumnDescriptor("MaxDigitCollect", "MaxDigitCollect", YourSiteExplorer.Properties.Resources.MaxDigitsToCollect_Text, "", 90);
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Appearance.AnyRecordFieldCell.NumericUpDown.Minimum = 1;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].ReadOnly = false;
            this.gridCollectDigits.Grid.TableDescriptor.Columns["MaxDigitCollect"].Width = 130;

            // Speech mode widens the form to 1200 by 336 so the five extra columns fit. The
            // grammar-type change handler is attached only in this mode.
            if (m_ShowSpeechOptions)
            {
                this.Size = new Size(1200, 336);

                this.gridCollectDigits.setColumnDescriptor("RecognitionEnabled", "RecognitionEnabled", YourSiteExplorer.Properties.Resources.RecognitionEnabled_Text, "", 90);
                this.gridCollectDigits.Grid.TableDescriptor.Columns["RecognitionEnabled"].Appearance.AnyRecordFieldCell.CellType = "CheckBox";
                this.gridCollectDigits.Grid.TableDescriptor.Columns["RecognitionEnabled"].ReadOnly = false;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["RecognitionEnabled"].Width = 100;

                this.gridCollectDigits.setColumnDescriptor("ConfidenceThreshold", "ConfidenceThreshold", YourSiteExplorer.Properties.Resources.ConfidenceThreshold_Text, "", 90);
                this.gridCollectDigits.Grid.TableDescriptor.Columns["ConfidenceThreshold"].Appearance.AnyRecordFieldCell.CellType = "NumericUpDown";
                this.gridCollectDigits.Grid.TableDescriptor.Columns["ConfidenceThreshold"].Appearance.AnyRecordFieldCell.NumericUpDown.Minimum = 0;
                // The confidence threshold spinner is limited to the range 0 to 100.
                this.gridCollectDigits.Grid.TableDescriptor.Columns["ConfidenceThreshold"].Appearance.AnyRecordFieldCell.NumericUpDown.Maximum = 100;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["ConfidenceThreshold"].ReadOnly = false;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["ConfidenceThreshold"].Width = 100;

                this.gridCollectDigits.setColumnDescriptor("SpeechGrammarType", "SpeechGrammarType", YourSiteExplorer.Properties.Resources.SpeechGrammarType_Text, "", 90);
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammarType"].Appearance.AnyRecordFieldCell.CellType = "ComboBox";
                // The combo lists the GrammarTypes enum names. The Exclusive style allows only
                // those values, not free text.
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammarType"].Appearance.AnyRecordFieldCell.DataSource = Enum.GetNames(typeof(GrammarTypes));
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammarType"].Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammarType"].ReadOnly = false;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammarType"].Width = 120;

                this.gridCollectDigits.setColumnDescriptor("SpeechGrammar", "SpeechGrammar", YourSiteExplorer.Properties.Resources.SpeechGrammar_Text, "", 90);
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Appearance.AnyRecordFieldCell.CellType = "ComboBox";
                // Built-in grammars are shown localized to the current UI culture: each entry's
                // Key is stored in the record and its Value is displayed. This ComboBox is only
                // the column default, because Grid_QueryCellStyleInfo sets the cell type per row.
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Appearance.AnyRecordFieldCell.DataSource = LocalizableEnumConverter<BuiltinGrammars>.GetLocalizedLookupTable(Thread.CurrentThread.CurrentUICulture, jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager).ToList();
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Appearance.AnyRecordFieldCell.ValueMember = "Key";
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].ReadOnly = false;
                this.gridCollectDigits.Grid.TableDescriptor.Columns["SpeechGrammar"].Width = 120;

                // LoadColumns is called only from Load, so this handler is attached once.
                this.gridCollectDigits.Grid.TableDescriptor.RecordValueChanging += new RecordValueChangingEventHandler(TableDescriptor_RecordValueChanging);

            }

            
        }

        /// <summary>
        /// Keeps the grammar value in line with a new grammar type. SRGS clears the grammar so a
        /// file can be picked with the browse cell. Any other type looks up the row's variable and
        /// takes its default built-in grammar, or empty text when there is no variable. Exceptions
        /// are logged and swallowed, so the edit itself goes ahead.
        /// </summary>
        private void TableDescriptor_RecordValueChanging(object sender, RecordValueChangingEventArgs e)
        {
            try
            {
                if (e.FieldDescriptor.Name == "SpeechGrammarType" &&
                    e.NewValue != e.Record.GetValue(e.Column))
                {
                    // The record is read here so the other branch can look up its VariableRefID.
                    var record = e.Record.GetRecord().GetData() as VariableCollectionSetting;

                    if ((GrammarTypes)e.NewValue == GrammarTypes.SRGS)
                    {
                        e.Record.SetValue("SpeechGrammar", string.Empty);
                    }
                    else
                    {
                        // This is the same variable lookup as in
                        // CellModel_LookupCellSelectedValueChanged, so both paths give the same
                        // default grammar for a given variable.
                        var selectedVar = new CallVariableCollection()
                                .Where(CallVariable.Properties.ID, record.VariableRefID)
                                .Load()
                                .FirstOrDefault();

                        e.Record.SetValue("SpeechGrammar", selectedVar != null ? SpeechHelper.GetDefaultBuiltinGrammar(selectedVar.VariableType) : string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
            
        }

        /// <summary>
        /// Registers the three custom cell types that the columns name. "PromptLookup" browses
        /// prompts by name, category and description. "VariableLookup" browses call variables and
        /// gets an extra where-clause from WhereClauseForCollectedDigits. "SpeechGrammarBrowse" is
        /// a button-edit cell that opens the grammar file dialog. The browse dialogs of both
        /// lookups allow adding new objects.
        /// </summary>
        private void InitializeCustomCellModels()
        {

            Office2007LookupBrowseButtonCellModel<PromptCollection, Prompt> cellModelLookupPromptType = new Office2007LookupBrowseButtonCellModel<PromptCollection, Prompt>(this.gridCollectDigits.Grid.TableModel, LookupManagerEx.GetLookupValueList<PromptCollection>(new PromptCollection()), "GreetingPromptRefID");
            // Both lookup models share one handler, which tells them apart by sender type and
            // bound property name.
            cellModelLookupPromptType.LookupCellSelectedValueChanged += new EventHandler<LookupBrowseButtonCellSelectedValueChangedArgs>(CellModel_LookupCellSelectedValueChanged);
            this.gridCollectDigits.AddLookupBrowseButtonCell(
                "GreetingPromptRefID",
                "PromptLookup",
                cellModelLookupPromptType,
                new jaltaRen.CustomControls.Dialog.BrowseEntityCollectionDialogInfo(
                YourSiteExplorer.Properties.Resources.SelectPromptTitle,
                new string[]
                    {
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Name.FieldName,
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Category.FieldName,
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt.Properties.Description.FieldName
                    })
                {
                    AllowAdd = true,
                    BusinessObjectType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts.Prompt)
                });

            // Unlike the prompt lookup, this model is given a where-clause as a fourth argument.
            Office2007LookupBrowseButtonCellModel<CallVariableCollection, CallVariable> cellModelLookupVarType = new Office2007LookupBrowseButtonCellModel<CallVariableCollection, CallVariable>(this.gridCollectDigits.Grid.TableModel, LookupManagerEx.GetLookupValueList<CallVariableCollection>(new CallVariableCollection()), "VariableRefID", new CallVariableCollection().WhereClauseForCollectedDigits());
            cellModelLookupVarType.LookupCellSelectedValueChanged += new EventHandler<LookupBrowseButtonCellSelectedValueChangedArgs>(CellModel_LookupCellSelectedValueChanged);
            this.gridCollectDigits.AddLookupBrowseButtonCell(
                "VariableRefID",
                "VariableLookup",
                cellModelLookupVarType,
                new jaltaRen.CustomControls.Dialog.BrowseEntityCollectionDialogInfo(YourSiteExplorer.Properties.Resources.SelectCallVariableTitle,
                new string[]
                    {
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.DisplayName.Name,
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.Category.FieldName,
                        jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.Properties.Description.FieldName
                    })
                {
                    AllowAdd = true,
                    BusinessObjectType = typeof(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable)
                });

            // The cell type registered here under "SpeechGrammarBrowse" is the one
            // Grid_QueryCellStyleInfo gives to SRGS rows.
            Office2007ButtonEditCellModel cellModelBrowse = new Office2007ButtonEditCellModel(this.gridCollectDigits.Grid.TableModel);
            cellModelBrowse.GridButtonClick += new EventHandler<Office2007ButtonEditCellClickedEventArgs>(cellModelBrowse_GridButtonClick);
            GridHelper.InitializeCellModel(
                this.gridCollectDigits.Grid,
                "SpeechGrammarBrowse",
                cellModelBrowse);
        }

        /// <summary>
        /// Finds the record behind the clicked cell through its display element. Clicks on cells
        /// that are not record rows, or whose row has no parent record, do nothing.
        /// </summary>
        private void cellModelBrowse_GridButtonClick(object sender, Office2007ButtonEditCellClickedEventArgs e)
        {
            GridCurrentCell currentCell = this.gridCollectDigits.Grid.TableControl.CurrentCell;
            GridRecordRow recRow = this.gridCollectDigits.Grid.TableModel[currentCell.RowIndex, currentCell.ColIndex].TableCellIdentity.DisplayElement as GridRecordRow;

            if (recRow != null && recRow.ParentRecord != null)
            {
                VariableCollectionSetting record = recRow.GetRecord().GetData() as VariableCollectionSetting;

                ImportGrammarFile(record);
            }
        }

        /// <summary>
        /// Configures grid behaviour before any columns exist. The grid's own add-new rows are
        /// hidden because rows are added through the AddRow event. Columns are cleared so only
        /// those added by LoadColumns appear.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridCollectDigits.Grid.Engine.AllowCacheStyles = true;
            // The grid does not follow the form's currency manager, so it keeps its own
            // current-record position.
            this.gridCollectDigits.Grid.BindToCurrencyManager = false;
            this.gridCollectDigits.Grid.AutoPopulateRelations = false;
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

            // The table control does not claim the Escape key.
            this.gridCollectDigits.Grid.TableControl.WantEscapeKey = false;

            // The style handler is attached once here and runs for every cell the grid draws.
            this.gridCollectDigits.Grid.QueryCellStyleInfo += new GridTableCellStyleInfoEventHandler(Grid_QueryCellStyleInfo);
        }

        /// <summary>
        /// Chooses the grammar cell type per row: SRGS rows get the browse button cell, and
        /// BuiltinGrammar rows get the localized combo box. For example, with row A set to SRGS and
        /// row B to BuiltinGrammar, A shows a browse button holding the file path and B shows a
        /// drop-down. Other grammar types keep the current style. Exceptions are logged so drawing
        /// goes on.
        /// </summary>
        private void Grid_QueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
        {
            try
            {
                if (e.TableCellIdentity.TableCellType == GridTableCellType.AlternateRecordFieldCell ||
                    e.TableCellIdentity.TableCellType == GridTableCellType.RecordFieldCell)
                {
                    if (e.TableCellIdentity.Column != null &&
                        e.TableCellIdentity.Column.Name == "SpeechGrammar")
                    {
                        GridRecordRow recRow = e.TableCellIdentity.DisplayElement as GridRecordRow;

                        if (recRow != null)
                        {
                            VariableCollectionSetting record = recRow.GetRecord().GetData() as VariableCollectionSetting;

                            // Each check also tests the current cell type, so work is only done
                            // when the type really has to change.
                            if (record.SpeechGrammarType == GrammarTypes.SRGS &&
                                !String.Equals(e.Style.CellType, "SpeechGrammarBrowse", StringComparison.InvariantCulture))
                            {
                                e.Style.CellType = "SpeechGrammarBrowse";
                            }
                            else if (record.SpeechGrammarType == GrammarTypes.BuiltinGrammar &&
                                !String.Equals(e.Style.CellType, "ComboBox", StringComparison.InvariantCulture))
                            {
                                e.Style.CellType = "ComboBox";
                                // This writes the combo settings to the column's shared
                                // appearance, not to this cell's style. They are the same values
                                // LoadColumns set.
                                e.TableCellIdentity.Column.Appearance.AnyRecordFieldCell.DataSource = LocalizableEnumConverter<BuiltinGrammars>.GetLocalizedLookupTable(Thread.CurrentThread.CurrentUICulture, jaltaRen.Framework.ContactCenterManagement.Properties.Resources.ResourceManager).ToList();
                                e.TableCellIdentity.Column.Appearance.AnyRecordFieldCell.ValueMember = "Key";
                                e.TableCellIdentity.Column.Appearance.AnyRecordFieldCell.DisplayMember = "Value";
                                e.TableCellIdentity.Column.Appearance.AnyRecordFieldCell.DropDownStyle = GridDropDownStyle.Exclusive;
                            }

                            // Handled is set for every record row of this column, whichever branch
                            // ran.
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(ex);
            }
        }

        /// <summary>
        /// An invalid grid keeps the dialog open. On success the list is also placed in Tag for
        /// callers that read results from there.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (ValidateGrid())
            {
                this.Tag = m_resultCollectionSettings;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Stops at the first setting whose IsValid is false. It shows one generic error message
        /// that does not name the row, and returns false. The builder stays empty when all settings
        /// are valid or the list is empty, so its length decides the result.
        /// </summary>
        private bool ValidateGrid()
        {
            StringBuilder strMessage = new StringBuilder();
            foreach (VariableCollectionSetting setting in m_resultCollectionSettings)
            {
                if (!setting.IsValid)
                {
                    // The builder is still empty here, so inserting at 0 just makes the error
                    // statement the whole message.
                    strMessage.Insert(0, YourSiteExplorer.Properties.Resources.ErrorMessageStatement);
                    MessageBox.Show(strMessage.ToString(), YourSiteExplorer.Properties.Resources.ErrorText, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }

            return strMessage.Length == 0;

        }

        /// <summary>
        /// Confirmation is asked only when m_changes is set. Answering No keeps the dialog open.
        /// Otherwise the form closes without this method setting a DialogResult.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (m_changes)
            {
                DialogResult result = MessageBox.Show(
                    YourSiteExplorer.Properties.Resources.DiscardChangesConfirmationDescription,
                    YourSiteExplorer.Properties.Resources.DiscardChangesTitle,
                   MessageBoxButtons.YesNo,
                   MessageBoxIcon.Exclamation,
                   MessageBoxDefaultButton.Button1);

                if (result == DialogResult.No)
                {
                    return;
                }
            }

            this.Close();
        }

        /// <summary>
        /// Commits any edit in progress in the current cell and in the table before the bound list
        /// changes. The cell is locked while its edit and the table's edit are ended, then
        /// unlocked. Nothing happens when there is no current cell.
        /// </summary>
        private void EndGridEdit(Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid)
        {
            if (grid.TableControl.CurrentCell != null)
            {
                GridCurrentCell currentCell = grid.TableControl.CurrentCell;
                currentCell.ConfirmChanges();
                currentCell.Lock();
                currentCell.EndEdit();

                if (grid.TableControl.Table != null)
                {
                    grid.TableControl.Table.EndEdit();
                }

                currentCell.Unlock();
            }
        }

        /// <summary>
        /// Ends the edit first so a value being typed is committed to its record. Otherwise it
        /// would be lost when RefreshGrid rebinds. The new row gets default values.
        /// </summary>
        private void groupingFilteredList1_AddRow(object sender, AddRowEventArgs e)
        {
            EndGridEdit(this.gridCollectDigits.Grid);
            VariableCollectionSetting record = new VariableCollectionSetting();
            m_resultCollectionSettings.Add(record);
            RefreshGrid();
        }

        /// <summary>
        /// Handled and ConfirmDelete are true only for Yes. Any other answer leaves the rows in
        /// place.
        /// </summary>
        private void gridCollectDigits_QueryConfirmDelete(object sender, QueryConfirmDeleteEventArgs e)
        {
            e.MessageBoxArgs.Result = MessageBox.Show(this, YourSiteExplorer.Properties.Resources.ConfirmDeletion, YourSiteExplorer.Properties.Resources.DeleteItem_Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
            e.Handled = (e.MessageBoxArgs.Result == DialogResult.Yes);
            e.ConfirmDelete = (e.MessageBoxArgs.Result == DialogResult.Yes);
        }

        /// <summary>
        /// DeletedRows hold the bound VariableCollectionSetting objects, which are removed from the
        /// list itself. The rebind then disables OK if no rows are left.
        /// </summary>
        private void gridCollectDigits_DeletingRow(object sender, DeleteRowEventArgs e)
        {
            foreach (VariableCollectionSetting settings in e.DeletedRows)
            {
                m_resultCollectionSettings.Remove(settings);
            }

            RefreshGrid();
        }

        /// <summary>
        /// Setting DataSource to null and then back to the list makes the grid rebuild its rows
        /// from the list after adds and removes.
        /// </summary>
        private void RefreshGrid()
        {
            this.gridCollectDigits.Grid.DataSource = null;

            this.gridCollectDigits.Grid.DataSource = m_resultCollectionSettings;

            this.gridCollectDigits.Refresh();
            this.gridCollectDigits.Invalidate();
            this.gridCollectDigits.Grid.Refresh();
            this.gridCollectDigits.Grid.Invalidate();
            // Convert.ToBoolean on a count is false only for 0: with 0 rows OK is disabled, and
            // with 3 rows it is enabled.
            this.btnOK.Enabled = Convert.ToBoolean(m_resultCollectionSettings.Count);
        }

        private void CollectDigitsForm_Shown(object sender, EventArgs e)
        {
            // The IControl Value ***on initial load*** of the Terminating digit is not being set correctly, will hack this
            // to get it to load
            if (m_resultCollectionSettings.Count > 0)
            {
                // Only the first row is touched. Its value is set to a different one and then
                // back, so the stored digit ends unchanged.
                string currTerminatingDigit = m_resultCollectionSettings[0].TerminatingDigit;
                m_resultCollectionSettings[0].TerminatingDigit = "~";
                m_resultCollectionSettings[0].TerminatingDigit = currTerminatingDigit;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources. The grid spans all three columns of the
        /// layout's first row, with OK and Cancel in columns 1 and 2 of the second row. Every event
        /// this form depends on is wired here: button clicks, the grid's add, delete and
        /// delete-confirmation events, and the form's Load and Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CollectDigitsForm));
            this.hdrCollectDigits = new ComponentFactory.Krypton.Toolkit.KryptonHeader();
            this.btnOK = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.gridCollectDigits = new jaltaRen.CustomControls.GroupingFilteredList();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hdrCollectDigits
            // 
            resources.ApplyResources(this.hdrCollectDigits, "hdrCollectDigits");
            this.hdrCollectDigits.Name = "hdrCollectDigits";
            this.hdrCollectDigits.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            this.hdrCollectDigits.Values.Description = resources.GetString("hdrCollectDigits.Values.Description");
            this.hdrCollectDigits.Values.Heading = resources.GetString("hdrCollectDigits.Values.Heading");
            this.hdrCollectDigits.Values.Image = ((System.Drawing.Image)(resources.GetObject("hdrCollectDigits.Values.Image")));
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Values.ExtraText = resources.GetString("btnOK.Values.ExtraText");
            this.btnOK.Values.Text = resources.GetString("btnOK.Values.Text");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Values.ExtraText = resources.GetString("btnCancel.Values.ExtraText");
            this.btnCancel.Values.Text = resources.GetString("btnCancel.Values.Text");
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // gridCollectDigits
            // 
            this.gridCollectDigits.AllwaysDisableDeleteButton = false;
            this.tableLayoutPanel1.SetColumnSpan(this.gridCollectDigits, 3);
            resources.ApplyResources(this.gridCollectDigits, "gridCollectDigits");
            this.gridCollectDigits.EnableAddButton = true;
            this.gridCollectDigits.EnableGroupButton = true;
            this.gridCollectDigits.EnableUngroupButton = true;
            this.gridCollectDigits.GridTopCaptionText = "{TableName}: {RecordCount} Items";
            this.gridCollectDigits.Grid.ChildGroupOptions.CaptionText = "{CategoryCaption}: {Category} - {RecordCount} " + YourSiteExplorer.Properties.Resources.Items;
            this.gridCollectDigits.GroupByNothingText = "GroupByNothingText";
            this.gridCollectDigits.IsInSelectAllCheckboxToggle = false;
            this.gridCollectDigits.Name = "gridCollectDigits";
            this.gridCollectDigits.ShowExportButton = false;
            this.gridCollectDigits.ShowGroupByToolBar = false;
            this.gridCollectDigits.ShowImportButton = false;
            this.gridCollectDigits.ShowQuickSetup = false;
            this.gridCollectDigits.ShowSearchToolBar = false;
            this.gridCollectDigits.AddRow += new System.EventHandler<jaltaRen.CustomControls.Types.AddRowEventArgs>(this.groupingFilteredList1_AddRow);
            this.gridCollectDigits.DeletingRow += new System.EventHandler<jaltaRen.CustomControls.Types.DeleteRowEventArgs>(this.gridCollectDigits_DeletingRow);
            this.gridCollectDigits.QueryConfirmDelete += new System.EventHandler<jaltaRen.CustomControls.Types.QueryConfirmDeleteEventArgs>(this.gridCollectDigits_QueryConfirmDelete);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gridCollectDigits, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // CollectDigitsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(216)))), ((int)(((byte)(237)))));
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.hdrCollectDigits);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CollectDigitsForm";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CollectDigitsForm_Load);
            this.Shown += new System.EventHandler(this.CollectDigitsForm_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
