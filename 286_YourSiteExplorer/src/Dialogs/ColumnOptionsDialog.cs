/*
 * Lets the user choose which licensed grid columns are visible, in what order and at what width,
 * and applies each change at once to a Syncfusion GridTableDescriptor. PopulateDialogFromGrid must
 * run before the dialog is shown. It stores the descriptor and the licensed column collection,
 * drops visible names that have no column definition, fills the two list views and records each
 * visible column's width for restoring. The select, deselect, up and down handlers keep
 * listViewSelected and VisibleColumns in the same order, and the width box writes into both column
 * collections. Since edits are applied immediately, OK only closes, while Cancel rebuilds visible
 * columns, widths and sorting from the recorded dictionaries.
 */
#pragma warning disable 1591

namespace YourSiteExplorer.Dialogs
{
    using ComponentFactory.Krypton.Toolkit;
    using jaltaRen.Framework.Common.Collections;
    using Syncfusion.Windows.Forms;
    using Syncfusion.Windows.Forms.Grid.Grouping;
    using Syncfusion.Windows.Forms.Tools;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using YourSiteExplorer.Properties;

    /// <summary>
    /// Provides a dialog to define column options for the property grid.
    /// </summary>
    public class ColumnOptionsDialog : Office2007Form
    {
        /// <summary>
        /// Stores the grid used to render the property grid.
        /// </summary>
        private GridTableDescriptor m_gridTableDescriptor;

        /// <summary>
        /// Dictionary copy of the names and widths for the current client for recovery if the dialog is cancelled.
        /// </summary>
        private Dictionary<string, int> m_fieldHistory;

        /// <summary>
        /// Dictionary copy of the column names and sort directions for the current client for recovery if the dialog is cancelled.
        /// </summary>
        private Dictionary<string, int> m_sortHistory;

        /// <summary>
        /// Stores the copy of the complete collection of licensed columns.
        /// </summary>
        private GridColumnDescriptorCollection m_LicensedColumnDescriptionCollection;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the visible columns in the same order as the descriptor's VisibleColumns, with a
        /// second sub-item showing each column's width.
        /// </summary>
        private System.Windows.Forms.ListView listViewSelected;
        private System.Windows.Forms.ColumnHeader colNameAvailable;
        private System.Windows.Forms.ColumnHeader colWidth;
        /// <summary>
        /// Its NullString is "0", the same text the width handlers treat as "no width to apply".
        /// </summary>
        private IntegerTextBox textBoxWidth;
        /// <summary>
        /// Holds the licensed columns that are not currently visible.
        /// </summary>
        private System.Windows.Forms.ListView listViewAvailable;
        private KryptonButton buttonSelect;
        private KryptonButton buttonDeselect;
        private KryptonButton buttonUp;
        private KryptonButton buttonDown;
        private System.Windows.Forms.ColumnHeader columnNameAvailable;

        /// <summary>
        /// Standard constructor.
        /// </summary>
        public ColumnOptionsDialog()
        {
            this.InitializeComponent();
            // InitializeComponent runs first and sets BackColor to the system window color, so
            // this line must come after it to replace that color with the current Krypton
            // palette's main form back color.
            this.BackColor = KryptonManager.CurrentGlobalPalette.GetBackColor1(PaletteBackStyle.FormMain, PaletteState.Normal);
        }

