/*
 * Drives the soft phone settings form's pre-announce rule grid, its screen pop test, its
 * speed-call grid validation and its call-forward destination fields. Rules are edited on a clone
 * of the controller's pre-announce collection, and each grid header row sits at the same index as
 * its rule in the rule list, so every add, delete, move and edit changes both lists together. A
 * shared wave file library maps each file name to a use count and a stream: removing or
 * reassigning a rule lowers the old file's count and drops the entry once the count would reach
 * zero, and assigning a file raises it. Most rule buttons first call endRuleEditing, so a pending
 * cell edit is either committed or the action is skipped. Speed-call cells and destination boxes
 * are checked by ValidName, ValidNumber and ValidDestination, and failures are shown on grid cells
 * or through the error provider.
 */
namespace jaltaRen.WinForms.SoftPhone {
    using Dialogs;
    using IXVIRA.Instruments.Marquee;
    using Microsoft.WindowsAPICodePack.Shell.Interop;
    using NAudio.Mixer;
    using Newtonsoft.Json.Linq;
    using jaltaRen.CallControl;
    using jaltaRen.Common.WaveLib;
    using jaltaRen.Extensions.PluginFramework;
    using jaltaRen.Framework.Common;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Security;
    using jaltaRen.WinForms.Wizards.Common;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Media;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Security.Principal;
    using System.Windows.Forms;
    using System.Windows.Interop;
    using System.Windows.Threading;


    public partial class SoftPhoneConfig : System.Windows.Forms.Form {

        /// <summary>
        /// Shown when a shortcut key cell fails grid validation; the message tells the user the key
        /// is already in use.
        /// </summary>
        private void celldataRowTemplate4ShortcutKey_ValidationError(object sender, Xceed.Grid.CellValidationErrorEventArgs e) {
            MessageBox.Show(MyResources.ShortcutKeyUsedErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Returns false only when committing the current rule row throws a
        /// GridValidationException, so callers skip their action and the invalid edit stays open.
        /// With no row in edit, or a current row that is not a ValueRow, there is nothing to commit
        /// and the result is true.
        /// </summary>
        private bool endRuleEditing() {
            bool retVal;
            if (this.rulesGrid.CurrentRow is Xceed.Grid.ValueRow && (this.rulesGrid.CurrentRow as Xceed.Grid.ValueRow).IsBeingEdited) {
                try {
                    (this.rulesGrid.CurrentRow as Xceed.Grid.ValueRow).EndEdit();
                    retVal = true;
                } catch (Xceed.Grid.GridValidationException) {
                    retVal = false;
                }
            } else {
                return true;
            }
            return retVal;
        }

        private void populatePreAnnounceRules() {
            this.ruleDisplayArea.Text = string.Empty;
            // Works on a clone, so grid edits change only the form's copy until it is used
            // elsewhere. Rows are added in list order, which sets up the
            // rule-index-equals-row-index pairing that the other handlers rely on.
            this.m_preAnnounceCollection = this.SoftPhoneController.SoftPhoneState.PreAnnounceCollection.Clone();
            foreach (PreAnnounceRule rule in this.m_preAnnounceCollection.PreAnnounceRules) {
                this.addRuleToGrid(rule);
            }
        }

        /// <summary>
        /// Rows go into HeaderRows rather than a data-bound list, so every rule row is built by
        /// hand and gets its own edit and validation handlers here. Callers must add the rule to
        /// the rule list at the matching position, because later lookups use HeaderRows.IndexOf as
        /// the rule index.
        /// </summary>
        private void addRuleToGrid(PreAnnounceRule rule) {
            Xceed.Grid.ValueRow newRuleRow = new Xceed.Grid.ValueRow();
            newRuleRow.Height = 21;
            this.rulesGrid.HeaderRows.Add(newRuleRow);
            newRuleRow.Cells[this.colSelected.FieldName].Value = rule.Enabled;
            newRuleRow.Cells[this.colRule.FieldName].Value = rule.Name;
            newRuleRow.Cells[this.colFile.FieldName].Value = rule.WaveFile;
            // EditEnded copies the edited cells back into the rule and adjusts wave file counts;
            // the name and file cells each get checks for empty values and a message on validation
            // failure.
            newRuleRow.EditEnded += new EventHandler(this.dataRowTemplate5_EditEnded);
            newRuleRow.Cells[this.colRule.FieldName].LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate5column11_LeavingEdit);
            newRuleRow.Cells[this.colRule.FieldName].ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate5column11_ValidationError);
            newRuleRow.Cells[this.colFile.FieldName].LeavingEdit += new Xceed.Grid.LeavingEditEventHandler(this.celldataRowTemplate5column12_LeavingEdit);
            newRuleRow.Cells[this.colFile.FieldName].ValidationError += new Xceed.Grid.CellValidationErrorEventHandler(this.celldataRowTemplate5column12_ValidationError);
            newRuleRow.Cells[this.colFile.FieldName].EnteringEdit += new Xceed.Grid.EnteringEditEventHandler(this.celldataRowTemplate5column12_EnteringEdit);
        }

