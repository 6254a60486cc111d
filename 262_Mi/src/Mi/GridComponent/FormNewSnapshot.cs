/*
 * A dialog for naming a snapshot and choosing indices from a checkbox list filled with every index
 * the Elasticsearch client returns. After a confirmation prompt, it hands the name, repository and
 * chosen indices to SnapshotBtnClicked subscribers in a SnapshotEventArgs; the form itself creates
 * nothing. The repository name is read from the form's Tag in Load, so the caller must set Tag
 * before showing it. Typing in the filter box refetches and rebuilds the list, keeping checks on
 * indices that stay visible. The first column header paints its own checkbox, which checks or
 * unchecks every shown row.
 */
using Nest;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using SortOrder = System.Windows.Forms.SortOrder;

namespace Mi.GridComponent
{
    public class FormNewSnapshot : Form
    {
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        public event CommonHandlerWithEventArgs SnapshotBtnClicked;

        private IDralelioElasticClient mClient = null;
        /// <summary>
        /// Set from Tag in Load before ResetForm copies it to the repository label; it is later
        /// copied into the event args.
        /// </summary>
        private string mRepoName = null;
        /// <summary>
        /// Together with state this holds the header toggle: clicked decides whether the next
        /// header click checks or unchecks all rows, and state is what DrawColumnHeader paints.
        /// </summary>
        private bool clicked;
        private CheckBoxState state;
        private List<string> mBadChars = new List<string> { " ", "*", "?", "\"", "<", ">", "|", "'" };
        /// <summary>
        /// Every index name from the latest fetch, unfiltered; it feeds only the total in
        /// UpdateTotal.
        /// </summary>
        private List<string> mAllIndices = new List<string>();

        private IContainer components = null;
        private Button btnCreate;
        private TextBox txtSnapshotName;
        private Label lblSnapshotName;
        private Label label1;
        private Label label2;
        private Label lblRepository;
        private ListView listIndexes;
        private ColumnHeader caseCheckbox;
        private ColumnHeader caseName;
        private Label lblTotalIndices;
        private PlaceHolderTextBox txtFilter;

        public FormNewSnapshot()
        {
            InitializeComponent();
            Extensions.DoubleBuffering(listIndexes, true);
            mClient = Util.CreateElasticsearchClient();
        }

        /// <summary>
        /// Setting txtFilter.Text raises TextChanged when the value differs, which calls
        /// LoadIndices.
        /// </summary>
        public void ResetForm()
        {
            lblRepository.Text = mRepoName;
            txtSnapshotName.Text = "";
            txtSnapshotName.Focus();
            txtFilter.Text = "";
            txtFilter.PlaceHolderText = "Enter filter criteria...";
            clicked = false;
            state = CheckBoxState.UncheckedNormal;
            foreach (ListViewItem item in listIndexes.Items)
            {
                item.Selected = false;
                item.Checked = false;
            }
        }