        /// <summary>
        /// Method to initialize the column options screen components.
        /// </summary> 
        /// <param name="gridTableDescriptor">Grid attached to the property grid.</param>
        /// <param name="licensedColumnDescriptionCollection">Collection of available colums.</param>
        public void PopulateDialogFromGrid(GridTableDescriptor gridTableDescriptor, GridColumnDescriptorCollection licensedColumnDescriptionCollection)
        {
            this.m_gridTableDescriptor = gridTableDescriptor;
            this.m_LicensedColumnDescriptionCollection = licensedColumnDescriptionCollection;
            // Names are copied into a list before any removal, because removing from
            // VisibleColumns while still enumerating it would change the collection being read.
            var invalidColumnNames = m_gridTableDescriptor.VisibleColumns.Cast<GridVisibleColumnDescriptor>().Where(column => !m_gridTableDescriptor.Columns.Contains(column.Name))
                .Select(col => col.Name).ToList();

            if (invalidColumnNames.Any())
            {
                invalidColumnNames.ForEach(name => m_gridTableDescriptor.VisibleColumns.Remove(name));
            }

            this.m_fieldHistory = new Dictionary<string, int>();
            this.m_sortHistory = new Dictionary<string, int>();

            // There is one slot per visible column, so each selected item lands at its visible
            // position whatever the licensed order is. For example, with VisibleColumns B, A and
            // licensed columns A, B, C, A goes to slot 1, B to slot 0 and C to the available list.
            // A visible column that is not in the licensed collection leaves its slot null.
            ListViewItem[] items = new ListViewItem[this.m_gridTableDescriptor.VisibleColumns.Count];

            foreach (GridColumnDescriptor column in this.m_LicensedColumnDescriptionCollection)
            {
                ListViewItem li = new ListViewItem { Name = column.Name, Text = column.HeaderText, Tag = column };
                // The width text is read from the descriptor's own column of the same name and
                // becomes the second column of listViewSelected.
                li.SubItems.Add(this.m_gridTableDescriptor.Columns[li.Name].Width.ToString());

                if (this.m_gridTableDescriptor.VisibleColumns.Contains(li.Name))
                {
                    items[this.m_gridTableDescriptor.VisibleColumns.IndexOf(li.Name)] = li;
                }
                else
                {
                    this.listViewAvailable.Items.Add(li);
                }
            }

            // Non-null slots are added in visible order, and each one's licensed width is stored
            // under its column name for Cancel to restore.
            items.ForEach(column =>
            {
                if (column != null)
                {
                    this.listViewSelected.Items.Add(column);
                    this.m_fieldHistory.Add(column.Name,
                        this.m_LicensedColumnDescriptionCollection[column.Name].Width);
                }
            });
        }

