/*
 * Runs a wizard that imports a CSV or tab-delimited file into an entity collection. The host must
 * set HideOptionsAndForceUpdateOnly before calling an Initialize overload, because Initialize
 * reads it to decide the page flow. Initialize fills the list of available fields, with mandatory
 * fields in bold. The user then moves fields into the selected list and orders them, and Next is
 * enabled only once every mandatory field is selected. RunImport copies the choices from the
 * controls into fields and starts the background worker. DoWork calls one of three ImportFromCSV
 * overloads with those fields, and RunWorkerCompleted turns the result or the exception into the
 * status and result text.
 */
using ComponentFactory.Krypton.Toolkit;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using Csla.Core;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Linq;
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Dialogs
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class ImportCSV : Form
    {
        #region class Mapping

        /// <summary>
        /// Pairs the field name, which becomes the ListViewItem Name and later the import header,
        /// with the friendly name shown as the item Text.
        /// </summary>
        public class Mapping
        {
            public Mapping(string fieldName, string friendlyName)
            {
                FieldName = fieldName;
                FriendlyName = friendlyName;
            }

            public string FieldName { get; set; }
            public string FriendlyName { get; set; }
        }
        #endregion

        /// <summary>
        /// Set by DoWork from the import response; when it is above zero, the success branch of
        /// RunWorkerCompleted adds a duplicate-entry message.
        /// </summary>
        private int m_DuplicateLineNumber;
        /// <summary>
        /// Read by both Initialize overloads, pageMappings_NextClick and RunImport, so changing it
        /// after Initialize leaves the page flow and the duplicate action out of step.
        /// </summary>
        private bool m_HideOptionsAndForceUpdateOnly;
        /// <summary>
        /// Assigned in Initialize; every mandatory-field check queries it again, so it must be set
        /// before any items are moved between lists.
        /// </summary>
        private IEntityCollection m_collection;
        /// <summary>
        /// The delimiter, file name, duplicate action, headers and keys are captured by RunImport
        /// on the UI thread so that DoWork reads these fields rather than the controls.
        /// </summary>
        private char m_delimiter;
        private ImportDuplicatesAction m_duplicateAction;
        private string m_fileName;
        private string[] m_headers;
        /// <summary>
        /// Non-empty only in force-update mode; its length chooses the key-based import overload in
        /// DoWork.
        /// </summary>
        private string[] m_keys;
        /// <summary>
        /// Stays null unless the root-node overload of Initialize is used; in DoWork a non-null
        /// value chooses the digit-pattern import overload when there are no keys.
        /// </summary>
        private DigitPattern m_rootNode;
        /// <summary>
        /// Set only by the grid-descriptor overload of Initialize; compared with the agent group
        /// category in pageMappings_NextClick.
        /// </summary>
        private Guid m_CategoryId;

        /// <summary>
        /// Only the keys count toward the mandatory set, where they join the collection's own
        /// mandatory field names; the lookup here is case-sensitive, but the checks that use it
        /// compare in lower case.
        /// </summary>
        private readonly Dictionary<string, string> mCustomManditoryFields = new Dictionary<string, string>();
        /// <summary>
        /// Compared with "server" after a successful import to choose between the server and file
        /// duplicate messages.
        /// </summary>
        private string m_DuplicateLocation = "";

        /// <summary>
        /// Wires the events the designer does not set. Selecting index 0 chooses the first file
        /// type, which RunImport maps to a comma, and the two calls that follow set the starting
        /// state of Next and of the list buttons.
        /// </summary>
        public ImportCSV()
        {
            InitializeComponent();
            wizardControl1.BeforeNext += wizardControl1_BeforeNext;
            pageMappings.NextClick += pageMappings_NextClick;
            pageKeys.NextClick += pageKeys_NextClick;
            listViewAvailable.MouseDoubleClick += OnAvailableDoubleClick;
            listViewSelected.MouseDoubleClick += OnSelectedItemDoubleClick;
            listBoxType.SelectedIndex = 0;
            textBoxFile_TextChanged(this, EventArgs.Empty);
            setButtonStates();
        }

        /// <summary>
        /// Validates only when leaving the options page. A non-empty path that does not exist shows
        /// a warning, clears the text box (which also disables Next through TextChanged) and
        /// cancels the move.
        /// </summary>
        private void wizardControl1_BeforeNext(object sender, CancelEventArgs e)
        {
            if (wizardControl1.SelectedPage == pageOptions)
            {
                if (!String.IsNullOrEmpty(textBoxFile.Text) && !System.IO.File.Exists(textBoxFile.Text))
                {
                    MessageBox.Show(Resources.ImportFileNameInvalidMsg, Resources.ImportFileNameInvalidTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    textBoxFile.Text = string.Empty;
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// A double-click does the same as the left arrow button.
        /// </summary>
        private void OnSelectedItemDoubleClick(object sender, MouseEventArgs e)
        {
            MoveSelectedToAvailable();
        }

        /// <summary>
        /// A double-click does the same as the right arrow button.
        /// </summary>
        private void OnAvailableDoubleClick(object sender, MouseEventArgs e)
        {
            MoveAvailableToSelected();
        }

        /// <summary>
        /// Hide the options check boxs and forces a ForceUpdate 
        /// Prevents the undo button being visible 
        /// </summary>
        public bool HideOptionsAndForceUpdateOnly
        {
            get { return m_HideOptionsAndForceUpdateOnly; }
            set { m_HideOptionsAndForceUpdateOnly = value; }
        }
        
        /// <summary>
        /// Initializes the ImportCSV form with the specified mappings and Entitycollection rootnode digit pattern 
        /// </summary>
        /// <param name="mappings">All the possible resource mappings (LicensedColumnDescriptionCollection)</param>
        /// <param name="collection">EntityCollection used to import the data</param>
        /// <param name="rootNode">Digit pattern root node that the pattern will connect to when importing</param>
        public void Initialize(Mapping[] mappings, IEntityCollection collection, DigitPattern rootNode)
        {
            // Stored before delegating, because the two-argument overload does not touch the root
            // node.
            m_rootNode = rootNode;
            Initialize(mappings, collection);
        }

        /// <summary>
        /// Initializes the ImportCSV form with the specified mappings and Entitycollection.
        /// </summary>
        /// <param name="mappings">All the possible Field resource mappings (LicensedColumnDescriptionCollection).</param>
        /// <param name="collection">EntityCollection used to import the data.</param>
        public void Initialize(Mapping[] mappings, IEntityCollection collection)
        {
            // In force-update mode the duplicate options are hidden and Replace is checked, and
            // the mappings page keeps no explicit next page. Otherwise the mappings page jumps
            // straight to processing, skipping the keys page.
            if (m_HideOptionsAndForceUpdateOnly)
            {
                groupBox1.Visible = false;
                radioButtonUndoImportWhenDuplicateExist.Checked = false;
                radioButtonDoNotImportDuplicates.Checked = false;
                radioButtonReplaceDuplicates.Checked = true;
            }
            else
            {
                pageMappings.NextPage = pageProcessing;
            }
            m_collection = collection;

            // Mandatory fields are listed first and the rest follow, each group in its original
            // order; for example, mappings A, B, C with C mandatory are listed as C, A, B.
            List<string> mandatoryFieldNames = m_collection.GetMandatoryCSVFields().Select(field => field.Name).ToList();
            List<Mapping> mappingItems = mappings.Where(map => mandatoryFieldNames.Contains(map.FieldName)).ToList();
            mappingItems.AddRange(mappings.Where(map => !mandatoryFieldNames.Contains(map.FieldName)).ToList());

            foreach (Mapping mapping in mappingItems)
            {
                //skip system fields that exist in all entities
                if (mapping.FieldName.ToUpper() == "CREATED" ||
                    mapping.FieldName.ToUpper() == "CREATEDBY" ||
                    mapping.FieldName.ToUpper() == "LASTMODIFIED" ||
                    mapping.FieldName.ToUpper() == "LASTMODIFIEDBY")
                    continue;
                // Only the collection's own mandatory fields are bolded here; fields added with
                // AddManditoryField are bolded when they are moved between lists.
                listViewAvailable.Items.Add(new ListViewItem { Name = mapping.FieldName, Text = mapping.FriendlyName, Font = mandatoryFieldNames.Contains(mapping.FieldName) ? new Font(listViewAvailable.Font, FontStyle.Bold) : listViewAvailable.Font });
            }
        }

        /// <summary>
        /// Toggles the visibility to the "Treat Dups As Lookups"-option.
        /// By default the option is set to false.
        /// </summary>
        /// <param name="collection">EntityCollection used to import the data.</param>
        private void ToggleTreatDupsAsLookups(IEntityCollection collection)
        {
            // Resets visibility on each call, so the lookup option appears only for an
            // AgentGroupCollection; only the grid-descriptor overload calls this.
            radioButtonTreatDupAsLookup.Visible = false;
            if (collection is AgentGroupCollection)
            {
                radioButtonTreatDupAsLookup.Visible = true;
            }
        }

        /// <summary>
        /// Initializes the ImportCSV form with the specified mappings and Entitycollection.
        /// </summary>
        /// <param name="licensedColumnDescriptionCollection">All the possible Field resource mappings (LicensedColumnDescriptionCollection).</param>
        /// <param name="collection">EntityCollection used to import the data.</param>
        /// <param name="categoryID">The Category ID of the entity collection.</param>
        public void Initialize(GridColumnDescriptorCollection licensedColumnDescriptionCollection,
                               IEntityCollection collection, Guid categoryID)
        {
            // Only this overload records the category, so the agent group media server prompt can
            // fire only when the wizard is set up through it.
            m_CategoryId = categoryID;
            // The same mode block runs again in the overload called at the end, which gives the
            // same result.
            if (m_HideOptionsAndForceUpdateOnly)
            {
                groupBox1.Visible = false;
                radioButtonDoNotImportDuplicates.Checked = false;
                radioButtonDoNotImportDuplicates.Checked = false;
                radioButtonReplaceDuplicates.Checked = true;
            }
            else
            {
                pageMappings.NextPage = pageProcessing;
            }
            ToggleTreatDupsAsLookups(collection);
            // Turns each column descriptor into a Mapping, with Name as the field name and
            // HeaderText as the friendly name.
            var m = new List<Mapping>();
            for (int i = 0; i < licensedColumnDescriptionCollection.Count; i++)
            {
                var dsd = new Mapping(licensedColumnDescriptionCollection[i].Name,
                                      licensedColumnDescriptionCollection[i].HeaderText);
                m.Add(dsd);
            }
            Initialize(m.ToArray(), collection);
        }

        /// <summary>
        /// Adds or replaces an entry, so a repeated field name keeps one entry with the latest
        /// friendly name. Call it before fields are moved so that the mandatory checks include it.
        /// </summary>
        public void AddManditoryField(string fieldName, string friendlyName)
        {
            if (mCustomManditoryFields.ContainsKey(fieldName))
            {
                mCustomManditoryFields[fieldName] = friendlyName;
                return;
            }
            mCustomManditoryFields.Add(fieldName, friendlyName);
        }

        /// <summary>
        /// The text box is updated only when the dialog returns OK with a non-empty file name; that
        /// update re-evaluates Next through TextChanged.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            DialogResult result = openFileDialog1.ShowDialog();
            if (result == DialogResult.OK)
            {
                if (!string.IsNullOrEmpty(openFileDialog1.FileName))
                {
                    textBoxFile.Text = openFileDialog1.FileName;
                }
            }
        }

        /// <summary>
        /// Next on the options page needs a file path and exactly one selected file type;
        /// listBox1_SelectedIndexChanged applies the same rule.
        /// </summary>
        private void textBoxFile_TextChanged(object sender, EventArgs e)
        {
            pageOptions.NextEnabled = !String.IsNullOrEmpty(textBoxFile.Text) && listBoxType.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Ask user if they are sure to cancel a running Import CSV.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_CancelButton_Click(object sender, EventArgs e)
        {
            // If no import is running, the wizard closes at once with Cancel; otherwise the user
            // must confirm before cancellation is requested and the form closes.
            if (!backgroundWorker1.IsBusy)
            {
                DialogResult = DialogResult.Cancel;
                Close();
                return;
            }
            DialogResult result = MessageBox.Show(Resources.ConfirmCancelCVSImport, Text, MessageBoxButtons.YesNo,
                                                  MessageBoxIcon.Warning);
            if (result == DialogResult.Yes)
            {
                backgroundWorker1.CancelAsync();
                backgroundWorker1.Dispose();
                DialogResult = DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// Moves the first selected item up one place; for example, with A, B, C and B selected, B
        /// is removed and inserted at index 0, giving B, A, C. The order of the selected list
        /// becomes the header order in RunImport.
        /// </summary>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewSelected.SelectedIndices.Count > 0 && listViewSelected.SelectedIndices[0] > 0)
                {
                    var item = listViewSelected.SelectedItems[0];
                    var i = item.Index;
                    var j = i - 1;
                    listViewSelected.Items.Remove(item);
                    listViewSelected.Items.Insert(j, item);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// For example, with A, B, C and B at index 1, removing B leaves A, C, and inserting it at
        /// 2 gives A, C, B.
        /// </summary>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                if (listViewSelected.SelectedIndices[0] < listViewSelected.Items.Count - 1)
                {
                    var item = listViewSelected.SelectedItems[0];
                    var i = listViewSelected.SelectedIndices[0];
                    var j = i + 1;
                    listViewSelected.Items.Remove(item);
                    listViewSelected.Items.Insert(j, item);
                }
            }
            catch (Exception)
            {
            }
        }

        private void buttonSelect_Click(object sender, EventArgs e)
        {
            MoveAvailableToSelected();
        }

        /// <summary>
        /// Next is disabled first and is re-enabled only if every mandatory field ends up in the
        /// selected list. SelectedItems is a live view, so each Remove shrinks it and the loop ends
        /// once every selected item has moved. Each moved item is selected in the target list.
        /// </summary>
        private void MoveAvailableToSelected()
        {
            try
            {
                wizardControl1.NextButton.Enabled = false;
                if (listViewAvailable.SelectedItems.Count > 0)
                {
                    var items = listViewAvailable.SelectedItems;
                    while (items.Count > 0)
                    {
                        var item = items[0];
                        listViewAvailable.Items.Remove(item);
                        item.Font = isMandatoryField(item.Name) ? new Font(item.Font, FontStyle.Bold) : item.Font;
                        listViewSelected.Items.Add(item);
                        listViewSelected.SelectedIndices.Add(item.Index);
                    }
                }
                wizardControl1.NextButton.Enabled = AreAllMandatoryFieldsSelected();
            }
            catch (Exception)
            {
            }
        }

        private void buttonDeselect_Click(object sender, EventArgs e)
        {
            MoveSelectedToAvailable();
        }

        /// <summary>
        /// Works like MoveAvailableToSelected in the other direction; removing a mandatory field
        /// from the selected list leaves Next disabled.
        /// </summary>
        private void MoveSelectedToAvailable()
        {
            try
            {
                wizardControl1.NextButton.Enabled = false;
                if (listViewSelected.SelectedIndices.Count > 0)
                {
                    ListView.SelectedListViewItemCollection items = listViewSelected.SelectedItems;
                    while (items.Count > 0)
                    {
                        ListViewItem item = items[0];
                        listViewSelected.Items.Remove(item);
                        item.Font = isMandatoryField(item.Name) ? new Font(item.Font, FontStyle.Bold) : item.Font;
                        listViewAvailable.Items.Add(item);
                        listViewAvailable.SelectedIndices.Add(item.Index);
                    }
                }
                wizardControl1.NextButton.Enabled = AreAllMandatoryFieldsSelected();
            }
            catch (Exception)
            {
            }
        }

        private void listViewSelected_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            setButtonStates();
        }

        private void listViewAvailable_SelectedIndexChanged(object sender, EventArgs e)
        {
            setButtonStates();
        }

        /// <summary>
        /// Deselect, Up and Down need a selection in the selected list, and Select needs one in the
        /// available list.
        /// </summary>
        private void setButtonStates()
        {
            buttonDeselect.Enabled = (listViewSelected.SelectedItems.Count >= 1);
            buttonSelect.Enabled = (listViewAvailable.SelectedItems.Count >= 1);
            buttonUp.Enabled = (listViewSelected.SelectedItems.Count >= 1);
            buttonDown.Enabled = (listViewSelected.SelectedItems.Count >= 1);
        }

        /// <summary>
        /// Uses the same rule as textBoxFile_TextChanged, so a change to either control updates
        /// Next.
        /// </summary>
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            pageOptions.NextEnabled = !String.IsNullOrEmpty(textBoxFile.Text) && listBoxType.SelectedItems.Count == 1;
        }

        /// <summary>
        /// Runs on the worker thread. The key-based overload is used whenever keys were chosen;
        /// without keys, the presence of a root node decides between the other two overloads. The
        /// imported count becomes e.Result, and the duplicate details are stored in fields for
        /// RunWorkerCompleted.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (new DebugStopWatch("Import CSV execution time:", Level.Warning))
                {
                    ImportCSVResponse importCsvResponse;
                    int num;
                    // RunImport always assigns m_keys, as an empty array outside force-update
                    // mode, so its length can be read here without a null check.
                    if (m_keys.Length > 0)
                    {
                        importCsvResponse = m_collection.ImportFromCSV(m_headers, m_fileName, m_delimiter, m_duplicateAction, m_keys, ClientContext.AssociatedSite, chkFileContainsHeaders.Checked);
                        num = importCsvResponse.NumberOfImportedRecords;
                    }
                    else if (m_rootNode == null)
                    {
                        importCsvResponse = m_collection.ImportFromCSV(m_headers, m_fileName, m_delimiter, m_duplicateAction, ClientContext.AssociatedSite, chkFileContainsHeaders.Checked);
                        num = importCsvResponse.NumberOfImportedRecords;
                    }
                    else
                    {
                        importCsvResponse = m_collection.ImportFromCSV(m_headers, m_fileName, m_delimiter, m_duplicateAction, m_rootNode, ClientContext.AssociatedSite, chkFileContainsHeaders.Checked);
                        num = importCsvResponse.NumberOfImportedRecords;
                    }
                    e.Result = num;
                    m_DuplicateLocation = importCsvResponse.DuplicateLocation;
                    m_DuplicateLineNumber = importCsvResponse.DuplicateLineNumber;
                }
            }
            catch (Exception exception)
            {
                var message = new ZenvafenSystemMessage("CFG0015", "YSE: Import CSV Error:", exception.ToString(), Level.Error);
                message.Log();
                // The bare rethrow keeps the stack trace, and BackgroundWorker hands the exception
                // to RunWorkerCompleted as e.Error.
                throw;
            }
        }

        /// <summary>
        /// Checks cancellation first, then an error, then success. The error checks run in a fixed
        /// order, and the first one that matches decides the text shown.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // Handle cancel.
                labelStatus.Text = Resources.Canceled;
            }
            else if (e.Error != null)
            {
                //Grab all the Exceptions from the resulting InnerException chain
                var allErrorInnerExceptions = GetAllInnerExceptions(e.Error);

                labelStatus.Text = Resources.Failed;
                // GetBaseException returns the innermost exception, so an ImportException anywhere
                // at the bottom of the chain produces its message plus one line for each failure.
                if (e.Error.GetBaseException() != null && e.Error.GetBaseException() is ImportException)
                {
                    var exception = (e.Error.GetBaseException() as ImportException);
                    var builder = new StringBuilder();
                    builder.AppendLine(Resources.ErrorImportCSV);
                    if (!string.IsNullOrEmpty(exception.Message))
                    {
                        builder.AppendLine(exception.Message);
                    }
                    if (exception.Failures != null && exception.Failures.Count > 0)
                    {
                        foreach (var failure in exception.Failures)
                        {
                            builder.AppendLine(string.Format(Resources.ErrorImportCSVLine, failure.Line, failure.FieldValue));
                        }
                    }
                    textBoxResults.Text = builder.ToString();
                    Logger.Log(Level.Error, "{0} {1}", builder, exception);
                }
                else if (e.Error.InnerException?.InnerException is ImportCSVValidationException)
                {
                    // This branch is taken only when the validation exception sits exactly two
                    // levels below e.Error.
                    var validationException = (e.Error.GetBaseException() as ImportCSVValidationException);
                    textBoxResults.Text = String.Format("{0} {1}", Resources.ErrorImportCSVValidationHeader,
                                                        validationException.ValidationMessage);
                    Logger.Log(Level.Warning, "Save Error - {0}", textBoxResults.Text);
                }
                else if (e.Error is UniqueConstraintException)
                {
                    textBoxResults.Text = (SaveExceptionHandlers.FormatUniqueConstraintErrorString((UniqueConstraintException)e.Error)).ToString();
                }
                else if (allErrorInnerExceptions.Any(exception => exception.GetType() == typeof(UniqueConstraintException)))
                {
                    textBoxResults.Text = (SaveExceptionHandlers.FormatUniqueConstraintErrorString((UniqueConstraintException)allErrorInnerExceptions.First(exception => exception.GetType() == typeof(UniqueConstraintException)))).ToString();
                    Logger.Log(Level.Warning, "Save Error - {0}", e.Error);
                    // Leave it as a warning or the Unit Tests will fail.
                }
                else if (allErrorInnerExceptions.Any(exception => exception.GetType() == typeof(MediaServerEndpointInUseException)))
                {
                    // As with the unique constraint case, the first
                    // MediaServerEndpointInUseException in the chain is formatted, and only the
                    // exact type matches.
                    textBoxResults.Text = (SaveExceptionHandlers.FormatEndpointInUseExceptionString((MediaServerEndpointInUseException)allErrorInnerExceptions.First(exception => exception.GetType() == typeof(MediaServerEndpointInUseException)))).ToString();
                    Logger.Log(Level.Notice, "Import Failed {0}", e.Error);
                }
                else
                {
                    // Under site-based security an extra notice names the current employee and
                    // site. The user still sees only the top-level error message.
                    if (LookUpManager.Enterprise.UseSiteBasedSecurity)
                    {
                        var message = BuildMultitenantWarningMessage();
                        Logger.Log(Level.Notice, message);
                    }
                    textBoxResults.Text = e.Error.Message;
                    Logger.Log(Level.Error, "General Error - {0}", e.Error);
                }
            }
            else
            {
                textBoxResults.Text = string.Format(Resources.ImportedRecords, e.Result);
                if (m_DuplicateLineNumber > 0)
                {
                    string duplicateLocationMessage = "";
                    if (m_DuplicateLocation.Equals("server"))
                    {
                        duplicateLocationMessage = String.Format(Resources.ImportDuplicateEntryInServer, m_DuplicateLineNumber);
                    }
                    else
                    {
                        duplicateLocationMessage = String.Format(Resources.ImportDuplicateEntryInFile, m_DuplicateLineNumber);
                    }
                    textBoxResults.Text = textBoxResults.Text + ". " + duplicateLocationMessage;
                }
                labelStatus.Text = Resources.Complete;
                // The lookup resets run only after a successful import, not after a failure or a
                // cancellation.
                LookUpManager.ResetCallTypes();
                LookUpManager.ResetRates();
                LookupManagerEx.Reset();
            }
            // Whatever the outcome, the marquee becomes a full continuous bar, Cancel is hidden
            // and the wait cursor set by RunImport is cleared.
            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.Value = 100;
            pageProcessing.CancelOverFinish = false;
            pageProcessing.CancelVisible = false;
            UseWaitCursor = false;
        }

        /// <summary>
        /// Lists the exception followed by each InnerException down the chain, outermost first; for
        /// example, A wrapping B wrapping C gives A, B, C.
        /// </summary>
        private static List<Exception> GetAllInnerExceptions(Exception error)
        {
            var allExceptions = new List<Exception>(){error};
            for (var exception = error.InnerException; exception != null; exception = exception.InnerException)
            {
                allExceptions.Add(exception);
            }
            return allExceptions;
        }

        /// <summary>
        /// The first line always holds the multitenant warning; the employee and site names follow
        /// only when the current identity's employee is found.
        /// </summary>
        private string BuildMultitenantWarningMessage()
        {
            var builder = new StringBuilder();
            builder.AppendLine(string.Format("YSE: Import CSV: Warning: {0}", Resources.ErrorImportingMultitenant));
            var employee = Employee.GetByID(YourSiteExplorer.ObjectModel.App.CurrentIdentity.EmployeeID);
            if (employee != null)
            {
                builder.Append(string.Format(" YSE Employee: {0} Associated Site Name: {1}", employee.Name, employee.RealtimeSiteName));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Closes the wizard with an OK result.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_FinishButton_Click(object sender, EventArgs e)
        {
            // Returns OK to the caller, which tells a finished import apart from a cancelled one.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Compares in lower case, so "Name" matches a mandatory "NAME".
        /// </summary>
        private bool isMandatoryField(string itemName)
        {
            string lowerCaseFieldName = itemName.ToLower();
            return GetAllManditoryCSVFieldsAdded().Any(lField => lField.ToLower().Equals(lowerCaseFieldName));
        }

        /// <summary>
        /// Queried again on each call, so it reflects both the collection and any fields added with
        /// AddManditoryField. Distinct is case-sensitive, but every caller compares in lower case.
        /// </summary>
        private IEnumerable<string> GetAllManditoryCSVFieldsAdded()
        {
            return m_collection.GetMandatoryCSVFields().Select(property => property.Name)
                .Concat(mCustomManditoryFields.Keys)
                .Distinct();
        }


        /// <summary>
        /// Compares names in lower case and ignores order; with no mandatory fields at all it
        /// returns true.
        /// </summary>
        private bool AreAllMandatoryFieldsSelected()
        {
            var allMandatoryFields = GetAllManditoryCSVFieldsAdded();
            var selectedItems = listViewSelected.Items.Cast<ListViewItem>().ToList().Select(listViewItem => listViewItem.Name.ToLower());

            return allMandatoryFields.All(field => selectedItems.Contains(field.ToLower()));
        }

        private void listKeys_SelectedIndexChanged(object sender, EventArgs e)
        {
            setButtonStates();
        }

        private void wizardControl1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Used only in force-update mode. At least one key must be selected before the import
        /// starts.
        /// </summary>
        private void pageKeys_NextClick(object sender, EventArgs e)
        {
            if (listKeys.SelectedItems.Count <= 0)
            {
                MessageBox.Show("Please select a field to key on before importing!");
            }
            else
            {
                RunImport();
            }
        }

        /// <summary>
        /// In force-update mode the keys page is rebuilt from clones of the selected fields,
        /// cleared first so that going back and forward does not add entries twice. Otherwise the
        /// import starts from this page.
        /// </summary>
        private void pageMappings_NextClick(object sender, EventArgs e)
        {
            if (m_HideOptionsAndForceUpdateOnly)
            {
                listKeys.Items.Clear();
                foreach (ListViewItem selectedFields in listViewSelected.Items)
                {
                    var l = (ListViewItem) selectedFields.Clone();
                    // The suffix gives the key items names of their own; RunImport removes it
                    // again, so "Extension" becomes "Extension_key" and then "Extension" again.
                    l.Name = selectedFields.Name + "_key";
                    listKeys.Items.Add(l);
                }
            }
            else
            {
                // IMPORT USER case: where media server fields are required but canBeNull.  inform user and let them decide.
                if (m_CategoryId == App.AgentGroupCategoryIdentifier && !IsMediaServerFieldSelected())
                {
                    // OK logs a notice and carries on with the import. Cancel goes through the
                    // cancel handler, which closes the wizard because no import is running yet.
                    if (MessageBox.Show(Resources.ImportAgentGroupMediaServerMsg, Resources.ImportAgentGroupMediaServerCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        Logger.Log(Level.Notice, Resources.ImportAgentGroupMediaServerLogMsg);
                    }
                    else
                    {
                        Logger.Log(Level.Notice, Resources.ImportAgentGroupMediaServerCancelledLogMsg);
                        wizardControl1_CancelButton_Click(this, new EventArgs());
                        return;
                    }
                }
                RunImport();
            }
        }

        /// <summary>
        /// Compares the displayed friendly text, not the field name, against the five media server
        /// resource strings; any one of them is enough.
        /// </summary>
        private bool IsMediaServerFieldSelected()
        {
            var msFields = new List<string> { Resources.IsEnabledForVoice,Resources.IsEnabledForEmail,Resources.IsEnabledForChat,Resources.IsEnabledForSMS,Resources.IsEnabledForOpenMedia };
            var rval = listViewSelected.Items.Cast<ListViewItem>().Where(item => msFields.Contains(item.Text)).Any();
            return rval;
        }

        /// <summary>
        /// Copies every choice out of the controls before the worker starts: headers in the order
        /// of the selected list, keys from the selected items in the keys list (force-update mode
        /// only), the delimiter, the file path and the duplicate action.
        /// </summary>
        private void RunImport()
        {
            var headers = new List<string>();
            if (listViewSelected.Items.Count > 0)
            {
                foreach (ListViewItem selectedFields in listViewSelected.Items)
                {
                    headers.Add(selectedFields.Name);
                }
            }

            m_headers = headers.ToArray();

            if (m_HideOptionsAndForceUpdateOnly)
            {
                var keys = new List<string>();

                if (listKeys.Items.Count > 0)
                {
                    foreach (ListViewItem selectedFields in listKeys.Items)
                    {
                        if (selectedFields.Selected)
                        {
                            keys.Add(selectedFields.Name.Replace("_key", ""));
                        }
                    }
                }

                m_keys = keys.ToArray();
            }
            else
            {
                m_keys = new string[0];
            }

            // Index 0, the selection made in the constructor, gives a comma; any other index gives
            // a tab.
            if (listBoxType.SelectedIndex == 0)
            {
                m_delimiter = char.Parse(",");
            }
            else
            {
                m_delimiter = char.Parse("\t");
            }
            m_fileName = textBoxFile.Text;

            // The first checked radio button decides the action; Undo is checked by default.
            if (radioButtonUndoImportWhenDuplicateExist.Checked)
            {
                m_duplicateAction = ImportDuplicatesAction.Undo;
            }
            else if (radioButtonDoNotImportDuplicates.Checked)
            {
                m_duplicateAction = ImportDuplicatesAction.IgnoreDuplicate;
            }
            else if (radioButtonReplaceDuplicates.Checked)
            {
                m_duplicateAction = ImportDuplicatesAction.ReplaceDuplicate;
            }
            else if (radioButtonTreatDupAsLookup.Checked)
            {
                m_duplicateAction = ImportDuplicatesAction.TreatDuplicateAsLookup;
            }

            // Force-update mode replaces whatever the radio buttons chose.
            if (m_HideOptionsAndForceUpdateOnly) //set the duplicate action to force update
            {
                m_duplicateAction = ImportDuplicatesAction.ForceUpdate;
            }
            UseWaitCursor = true;
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
            backgroundWorker1.RunWorkerAsync();
        }
    }
}