        /// <summary>
        /// Returns the Tag of each checked row, which LoadIndices sets to the index name. Only rows
        /// currently in the list count, so a checked index hidden by the filter is no longer
        /// selected.
        /// </summary>
        public List<string> GetSelectedIndices()
        {
            return (from ListViewItem item in listIndexes.CheckedItems select item.Tag.ToString()).ToList();
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string name = txtSnapshotName.Text;
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("Please enter a snapshot name", "Snapshot Name", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtSnapshotName.Focus();
                return;
            }

            if (!ValidCharacters())
            {
                MessageBox.Show($"Snapshot name cannot contain the following characters:\n({string.Join(",", mBadChars)})", "Invalid Character", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtSnapshotName.Focus();
                return;
            }

            // The count check runs on a fresh read of the checks, and the array below reads them
            // again.
            if (GetSelectedIndices().Count == 0)
            {
                MessageBox.Show("Please select at least one index", "Select Index", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var selectedIndices = GetSelectedIndices().ToArray();

            // Answering No does nothing and leaves the dialog open with its choices intact.
            if (System.Windows.Forms.MessageBox.Show($"Creating a snapshot can be very CPU intensive depending on the size of the index. It is recommended to create a snapshot during non-business hours when possible.\n\nAre you sure you want to create a snapshot with the selected indices?\n\nSelected index count: {selectedIndices.Count()}", "New snapshot", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                // With no subscriber, Yes has no effect and the form stays open; Close runs only
                // after the handlers return.
                if (SnapshotBtnClicked != null)
                {
                    SnapshotEventArgs se = new SnapshotEventArgs
                    {
                        SnapshotName = name,
                        RepositoryName = mRepoName,
                        Indices = selectedIndices
                    };

                    SnapshotBtnClicked(sender, se);
                    Close();
                }
            }
        }

        private bool ValidCharacters()
        {
            foreach (var bc in mBadChars)
            {
                if (txtSnapshotName.Text.Contains(bc))
                {
                    Logger.Log(this, Level.warn, "ValidCharacters() - Found invalid character: [{0}]", bc);
                    return false;
                }
            }
            return true;
        }

        private void FormNewSnapshot_Load(object sender, EventArgs e)
        {
            mRepoName = Tag.ToString();
            ResetForm();
            LoadIndices();
        }

        /// <summary>
        /// Checked names are captured first because Items.Clear discards the rows that hold them.
        /// Every call refetches all indices from the server and takes the keys of the response's
        /// Indices map.
        /// </summary>
        private void LoadIndices(string filter = "")
        {
            List<string> selecteditems = GetSelectedIndices();

            listIndexes.Items.Clear();

            mAllIndices = (from x in mClient.Indices.Get(Nest.Indices.All).Indices
                           select x.Key.ToString()).ToList();

            List<ListViewItem> items = new List<ListViewItem>();

            foreach (var s in mAllIndices)
            {
                // An empty filter or the placeholder text shows everything; otherwise the match is
                // a case-sensitive substring test, so "log" keeps "app-log-1" but not "LOG-2".
                if (string.IsNullOrEmpty(filter) || (!string.IsNullOrEmpty(filter) && (s.Contains(filter) || filter.Equals("Enter filter criteria..."))))
                {
                    // Column 0 holds an empty string so the row's own checkbox sits under the
                    // header checkbox; the index name goes in the second column.
                    ListViewItem item = new ListViewItem(new[] { "", s });
                    if (selecteditems.Contains(s))
                    {
                        item.Checked = true;
                    }
                    item.Tag = s;
                    items.Add(item);
                }
            }

            listIndexes.Items.AddRange(items.ToArray());
            UpdateTotal();
        }

        private void UpdateTotal()
        {
            // For example, 2 checked of 5 shown out of 12 fetched gives "2 / 5 selected (12
            // total)".
            lblTotalIndices.Text = $"{GetSelectedIndices().Count} / {listIndexes.Items.Count} selected ({mAllIndices.Count()} total)";
        }

        /// <summary>
        /// Only the first header is custom drawn: a checkbox inset 4 pixels from its corner,
        /// painted from state. Other headers use the default drawing.
        /// </summary>
        private void listIndexes_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (e.ColumnIndex == 0)
            {
                e.DrawBackground();
                CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.Bounds.Left + 4, e.Bounds.Top + 4), state);
            }
            else
            {
                e.DrawDefault = true;
            }
        }

        /// <summary>
        /// With OwnerDraw on, rows and cells are painted only because these handlers request
        /// default drawing.
        /// </summary>
        private void listIndexes_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listIndexes_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// The toggle follows clicked alone, not the rows' current checks, and it affects only rows
        /// the filter currently shows.
        /// </summary>
        private void listIndexes_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == 0)
            {
                // clicked clicking column header
                if (!clicked)
                {
                    // mark clicked
                    clicked = true;

                    // flag checkbox as if it has been clicked-checked
                    state = CheckBoxState.CheckedPressed;

                    // select all items in the list
                    foreach (ListViewItem item in listIndexes.Items)
                    {
                        // Each change raises ItemChecked, which recounts; the UpdateTotal after
                        // the branch covers the case where nothing changed.
                        item.Checked = true;
                    }

                    // force redraw the checkbox in the column header to show it in its checked state
                    listIndexes.Invalidate(true);
                }
                else
                {
                    // reset the flag - as previous click will have toggled checkboxes
                    clicked = false;

                    // set checkbox state as unclicked/unchecked
                    state = CheckBoxState.UncheckedNormal;

                    // force repaint of checkbox on the column header
                    listIndexes.Invalidate(true);

                    // clear the check as previous click have selected all items in the list
                    foreach (ListViewItem item in listIndexes.Items)
                    {
                        item.Checked = false;
                    }
                }

                UpdateTotal();
            }
        }