        /// <summary>
        /// Adds the currently selected item to the "selected" column.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewAvailable.SelectedItems.Count > 0)
                {
                    // The loop always takes index 0 because removing an item from
                    // listViewAvailable also drops it from SelectedItems, so it ends once every
                    // selected item has moved.
                    while (this.listViewAvailable.SelectedItems.Count > 0)
                    {
                        ListViewItem item = this.listViewAvailable.SelectedItems[0];
                        this.listViewAvailable.Items.Remove(item);
                        this.listViewSelected.Items.Add(item);
                        // After Add, item.Index is the item's position in listViewSelected. The
                        // name is appended to VisibleColumns at the same end, so the two orders
                        // stay equal.
                        this.listViewSelected.SelectedIndices.Add(item.Index);
                        this.m_gridTableDescriptor.VisibleColumns.Add(item.Name);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Removes the currently selected item from the "selected" column.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonDeselect_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.listViewSelected.SelectedIndices.Count > 0)
                {
                    // Works like the select loop in reverse. m_fieldHistory is left untouched, so
                    // Cancel can still bring a removed column back.
                    while (this.listViewSelected.SelectedItems.Count > 0)
                    {
                        ListViewItem item = this.listViewSelected.SelectedItems[0];
                        this.listViewSelected.Items.Remove(item);
                        this.listViewAvailable.Items.Add(item);
                        this.listViewAvailable.SelectedIndices.Add(item.Index);
                        this.m_gridTableDescriptor.VisibleColumns.Remove(item.Name);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Moves the position of the currently selected item up in the "selected" list.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Acts only when something is selected and the first selected item is not already
                // at the top; only that first item moves.
                if (this.listViewSelected.SelectedIndices.Count > 0
                    && this.listViewSelected.SelectedIndices[0] > 0)
                {
                    // Get the currently selected item in the ListView
                    ListViewItem curItem = this.listViewSelected.SelectedItems[0];
                    int curIndex = curItem.Index;
                    int index = curIndex - 1;

                    // Remove the item from the list
                    this.listViewSelected.Items.Remove(curItem);

                    // Move it up one level on the list
                    this.listViewSelected.Items.Insert(index, curItem);

                    // Moving by index relies on listViewSelected and VisibleColumns holding the
                    // same names in the same order. For example, an item at 2 is reinserted at 1,
                    // and its name moves from position 2 to 1.
                    var of = this.m_gridTableDescriptor.VisibleColumns.IndexOf(curItem.Name);
                    this.m_gridTableDescriptor.VisibleColumns.Move(of, index);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Moves the position of the currently selected item down in the "selected" list.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonDown_Click(object sender, EventArgs e)
        {
            try
            {
                // There is no count check here. With nothing selected, SelectedIndices[0] throws
                // and the catch below ends the handler. With three items, a selection at 1 moves
                // to 2, while a selection at 2 equals Count - 1 and stays put.
                if (this.listViewSelected.SelectedIndices[0] < this.listViewSelected.Items.Count - 1)
                {
                    // Get the currently selected item in the ListView
                    ListViewItem curItem = this.listViewSelected.SelectedItems[0];
                    int curIndex = this.listViewSelected.SelectedIndices[0];
                    int index = curIndex + 1;

                    // Remove the item from the list
                    this.listViewSelected.Items.Remove(curItem);

                    // Move it down one level on the list
                    this.listViewSelected.Items.Insert(index, curItem);

                    var of = this.m_gridTableDescriptor.VisibleColumns.IndexOf(curItem.Name);
                    this.m_gridTableDescriptor.VisibleColumns.Move(of, index);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// List selection changed, update the move up/down buttons.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void listViewSelected_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Reordering and width editing are available only when exactly one item is selected.
            this.buttonUp.Enabled = this.listViewSelected.SelectedItems.Count == 1;
            this.buttonDown.Enabled = this.listViewSelected.SelectedItems.Count == 1;
            this.textBoxWidth.Enabled = this.listViewSelected.SelectedItems.Count == 1;
            if (this.listViewSelected.SelectedItems.Count == 1)
            {
                ListViewItem item = this.listViewSelected.SelectedItems[0];
                // Assigning only when the text differs avoids raising TextChanged for an unchanged
                // value.
                if (item.SubItems[1].Text != this.textBoxWidth.Text)
                {
                    this.textBoxWidth.Text = item.SubItems[1].Text;
                }
            }
            else
            {
                // "0" is the text textBoxWidth_TextChanged ignores, so resetting the box here
                // never writes a width.
                this.textBoxWidth.Text = @"0";
            }
        }

        /// <summary>
        /// Text changed within the text box.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void textBoxWidth_TextChanged(object sender, EventArgs e)
        {
            // A box showing "0", whether typed or from its NullString, writes nothing, so a width
            // of 0 is never applied from here.
            if (this.listViewSelected.SelectedItems.Count == 1 && this.textBoxWidth.Text != @"0")
            {
                ListViewItem item = this.listViewSelected.SelectedItems[0];
                try
                {
                    item.SubItems[1].Text = this.textBoxWidth.Text;

                    int width = int.Parse(this.textBoxWidth.Text);
                    // The new width goes into both the licensed collection and the descriptor's
                    // column, and both are restored by Cancel. Parsing failures fall into the
                    // empty catch and change neither.
                    if (this.m_LicensedColumnDescriptionCollection[item.Name].Width != width)
                    {
                        this.m_LicensedColumnDescriptionCollection[item.Name].Width = width;
                        this.m_gridTableDescriptor.Columns[item.Name].Width = width;
                    }
                }
                catch
                {
                    // Do nothing
                }
            }
        }

        /// <summary>
        /// Cancel the dialog without modifying the original column options.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel rebuilds the state rather than undoing steps one by one. The visible list is
            // cleared and refilled from m_fieldHistory with the widths recorded at populate time,
            // so columns added in this session drop out and removed ones return. Since
            // buttonCancel is the form's CancelButton, pressing Escape runs this as well.
            this.m_gridTableDescriptor.VisibleColumns.Clear();
            foreach (KeyValuePair<string, int> entry in this.m_fieldHistory)
            {
                this.m_LicensedColumnDescriptionCollection[entry.Key].Width = entry.Value;
                this.m_gridTableDescriptor.Columns[entry.Key].Width = entry.Value;
                this.m_gridTableDescriptor.VisibleColumns.Add(entry.Key);
            }
            // Sorting is cleared and rebuilt from m_sortHistory, casting each stored int to
            // ListSortDirection, where 0 is Ascending and 1 is Descending.
            this.m_gridTableDescriptor.SortedColumns.Clear();
            foreach (KeyValuePair<string, int> entry in this.m_sortHistory)
            {
                this.m_gridTableDescriptor.SortedColumns.Add(entry.Key, (System.ComponentModel.ListSortDirection)entry.Value);
            }
        }

        /// <summary>
        /// Save the new column options.
        /// </summary> 
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Data for the event.</param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Every edit is already in the descriptor, so OK only closes the form; the designer
            // sets its DialogResult to OK.
            this.Close(); 
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer components container is disposed only when disposing is true, that is,
            // from an explicit Dispose call rather than finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnOptionsDialog));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonDown = new KryptonButton();
            this.buttonUp = new KryptonButton();
            this.buttonDeselect = new KryptonButton();
            this.buttonSelect = new KryptonButton();
            this.listViewAvailable = new System.Windows.Forms.ListView();
            this.textBoxWidth = new IntegerTextBox();
            this.listViewSelected = new System.Windows.Forms.ListView();
            this.colNameAvailable = new System.Windows.Forms.ColumnHeader();
            this.colWidth = new System.Windows.Forms.ColumnHeader();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.columnNameAvailable = new System.Windows.Forms.ColumnHeader();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.buttonDown);
            this.tabPage1.Controls.Add(this.buttonUp);
            this.tabPage1.Controls.Add(this.buttonDeselect);
            this.tabPage1.Controls.Add(this.buttonSelect);
            this.tabPage1.Controls.Add(this.listViewAvailable);
            this.tabPage1.Controls.Add(this.textBoxWidth);
            this.tabPage1.Controls.Add(this.listViewSelected);
            this.tabPage1.Controls.Add(this.label3);
            this.tabPage1.Controls.Add(this.label2);
            this.tabPage1.Controls.Add(this.label1);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            // 
            // buttonDown
            // 
            resources.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.StateCommon.Back.ColorStyle = PaletteColorStyle.ExpertPressed;
            this.buttonDown.Values.ExtraText = Resources.Text_FormPromptlistEditor1;
            this.buttonDown.Values.Image = Resources.navigate_down16x16;
            this.buttonDown.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonDown.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonDown.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonDown.Values.Text = Resources.Text_FormPromptlistEditor1;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            resources.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.StateCommon.Back.ColorStyle = PaletteColorStyle.ExpertPressed;
            this.buttonUp.Values.ExtraText = Resources.Text_FormPromptlistEditor1;
            this.buttonUp.Values.Image = Resources.navigate_up16x16;
            this.buttonUp.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonUp.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonUp.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonUp.Values.Text = Resources.Text_FormPromptlistEditor1;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // buttonDeselect
            // 
            resources.ApplyResources(this.buttonDeselect, "buttonDeselect");
            this.buttonDeselect.Name = "buttonDeselect";
            this.buttonDeselect.StateCommon.Back.ColorStyle = PaletteColorStyle.ExpertPressed;
            this.buttonDeselect.Values.ExtraText = Resources.Text_FormPromptlistEditor1;
            this.buttonDeselect.Values.Image = Resources.navigate_left16x16;
            this.buttonDeselect.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonDeselect.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonDeselect.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonDeselect.Values.Text = Resources.Text_FormPromptlistEditor1;
            this.buttonDeselect.Click += new System.EventHandler(this.buttonDeselect_Click);
            // 
            // buttonSelect
            // 
            resources.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.StateCommon.Back.ColorStyle = PaletteColorStyle.ExpertPressed;
            this.buttonSelect.Values.ExtraText = Resources.Text_FormPromptlistEditor1;
            this.buttonSelect.Values.Image = Resources.navigate_right16x16;
            this.buttonSelect.Values.ImageStates.ImageCheckedNormal = null;
            this.buttonSelect.Values.ImageStates.ImageCheckedPressed = null;
            this.buttonSelect.Values.ImageStates.ImageCheckedTracking = null;
            this.buttonSelect.Values.Text = Resources.Text_FormPromptlistEditor1;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // listViewAvailable
            // 
            resources.ApplyResources(this.listViewAvailable, "listViewAvailable");
            this.listViewAvailable.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnNameAvailable});
            this.listViewAvailable.HideSelection = false;
            this.listViewAvailable.Name = "listViewAvailable";
            this.listViewAvailable.UseCompatibleStateImageBehavior = false;
            this.listViewAvailable.View = System.Windows.Forms.View.Details;
            // 
            // textBoxWidth
            // 
            resources.ApplyResources(this.textBoxWidth, "textBoxWidth");
            this.textBoxWidth.IntegerValue = ((long)(0));
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.NegativeInputPendingOnSelectAll = false;
            this.textBoxWidth.NullString = "0";
            this.textBoxWidth.OverflowIndicatorToolTipText = null;
            this.textBoxWidth.TextChanged += new System.EventHandler(this.textBoxWidth_TextChanged);
            // 
            // listViewSelected
            // 
            resources.ApplyResources(this.listViewSelected, "listViewSelected");
            this.listViewSelected.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colNameAvailable,
            this.colWidth});
            this.listViewSelected.HideSelection = false;
            this.listViewSelected.Name = "listViewSelected";
            this.listViewSelected.UseCompatibleStateImageBehavior = false;
            this.listViewSelected.View = System.Windows.Forms.View.Details;
            this.listViewSelected.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewSelected_ItemSelectionChanged);
            // 
            // colNameAvailable
            // 
            resources.ApplyResources(this.colNameAvailable, "colNameAvailable");
            // 
            // colWidth
            // 
            resources.ApplyResources(this.colWidth, "colWidth");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // columnNameAvailable
            // 
            resources.ApplyResources(this.columnNameAvailable, "columnNameAvailable");
            // 
            // ColumnOptionsDialog
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnOptionsDialog";
            this.ShowIcon = false;
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