        /// <summary>
        /// Gives the file editor the selected devices and the current library before it opens. A
        /// device ID is only passed on when its audio combo box has a selection.
        /// </summary>
        private void celldataRowTemplate5column12_EnteringEdit(object sender, Xceed.Grid.EnteringEditEventArgs e) {
            WaveFileNameEditor editor = (WaveFileNameEditor)e.CellEditor;
            WaveDeviceInfo inputDevice = (WaveDeviceInfo)this.cbAudioInput.SelectedItem;
            WaveDeviceInfo outputDevice = (WaveDeviceInfo)this.cbAudioOutput.SelectedItem;
            if (inputDevice != null)
                editor.InputDeviceID = inputDevice.DeviceID;
            if (outputDevice != null)
                editor.OutputDeviceID = outputDevice.DeviceID;
            // The editor lists files from the working collection's library, so files added earlier
            // in this session are offered as well.
            editor.PopulateAvailableFiles(this.m_preAnnounceCollection.WaveFilesContent);
        }

        private void btnNewRule_Click(object sender, EventArgs e) {
            // A pending cell edit must be committed first; otherwise the new rule's index could be
            // paired with a row that is still being changed.
            if (this.endRuleEditing()) {
                // Both devices are required because the create dialog is given their IDs,
                // presumably to record and play the announcement file.
                if (this.cbAudioInput.SelectedItem != null && this.cbAudioOutput.SelectedItem != null) {
                    WaveDeviceInfo inputDevice = (WaveDeviceInfo)this.cbAudioInput.SelectedItem;
                    WaveDeviceInfo outputDevice = (WaveDeviceInfo)this.cbAudioOutput.SelectedItem;
                    frmCreateRule createRule = new frmCreateRule(this.m_preAnnounceCollection, inputDevice.DeviceID, outputDevice.DeviceID);
                    if (createRule.ShowDialog() == DialogResult.OK) {
                        // On OK the whole library is replaced by the dialog's library, which holds
                        // any files or counts the dialog changed, and the rule is appended to both
                        // the rule list and the grid so their indexes stay paired.
                        this.m_preAnnounceCollection.WaveFilesContent = createRule.WaveFileLibrary;
                        this.m_preAnnounceCollection.PreAnnounceRules.Add(createRule.PreAnnounceRule);
                        this.addRuleToGrid(createRule.PreAnnounceRule);
                    }
                    // Disposed after either result, since the dialog is shown modally and its data
                    // has already been read.
                    createRule.Dispose();
                } else
                    MessageBox.Show(MyResources.MessageAudioDevicesNotSelected, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void btnDeleteRule_Click(object sender, EventArgs e) {
            if (this.endRuleEditing()) {
                // Deletion goes ahead when there is a selection or at least a current row; a
                // confirmation is asked once for all of them.
                if (this.rulesGrid.SelectedRows.Count > 0 || this.rulesGrid.CurrentRow != null) {
                    if (MessageBox.Show(jaltaRen.WinForms.SoftPhone.Dialogs.RulesResources.MessageConfirmDelete, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        // The current row is removed before the selected rows. If the current row
                        // is also selected, the loop below meets it again, and IndexOf then
                        // returns -1 for a row that is already gone, so removeRuleRow skips it.
                        if (this.rulesGrid.CurrentRow != null) {
                            this.removeRuleRow(this.rulesGrid.CurrentRow);
                        }
                        // Walks the selection from the end, so removing a row does not shift the
                        // positions still to be visited.
                        for (int index = this.rulesGrid.SelectedRows.Count; --index >= 0;) {
                            this.removeRuleRow(this.rulesGrid.SelectedRows[index]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Removes one rule using the row's position among HeaderRows as the rule index; rows not
        /// found there (index -1) are ignored.
        /// </summary>
        private void removeRuleRow(Xceed.Grid.Row row) {
            int ruleIndex = this.rulesGrid.HeaderRows.IndexOf(row);
            if (ruleIndex < 0) {
                return;
            }
            string fileName = this.m_preAnnounceCollection.PreAnnounceRules[ruleIndex].WaveFile;
            // Key is the number of rules using the file. For example, a file shared by two rules
            // has Key 2: the first delete stores 1, the second delete sees 1 and removes the
            // library entry and its stream.
            if (this.m_preAnnounceCollection.WaveFilesContent[fileName].Key <= 1) {
                this.m_preAnnounceCollection.WaveFilesContent.Remove(fileName);
            }
            else {
                // KeyValuePair is immutable, so the lowered count is stored as a new pair that
                // keeps the same stream.
                this.m_preAnnounceCollection.WaveFilesContent[fileName] = new KeyValuePair<int, MemoryStream>(this.m_preAnnounceCollection.WaveFilesContent[fileName].Key - 1, this.m_preAnnounceCollection.WaveFilesContent[fileName].Value);
            }
            // The rule is removed before the grid row so both lists lose the same index.
            this.m_preAnnounceCollection.PreAnnounceRules.RemoveAt(ruleIndex);
            try {
                this.rulesGrid.HeaderRows.RemoveAt(ruleIndex);
            } catch { }
        }

        /// <summary>
        /// Moves the current rule by offset positions in both lists. The bounds check refuses moves
        /// past either end: on the first row with offset -1 the target is -1, and on the last of
        /// five rows with offset 1 the target is 5, which equals Count.
        /// </summary>
        private void moveCurrentRow(int offset) {
            if (this.rulesGrid.CurrentRow != null) {
                int currentIndex = this.rulesGrid.HeaderRows.IndexOf(this.rulesGrid.CurrentRow);
                if (currentIndex >= 0 && currentIndex + offset >= 0 && currentIndex + offset < this.rulesGrid.HeaderRows.Count) {
                    Xceed.Grid.ValueRow row = this.rulesGrid.HeaderRows[currentIndex] as Xceed.Grid.ValueRow;
                    PreAnnounceRule rule = this.m_preAnnounceCollection.PreAnnounceRules[currentIndex];
                    //We need to not reload the preview of the rule every time we change the current row in the grid
                    this.m_bMovingRows = true;
                    // Removing and then inserting at currentIndex + offset places the item
                    // correctly for ±1: with five rules, moving index 3 down removes it (four
                    // left) and inserts at 4, which appends it as the last item.
                    this.m_preAnnounceCollection.PreAnnounceRules.RemoveAt(currentIndex);
                    this.rulesGrid.HeaderRows.RemoveAt(currentIndex);
                    this.m_preAnnounceCollection.PreAnnounceRules.Insert(currentIndex + offset, rule);
                    this.rulesGrid.HeaderRows.Insert(currentIndex + offset, row);
                    this.m_bMovingRows = false;
                    // The flag is cleared before the row is made current again, so a current-row
                    // change raised here can rebuild the preview for the moved rule.
                    this.rulesGrid.CurrentRow = row;
                }
            }
        }

        /// <summary>
        /// Up and down both commit any open edit first, so the row being moved carries its
        /// committed values.
        /// </summary>
        private void btnMoveRuleUp_Click(object sender, EventArgs e) {
            if (this.endRuleEditing()) {
                this.moveCurrentRow(-1);
            }
        }

        private void btnMoveRuleDown_Click(object sender, EventArgs e) {
            if (this.endRuleEditing()) {
                this.moveCurrentRow(1);
            }
        }

        /// <summary>
        /// The clicked link's data is used as the key into the current rule's conditions. When the
        /// condition's editor returns true, the current-row handler is called directly to rebuild
        /// the preview text with the changed condition.
        /// </summary>
        private void ruleDisplayArea_LinkClicked(object sender, ScrollableLinkArea.ScrollableLinkAreaLinkClickedEventArgs e) {
            if (this.endRuleEditing()) {
                if (this.rulesGrid.CurrentRow != null) {
                    int currentIndex = this.rulesGrid.HeaderRows.IndexOf(this.rulesGrid.CurrentRow);
                    if (currentIndex >= 0) {
                        IPreAnnounceCondition condition = this.m_preAnnounceCollection.PreAnnounceRules[currentIndex].Conditions[e.LinkData];
                        if (condition != null && condition.ShowEditor()) {
                            this.rulesGrid_CurrentRowChanged(null, EventArgs.Empty);
                        }
                    }
                }
            }
        }

        private void rulesGrid_CurrentRowChanged(object sender, EventArgs e) {
            //This check prevents reloading the preview of a rule every time the user updates the row order
            if (!this.m_bMovingRows) {
                // A missing current row, or one not found among the header rows, leaves the index
                // at -1 and clears the preview.
                int currentIndex = -1;
                if (this.rulesGrid.CurrentRow != null) {
                    currentIndex = this.rulesGrid.HeaderRows.IndexOf(this.rulesGrid.CurrentRow);
                }
                this.ruleDisplayArea.Text = currentIndex >= 0 ? frmCreateRule.BuildConditionPreviewWindow(this.m_preAnnounceCollection.PreAnnounceRules[currentIndex]) : string.Empty;
            }
        }

        /// <summary>
        /// Whitespace-only names are rejected too: "   " trims to length 0, so leaving edit is
        /// cancelled and the ValidationError handler shows the no-name message.
        /// </summary>
        private void celldataRowTemplate5column11_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
            //cancel the event if the new value is empty
            e.Cancel = e.NewValue.ToString().Trim().Length <= 0;
        }

        /// <summary>
        /// Runs when a file cell's edit is being left. The chosen file's stream from the editor's
        /// NewWaveFiles is stored in the library under that name, keeping the name's existing count
        /// or 0 for a new name. The count itself is raised later in EditEnded, and only when the
        /// row's file actually changed.
        /// </summary>
        private void celldataRowTemplate5column12_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
            //cancel the event if the new value is empty
            string fileName = e.NewValue.ToString();
            e.Cancel = fileName.Length <= 0;
            if (!e.Cancel) {
                WaveFileNameEditor editor = (WaveFileNameEditor)e.CellEditor;
                int key = 0;
                //this is a replacement of a filename, ie: the current row already has a file assigned and the user is changing the name of the file or selecting another existing one to replace
                if (this.m_preAnnounceCollection.WaveFilesContent.ContainsKey(fileName))
                    key = this.m_preAnnounceCollection.WaveFilesContent[fileName].Key;
                // Any existing stream for this name is replaced by the editor's stream while its
                // count is kept.
                this.m_preAnnounceCollection.WaveFilesContent[fileName] = new KeyValuePair<int, MemoryStream>(key, editor.NewWaveFiles[fileName]);
            }
        }

        /// <summary>
        /// Copies the row's cells back into the rule at the same index. When the file changed, the
        /// old file's count is lowered the same way removeRuleRow does and the new file's count is
        /// raised. For example, switching from a file used once to a new file: the old entry is
        /// removed, and the new entry, added by the file cell's LeavingEdit with count 0, becomes
        /// count 1.
        /// </summary>
        private void dataRowTemplate5_EditEnded(object sender, EventArgs e) {
            Xceed.Grid.ValueRow row = sender as Xceed.Grid.ValueRow;
            if (row != null) {
                int index = this.rulesGrid.HeaderRows.IndexOf(row);
                if (index >= 0) {
                    this.m_preAnnounceCollection.PreAnnounceRules[index].Enabled = (bool)row.Cells[this.colSelected.FieldName].Value;
                    this.m_preAnnounceCollection.PreAnnounceRules[index].Name = row.Cells[this.colRule.FieldName].Value.ToString();
                    if (this.m_preAnnounceCollection.PreAnnounceRules[index].WaveFile != row.Cells[this.colFile.FieldName].Value.ToString()) {
                        //remove the old wave file name
                        KeyValuePair<int, MemoryStream> currentFile = this.m_preAnnounceCollection.WaveFilesContent[this.m_preAnnounceCollection.PreAnnounceRules[index].WaveFile];
                        if (currentFile.Key <= 1) {
                            this.m_preAnnounceCollection.WaveFilesContent.Remove(this.m_preAnnounceCollection.PreAnnounceRules[index].WaveFile);
                        }
                        else {
                            this.m_preAnnounceCollection.WaveFilesContent[this.m_preAnnounceCollection.PreAnnounceRules[index].WaveFile] = new KeyValuePair<int, MemoryStream>(currentFile.Key - 1, currentFile.Value);
                        }
                        //add the new wave file name
                        currentFile = this.m_preAnnounceCollection.WaveFilesContent[row.Cells[this.colFile.FieldName].Value.ToString()];
                        this.m_preAnnounceCollection.WaveFilesContent[row.Cells[this.colFile.FieldName].Value.ToString()] = new KeyValuePair<int, MemoryStream>(currentFile.Key + 1, currentFile.Value);
                        this.m_preAnnounceCollection.PreAnnounceRules[index].WaveFile = row.Cells[this.colFile.FieldName].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Shown when a rule name cell fails validation, which includes a name left empty or blank.
        /// </summary>
        private void celldataRowTemplate5column11_ValidationError(object sender, Xceed.Grid.CellValidationErrorEventArgs e) {
            MessageBox.Show(jaltaRen.WinForms.SoftPhone.Dialogs.RulesResources.NoNameToRuleErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Shown when a wave file cell fails validation, including an empty file name.
        /// </summary>
        private void celldataRowTemplate5column12_ValidationError(object sender, Xceed.Grid.CellValidationErrorEventArgs e) {
            MessageBox.Show(jaltaRen.WinForms.SoftPhone.Dialogs.RulesResources.InvalidWaveFileErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Tests the screen pop command currently typed in the box. The pop type comes from the
        /// box's Tag, which loadScreenPopSettings sets only when the command box and this button
        /// are enabled.
        /// </summary>
        private void btnTest_Click(object sender, System.EventArgs e) {
            try {
                int popType = (int)this.txtScreenPopCommand.Tag;
                List<string> variableList = TokenReplacer.getTokenVariables(this.txtScreenPopCommand.Text);
                string screenPopStr = this.txtScreenPopCommand.Text;

                // When the command holds token variables, the user fills them in first; closing
                // the dialog without OK aborts the test.
                if (variableList != null && variableList.Count > 0) {
                    VarPropertyDialog TokenVarDlg = new VarPropertyDialog(variableList);
                    if (TokenVarDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                        // Whether the pop type is 1 is passed on to the token filling as well as
                        // used below to choose how to pop.
                        screenPopStr = TokenReplacer.fillInTokenVariables(screenPopStr, TokenVarDlg.Values, (popType == 1));
                    } else {
                        return;
                    }
                }
                // Type 1 opens the command as a web page; any other type runs it as a shell
                // command.
                if (popType == 1)
                    TokenReplacer.PopWebPage(screenPopStr);
                else
                    TokenReplacer.PopShellCommand(screenPopStr);
            } catch (System.ArgumentException arg) {
                MessageBox.Show(MyResources.ScreenPopCommandError, MyResources.ContactCenterScreenPop, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Logger.Log(Level.ERROR, "Error testing Screen Pop command: {0} {1}", new object[] { arg.Message, arg.StackTrace });
            }
        }

        /// <summary>
        /// Reads the enterprise screen pop settings into the form. The disable check box follows
        /// whether shell screen pop is allowed, while the command box, its label and the Test
        /// button are enabled only when it is allowed and the command is not empty.
        /// </summary>
        private void loadScreenPopSettings() {
            EnterpriseDataHelper enterpriseData = this.SoftPhoneController.SoftPhoneState.GetEnterpriseData();
            this.cbDisableScreenPop.Enabled = enterpriseData.CanShellScreenPop;
            KeyValuePair<int, string> ScreenPopCmd = enterpriseData.ShellScreenPopCommand;

            bool FlagEnabled = enterpriseData.CanShellScreenPop && ScreenPopCmd.Value.Length > 0;
            this.label25.Enabled = FlagEnabled;
            this.txtScreenPopCommand.Enabled = FlagEnabled;
            this.btnTest.Enabled = FlagEnabled;
            if (FlagEnabled) {
                this.txtScreenPopCommand.Text = ScreenPopCmd.Value;
                // For pop type 1 a language code query parameter is appended, built from the enum
                // value returned for the current UI culture name.
                if (enterpriseData.ScreenPopTypeSelected == 1) {
                    string szLocal = CultureInfo.CurrentUICulture.Name;
                    int lgcode = (int)jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(szLocal);
                    this.txtScreenPopCommand.AppendText(string.Format("&OUTPUTLANGCODE={0}", lgcode));
                }

                // The pop type is stored with the text box so btnTest_Click knows how to run the
                // command.
                this.txtScreenPopCommand.Tag = ScreenPopCmd.Key;
            }
        }

        /// <summary>
        /// Shared delete routine for grids that have an insertion row. With no selection and the
        /// insertion row current there is nothing to delete, so no confirmation is shown.
        /// </summary>
        private void deleteSelectedRowsFromGrid(Xceed.Grid.GridControl grid, string strConfirmMessage, Xceed.Grid.Row insertionRow) {
            if (grid.SelectedRows.Count <= 0 && grid.CurrentRow == insertionRow) {
                return;
            }
            if (MessageBox.Show(strConfirmMessage, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                if (grid.SelectedRows.Count > 0) {
                    // The selection is copied first, because removing rows changes
                    // grid.SelectedRows while it would be enumerated.
                    System.Collections.ArrayList deletedRows = new ArrayList(grid.SelectedRows);
                    foreach (Xceed.Grid.DataRow deletedRow in deletedRows) {
                        if (deletedRow.IsBeingEdited) {
                            //If a SpeedCallRow is being edited, forcing an end to the editing will force a grid refresh...
                            deletedRow.EndEdit();
                        }
                        deletedRow.Remove();

                    }
                } else {
                    grid.CurrentRow.Remove();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool IsNullOrEmpty(string value) {
            return value == null || value.Length == 0;
        }

        /// <summary>
        /// Checks a speed-call cell as its edit is left: NAME must be non-empty and NUMBER must
        /// pass ValidNumber. On failure leaving is cancelled and the message is shown on the cell;
        /// other fields are accepted as they are.
        /// </summary>
        private void SpeedCallColumn_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
            string value = (string)e.NewValue;
            string message;

            Xceed.Grid.Cell cell = (Xceed.Grid.Cell)sender;
            switch (cell.FieldName) {
                case NAME:
                    if (!ValidName(value, out message)) {
                        e.Cancel = true;
                        cell.ErrorDescription = message;
                    }
                    break;

                case NUMBER:
                    if (!ValidNumber(value, out message)) {
                        e.Cancel = true;
                        ((Xceed.Grid.Cell)sender).ErrorDescription = message;
                    }
                    break;
            }
        }

        private void SpeedCallColumn_ValidationError(object sender, Xceed.Grid.CellValidationErrorEventArgs e) {
            // Setting CancelEdit to false keeps the user's entered value in the cell after a
            // failed check instead of discarding it, so it can be corrected.
            e.CancelEdit = false;
        }

        /// <summary>
        /// Clears the cell's error mark once its edit has been left.
        /// </summary>
        private void SpeedCallColumn_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e) {
            ((Xceed.Grid.Cell)sender).ResetErrorDescription();
        }

        /// <summary>
        /// Checks the whole speed-call row when its edit ends. Number and name are both checked
        /// even when the first fails, so both cells get their error or have it cleared in one pass,
        /// and any failure cancels ending the edit.
        /// </summary>
        private void SpeedCallRow_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e) {
            Xceed.Grid.CellRow row = (Xceed.Grid.CellRow)sender;
            Xceed.Grid.Cell cell = row.Cells[NUMBER];

            string value = Convert.ToString(cell.Value);
            string message;

            if (!ValidNumber(value, out message)) {
                e.Cancel = true;
                cell.ErrorDescription = message;
            } else {
                cell.ResetErrorDescription();
            }

            cell = row.Cells[NAME];
            value = Convert.ToString(cell.Value);

            if (!ValidName(value, out message)) {
                e.Cancel = true;
                cell.ErrorDescription = message;
            } else {
                cell.ResetErrorDescription();
            }
        }

        /// <summary>
        /// Keeps the row in edit with its values after a failed row check, rather than cancelling
        /// the edit.
        /// </summary>
        private void SpeedCallRow_ValidationError(object sender, Xceed.Grid.RowValidationErrorEventArgs e) {
            e.CancelEdit = false;
        }

        /// <summary>
        /// After a successful commit, the row's error and every cell's error are cleared, including
        /// marks left from earlier failed attempts.
        /// </summary>
        private void SpeedCallRow_EditEnded(object sender, System.EventArgs e) {
            Xceed.Grid.CellRow row = (Xceed.Grid.CellRow)sender;

            row.ResetErrorDescription();

            for (int i = 0; i < row.Cells.Count; ++i) {
                row.Cells[i].ResetErrorDescription();
            }
        }

        /// <summary>
        /// Same row check as SpeedCallRow_EndingEdit, applied to the insertion row before a new
        /// entry is accepted.
        /// </summary>
        private void insertionRow2_EndingEdit(object sender, System.ComponentModel.CancelEventArgs e) {
            Xceed.Grid.CellRow row = (Xceed.Grid.CellRow)sender;
            Xceed.Grid.Cell cell = row.Cells[NUMBER];

            // If the number is not valid, cancel the editing session
            // and display an error message on the number cell
            string value = Convert.ToString(cell.Value);
            string message;

            if (!ValidNumber(value, out message)) {
                e.Cancel = true;
                cell.ErrorDescription = message;
            } else {
                cell.ResetErrorDescription();
            }

            cell = row.Cells[NAME];
            value = Convert.ToString(cell.Value);

            if (!ValidName(value, out message)) {
                e.Cancel = true;
                cell.ErrorDescription = message;
            } else {
                cell.ResetErrorDescription();
            }
        }

        /// <summary>
        /// Keeps the new entry's values in the insertion row after a failed check, so the user can
        /// correct them.
        /// </summary>
        private void insertionRow2_ValidationError(object sender, Xceed.Grid.RowValidationErrorEventArgs e) {
            e.CancelEdit = false;
        }

        /// <summary>
        /// Clears the insertion row's error marks after the new entry is committed.
        /// </summary>
        private void insertionRow2_EditEnded(object sender, System.EventArgs e) {
            Xceed.Grid.CellRow row = (Xceed.Grid.CellRow)sender;

            row.ResetErrorDescription();

            for (int i = 0; i < row.Cells.Count; ++i) {
                row.Cells[i].ResetErrorDescription();
            }
        }

        /// <summary>
        /// Same per-cell name and number check as SpeedCallColumn_LeavingEdit, wired to another row
        /// template's cells.
        /// </summary>
        private void celldataRowTemplate3Name_LeavingEdit(object sender, Xceed.Grid.LeavingEditEventArgs e) {
            string value = (string)e.NewValue;
            string message;

            Xceed.Grid.Cell cell = (Xceed.Grid.Cell)sender;

            switch (cell.FieldName) {
                case NAME:
                    if (!ValidName(value, out message)) {
                        e.Cancel = true;
                        cell.ErrorDescription = message;
                    }
                    break;

                case NUMBER:
                    if (!ValidNumber(value, out message)) {
                        e.Cancel = true;
                        ((Xceed.Grid.Cell)sender).ErrorDescription = message;
                    }
                    break;
            }
        }

        private void celldataRowTemplate3Name_EditLeft(object sender, Xceed.Grid.EditLeftEventArgs e) {
            ((Xceed.Grid.Cell)sender).ResetErrorDescription();
        }

        private void celldataRowTemplate3Name_ValidationError(object sender, Xceed.Grid.CellValidationErrorEventArgs e) {
            e.CancelEdit = false;
        }

        /// <summary>
        /// Only rejects null or empty text; a name of spaces passes.
        /// </summary>
        private static bool ValidName(string value, out string message) {
            bool isValid = true;
            message = string.Empty;

            if (IsNullOrEmpty(value)) {
                isValid = false;
                message = MyResources.ValidateNameRequired;
            }
            return isValid;
        }

        /// <summary>
        /// Confirms that the value is a valid number for the host
        /// </summary>
        /// <param name="value">value as a string</param>
        /// <param name="message">message if not valid</param>
        /// <returns>true if valid</returns>
        private static bool ValidNumber(string value, out string message) {
            bool isValid = true;
            message = string.Empty;

            if (IsNullOrEmpty(value)) {
                isValid = false;
                message = MyResources.ValidateNumberRequired;
            } else if (value.Any(lT => !char.IsDigit(lT) && lT != '*' && lT != '#')) {
                isValid = false;
                message = MyResources.ValidateNumberNotValid;
            }
            return isValid;
        }

        /// <summary>
        /// Unlike ValidNumber, an empty destination passes, since Any finds no offending character
        /// in an empty string; the check boxes handle emptiness separately.
        /// </summary>
        private static bool ValidDestination(string value, out string message) {
            bool isValid = true;
            message = string.Empty;

            if (value.Any(lT => !char.IsDigit(lT) && lT != '*' && lT != '#')) {
                isValid = false;
                message = MyResources.ValidateDestinationNotValid;
            }
            return isValid;
        }

        /// <summary>
        /// Shows or clears the error mark but never cancels, so focus can leave with an invalid
        /// destination. Clearing the text turns the matching forward off, so a checked forward is
        /// not left with an empty destination.
        /// </summary>
        private void txtAlwaysDestination_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox textBox = (TextBox)sender;
            string message;
            errorProvider.SetError(textBox, ValidDestination(textBox.Text, out message) ? string.Empty : message);
            if (this.cbAlwaysEnabled.Checked && IsNullOrEmpty(textBox.Text)) {
                this.cbAlwaysEnabled.Checked = false;
            }
        }

        /// <summary>
        /// An invalid destination cancels validation, so focus stays in the box until the text is
        /// fixed; an empty box also unchecks the forward.
        /// </summary>
        private void txtExtBusyDestination_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox textBox = (TextBox)sender;
            string message;
            if (!ValidDestination(textBox.Text, out message)) {
                e.Cancel = true;
                errorProvider.SetError(textBox, message);
            } else {
                errorProvider.SetError(textBox, string.Empty);
            }
            if (this.cbExtBusyEnabled.Checked && IsNullOrEmpty(textBox.Text)) {
                this.cbExtBusyEnabled.Checked = false;
            }
        }

        /// <summary>
        /// Like the Always destination, this only marks the error without cancelling, and an empty
        /// box unchecks its forward.
        /// </summary>
        private void txtExtNADestination_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox textBox = (TextBox)sender;
            string message;
            errorProvider.SetError(textBox, ValidDestination(textBox.Text, out message) ? string.Empty : message);
            if (this.cbExtNAEnabled.Checked && IsNullOrEmpty(textBox.Text)) {
                this.cbExtNAEnabled.Checked = false;
            }
        }

        /// <summary>
        /// Invalid text cancels validation and keeps focus here; an empty box unchecks its forward.
        /// </summary>
        private void txtIntBusyDestination_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox textBox = (TextBox)sender;
            string message;
            if (!ValidDestination(textBox.Text, out message)) {
                e.Cancel = true;
                errorProvider.SetError(textBox, message);
            } else {
                errorProvider.SetError(textBox, string.Empty);
            }
            if (this.cbIntBusyEnabled.Checked && IsNullOrEmpty(textBox.Text)) {
                this.cbIntBusyEnabled.Checked = false;
            }
        }

        /// <summary>
        /// Invalid text cancels validation and keeps focus here; an empty box unchecks its forward.
        /// </summary>
        private void txtIntNADestination_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            TextBox textBox = (TextBox)sender;
            string message;
            if (!ValidDestination(textBox.Text, out message)) {
                e.Cancel = true;
                errorProvider.SetError(textBox, message);
            } else {
                errorProvider.SetError(textBox, string.Empty);
            }
            if (this.cbIntNAEnabled.Checked && IsNullOrEmpty(textBox.Text)) {
                this.cbIntNAEnabled.Checked = false;
            }
        }

        /// <summary>
        /// Checking enables the destination box and warns at once if it is blank; unchecking
        /// disables the box and clears any error, since a disabled destination is not checked.
        /// </summary>
        private void cbAlwaysEnabled_CheckedChanged(object sender, EventArgs e) {
            if (this.cbAlwaysEnabled.Checked) {
                this.txtAlwaysDestination.Enabled = true;
                errorProvider.SetError(this.txtAlwaysDestination, IsNullOrEmpty(this.txtAlwaysDestination.Text) ? MyResources.ValidateCheckedBlankDestination : string.Empty);
            } else {
                this.txtAlwaysDestination.Enabled = false;
                errorProvider.SetError(this.txtAlwaysDestination, string.Empty);
            }
        }

        /// <summary>
        /// Same enable-and-warn logic as the Always forward, for the external busy destination.
        /// </summary>
        private void cbExtBusyEnabled_CheckedChanged(object sender, EventArgs e) {
            if (this.cbExtBusyEnabled.Checked) {
                this.txtExtBusyDestination.Enabled = true;
                errorProvider.SetError(this.txtExtBusyDestination, IsNullOrEmpty(this.txtExtBusyDestination.Text) ? MyResources.ValidateCheckedBlankDestination : string.Empty);
            } else {
                this.txtExtBusyDestination.Enabled = false;
                errorProvider.SetError(this.txtExtBusyDestination, string.Empty);
            }
        }

        /// <summary>
        /// Same enable-and-warn logic, for the external no-answer destination.
        /// </summary>
        private void cbExtNAEnabled_CheckedChanged(object sender, EventArgs e) {
            if (this.cbExtNAEnabled.Checked) {
                this.txtExtNADestination.Enabled = true;
                errorProvider.SetError(this.txtExtNADestination, IsNullOrEmpty(this.txtExtNADestination.Text) ? MyResources.ValidateCheckedBlankDestination : string.Empty);
            } else {
                this.txtExtNADestination.Enabled = false;
                errorProvider.SetError(this.txtExtNADestination, string.Empty);
            }
        }

        /// <summary>
        /// Same enable-and-warn logic, for the internal busy destination.
        /// </summary>
        private void cbIntBusyEnabled_CheckedChanged(object sender, EventArgs e) {
            if (this.cbIntBusyEnabled.Checked) {
                this.txtIntBusyDestination.Enabled = true;
                errorProvider.SetError(this.txtIntBusyDestination, IsNullOrEmpty(this.txtIntBusyDestination.Text) ? MyResources.ValidateCheckedBlankDestination : string.Empty);
            } else {
                this.txtIntBusyDestination.Enabled = false;
                errorProvider.SetError(this.txtIntBusyDestination, string.Empty);
            }
        }

        /// <summary>
        /// Same enable-and-warn logic, for the internal no-answer destination.
        /// </summary>
        private void cbIntNAEnabled_CheckedChanged(object sender, EventArgs e) {
            if (this.cbIntNAEnabled.Checked) {
                this.txtIntNADestination.Enabled = true;
                errorProvider.SetError(this.txtIntNADestination, IsNullOrEmpty(this.txtIntNADestination.Text) ? MyResources.ValidateCheckedBlankDestination : string.Empty);
            } else {
                this.txtIntNADestination.Enabled = false;
                errorProvider.SetError(this.txtIntNADestination, string.Empty);
            }
        }

        /// <summary>
        /// Opens the rule dialog on the current rule, found by its row's position among HeaderRows,
        /// after committing any open edit and checking that both audio devices are selected.
        /// </summary>
        private void btnEditRule_Click(object sender, System.EventArgs e) {
            if (this.endRuleEditing()) {
                if (this.rulesGrid.CurrentRow != null) {
                    if (this.cbAudioInput.SelectedItem == null || this.cbAudioOutput.SelectedItem == null) {
                        MessageBox.Show(MyResources.MessageAudioDevicesNotSelected, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    int ruleIndex = this.rulesGrid.HeaderRows.IndexOf(this.rulesGrid.CurrentRow);
                    WaveDeviceInfo inputDevice = (WaveDeviceInfo)this.cbAudioInput.SelectedItem;
                    WaveDeviceInfo outputDevice = (WaveDeviceInfo)this.cbAudioOutput.SelectedItem;
                    frmCreateRule editRule = new frmCreateRule(this.m_preAnnounceCollection, ruleIndex, inputDevice.DeviceID, outputDevice.DeviceID);
                    if (editRule.ShowDialog() == DialogResult.OK) {
                        // On OK the library and the rule at the same index are replaced. Only the
                        // name and file cells are refreshed from the edited rule; the enabled cell
                        // keeps its current value.
                        this.m_preAnnounceCollection.WaveFilesContent = editRule.WaveFileLibrary;
                        this.m_preAnnounceCollection.PreAnnounceRules[ruleIndex] = editRule.PreAnnounceRule;
                        ((Xceed.Grid.CellRow)this.rulesGrid.CurrentRow).Cells[this.colRule.FieldName].Value = editRule.PreAnnounceRule.Name;
                        ((Xceed.Grid.CellRow)this.rulesGrid.CurrentRow).Cells[this.colFile.FieldName].Value = editRule.PreAnnounceRule.WaveFile;
                    }
                    editRule.Dispose();
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container when called from Dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
