/*
 * Edits an ordered list of toolbar buttons. One grid lists the available buttons, filled through
 * ClearAvailableButtons and AddAvailableButton; the other is bound to the tblMainToolbarButtons
 * table of a SoftPhoneConfigData passed to setSelectedToolbars. That call must come before the
 * add, remove and move handlers or the grouping run, because they all read that table and its
 * binding manager. Available rows are grouped by whether their Key is already in the selected
 * table. After each change, showHideAvailableButtonRows hides the used group and updates which
 * buttons are enabled.
 */
namespace jaltaRen.WinForms.SoftPhone {
    public partial class ToolbarEditor : System.Windows.Forms.UserControl {
        public ToolbarEditor() {
            InitializeComponent();
            // ImageIndex cells draw the image at that index in toolbarButtonImages, falling back
            // to the base viewer for null or out-of-range values. Key cells are drawn as resource
            // strings: for a value with newline-separated parts, the first part names a format
            // resource and the remaining parts are its arguments.
            colImageIndex.CellViewer = new ToolbarImageColViewer(toolbarButtonImages);
            colImageIndex1.CellViewer = new ToolbarImageColViewer(toolbarButtonImages);
            colKey.CellViewer = new CaptionColViewer();
            colKey1.CellViewer = new CaptionColViewer();
        }

        /// <summary>
        /// Image indexes count from the order images are added, so ImageIndex 0 shows the first
        /// image added here.
        /// </summary>
        public void AddToolbarButtonImage(System.Drawing.Image img) {
            toolbarButtonImages.Images.Add(img);
        }

        public void setSelectedToolbars(SoftPhoneConfigData configData) {
            softPhoneConfigData1 = configData;
            selectedButtonsGrid.SetDataBinding(softPhoneConfigData1, softPhoneConfigData1.tblMainToolbarButtons.TableName);
            // Up and Down enablement follows the current selected row through this handler; every
            // call subscribes one more handler.
            this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember].PositionChanged += new System.EventHandler(SelectedButtons_PositionChanged);
            showHideAvailableButtonRows();
        }

        public void RefreshToolbarButtons() {
            showHideAvailableButtonRows();
        }

        public void ClearAvailableButtons() {
            // AcceptChanges after Clear leaves the available table with no pending changes.
            availableButtonsDataSet.Clear();
            availableButtonsDataSet.AcceptChanges();
        }

        public void AddAvailableButton(string strKey, string strType, string strData, int imageIndex) {
            toolBarButtonTable.Rows.Add(new object[] { strKey, strType, strData, imageIndex });
            toolBarButtonTable.AcceptChanges();
        }

        private void SelectedButtons_PositionChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.BindingManagerBase manager = this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember];
            int position = manager.Position;
            int count = manager.Count;
            btnUp.Enabled = position > 0;
            // Example: with 3 rows, position 0 disables Up and enables Down, and position 2
            // disables Down.
            btnDown.Enabled = position < count - 1;
        }

        private void moveCurrentRow(int offset) {
            System.Windows.Forms.BindingManagerBase manager = this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember];
            int position = manager.Position;
            // The row is moved by copying its values, removing it and inserting a new row with
            // those values at position + offset. Example: position 2 with offset -1 reinserts at
            // index 1 and makes index 1 current.
            object[] values = softPhoneConfigData1.tblMainToolbarButtons.Rows[position].ItemArray;
            softPhoneConfigData1.tblMainToolbarButtons.Rows.RemoveAt(position);
            System.Data.DataRow movedRow = softPhoneConfigData1.tblMainToolbarButtons.NewRow();
            movedRow.ItemArray = values;
            softPhoneConfigData1.tblMainToolbarButtons.Rows.InsertAt(movedRow, position + offset);
            this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember].Position = position + offset;
        }

        private void btnUp_Click(object sender, System.EventArgs e) {
            moveCurrentRow(-1);
        }

        private void btnDown_Click(object sender, System.EventArgs e) {
            moveCurrentRow(1);
        }

        private void btnAdd_Click(object sender, System.EventArgs e) {
            Xceed.Grid.CellRow availableRow = availableButtonsGrid.CurrentRow as Xceed.Grid.CellRow;
            int position = this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember].Position;
            SoftPhoneConfigData.tblMainToolbarButtonsRow newRow = softPhoneConfigData1.tblMainToolbarButtons.NewtblMainToolbarButtonsRow();
            newRow.AlwaysVisible = false;
            newRow.Data = availableRow.Cells["Data"].Value.ToString();
            newRow.ImageIndex = System.Convert.ToInt32(availableRow.Cells["ImageIndex"].Value);
            newRow.Key = availableRow.Cells["Key"].Value.ToString();
            newRow.Type = availableRow.Cells["Type"].Value.ToString();
            // The new row goes just after the current row and the position is advanced to it; on
            // an empty table the position read is -1, so it lands at index 0.
            softPhoneConfigData1.tblMainToolbarButtons.Rows.InsertAt(newRow, position + 1);
            this.BindingContext[selectedButtonsGrid.DataSource, selectedButtonsGrid.DataMember].Position++;
            showHideAvailableButtonRows();
        }

        private void btnRemove_Click(object sender, System.EventArgs e) {
            Xceed.Grid.CellRow selectedRow = selectedButtonsGrid.CurrentRow as Xceed.Grid.CellRow;
            selectedRow.Remove();
            (selectedButtonsGrid.DataSource as System.Data.DataSet).AcceptChanges();
            showHideAvailableButtonRows();
        }

        private void availableButtonsGrid_QueryGroupKeys(object sender, Xceed.Grid.QueryGroupKeysEventArgs e) {
            // A row gets group key true and can become current only while its Key is absent from
            // the selected table.
            bool isAvailable = softPhoneConfigData1.tblMainToolbarButtons.FindByKey(e.DataRow.Cells["Key"].Value.ToString()) == null;
            e.GroupKeys[0] = isAvailable;
            e.DataRow.CanBeCurrent = isAvailable;
        }

        private void showHideAvailableButtonRows() {
            availableButtonsGrid.UpdateGrouping();
            bool anyAvailable = false;
            foreach (Xceed.Grid.Group group in availableButtonsGrid.Groups) {
                // Only the group whose key is true stays visible, and Add is enabled only when
                // that group exists.
                group.Visible = (bool)group.Key;
                if (group.Visible) {
                    anyAvailable = true;
                }
            }
            btnAdd.Enabled = anyAvailable;
            btnRemove.Enabled = selectedButtonsGrid.DataRows.Count > 0;
            // Re-evaluates Up and Down for the possibly changed row count.
            SelectedButtons_PositionChanged(null, System.EventArgs.Empty);
        }
    }
}