        /// <summary>
        /// Runs on every keystroke, so each edit costs a server round trip and a full rebuild of
        /// the list.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            LoadIndices((sender as PlaceHolderTextBox).Text);
        }

        /// <summary>
        /// Keeps the count label current as single rows are checked or unchecked.
        /// </summary>
        private void listIndexes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            UpdateTotal();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCreate = new Button();
            this.txtSnapshotName = new TextBox();
            this.lblSnapshotName = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblRepository = new Label();
            this.listIndexes = new ListView();
            this.caseCheckbox = new ColumnHeader();
            this.caseName = new ColumnHeader();
            this.lblTotalIndices = new Label();
            this.txtFilter = new PlaceHolderTextBox();
            this.SuspendLayout();
            //
            // btnCreate
            //
            this.btnCreate.AutoSize = true;
            this.btnCreate.Location = new Point(329, 319);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(83, 23);
            this.btnCreate.TabIndex = 8;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            //
            // txtSnapshotName
            //
            this.txtSnapshotName.CharacterCasing = CharacterCasing.Lower;
            this.txtSnapshotName.Location = new Point(106, 33);
            this.txtSnapshotName.MaxLength = 100;
            this.txtSnapshotName.Name = "txtSnapshotName";
            this.txtSnapshotName.Size = new Size(306, 20);
            this.txtSnapshotName.TabIndex = 3;
            //
            // lblSnapshotName
            //
            this.lblSnapshotName.AutoSize = true;
            this.lblSnapshotName.Location = new Point(15, 36);
            this.lblSnapshotName.Name = "lblSnapshotName";
            this.lblSnapshotName.Size = new Size(84, 13);
            this.lblSnapshotName.TabIndex = 2;
            this.lblSnapshotName.Text = "Snapshot name:";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new Point(15, 62);
            this.label1.Name = "label1";
            this.label1.Size = new Size(76, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Select indices:";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new Point(15, 11);
            this.label2.Name = "label2";
            this.label2.Size = new Size(60, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Repository:";
            //
            // lblRepository
            //
            this.lblRepository.AutoSize = true;
            this.lblRepository.Location = new Point(104, 11);
            this.lblRepository.Name = "lblRepository";
            this.lblRepository.Size = new Size(57, 13);
            this.lblRepository.TabIndex = 1;
            this.lblRepository.Text = "Repository";
            //
            // listIndexes
            //
            this.listIndexes.Activation = ItemActivation.OneClick;
            this.listIndexes.CheckBoxes = true;
            this.listIndexes.Columns.AddRange(new ColumnHeader[] {
                this.caseCheckbox,
                this.caseName});
            this.listIndexes.Cursor = Cursors.Default;
            this.listIndexes.FullRowSelect = true;
            this.listIndexes.GridLines = true;
            this.listIndexes.HideSelection = false;
            this.listIndexes.LabelWrap = false;
            this.listIndexes.Location = new Point(18, 86);
            this.listIndexes.MultiSelect = false;
            this.listIndexes.Name = "listIndexes";
            this.listIndexes.OwnerDraw = true;
            this.listIndexes.ShowGroups = false;
            this.listIndexes.Size = new Size(394, 197);
            this.listIndexes.Sorting = SortOrder.Ascending;
            this.listIndexes.TabIndex = 6;
            this.listIndexes.UseCompatibleStateImageBehavior = false;
            this.listIndexes.View = View.Details;
            this.listIndexes.ColumnClick += new ColumnClickEventHandler(this.listIndexes_ColumnClick);
            this.listIndexes.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.listIndexes_DrawColumnHeader);
            this.listIndexes.DrawItem += new DrawListViewItemEventHandler(this.listIndexes_DrawItem);
            this.listIndexes.DrawSubItem += new DrawListViewSubItemEventHandler(this.listIndexes_DrawSubItem);
            this.listIndexes.ItemChecked += new ItemCheckedEventHandler(this.listIndexes_ItemChecked);
            //
            // caseCheckbox
            //
            this.caseCheckbox.Text = " ";
            this.caseCheckbox.Width = 35;
            //
            // caseName
            //
            this.caseName.Text = "Index Name";
            this.caseName.Width = 250;
            //
            // lblTotalIndices
            //
            this.lblTotalIndices.AutoSize = true;
            this.lblTotalIndices.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalIndices.ForeColor = SystemColors.ControlText;
            this.lblTotalIndices.Location = new Point(21, 288);
            this.lblTotalIndices.Name = "lblTotalIndices";
            this.lblTotalIndices.Size = new Size(114, 13);
            this.lblTotalIndices.TabIndex = 7;
            this.lblTotalIndices.Text = "X / X selected (X total)";
            //
            // txtFilter
            //
            this.txtFilter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic);
            this.txtFilter.ForeColor = Color.Gray;
            this.txtFilter.Location = new Point(106, 59);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.PlaceHolderText = "Enter filter criteria...";
            this.txtFilter.Size = new Size(306, 20);
            this.txtFilter.TabIndex = 4;
            this.txtFilter.Text = "Enter filter criteria...";
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            //
            // FormNewSnapshot
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(425, 355);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.lblTotalIndices);
            this.Controls.Add(this.listIndexes);
            this.Controls.Add(this.lblRepository);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.txtSnapshotName);
            this.Controls.Add(this.lblSnapshotName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewSnapshot";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "New Snapshot";
            this.Load += new EventHandler(this.FormNewSnapshot_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
