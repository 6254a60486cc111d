/*
 * A Windows Forms wizard that lets a user either export chosen Elasticsearch indices to an archive
 * zip or import such a zip. The main panel's radio buttons pick the mode, and Next shows the
 * export or import panel. On the export panel, LoadIndices builds the list from the cluster
 * through GetFilteredIndicesFromElastic, narrowed by the text box, by the year_month pattern in
 * index names, or by both. The fields mAllIndices, mListIndices and useIndicesOlderFilter carry
 * that state between calls. Export and Import check their inputs, ask for confirmation and then
 * raise OnIndexArchiveWizardRunButtonPressed, and the subscriber reads the choices back through
 * the public getters and SnapshotBeforeImport.
 */
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Mi.GridComponent
{
    public class FormIndexArchiveWizard : Form
    {
        /// <summary>
        /// True after a click on the checkbox column header has checked every row, so the next
        /// click on that header unchecks them all instead.
        /// </summary>
        private bool clicked = false;
        /// <summary>
        /// The header checkbox image that listIndexes_DrawColumnHeader paints in column 0. It
        /// changes only together with clicked.
        /// </summary>
        private CheckBoxState state = CheckBoxState.UncheckedNormal;
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        /// <summary>
        /// Raised by both btnExport_Click and btnImport_Click after the user confirms, so
        /// subscribers must call IsImport to tell the two apart.
        /// </summary>
        public event CommonHandlerWithEventArgs OnIndexArchiveWizardRunButtonPressed;
        /// <summary>
        /// Set only in btnImport_Click: true when the user answers Yes to the snapshot question,
        /// false for No.
        /// </summary>
        public bool SnapshotBeforeImport { get; set; }
        /// <summary>
        /// These three names are compared in the date filtering. GetFilteredIndicesFromElastic uses
        /// literal strings with the same values, so changing only these fields does not change
        /// which indices it hides.
        /// </summary>
        public string CONTACT_INDEX = "elderix_contact";
        public string POPULARITY_INDEX = "elderix_popularity";
        public string REPLY_TEMPLATE_INDEX = "elderix_reply_template";
        /// <summary>
        /// Column passed to the list comparer. ColumnClick clamps it with Math.Max, so it is never
        /// 0 (the checkbox column).
        /// </summary>
        private int sortColumnCase = 1;
        /// <summary>
        /// Replaced on every GetFilteredIndicesFromElastic call: the cluster's indices after the
        /// fixed exclusions but before the text filter. Its count is the "total" figure in
        /// UpdateTotal.
        /// </summary>
        private List<string> mAllIndices = new List<string>();
        /// <summary>
        /// Indices older than the chosen month, plus the three system indices while they are shown.
        /// LoadIndices reads it only while useIndicesOlderFilter is true.
        /// </summary>
        private List<string> mListIndices = new List<string>();
        private jaltaRen.MCC.Server.Common.Elasticsearch.Models.IDralelioElasticClient mClient;
        /// <summary>
        /// Each new call restarts the 500 interval, so only the last keystroke in a burst triggers
        /// a reload.
        /// </summary>
        private DebounceThrottle.DebounceDispatcher textDebounce = new DebounceThrottle.DebounceDispatcher(500);
        /// <summary>
        /// Coalesces the many ItemChecked events from a check-all into a single label update.
        /// </summary>
        private DebounceThrottle.DebounceDispatcher checkDebounce = new DebounceThrottle.DebounceDispatcher(100);
        private bool useIndicesOlderFilter = false;
        /// <summary>
        /// Guard flag for LoadIndices: a call made while a load is running returns at once and does
        /// nothing.
        /// </summary>
        private volatile bool isRefreshing = false;

        private IContainer components = null;
        private Label lblSelectFolder;
        private DateTimePicker dateArchiveOlder;
        private Button btnExport;
        private TextBox txtArchiveFolderExport;
        private Button btnSelectExport;
        private PlaceHolderTextBox txtFilter;
        private Label lblTotalIndices;
        private ListView listIndexes;
        private ColumnHeader caseCheckbox;
        private ColumnHeader caseName;
        private Panel pnlExport;
        private Panel pnlImport;
        private Button btnImport;
        private Label label2;
        private Button btnSelectImport;
        private TextBox txtArchiveFolderImport;
        private Panel pnl1;
        private RadioButton radioExport;
        private Button btnNext;
        private RadioButton radioImport;
        private Button btnBackImport;
        private Button btnBackExport;
        private Label lblFilterIndicesOlder;
        private Button btnFilterByDate;
        private Label lblSelectIndices;
        private Button btnClearText;
        private ToolTip ttipClear;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label lblFilterByText;
        private Button btnClearDateFilter;
        private Label lblFilteringIndices;
        private GroupBox groupBox3;
        private CheckBox chkDeleteEmailFiles;
        private CheckBox chkIncludeEmailFiles;
        private CheckBox chkSystemIndices;
        private Button btnFindOldest;
        private ColumnHeader caseDocs;
        private ColumnHeader caseSize;

        /// <summary>
        /// The Elasticsearch client is created once here and reused by every later fetch.
        /// </summary>
        public FormIndexArchiveWizard()
        {
            InitializeComponent();
            listIndexes.DoubleBuffering(true);
            this.mClient = Util.CreateElasticsearchClient();
        }

        /// <summary>
        /// Runs on Load. The picker is set to the first day of the current month at midnight.
        /// Assigning the filter text raises TextChanged when the text differs, which schedules the
        /// debounced LoadIndices; this method does not load the list itself.
        /// </summary>
        private void ResetForm()
        {
            this.dateArchiveOlder.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.txtFilter.Text = "";
            this.txtFilter.PlaceHolderText = "Enter filter criteria...";
            this.txtArchiveFolderExport.Text = "";
            this.txtArchiveFolderImport.Text = "";
            this.radioExport.Checked = true;
            this.useIndicesOlderFilter = false;

            UncheckAllCheckboxes();
            ShowMainPanel();
            ShowDateFilter();

            this.chkIncludeEmailFiles.Checked = false;
            // The delete option stays disabled until the include option is confirmed in
            // chkIncludeEmailFiles_CheckedChanged.
            this.chkDeleteEmailFiles.Enabled = false;
            this.chkDeleteEmailFiles.Checked = false;
            this.chkSystemIndices.Checked = false;
        }

        private void ShowDateFilter()
        {
            this.dateArchiveOlder.Visible = true;
            this.btnFilterByDate.Visible = true;
            this.lblFilteringIndices.Visible = false;
            this.btnClearDateFilter.Visible = false;
        }

        private void HideDateFilter()
        {
            this.dateArchiveOlder.Visible = false;
            this.btnFilterByDate.Visible = false;
            this.lblFilteringIndices.Visible = true;
            this.btnClearDateFilter.Visible = true;
        }

        /// <summary>
        /// Clears the header toggle so the next header click checks all rows again. Each item that
        /// changes raises ItemChecked, which schedules a debounced UpdateTotal.
        /// </summary>
        private void UncheckAllCheckboxes()
        {
            this.clicked = false;
            this.state = CheckBoxState.UncheckedNormal;

            // Invoke needs the form's window handle, so this works only once the handle exists, as
            // it does by the time Load runs.
            this.Invoke(new MethodInvoker(() =>
            {
                foreach (ListViewItem item in this.listIndexes.Items)
                {
                    item.Checked = false;
                    item.Selected = false;
                }

                this.listIndexes.Invalidate(true);
            }));
        }

        private void btnSelectExport_Click(object sender, EventArgs e)
        {
            // The dialog opens with the current path, so reopening it starts from the earlier
            // choice.
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog
            {
                DereferenceLinks = true,
                Title = "Select the folder that you want to save the file to.",
                Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*",
                FileName = this.txtArchiveFolderExport.Text
            };

            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtArchiveFolderExport.Text = SaveFileDialog1.FileName;
            }

            SaveFileDialog1.Dispose();
        }

        public string GetArchiveFolderExport()
        {
            return this.txtArchiveFolderExport.Text;
        }

        public string GetArchiveFolderImport()
        {
            return this.txtArchiveFolderImport.Text;
        }

        private DateTimePicker GetDateArchiveOlder()
        {
            return this.dateArchiveOlder;
        }

        public bool IsImport()
        {
            return this.radioImport.Checked;
        }

        public string[] GetIndicesToArchive()
        {
            return GetSelectedIndices().ToArray();
        }

        public bool IncludeEmailMsgFiles()
        {
            return this.chkIncludeEmailFiles.Checked;
        }

        public bool DeleteEmailMsgFiles()
        {
            return this.chkDeleteEmailFiles.Checked;
        }

        /// <summary>
        /// Each row's Tag holds its index name (set in LoadIndices), so the result is names, not
        /// display text. The order follows the list's current sort.
        /// </summary>
        private List<string> GetSelectedIndices()
        {
            return this.listIndexes.CheckedItems.Cast<ListViewItem>().Select(x => x.Tag.ToString()).ToList();
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            textDebounce.Debounce(() =>
            {
                this.LoadIndices();
            });
        }

        /// <summary>
        /// OwnerDraw is on, so every part must be drawn here or marked DrawDefault. Column 0 paints
        /// a checkbox at a 4-pixel offset using state, and the other headers draw normally.
        /// </summary>
        private void listIndexes_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawBackground();
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + 4), this.state);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        private void listIndexes_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listIndexes_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// A click on column 0 toggles all checks and also falls through to the sort logic below.
        /// When the sort column is already 1 it only flips the sort order. Otherwise it resets to
        /// the name column ascending.
        /// </summary>
        private void listIndexes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                if (!clicked)
                {
                    clicked = true;
                    state = CheckBoxState.CheckedPressed;

                    foreach (var item in this.listIndexes.Items)
                    {
                        ((ListViewItem)item).Checked = true;
                    }

                    // This redraws the list and its header so the owner-drawn header shows the
                    // new checkbox state.
                    this.listIndexes.Invalidate(true);
                }
                else
                    UncheckAllCheckboxes();

                this.UpdateTotal();
            }

            // Example: sorting on Name (1) and clicking Docs (2) sets column 2 ascending, and
            // clicking Docs again flips it to descending.
            if (e.Column != this.sortColumnCase)
            {
                // Math.Max maps a checkbox-column click to the name column 1.
                this.sortColumnCase = Math.Max(e.Column, 1);
                this.listIndexes.Sorting = SortOrder.Ascending;
            }
            else
            {
                if (this.listIndexes.Sorting == SortOrder.Ascending)
                    this.listIndexes.Sorting = SortOrder.Descending;
                else
                    this.listIndexes.Sorting = SortOrder.Ascending;
            }

            SortIndexList();
        }

        /// <summary>
        /// Assigning a new ListViewItemSorter makes the ListView sort again at once, using the
        /// stored column and order.
        /// </summary>
        public void SortIndexList()
        {
            this.listIndexes.InvokeEx(l =>
            {
                l.ListViewItemSorter = new ListViewItemComparer(sortColumnCase, listIndexes.Sorting);
            });
        }

        private void FormIndexArchiveWizard_Load(object sender, EventArgs e)
        {
            ResetForm();
        }

        /// <summary>
        /// Rebuilds the list in place. Rows that still qualify keep their check state and only get
        /// fresh text. New rows are added, and rows that no longer qualify are removed.
        /// </summary>
        private void LoadIndices()
        {
            if (isRefreshing)
                return;

            try
            {
                isRefreshing = true;

                var filteredIndices = GetFilteredIndicesFromElastic();
                var itemRange = new List<ListViewItem>();

                // With the date filter on, the source is mListIndices. The removal step below
                // still drops names missing from the text-filtered list, so the result is the
                // overlap of both filters.
                foreach (string index in (useIndicesOlderFilter ? mListIndices : filteredIndices).ToList())
                {
                    // Each index costs two extra cluster calls, for document count and size, so
                    // load time grows with the number of indices.
                    var archiveItem = new Items.ArchiveItem()
                    {
                        Name = index,
                        Docs = ElasticsearchUtil.GetIndexDocumentCount(index),
                        Size = ElasticsearchUtil.GetIndexSize(index)
                    };

                    ListViewItem lvi = new ListViewItem(archiveItem.ToArray());

                    lvi.Tag = index;
                    // The sub-item Tags keep the raw name, count and size next to the display
                    // text.
                    lvi.SubItems[1].Tag = index;
                    lvi.SubItems[2].Tag = archiveItem.Docs;
                    lvi.SubItems[3].Tag = archiveItem.Size;

                    AddUpdateListItem(lvi, itemRange);
                }

                this.Invoke(new MethodInvoker(() =>
                {
                    this.listIndexes.BeginUpdate();
                    this.listIndexes.Items.AddRange(itemRange.ToArray());

                    foreach (ListViewItem item in this.listIndexes.Items)
                    {
                        // Example: mListIndices holds a_2019_1 and b_2019_1 and the filter text is
                        // "a". b_2019_1 is added from the source list and then removed here
                        // because it is not in filteredIndices.
                        if (!filteredIndices.Contains(item.Tag.ToString()) || (useIndicesOlderFilter && !mListIndices.Contains(item.Tag.ToString())))
                        {
                            this.listIndexes.Items.Remove(item);
                        }
                    }

                    this.listIndexes.EndUpdate();
                }));

                this.UpdateTotal();
            }
            finally
            {
                // Clears the guard even when a cluster call throws, so later loads are not
                // blocked.
                isRefreshing = false;
            }
        }

        public List<string> GetFilteredIndicesFromElastic()
        {
            // Lists every index through the cat indices API and sorts the names. mAllIndices is
            // overwritten, and that changes the total shown by UpdateTotal.
            mAllIndices = mClient.Cat.Indices(i => i.Index(Nest.Indices.All)).Records.Select(s => s.Index).ToList();
            mAllIndices.Sort();

            foreach (var item in mAllIndices.ToList())
            {
                // Two indices are always hidden. The three system indices are hidden unless
                // chkSystemIndices is checked.
                if (item == "elderix_distributedlocks" || item == "elderix_webhooks" ||
                    (!chkSystemIndices.Checked && (item == "elderix_contact" || item == "elderix_popularity" || item == "elderix_reply_template")))
                {
                    mAllIndices.Remove(item);
                }
            }

            // The placeholder text counts as no filter. Matching uses string.Contains, which is
            // case-sensitive and matches anywhere in the name.
            if (!string.IsNullOrEmpty(txtFilter.Text) && !txtFilter.Text.Equals("Enter filter criteria..."))
                return mAllIndices.Where(x => x.Contains(txtFilter.Text)).ToList();

            return mAllIndices;
        }

        /// <summary>
        /// Does its lookup on the UI thread through Invoke and only collects new rows in itemRange.
        /// The caller adds them in one batch. An exception is logged and swallowed, so that index
        /// is simply skipped.
        /// </summary>
        public void AddUpdateListItem(ListViewItem item, List<ListViewItem> itemRange)
        {
            try
            {
                if (!this.Disposing && !this.IsDisposed)
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        // Rows are matched on the index name in Tag, so a row that already exists
                        // is updated in place rather than duplicated.
                        var itemCurrent = GetItemByIndexName(item.Tag.ToString());

                        if (itemCurrent != null)
                        {
                            itemCurrent.SubItems[1].Text = item.SubItems[1].Text;
                            itemCurrent.SubItems[2].Text = item.SubItems[2].Text;
                            itemCurrent.SubItems[3].Text = item.SubItems[3].Text;
                        }
                        else
                        {
                            itemRange.Add(item);
                        }
                    }));
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.ERROR, "AddUpdateListItem() - Exception: {0}", e.Message);
            }
        }

        /// <summary>
        /// Linear scan over the rows. An empty or null name never matches and gives null.
        /// </summary>
        public ListViewItem GetItemByIndexName(string indexName)
        {
            foreach (ListViewItem lvi in this.listIndexes.Items)
            {
                if (lvi.Tag != null && !string.IsNullOrEmpty(indexName) && lvi.Tag.ToString().Equals(indexName))
                    return lvi;
            }

            return null;
        }

        private void UpdateTotal()
        {
            this.lblTotalIndices.InvokeEx(l =>
            {
                // Example: "3 / 10 selected (25 total)" means 3 rows checked, 10 rows shown, and
                // 25 indices left after the fixed exclusions but before the text filter.
                l.Text = string.Format("{0} / {1} selected ({2} total)", GetSelectedIndices().Count, listIndexes.Items.Count, mAllIndices.Count());
            });
        }

        /// <summary>
        /// The radio button choice decides which panel replaces the main one. The three panels
        /// share one location and are only shown or hidden.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            if (this.radioExport.Checked)
            {
                ShowExportPanel();
            }
            else
            {
                ShowImportPanel();
            }
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowMainPanel();
        }

        private void ShowMainPanel()
        {
            this.Text = "Index Archive Wizard";
            this.pnl1.Show();
            this.pnlExport.Hide();
            this.pnlImport.Hide();
        }

        private void ShowExportPanel()
        {
            this.Text = "Index Archive Wizard Export";
            this.pnl1.Hide();
            this.pnlExport.Show();
            this.pnlImport.Hide();
        }

        private void ShowImportPanel()
        {
            this.Text = "Index Archive Wizard Import";
            this.pnl1.Hide();
            this.pnlExport.Hide();
            this.pnlImport.Show();
        }

        private void btnSelectImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFileDialog1 = new OpenFileDialog
            {
                DereferenceLinks = true,
                Title = "Select the index archive zip file.",
                Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*"
            };

            if (OpenFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtArchiveFolderImport.Text = OpenFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Checks run in order (empty path, reserved file name, no checked indices), and the first
        /// failure shows a message and stops.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            string filename = Path.GetFileName(this.txtArchiveFolderExport.Text);

            if (string.IsNullOrEmpty(this.txtArchiveFolderExport.Text))
            {
                MessageBox.Show("Please select a folder to save to.", "Select Folder", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (filename == Helper.INDICES_ARCHIVE_FILENAME || filename == Helper.EMAILS_ARCHIVE_FILENAME)
            {
                MessageBox.Show("The filename you have chosen is system reserved. Please chose another filename.", "System reserved filename", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (GetIndicesToArchive().Length == 0)
            {
                MessageBox.Show("Please select indices to archive.", "Select Indices", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string[] list = GetIndicesToArchive();
            DialogResult verifyResult = MessageBox.Show(string.Format("This action will create a snapshot containing the selected indices, zip it, and save it to the specified folder. The file can be used to import your indices on a separate DraleLio Archive server.\n\nDo you want to archive the selected indices?\n\nSelected indices count: {0}", list.Count()), "Archive indices export", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

            // Nothing happens unless the user answers Yes and a handler is attached.
            if (verifyResult == DialogResult.Yes && this.OnIndexArchiveWizardRunButtonPressed != null)
            {
                this.OnIndexArchiveWizardRunButtonPressed(sender, e);
            }
        }

        /// <summary>
        /// The import path must be set and must not contain either reserved archive name anywhere
        /// in it. Because this is a substring test over the full path, a folder that contains such
        /// a name is rejected too.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtArchiveFolderImport.Text))
            {
                MessageBox.Show("Please select an index archive zip file to import.", "Select File", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (this.txtArchiveFolderImport.Text.Contains(Helper.INDICES_ARCHIVE_FILENAME) || this.txtArchiveFolderImport.Text.Contains(Helper.EMAILS_ARCHIVE_FILENAME))
            {
                Logger.Log(this, Level.WARN, "btnImport_Click() - User tried to import incompatible file. Do not unzip the original file before importing.");
                MessageBox.Show("Invalid zip file for import.\n\nNOTE: Do not unzip the original file before importing.", "Invalid zip", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DialogResult verifyResult = MessageBox.Show("This action will import indices from an archive zip file. Any existing indices with the same name will be replaced with one you're importing.\n\nWARNING: All Elasticsearch indices will be closed during the import and re-opened once the import has completed. It is recommended to perform this action during off business hours whenever possible.\n\nWould you like to create a full cluster snapshot before importing?" +
                "\n\nPress YES to create a snapshot and continue\nPress NO to continue without a snapshot\nPress CANCEL if you do not want to continue", "Archive indices import", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);

            // Cancel stops here. Yes and No both go on and differ only in SnapshotBeforeImport.
            if (verifyResult == DialogResult.Cancel)
                return;

            this.SnapshotBeforeImport = verifyResult == DialogResult.Yes ? true : false;

            if (verifyResult == DialogResult.Yes || verifyResult == DialogResult.No)
            {
                if (this.OnIndexArchiveWizardRunButtonPressed != null)
                {
                    this.OnIndexArchiveWizardRunButtonPressed(sender, e);
                }
            }
        }

        /// <summary>
        /// Fires once per row, so the debounce keeps a bulk check from updating the label once for
        /// each row.
        /// </summary>
        private void listIndexes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            checkDebounce.Debounce(() =>
            {
                this.UpdateTotal();
            });
        }

        /// <summary>
        /// Unchecks every row and empties the filter, then reloads at once. The TextChanged from
        /// the text assignment also schedules a debounced reload.
        /// </summary>
        private void ClearFilter()
        {
            this.UncheckAllCheckboxes();

            this.txtFilter.Text = "";
            this.txtFilter.PlaceHolderText = "Enter filter criteria...";

            this.LoadIndices();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }

        /// <summary>
        /// Builds mListIndices from mAllIndices as the last fetch left it, with no new cluster
        /// call, then turns on the date filter and reloads.
        /// </summary>
        private void btnDateFilter_Click(object sender, EventArgs e)
        {
            this.HideDateFilter();
            this.useIndicesOlderFilter = true;
            this.mListIndices = new List<string>();

            DateTime selectedDate = this.GetDateArchiveOlder().Value;
            this.lblFilteringIndices.Text = string.Format("({0} / {1})", CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(selectedDate.Month), selectedDate.Year);

            foreach (var item in mAllIndices)
            {
                // Takes the first match of four digits, an underscore and one or two digits as
                // year and month. A month of 0 or above 12 makes the DateTime constructor throw.
                Match m = Regex.Match(item, @"(\d{4})_(\d{1,2})");
                if (m.Success)
                {
                    int createYear = int.Parse(m.Groups[1].Value);
                    int createMonth = int.Parse(m.Groups[2].Value);

                    // The comparison is strict. With the picker on the first of a month at
                    // midnight, as ResetForm sets it, an index from that same month is not
                    // included.
                    if (new DateTime(createYear, createMonth, 1) < selectedDate)
                    {
                        mListIndices.Add(item);
                    }
                }

                // While they are shown, the system indices are always added, whatever their dates.
                if (this.chkSystemIndices.Checked)
                {
                    if (item == this.CONTACT_INDEX || item == this.POPULARITY_INDEX || item == this.REPLY_TEMPLATE_INDEX)
                    {
                        mListIndices.Add(item);
                    }
                }
            }

            this.LoadIndices();
        }

        /// <summary>
        /// Turns the date filter off and brings the picker back. mListIndices is kept but ignored
        /// until the filter is applied again.
        /// </summary>
        private void btnClearDateFilter_Click(object sender, EventArgs e)
        {
            this.useIndicesOlderFilter = false;
            this.ShowDateFilter();
            this.LoadIndices();
        }

        /// <summary>
        /// Answering No unchecks the box, which runs this handler again through the else branch and
        /// disables and clears the delete option. Answering Yes enables the delete option.
        /// </summary>
        private void chkIncludeEmailFiles_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            if (chk.Checked)
            {
                DialogResult result = MessageBox.Show("NOTE: This will include all email messages and attachents in the archive zip file. " +
                    "It could dramatically increase the archive file size depending on the selected indices and the amount of email attachments.\n\nAre you should you want to continue?", "File size warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                
                chk.Checked = result == DialogResult.Yes ? true : false;
                this.chkDeleteEmailFiles.Enabled = result == DialogResult.Yes ? true : false;
            }
            else
            {
                this.chkDeleteEmailFiles.Enabled = false;
                this.chkDeleteEmailFiles.Checked = false;
            }
        }

        /// <summary>
        /// Enter reloads at once without the debounce. If a load is already running, the guard in
        /// LoadIndices skips it.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.LoadIndices();
            }
        }

        /// <summary>
        /// Rebuilds the date list even when the date filter is off, so switching it on later starts
        /// from current data, then reloads.
        /// </summary>
        private void chkSystemIndices_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox chk = sender as CheckBox;

            if (chk.Checked)
            {
                MessageBox.Show("WARNING: Use caution when exporting elderix_contact, elderix_popularity, or elderix_reply_template indices.\n\nImporting an archive that contains any of these indices will overwrite the ones on the system.", "Caution", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            this.PopulateIndicesByDateList();
            this.LoadIndices();
        }

        /// <summary>
        /// Like btnDateFilter_Click, but it fetches again and starts from the text-filtered list.
        /// It changes neither the filter flag nor which date controls are visible.
        /// </summary>
        private void PopulateIndicesByDateList()
        {
            this.mListIndices = new List<string>();

            DateTime selectedDate = this.GetDateArchiveOlder().Value;
            this.lblFilteringIndices.Text = string.Format("({0} / {1})", CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(selectedDate.Month), selectedDate.Year);

            var filteredIndices = GetFilteredIndicesFromElastic();

            foreach (var item in filteredIndices.ToList())
            {
                Match m = Regex.Match(item, @"(\d{4})_(\d{1,2})");
                if (m.Success)
                {
                    int createYear = int.Parse(m.Groups[1].Value);
                    int createMonth = int.Parse(m.Groups[2].Value);

                    if (new DateTime(createYear, createMonth, 1) < selectedDate)
                    {
                        mListIndices.Add(item);
                    }
                }

                if (this.chkSystemIndices.Checked)
                {
                    if (item == this.CONTACT_INDEX || item == this.POPULARITY_INDEX || item == this.REPLY_TEMPLATE_INDEX)
                    {
                        mListIndices.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// DateTime.MinValue from the query means the queue is empty. The month name uses the
        /// invariant culture. Errors are shown to the user but not logged.
        /// </summary>
        private void btnFindOldest_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime oldestItem = ElasticsearchUtil.GetOldestItemInQueue();

                if (oldestItem != DateTime.MinValue)
                {
                    Logger.Log(this, Level.INFO, "Oldest multimedia item in queue is {0}", oldestItem);
                    MessageBox.Show("Oldest multimedia item in queue:\n\n" + 
                        oldestItem.ToString("MMMM", System.Globalization.CultureInfo.InvariantCulture) + " / " + oldestItem.Year.ToString(), "Oldest item", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    Logger.Log(this, Level.INFO, "There are no multimedia items in queue.");
                    MessageBox.Show("There are no multimedia items in queue.", "Oldest item", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error was encountered while getting the oldest multimedia item in queue.\n\n" + ex.Message, "Oldest item", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disposes the components container, which owns the tooltip, before the base form disposes
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: three full-size panels at the same position, an owner-drawn
        /// four-column checkbox list, and a month/year picker with up-down arrows. The event
        /// handlers above are wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblSelectFolder = new Label();
            this.dateArchiveOlder = new DateTimePicker();
            this.btnExport = new Button();
            this.txtArchiveFolderExport = new TextBox();
            this.btnSelectExport = new Button();
            this.lblTotalIndices = new Label();
            this.listIndexes = new ListView();
            this.caseCheckbox = new ColumnHeader();
            this.caseName = new ColumnHeader();
            this.pnlExport = new Panel();
            this.btnFindOldest = new Button();
            this.groupBox3 = new GroupBox();
            this.chkDeleteEmailFiles = new CheckBox();
            this.chkIncludeEmailFiles = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.groupBox1 = new GroupBox();
            this.chkSystemIndices = new CheckBox();
            this.btnFilterByDate = new Button();
            this.btnClearDateFilter = new Button();
            this.lblFilteringIndices = new Label();
            this.lblFilterByText = new Label();
            this.lblFilterIndicesOlder = new Label();
            this.txtFilter = new PlaceHolderTextBox();
            this.btnClearText = new Button();
            this.lblSelectIndices = new Label();
            this.btnBackExport = new Button();
            this.pnlImport = new Panel();
            this.btnBackImport = new Button();
            this.btnImport = new Button();
            this.label2 = new Label();
            this.btnSelectImport = new Button();
            this.txtArchiveFolderImport = new TextBox();
            this.pnl1 = new Panel();
            this.radioExport = new RadioButton();
            this.btnNext = new Button();
            this.radioImport = new RadioButton();
            this.ttipClear = new ToolTip(this.components);
            this.caseDocs = new ColumnHeader();
            this.caseSize = new ColumnHeader();
            this.pnlExport.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlImport.SuspendLayout();
            this.pnl1.SuspendLayout();
            this.SuspendLayout();

            // lblSelectFolder
            this.lblSelectFolder.AutoSize = true;
            this.lblSelectFolder.Location = new Point(27, 29);
            this.lblSelectFolder.Name = "lblSelectFolder";
            this.lblSelectFolder.Size = new Size(172, 13);
            this.lblSelectFolder.TabIndex = 8;
            this.lblSelectFolder.Text = "Select archive zip destination path:";

            // dateArchiveOlder
            this.dateArchiveOlder.CustomFormat = "MMMM yyyy";
            this.dateArchiveOlder.Format = DateTimePickerFormat.Custom;
            this.dateArchiveOlder.Location = new Point(165, 22);
            this.dateArchiveOlder.Name = "dateArchiveOlder";
            this.dateArchiveOlder.ShowUpDown = true;
            this.dateArchiveOlder.Size = new Size(386, 20);
            this.dateArchiveOlder.TabIndex = 3;

            // btnExport
            this.btnExport.Location = new Point(522, 506);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new Size(120, 23);
            this.btnExport.TabIndex = 12;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new EventHandler(this.btnExport_Click);

            // txtArchiveFolderExport
            this.txtArchiveFolderExport.Location = new Point(30, 47);
            this.txtArchiveFolderExport.Name = "txtArchiveFolderExport";
            this.txtArchiveFolderExport.ReadOnly = true;
            this.txtArchiveFolderExport.Size = new Size(520, 20);
            this.txtArchiveFolderExport.TabIndex = 9;

            // btnSelectExport
            this.btnSelectExport.Location = new Point(556, 45);
            this.btnSelectExport.Name = "btnSelectExport";
            this.btnSelectExport.Size = new Size(64, 23);
            this.btnSelectExport.TabIndex = 10;
            this.btnSelectExport.Text = "Select";
            this.btnSelectExport.UseVisualStyleBackColor = true;
            this.btnSelectExport.Click += new EventHandler(this.btnSelectExport_Click);

            // lblTotalIndices
            this.lblTotalIndices.AutoSize = true;
            this.lblTotalIndices.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblTotalIndices.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblTotalIndices.Location = new Point(170, 284);
            this.lblTotalIndices.Name = "lblTotalIndices";
            this.lblTotalIndices.Size = new Size(114, 13);
            this.lblTotalIndices.TabIndex = 7;
            this.lblTotalIndices.Text = "X / X selected (X total)";

            // listIndexes
            this.listIndexes.Activation = ItemActivation.OneClick;
            this.listIndexes.CheckBoxes = true;
            this.listIndexes.Columns.AddRange(new ColumnHeader[] {
                this.caseCheckbox,
                this.caseName,
                this.caseDocs,
                this.caseSize});
            this.listIndexes.Cursor = Cursors.Default;
            this.listIndexes.FullRowSelect = true;
            this.listIndexes.GridLines = true;
            this.listIndexes.HideSelection = false;
            this.listIndexes.LabelWrap = false;
            this.listIndexes.Location = new Point(165, 79);
            this.listIndexes.MultiSelect = false;
            this.listIndexes.Name = "listIndexes";
            this.listIndexes.OwnerDraw = true;
            this.listIndexes.ShowGroups = false;
            this.listIndexes.Size = new Size(386, 200);
            this.listIndexes.Sorting = SortOrder.Ascending;
            this.listIndexes.TabIndex = 6;
            this.listIndexes.UseCompatibleStateImageBehavior = false;
            this.listIndexes.View = View.Details;
            this.listIndexes.ColumnClick += new ColumnClickEventHandler(this.listIndexes_ColumnClick);
            this.listIndexes.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.listIndexes_DrawColumnHeader);
            this.listIndexes.DrawItem += new DrawListViewItemEventHandler(this.listIndexes_DrawItem);
            this.listIndexes.DrawSubItem += new DrawListViewSubItemEventHandler(this.listIndexes_DrawSubItem);
            this.listIndexes.ItemChecked += new ItemCheckedEventHandler(this.listIndexes_ItemChecked);

            // caseCheckbox
            this.caseCheckbox.Text = " ";
            this.caseCheckbox.Width = 35;

            // caseName
            this.caseName.Text = "Index Name";
            this.caseName.Width = 140;

            // pnlExport
            this.pnlExport.Controls.Add(this.btnFindOldest);
            this.pnlExport.Controls.Add(this.groupBox3);
            this.pnlExport.Controls.Add(this.groupBox2);
            this.pnlExport.Controls.Add(this.groupBox1);
            this.pnlExport.Controls.Add(this.btnBackExport);
            this.pnlExport.Controls.Add(this.btnExport);
            this.pnlExport.Location = new Point(1, 1);
            this.pnlExport.Name = "pnlExport";
            this.pnlExport.Size = new Size(649, 538);
            this.pnlExport.TabIndex = 38;

            // btnFindOldest
            this.btnFindOldest.Location = new Point(220, 506);
            this.btnFindOldest.Name = "btnFindOldest";
            this.btnFindOldest.Size = new Size(174, 23);
            this.btnFindOldest.TabIndex = 25;
            this.btnFindOldest.Text = "Find Oldest Item in Queue";
            this.btnFindOldest.UseVisualStyleBackColor = true;
            this.btnFindOldest.Click += new EventHandler(this.btnFindOldest_Click);

            // groupBox3
            this.groupBox3.Controls.Add(this.chkDeleteEmailFiles);
            this.groupBox3.Controls.Add(this.chkIncludeEmailFiles);
            this.groupBox3.Location = new Point(11, 332);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(630, 74);
            this.groupBox3.TabIndex = 23;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Email MSG files";

            // chkDeleteEmailFiles
            this.chkDeleteEmailFiles.AutoSize = true;
            this.chkDeleteEmailFiles.Enabled = false;
            this.chkDeleteEmailFiles.Location = new Point(30, 46);
            this.chkDeleteEmailFiles.Name = "chkDeleteEmailFiles";
            this.chkDeleteEmailFiles.Size = new Size(313, 17);
            this.chkDeleteEmailFiles.TabIndex = 1;
            this.chkDeleteEmailFiles.Text = "Delete email files after archive has been successfully created";
            this.chkDeleteEmailFiles.UseVisualStyleBackColor = true;

            // chkIncludeEmailFiles
            this.chkIncludeEmailFiles.AutoSize = true;
            this.chkIncludeEmailFiles.Location = new Point(30, 23);
            this.chkIncludeEmailFiles.Name = "chkIncludeEmailFiles";
            this.chkIncludeEmailFiles.Size = new Size(158, 17);
            this.chkIncludeEmailFiles.TabIndex = 0;
            this.chkIncludeEmailFiles.Text = "Include email files in archive";
            this.chkIncludeEmailFiles.UseVisualStyleBackColor = true;
            this.chkIncludeEmailFiles.CheckedChanged += new EventHandler(this.chkIncludeEmailFiles_CheckedChanged);

            // groupBox2
            this.groupBox2.Controls.Add(this.txtArchiveFolderExport);
            this.groupBox2.Controls.Add(this.btnSelectExport);
            this.groupBox2.Controls.Add(this.lblSelectFolder);
            this.groupBox2.Location = new Point(11, 412);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(630, 88);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Save Folder";

            // groupBox1
            this.groupBox1.Controls.Add(this.chkSystemIndices);
            this.groupBox1.Controls.Add(this.btnFilterByDate);
            this.groupBox1.Controls.Add(this.btnClearDateFilter);
            this.groupBox1.Controls.Add(this.lblFilteringIndices);
            this.groupBox1.Controls.Add(this.lblFilterByText);
            this.groupBox1.Controls.Add(this.listIndexes);
            this.groupBox1.Controls.Add(this.lblFilterIndicesOlder);
            this.groupBox1.Controls.Add(this.txtFilter);
            this.groupBox1.Controls.Add(this.btnClearText);
            this.groupBox1.Controls.Add(this.lblTotalIndices);
            this.groupBox1.Controls.Add(this.lblSelectIndices);
            this.groupBox1.Controls.Add(this.dateArchiveOlder);
            this.groupBox1.Location = new Point(11, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(630, 315);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Indices";

            // chkSystemIndices
            this.chkSystemIndices.Location = new Point(24, 98);
            this.chkSystemIndices.Name = "chkSystemIndices";
            this.chkSystemIndices.Size = new Size(122, 181);
            this.chkSystemIndices.TabIndex = 24;
            this.chkSystemIndices.Text = "Show elderix_contact, elderix_popularity, and elderix_reply_template";
            this.chkSystemIndices.UseVisualStyleBackColor = true;
            this.chkSystemIndices.CheckedChanged += new EventHandler(this.chkSystemIndices_CheckedChanged);

            // btnFilterByDate
            this.btnFilterByDate.AutoSize = true;
            this.btnFilterByDate.Location = new Point(557, 21);
            this.btnFilterByDate.Name = "btnFilterByDate";
            this.btnFilterByDate.Size = new Size(64, 23);
            this.btnFilterByDate.TabIndex = 15;
            this.btnFilterByDate.Text = "Filter";
            this.btnFilterByDate.UseVisualStyleBackColor = true;
            this.btnFilterByDate.Click += new EventHandler(this.btnDateFilter_Click);

            // btnClearDateFilter
            this.btnClearDateFilter.Location = new Point(557, 21);
            this.btnClearDateFilter.Name = "btnClearDateFilter";
            this.btnClearDateFilter.Size = new Size(64, 23);
            this.btnClearDateFilter.TabIndex = 23;
            this.btnClearDateFilter.Text = "Clear";
            this.ttipClear.SetToolTip(this.btnClearDateFilter, "Click to clear the date filter");
            this.btnClearDateFilter.UseVisualStyleBackColor = true;
            this.btnClearDateFilter.Click += new EventHandler(this.btnClearDateFilter_Click);

            // lblFilteringIndices
            this.lblFilteringIndices.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            this.lblFilteringIndices.ForeColor = Color.FromArgb(64, 64, 64);
            this.lblFilteringIndices.Location = new Point(165, 25);
            this.lblFilteringIndices.Name = "lblFilteringIndices";
            this.lblFilteringIndices.Size = new Size(386, 13);
            this.lblFilteringIndices.TabIndex = 22;
            this.lblFilteringIndices.Text = "(Filtering indices older than Month / Year)";
            this.lblFilteringIndices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // lblFilterByText
            this.lblFilterByText.AutoSize = true;
            this.lblFilterByText.Location = new Point(60, 54);
            this.lblFilterByText.Name = "lblFilterByText";
            this.lblFilterByText.Size = new Size(102, 13);
            this.lblFilterByText.TabIndex = 21;
            this.lblFilterByText.Text = "Filter indices by text:";

            // lblFilterIndicesOlder
            this.lblFilterIndicesOlder.AutoSize = true;
            this.lblFilterIndicesOlder.Location = new Point(23, 25);
            this.lblFilterIndicesOlder.Name = "lblFilterIndicesOlder";
            this.lblFilterIndicesOlder.Size = new Size(139, 13);
            this.lblFilterIndicesOlder.TabIndex = 17;
            this.lblFilterIndicesOlder.Text = "Filter index name older than:";

            // txtFilter
            this.txtFilter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic);
            this.txtFilter.ForeColor = Color.Gray;
            this.txtFilter.Location = new Point(165, 51);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.PlaceHolderText = "Enter filter criteria...";
            this.txtFilter.Size = new Size(386, 20);
            this.txtFilter.TabIndex = 5;
            this.txtFilter.Text = "Enter filter criteria...";
            this.txtFilter.TextAlign = HorizontalAlignment.Center;
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyPress += new KeyPressEventHandler(this.txtFilter_KeyPress);

            // btnClearText
            this.btnClearText.Location = new Point(557, 50);
            this.btnClearText.Name = "btnClearText";
            this.btnClearText.Size = new Size(64, 23);
            this.btnClearText.TabIndex = 20;
            this.btnClearText.Text = "Clear";
            this.ttipClear.SetToolTip(this.btnClearText, "Click to clear the filter text contents");
            this.btnClearText.UseVisualStyleBackColor = true;
            this.btnClearText.Click += new EventHandler(this.btnClear_Click);

            // lblSelectIndices
            this.lblSelectIndices.AutoSize = true;
            this.lblSelectIndices.Location = new Point(86, 82);
            this.lblSelectIndices.Name = "lblSelectIndices";
            this.lblSelectIndices.Size = new Size(76, 13);
            this.lblSelectIndices.TabIndex = 13;
            this.lblSelectIndices.Text = "Select indices:";

            // btnBackExport
            this.btnBackExport.Location = new Point(398, 506);
            this.btnBackExport.Name = "btnBackExport";
            this.btnBackExport.Size = new Size(120, 23);
            this.btnBackExport.TabIndex = 11;
            this.btnBackExport.Text = "Back";
            this.btnBackExport.UseVisualStyleBackColor = true;
            this.btnBackExport.Click += new EventHandler(this.btnBack_Click);

            // pnlImport
            this.pnlImport.Controls.Add(this.btnBackImport);
            this.pnlImport.Controls.Add(this.btnImport);
            this.pnlImport.Controls.Add(this.label2);
            this.pnlImport.Controls.Add(this.btnSelectImport);
            this.pnlImport.Controls.Add(this.txtArchiveFolderImport);
            this.pnlImport.Location = new Point(1, 1);
            this.pnlImport.Name = "pnlImport";
            this.pnlImport.Size = new Size(649, 538);
            this.pnlImport.TabIndex = 39;

            // btnBackImport
            this.btnBackImport.Location = new Point(398, 506);
            this.btnBackImport.Name = "btnBackImport";
            this.btnBackImport.Size = new Size(120, 23);
            this.btnBackImport.TabIndex = 3;
            this.btnBackImport.Text = "Back";
            this.btnBackImport.UseVisualStyleBackColor = true;
            this.btnBackImport.Click += new EventHandler(this.btnBack_Click);

            // btnImport
            this.btnImport.Location = new Point(522, 506);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(120, 23);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);

            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new Point(38, 242);
            this.label2.Name = "label2";
            this.label2.Size = new Size(94, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Select archive zip:";

            // btnSelectImport
            this.btnSelectImport.Location = new Point(556, 237);
            this.btnSelectImport.Name = "btnSelectImport";
            this.btnSelectImport.Size = new Size(59, 23);
            this.btnSelectImport.TabIndex = 2;
            this.btnSelectImport.Text = "Select";
            this.btnSelectImport.UseVisualStyleBackColor = true;
            this.btnSelectImport.Click += new EventHandler(this.btnSelectImport_Click);

            // txtArchiveFolderImport
            this.txtArchiveFolderImport.Location = new Point(138, 239);
            this.txtArchiveFolderImport.Name = "txtArchiveFolderImport";
            this.txtArchiveFolderImport.ReadOnly = true;
            this.txtArchiveFolderImport.Size = new Size(412, 20);
            this.txtArchiveFolderImport.TabIndex = 1;

            // pnl1
            this.pnl1.Controls.Add(this.radioExport);
            this.pnl1.Controls.Add(this.btnNext);
            this.pnl1.Controls.Add(this.radioImport);
            this.pnl1.Location = new Point(1, 1);
            this.pnl1.Name = "pnl1";
            this.pnl1.Size = new Size(649, 538);
            this.pnl1.TabIndex = 39;

            // radioExport
            this.radioExport.AutoSize = true;
            this.radioExport.Checked = true;
            this.radioExport.Location = new Point(165, 218);
            this.radioExport.Name = "radioExport";
            this.radioExport.Size = new Size(309, 17);
            this.radioExport.TabIndex = 0;
            this.radioExport.TabStop = true;
            this.radioExport.Text = "Export - I would like to archive indices and export to a zip file";
            this.radioExport.UseVisualStyleBackColor = true;

            // btnNext
            this.btnNext.Location = new Point(522, 506);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(120, 23);
            this.btnNext.TabIndex = 2;
            this.btnNext.Text = "Next";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new EventHandler(this.btnNext_Click);

            // radioImport
            this.radioImport.AutoSize = true;
            this.radioImport.Location = new Point(165, 259);
            this.radioImport.Name = "radioImport";
            this.radioImport.Size = new Size(303, 17);
            this.radioImport.TabIndex = 1;
            this.radioImport.Text = "Import - I would like to import indices from an archive zip file";
            this.radioImport.UseVisualStyleBackColor = true;

            // ttipClear
            this.ttipClear.ToolTipTitle = "Clear";

            // caseDocs
            this.caseDocs.Text = "Docs";
            this.caseDocs.Width = 90;

            // caseSize
            this.caseSize.Text = "Size";
            this.caseSize.Width = 90;

            // FormIndexArchiveWizard
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(653, 541);
            this.Controls.Add(this.pnlExport);
            this.Controls.Add(this.pnl1);
            this.Controls.Add(this.pnlImport);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormIndexArchiveWizard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Index Archive Wizard";
            this.Load += new EventHandler(this.FormIndexArchiveWizard_Load);
            this.pnlExport.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlImport.ResumeLayout(false);
            this.pnlImport.PerformLayout();
            this.pnl1.ResumeLayout(false);
            this.pnl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
