using System;
using System.Data;
using System.Windows.Forms;
using Syncfusion.Grouping;
using jaltaRen.CustomControls;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Dialogs.Ivr
{
    using YourSiteExplorer.Properties;
    /// <summary>
    /// The ImportForm type
    /// Form for importing available patterns
    /// </summary>
    public partial class ImportForm : Syncfusion.Windows.Forms.Office2007Form
    {
        /// <summary>
        /// Class properties
        /// </summary>
        /// <value>The data table</value>
        private DataTable m_availablePatterns = new DataTable();

        /// <summary>
        /// Private local variables
        /// </summary>
        /// <value>The pattern name</value>
        private string m_patternName;

        /// <summary>
        /// Class constructors
        /// </summary>
        public ImportForm() { InitializeComponent(); }

        /// <summary>
        /// Public constructor, which allows passing context
        /// </summary>
        public ImportForm(string patternName) : this()
        {
            // The pattern name must be stored before loading. It becomes the column name, the
            // table name, the window title and the header text.
            m_patternName = patternName;
            // Loading runs inside the constructor, so an empty DNIS collection makes the
            // constructor throw after the message box is shown. Callers of this constructor must
            // expect InvalidOperationException.
            loadAvailablePatterns();
        }

        /// <summary>
        /// Event handler for context menu selections
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void ImportForm_Click(object sender, EventArgs e)
        {
            // check all
            if (sender.ToString().Contains(Resources.CheckAll))
                checkAll();

            // check selected
            if (sender.ToString().Contains(Resources.CheckSelected))
                checkSelected();

            // clear all
            if (sender.ToString().Contains(Resources.ClearAll))
                clearAll();

            // clear selected
            if (sender.ToString().Contains(Resources.ClearSelected))
                clearSelected();
        }

        /// <summary>
        /// Event handler for close event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // get a list of the checked items to pass
            Tag = ((System.Collections.Generic.List<object>)gridAvailablePatterns.GetAllCheckedItemsInDisplayedOrder()).ToArray();
            // Close without a DialogResult gives a modal result of Cancel even here. Callers tell
            // OK from Cancel by whether Tag holds the array of checked items.
            Close();
        }

        /// <summary>
        /// Event handler for close event
        /// </summary>
        /// <param name="sender">The source of the event</param>
        /// <param name="e">The event data</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Tag stays unset, which tells the caller nothing was chosen.
            Close();
        }

        /// <summary>
        /// Method to load available patterns
        /// </summary>
        private void loadAvailablePatterns()
        {
            // The mapping name must equal the column added to the table below, or the grid shows
            // no data.
            gridAvailablePatterns.setColumnDescriptor(m_patternName, m_patternName, m_patternName, "", 300);

            // Rows appear in the grid in Reporting order.
            DNISCollection dnisCollection = (DNISCollection)new DNISCollection().OrderBy(DNIS.Properties.Reporting).Load();
            if (dnisCollection.Count == 0)
            {
                MessageBox.Show(string.Format(Resources.NoEntriesForImportDescription, m_patternName), string.Format(Resources.NoEntriesForImportTitle, m_patternName), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // Abort records the outcome. The throw that follows stops construction, so the
                // form is never returned to be shown.
                DialogResult = DialogResult.Abort;
                throw new InvalidOperationException(string.Format(Resources.NoEntriesForImportTitle, m_patternName));
            }

            m_availablePatterns.TableName = m_patternName;
            m_availablePatterns.Columns.Add(m_patternName);

            foreach (DNIS item in dnisCollection)
            {
                DataRow row = m_availablePatterns.NewRow();
                // Only the Reporting value is kept per row. Equal values become separate rows.
                row[m_patternName] = item.Reporting;
                m_availablePatterns.Rows.Add(row);
            }

            // bind the selection grid to the available patterns data table
            gridAvailablePatterns.Grid.DataSource = m_availablePatterns;

            // fill the text fields with the pattern name
            Text = m_patternName;
            hdrImport.Text = string.Format(Resources.ImportFrom, m_patternName);
        }

        // check all available patterns
        private void checkAll()
        {
            foreach (Record rec in gridAvailablePatterns.Grid.Table.Records)
                gridAvailablePatterns.CheckRecord(rec);

            // The grid is refreshed so the new check marks are painted.
            gridAvailablePatterns.Refresh();
        }

        // check selected available patterns
        private void checkSelected()
        {
            // Each SelectedRecord wraps its record, and the wrapped record is the one that is
            // checked.
            foreach (SelectedRecord rec in gridAvailablePatterns.Grid.Table.SelectedRecords)
                gridAvailablePatterns.CheckRecord(rec.Record);

            gridAvailablePatterns.Refresh();
        }

        // clear all available patterns
        private void clearAll()
        {
            // This clears the selection as well as the checks. clearSelected only unchecks and
            // leaves the selection in place.
            gridAvailablePatterns.ClearAllSelectedAndCheckedRecords();
            gridAvailablePatterns.Refresh();
        }

        // clear selected available patterns
        private void clearSelected()
        {
            foreach (SelectedRecord rec in gridAvailablePatterns.Grid.Table.SelectedRecords)
                gridAvailablePatterns.UncheckRecord(rec.Record);

            gridAvailablePatterns.Refresh();
        }
    }
}
