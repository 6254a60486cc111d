/*
 * Runs the grid's find and replace, the options dialog, the date keywords in the search box, the
 * column checklist and paging for the main form. Find and replace work in one of two ways. With
 * the selected-cells box checked, they act on the copied selection, cell by cell. Otherwise they
 * walk down the column chosen in the combo box: FindAndSelectNextMatch selects the next matching
 * row, then ReplaceCellValue rewrites the first match in the last selected cell. Paging and option
 * changes set mMessagesToSkip and mMessagesQuerySize before CollectData, once
 * GetSaveDialogResponse has not returned Cancel.
 */
using Elasticsearch.Net;
using Mi.GridComponent;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Timers;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using Mi.Settings;
using jaltaRen.MCC.Server.Common.Models;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        #region event callbacks
        /// <summary>
        /// Swaps the contents of the find and replace boxes, using a temporary so the replace text
        /// is not lost when it is overwritten.
        /// </summary>
        private void GridOnFindReplaceReverseTextButtonClicked(object myObject, EventArgs myArgs)
        {
            var tmp = mGrid.GetReplaceTextBox().Text;
            mGrid.GetReplaceTextBox().Text = mGrid.GetFindTextBox().Text;
            mGrid.GetFindTextBox().Text = tmp;
        }

        /// <summary>
        /// Pressing Enter in the replace box does the same as the Replace button, with the key
        /// event passed on as the EventArgs.
        /// </summary>
        private void GridOnReplaceTextBoxKeyUp(object myObject, KeyEventArgs myArgs)
        {
            if (myArgs.KeyCode == Keys.Enter)
            {
                GridOnReplaceBtnClicked(myObject, myArgs);
            }
        }

        /// <summary>
        /// Pressing Enter in the find box does the same as the Find button.
        /// </summary>
        private void GridOnFindTextBoxKeyUp(object myObject, KeyEventArgs myArgs)
        {
            if (myArgs.KeyCode == Keys.Enter)
            {
                GridOnFindBtnClicked(myObject, myArgs);
            }
        }

        /// <summary>
        /// Returns the selected cells as a separate list and leaves the grid with nothing selected.
        /// Callers rely on this: each cell they select afterwards is then the only selected one,
        /// and the list lets them restore the original selection later.
        /// </summary>
        private List<DataGridViewCell> GetCopyOfSelectedCells()
        {
            var selectedCellsCopy = new List<DataGridViewCell>();
            foreach (DataGridViewCell cell in mGrid.GetGrid().SelectedCells)
            {
                selectedCellsCopy.Add(cell);
                cell.Selected = false;
            }
            return selectedCellsCopy;
        }

        /// <summary>
        /// Reselects the current selection in the order given by CompareCellsByGridLocation and
        /// returns the last position of that list, which callers use as an index into the grid's
        /// SelectedCells. With nothing selected the list is empty and the result is -1.
        /// </summary>
        private int GetUpperLeftMostSelectedIndex()
        {
            var selectedCells = GetCopyOfSelectedCells();
            selectedCells.Sort(CompareCellsByGridLocation);

            SelectCells(selectedCells);

            return selectedCells.Count - 1;
        }
        /// <summary>
        /// Does nothing until the grid is configured. In selected-cells mode it narrows the
        /// selection to the matching cells and reports a count. Otherwise it moves to the next
        /// match in the chosen column.
        /// </summary>
        private void GridOnFindBtnClicked(object myObject, EventArgs myArgs)
        {
            var powerGrid = mGrid.GetGrid();
            if (!powerGrid.Configured)
            {
                return;
            }

            AssertAtLeastOneCellSelected(powerGrid);
            var findString = mGrid.GetFindTextBox().Text;

            if (mGrid.GetSelectedCellCheckBox().Checked)
            {
                // Counts the cells reselected as matches; shown in the message even if a bad
                // pattern stops the loop part way.
                int nbrNeededToStringMatches = 0;
                var selectedCells = GetCopyOfSelectedCells();

                Func<DataGridViewCell, bool> FindPredicate;
                if (!mGrid.GetUseRegexCheckBox().Checked)
                {
                    // Plain search is a case-insensitive substring test on the cell text. Cells
                    // with a null value never match.
                    FindPredicate = cell => cell.Value != null && cell.Value.ToString().ToLower().Contains(findString.ToLower());
                }
                else
                {
                    // Regex search uses the find text as a case-insensitive pattern. An invalid
                    // pattern throws ArgumentException only when the predicate first runs, inside
                    // the loop below.
                    FindPredicate = cell => cell.Value != null && Regex.Match(cell.Value.ToString(), findString, RegexOptions.IgnoreCase).Success;
                }

                try
                {
                    // Where is lazy, so each cell is tested as the loop reaches it, and a pattern
                    // error is caught by the surrounding try. Cells that do not match stay
                    // deselected.
                    foreach (var cell in selectedCells.Where(FindPredicate))
                    {
                        cell.Selected = true;
                        nbrNeededToStringMatches++;
                    }
                }
                catch (ArgumentException argumentException)
                {
                    Logger.Log(this, Level.Error, "Bad search text: " + argumentException.Message);
                }

                // Uses the plural suffix for every count other than one: 0 gives "0 matches", 1
                // gives "1 match".
                MessageBox.Show(string.Format("{0} match{1} found within the selected cells.", nbrNeededToStringMatches, (nbrNeededToStringMatches == 1 ? "" : "es")));
            }
            else
            {
                // Reselects the selection in sorted order and takes the row of the cell at the
                // returned index as the starting row.
                var upperLeftMostIndex = GetUpperLeftMostSelectedIndex();
                var selectedRowIndex = powerGrid.SelectedCells[upperLeftMostIndex].RowIndex;
                var rowCollection = powerGrid.Rows;
                var selectedColumnConv = mGrid.GetSelectColumnComboBox().SelectedItem.ToString();

                //must decrement by one since FindAndSelectNextMatch starts searching on the next index
                if (!rowCollection[selectedRowIndex].Cells[selectedColumnConv].Selected)
                {
                    // Example: for starting row 5, if its cell in the chosen column is not
                    // selected, the index becomes 4, so the search begins on row 5 itself. If that
                    // cell is already selected, the search begins on row 6 and moves past the
                    // current match.
                    selectedRowIndex--;
                }
                FindAndSelectNextMatch(selectedRowIndex, rowCollection);
            }
        }

        /// <summary>
        /// Replaces one occurrence. In selected-cells mode it stops at the first cell where a
        /// replacement succeeds. In column mode it first selects the next match after the starting
        /// row, with no decrement, so the starting row itself is skipped.
        /// </summary>
        private void GridOnReplaceBtnClicked(object myObject, EventArgs myArgs)
        {
            var powerGrid = mGrid.GetGrid();
            if (!powerGrid.Configured)
            {
                return;
            }

            AssertAtLeastOneCellSelected(powerGrid);

            if (mGrid.GetSelectedCellCheckBox().Checked)
            {
                var selectedCells = GetCopyOfSelectedCells();
                // Sorting makes the replacement land on the first eligible cell in
                // CompareCellsByGridLocation order.
                selectedCells.Sort(CompareCellsByGridLocation);

                // Cells in a column named Id, in any letter case, are never edited.
                foreach (var cell in selectedCells.Where(cell => !cell.OwningColumn.Name.Equals("Id", StringComparison.InvariantCultureIgnoreCase)))
                {
                    // Only this cell is selected now, so ReplaceCellValue, which reads the last
                    // selected cell, acts on it.
                    cell.Selected = true;
                    // The column combo box is offset by one from the grid's column indexes. For
                    // example, grid column 3 selects combo item 2.
                    mGrid.GetSelectColumnComboBox().SelectedIndex = cell.ColumnIndex - 1;

                    if (ReplaceCellValue())
                    {
                        break;
                    }
                    // Reached only when this cell produced no replacement. If it is the last cell
                    // of the whole sorted copy, the user is told nothing further matched.
                    if (cell == selectedCells.Last())
                    {
                        MessageBox.Show("No further matches found.");
                    }
                    cell.Selected = false;
                }
                // Restores the full original selection, whatever the loop selected or deselected.
                foreach (var cell in selectedCells)
                {
                    cell.Selected = true;
                }
            }
            else
            {
                var upperLeftMostIndex = GetUpperLeftMostSelectedIndex();
                var selectedRowIndex = powerGrid.SelectedCells[upperLeftMostIndex].RowIndex;
                var rowCollection = powerGrid.Rows;

                var foundMatch = FindAndSelectNextMatch(selectedRowIndex, rowCollection);
                if (!foundMatch)
                {
                    // FindAndSelectNextMatch has already shown the no-match message; focus moves
                    // off the grid.
                    mGrid.GetPagingToolStrip().Focus();
                    return;
                }

                ReplaceCellValue();
            }
        }

        /// <summary>
        /// Replaces the first occurrence of the find text in the last entry of SelectedCells and
        /// returns true only when a new value was stored. It returns false for columns protected on
        /// the current grid type, null values, no match, a bad pattern or a rejected store.
        /// </summary>
        private bool ReplaceCellValue()
        {
            var powerGrid = mGrid.GetGrid();
            var replaceText = mGrid.GetReplaceTextBox().Text;
            var findString = mGrid.GetFindTextBox().Text;
            var selectedCell = powerGrid.SelectedCells[powerGrid.SelectedCells.Count - 1];
            var objVal = selectedCell.Value;

            // Each grid type has its own columns that replace never changes; a match in them is
            // reported as no replacement.
            if (mGrid.IsMultiMediaGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(PropertyName.Name.ToString())
                        || selectedCell.OwningColumn.Name.Equals(PropertyName.Link.ToString()))
                {
                    return false;
                }
            }

            if (mGrid.IsContactGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(ContactPropertyName.AccountId.ToString())
                        || selectedCell.OwningColumn.Name.Equals(ContactPropertyName.ContactId.ToString())
                        || selectedCell.OwningColumn.Name.Equals(ContactPropertyName.InboundAddress.ToString()))
                {
                    return false;
                }
            }

            if (mGrid.IsCaseGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(CasePropertyName.AccountId.ToString())
                        || selectedCell.OwningColumn.Name.Equals(CasePropertyName.ContactId.ToString()))
                {
                    return false;
                }
            }

            if (mGrid.IsVoiceGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(VoicePropertyName.Name.ToString())
                        || selectedCell.OwningColumn.Name.Equals(VoicePropertyName.Link.ToString()))
                {
                    return false;
                }
            }

            if (mGrid.IsReplyTemplateGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(ReplyTemplatePropertyName.Name.ToString())
                        || selectedCell.OwningColumn.Name.Equals(ReplyTemplatePropertyName.CreatedBy.ToString())
                        || selectedCell.OwningColumn.Name.Equals(ReplyTemplatePropertyName.LastModifiedBy.ToString()))
                {
                    return false;
                }
            }

            if (mGrid.IsPopularityGrid())
            {
                if (selectedCell.OwningColumn.Name.Equals(PopularityPropertyName.CreatedBy.ToString())
                        || selectedCell.OwningColumn.Name.Equals(PopularityPropertyName.KeywordEn.ToString())
                        || selectedCell.OwningColumn.Name.Equals(PopularityPropertyName.KeywordFr.ToString()))
                {
                    return false;
                }
            }

            if (objVal == null)
            {
                return false;
            }

            // The value before the edit is handed to the grid before anything is changed.
            mGrid.SetCellOriginalValue(objVal);
            var origStr = objVal.ToString();
            int idx;
            int findLength;

            if (!mGrid.GetUseRegexCheckBox().Checked)
            {
                // Plain mode compares case-insensitively by ordinal. An empty find string matches
                // at index 0 with length 0, so the replace text is inserted at the start of the
                // value.
                idx = origStr.IndexOf(findString, StringComparison.OrdinalIgnoreCase);
                findLength = findString.Length;
            }
            else
            {
                try
                {
                    var m = Regex.Match(origStr, findString, RegexOptions.IgnoreCase);
                    // A zero-length regex match counts as no match unless the value itself is
                    // empty. This keeps patterns such as "x*" from inserting text into every cell.
                    idx = (m.Success && (origStr.Length == 0 || m.Length != 0)) ? m.Index : -1;
                    findLength = m.Length;
                }
                catch (ArgumentException argumentException)
                {
                    Logger.Log(this, Level.Error, "Bad search text: " + argumentException.Message);
                    return false;
                }
            }

            if (idx != -1)
            {
                // Cuts out the matched span and inserts the replacement there. Example: value
                // "abc", find "b", replace "X": idx is 1 and length 1, so "a" + "c" gives "ac",
                // and inserting at 1 gives "aXc".
                origStr = origStr.Substring(0, idx) + origStr.Substring(idx + findLength);
                origStr = origStr.Insert(idx, replaceText);

                try
                {
                    // A change the grid rejects surfaces as an exception. It is shown to the user
                    // and reported as no replacement.
                    mGrid.StoreValue(selectedCell.RowIndex, selectedCell.ColumnIndex, origStr, true);
                }
                catch (Exception gridChangeException)
                {
                    System.Windows.Forms.MessageBox.Show($"Invalid change detected... {gridChangeException.Message}");
                    return false;
                }

                return true;
            }

            return false;
        }


        /// <summary>
        /// Counts every successful ReplaceCellValue and reports the total at the end, with the same
        /// plural rule as Find.
        /// </summary>
        private void GridOnReplaceAllBtnClicked(object myObject, EventArgs myArgs)
        {
            var powerGrid = mGrid.GetGrid();
            if (!powerGrid.Configured)
            {
                return;
            }

            AssertAtLeastOneCellSelected(powerGrid);
            var nbrOfReplacements = 0;

            if (mGrid.GetSelectedCellCheckBox().Checked)
            {
                // The copy is not sorted here, so cells are handled in the order the grid listed
                // them.
                var selectedCellsCopy = GetCopyOfSelectedCells();

                foreach (var cell in selectedCellsCopy.Where(cell => !cell.OwningColumn.Name.Equals("Id", StringComparison.InvariantCultureIgnoreCase)))
                {
                    cell.Selected = true;
                    // Same combo offset as in single replace: grid column index minus one.
                    mGrid.GetSelectColumnComboBox().SelectedIndex = cell.ColumnIndex - 1;

                    if (ReplaceCellValue())
                    {
                        nbrOfReplacements++;
                    }
                    // Deselecting after each cell keeps the next cell as the only selected one for
                    // ReplaceCellValue.
                    cell.Selected = false;
                }
                foreach (var cell in selectedCellsCopy)
                {
                    cell.Selected = true;
                }
            }
            else
            {
                var rowCollection = mGrid.GetGrid().Rows;

                // Starting at -1 makes the first search begin at row 0.
                var selectedRowIndex = -1;
                while (selectedRowIndex < rowCollection.Count)
                {
                    // Each pass selects the next matching row below the previous one. The final
                    // pass fails and shows the no-more-matches message before the count is shown.
                    var foundMatch = FindAndSelectNextMatch(selectedRowIndex, rowCollection);

                    if (!foundMatch)
                    {
                        break;
                    }
                    if (ReplaceCellValue())
                    {
                        nbrOfReplacements++;
                    }

                    // After ClearSelection and one match, the matched cell is the only selected
                    // cell. Continuing after its row means each row is replaced at most once per
                    // run, even if it holds several occurrences.
                    selectedRowIndex = powerGrid.SelectedCells[0].RowIndex;
                }
            }
            System.Windows.Forms.MessageBox.Show($"{nbrOfReplacements} replacement{(nbrOfReplacements == 1 ? "" : "s")} made.");
        }
        /// <summary>
        /// Clears the selection and, starting at selectedRowIndex + 1, selects the cell in the
        /// chosen column of the first row whose text matches. It returns true on a match. If no row
        /// matches or the pattern is bad, it shows a message, focuses the paging strip, selects the
        /// top-left cell and returns false.
        /// </summary>
        private bool FindAndSelectNextMatch(int selectedRowIndex, DataGridViewRowCollection rowCollection)
        {
            var findString = mGrid.GetFindTextBox().Text;
            var selectedColumn = mGrid.GetSelectColumnComboBox().SelectedItem.ToString();
            mGrid.GetGrid().ClearSelection();

            Func<string, bool> StringFindPredicate;
            if (mGrid.GetUseRegexCheckBox().Checked)
            {
                StringFindPredicate = str =>
                {
                    var m = Regex.Match(str, findString, RegexOptions.IgnoreCase);
                    // Tested against the lower-cased cell text. As in ReplaceCellValue, an empty
                    // regex match only counts for an empty value.
                    return m.Success && (str.Length == 0 || m.Length != 0);
                };
            }
            else
            {
                // The cell text is already lower-cased, so lowering the find text makes this
                // case-insensitive. An empty find string matches only cells whose text is empty.
                StringFindPredicate = str => str.Contains(findString.ToLower())
                                                && (!string.IsNullOrEmpty(findString) || findString.Equals(str));
            }

            // must use rowCollection rather than powerGrid.SelectedCells[0].RowIndex which will 
            // hit the same row on multiple calls if current rowIndex is not a valid match
            for (var i = selectedRowIndex + 1; i < rowCollection.Count; i++)
            {
                var cell = rowCollection[i].Cells[selectedColumn];
                // Rows with a null value in the column are skipped, not matched.
                if (cell.Value == null)
                {
                    continue;
                }
                var str = cell.Value.ToString().ToLower();

                try
                {
                    if (StringFindPredicate(str))
                    {
                        cell.Selected = true;
                        return true;
                    }
                }
                catch (ArgumentException argumentException)
                {
                    // Regex.Match throws ArgumentException for an invalid pattern. The search
                    // stops at the first such failure.
                    Logger.Log(this, Level.Error, "Bad search text: " + argumentException.Message);
                    MessageBox.Show("Bad search text: " + argumentException.Message);
                    mGrid.GetPagingToolStrip().Focus();
                    mGrid.GetGrid().Rows[0].Cells[0].Selected = true;
                    return false;
                }
            }

            MessageBox.Show($"No more matches found in -{selectedColumn}- column.");
            mGrid.GetPagingToolStrip().Focus();
            mGrid.GetGrid().Rows[0].Cells[0].Selected = true;

            return false;
        }

        /// <summary>
        /// Cancel only hides the dialog, so its text and check boxes keep their state for the next
        /// opening.
        /// </summary>
        private void GridOnFindReplaceDialogCancel(object myObject, EventArgs myArgs)
        {
            mGrid.GetFindDialog().Visible = false;
        }

        /// <summary>
        /// Before opening the find dialog modally, sets its column combo box to the column of the
        /// cell at the index returned by GetUpperLeftMostSelectedIndex.
        /// </summary>
        private void GridOnFindReplaceButtonPressed(object myObject, EventArgs myArgs)
        {
            var findDialog = mGrid.GetFindDialog();
            var powerGrid = mGrid.GetGrid();
            var upperLeftMostIndex = GetUpperLeftMostSelectedIndex();

            mGrid.GetSelectColumnComboBox().SelectedItem = powerGrid.Columns[powerGrid.SelectedCells[upperLeftMostIndex].ColumnIndex].Name;
            findDialog.Opacity = 1.0;
            findDialog.ShowDialog(mGrid);
        }


        /// <summary>
        /// Applies the options dialog values and reloads data only if one of the five settings
        /// changed. When the grid holds data, the user is first asked about saving, and Cancel
        /// leaves the settings as they were.
        /// </summary>
        private async void GridOnOptionsDialogOk(object myObject, EventArgs myArgs)
        {
            mGrid.GetOptionsPageSizeTextBox().ClearUndo(); //if user pressed ctrl-Z, ClearUndo will clear the action

            // save new values and fetch new data if something changed from what was saved in global settings
            int newPageSize = int.Parse(mGrid.GetOptionsPageSizeTextBox().Text);
            int newMaxFiles = int.Parse(mGrid.GetMaximumFilesTextBox().Text);
            bool newGetArchives = mGrid.GetArchivedRecordsCheckBox().Checked;
            bool newGetDrafts = mGrid.GetDraftsCheckBox().Checked;
            bool newGetDraftsOnly = mGrid.GetOnlyDraftsCheckBox().Checked;

            if ((mGlobal.GetArchivedRecords != newGetArchives
                  || newPageSize != mGlobal.PageSize
                  || newMaxFiles != mGlobal.MaximumRecordsQueried
                  || newGetDrafts != mGlobal.GetDrafts
                  || newGetDraftsOnly != mGlobal.GetDraftsOnly))
            {
                if (!mGrid.GetGrid().Configured)
                {
                    // With no configured grid there is nothing to reload, so the settings are
                    // simply stored.
                    mGlobal.UpdateAllSettings(newPageSize, newMaxFiles, newGetArchives, newGetDrafts, newGetDraftsOnly);
                }
                else
                {
                    var saveDialogResponse = await GetSaveDialogResponse();

                    if (saveDialogResponse != DialogResult.Cancel)
                    {
                        mGlobal.UpdateAllSettings(newPageSize, newMaxFiles, newGetArchives, newGetDrafts, newGetDraftsOnly);

                        //reset moving around indexes               
                        mMessagesToSkip = 0;
                        mMessagesQuerySize = mGlobal.PageSize;

                        //reset data in grid
                        ResetGrid();

                        //grab new data from elastic search
                        QueryElasticIndex();
                        CollectData();
                    }

                }
            }

            // For the multimedia grid the label reads "Filter with archives:" or "Filter without
            // archives:", depending on the archive box. Every other grid shows "Filter:".
            mGrid.GetSearchStripNameLabel().Text = mGrid.IsMultiMediaGrid()
                ? "Filter with" + (newGetArchives ? "" : "out") + " archives:"
                : "Filter:";
            mGrid.OnResize();
        }

        /// <summary>
        /// Replaces the grid's data with a copy of the empty table and clears cached pages and the
        /// record count. It keeps the user's column display order and returns to page 0.
        /// </summary>
        private void ResetGrid()
        {
            // reset grid to take into account changes from options (retain grid display order)
            Dictionary<string, int> columnOrder = SaveColumnDisplayOrder();
            mDataTable = mEmptyDataTable.Copy();
            // Records the search box text as the last search, so later queries use it.
            mLastSearchString = mGrid.GetSearchTextBox().Text;
            mGrid.GetTotalNumOfRecords().Text = "";

            CleanAllPagesFromCache();
            HideColumns();

            if (columnOrder.Count != 0)
            {
                ArrangeColumnDisplayOrder(columnOrder);
            }

            mGrid.GetGrid().CurrentPage = 0; //and reset grid's current page
        }

        /// <summary>
        /// Columns are rebuilt when the data source changes, so ReadOnly has to be set again each
        /// time. Names with no column return null from the indexer and are skipped.
        /// </summary>
        private void GridOnGridDataSourceChanged(object myObject, EventArgs myArgs)
        {
            // need to make fields read only after fields have been loaded
            mReadonlyPropertiesList.ForEach(property =>
            {
                var col = mGrid.GetGrid().Columns[property];
                if (col != null)
                {
                    col.ReadOnly = true;
                }
            });
        }

        private void GridOnOptionsPropertiesButtonPressed(object myObject, EventArgs myArgs)
        {
            mGrid.GetOptionsDialog().ShowDialog();
        }

        /// <summary>
        /// The date panel hides whenever the search box loses focus.
        /// </summary>
        private void GridOnSearchTextBoxLostFocus(object myObject, EventArgs myArgs)
        {
            mGrid.GetDatePanelTableLayout().Visible = false;
        }

        private void GridOnSearchTextBoxClicked(object myObject, EventArgs myArgs)
        {
            // The caret position is saved first because the show/hide check and the date insertion
            // both read mSavedCurrentCaretPosition.
            SaveCurrentCaretPosition();
            ShowHideDatePanelTableLayout();
        }

        /// <summary>
        /// Escape in the focused search box closes the date panel. Returning true consumes the key;
        /// any other key or focus goes to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                if (mGrid.GetSearchTextBox() != null && mGrid.GetSearchTextBox().Focused)
                {
                    mGrid.GetDatePanelTableLayout().Visible = false;
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void GridOnSearchTextBoxKeyPressed(object myObject, KeyEventArgs myArgs)
        {
            if (myArgs.KeyCode == Keys.Enter)
            {
                mGrid.GetDatePanelTableLayout().Visible = false;
                GridOnSearchButtonClicked(myObject, myArgs);
            }
            else if (myArgs.KeyCode == Keys.Right || myArgs.KeyCode == Keys.Left || myArgs.KeyCode == Keys.Up || myArgs.KeyCode == Keys.Down)
            {
                SaveCurrentCaretPosition();
                ShowHideDatePanelTableLayout();
            }
        }

        private void SaveCurrentCaretPosition()
        {
            mSavedCurrentCaretPosition = mGrid.GetSearchTextBox().SelectionStart;
        }

        public void ShowHideDatePanelTableLayout()
        {
            // Invoke runs the check on the grid's UI thread, so callers on other threads can use
            // this too.
            mGrid.Invoke((MethodInvoker)(() =>
            {
                if (DatePanelShouldBeShown())
                {
                    mGrid.GetDatePanelTableLayout().Visible = true;
                }
                else
                {
                    mGrid.GetDatePanelTableLayout().Visible = false;
                }
            }));
        }

        private void GridOnDatePanelBtnClicked(object myObject, EventArgs myArgs)
        {
            // The clicked button's caption selects the keyword written into the search box. A
            // caption not listed here does nothing.
            var btn = ((Button)myObject).Text;
            switch (btn)
            {
                case "Today":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "today", "");
                    break;
                case "Yesterday":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "yesterday", "");
                    break;
                case "This Week":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "this week", "");
                    break;
                case "Last Week":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "last week", "");
                    break;
                case "This Month":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "this month", "");
                    break;
                case "Last Month":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "last month", "");
                    break;
                case "This Year":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "this year", "");
                    break;
                case "Last Year":
                    InsertDateSelected(IndexRangeOfLastDateKeyword(), "last year", "");
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Equal start and end days write a single date. A start before the end writes a range. A
        /// start after the end writes nothing.
        /// </summary>
        private void GridOnDateSelected(object myObject, DateRangeEventArgs myArgs)
        {
            // If dates selected in calendar are the same,  write only start date (probably choose Today here)
            var compare = myArgs.Start.Date.CompareTo(myArgs.End.Date);
            if (compare == 0)
            {
                ShowDateSelected(myArgs.Start.Date.ToShortDateString(), "");
            }
            else if (compare < 0) // set start and end date if end is greater than start
            {
                ShowDateSelected(myArgs.Start.Date.ToShortDateString(), myArgs.End.Date.ToShortDateString());
            }
        }

        /// <summary>
        /// Writes the date after the date keyword, moves the caret to the end of the search box and
        /// keeps the date panel open.
        /// </summary>
        private void ShowDateSelected(string startDate, string endDate)
        {
            mGrid.Invoke((MethodInvoker)(() =>
            {
                InsertDateSelected(IndexRangeOfLastDateKeyword(), startDate, endDate);

                mGrid.GetSearchTextBox().Focus();
                mGrid.GetSearchTextBox().Select(mGrid.GetSearchTextBox().TextLength, 0);
                mGrid.GetDatePanelTableLayout().Visible = true;
            }));
        }

        /// <summary>
        /// Replaces the text between FirstDateKeywordIndex and NextDateKeywordOrMaxIndex with the
        /// start date, or "start..end", followed by a space. It does nothing when the start is -1
        /// or the range is negative.
        /// </summary>
        public void InsertDateSelected(IndexRange indexRange, string startDate, string endDate)
        {
            if (!indexRange.Equals(null))
            {
                var searchText = mGrid.GetSearchTextBox().Text;
                var len = indexRange.NextDateKeywordOrMaxIndex - indexRange.FirstDateKeywordIndex;

                if (indexRange.FirstDateKeywordIndex != -1 && len >= 0)
                {
                    // Removes the old value so the new one is inserted in its place, not added
                    // beside it.
                    string searchTextClone = searchText.Substring(0, indexRange.FirstDateKeywordIndex) + searchText.Substring(indexRange.NextDateKeywordOrMaxIndex);

                    mGrid.GetSearchTextBox().Text =
                        endDate.Equals("") ? searchTextClone.Insert(indexRange.FirstDateKeywordIndex, startDate + " ")
                                           : searchTextClone.Insert(indexRange.FirstDateKeywordIndex, startDate + ".." + endDate + " ");
                }
            }
        }

        /// <summary>
        /// Finds, from the saved caret position, where the value of a date keyword starts and where
        /// the next "word:" keyword begins. The end of the text is used when there is no next
        /// keyword. The initial zeros are always overwritten.
        /// </summary>
        private IndexRange IndexRangeOfLastDateKeyword()
        {
            var indexRange = new IndexRange() { FirstDateKeywordIndex = 0, NextDateKeywordOrMaxIndex = 0 };
            int idx = mSavedCurrentCaretPosition;

            string searchText = mGrid.GetSearchTextBox().Text;
            int whitespaceBegin = IndexOfPreviousWhitespaceChar(searchText, idx);
            var searchString = searchText.Substring(whitespaceBegin);

            // If no "date...:" keyword is found, Index and Length are 0, so the range starts at
            // the whitespace boundary itself.
            var m1 = Regex.Match(searchString, @"date.*?:", RegexOptions.IgnoreCase);
            // Note that because we're slicing on a whitespace boundary, the index for 
            // m1 will always be 0, but we need to adjust the index to begin at the last character
            // before the whitespace boundary
            idx = m1.Index + m1.Length + whitespaceBegin;
            indexRange.FirstDateKeywordIndex = idx;

            // Searching after the date keyword makes m2.Index relative to idx. Example: if
            // whitespaceBegin is 7 in "from:a date:old to:b", m1 matches "date:", idx = 0 + 5 + 7
            // = 12, and m2 finds "to:" at 4, so the end is 16 and the text becomes "from:a
            // date:today to:b".
            var m2 = Regex.Match(searchString.Substring(m1.Length), @"\w+?:", RegexOptions.IgnoreCase);

            // same comment as for m1
            var lengthOfMax = m2.Success ? m2.Index + idx : mGrid.GetSearchTextBox().Text.Length;
            indexRange.NextDateKeywordOrMaxIndex = lengthOfMax;

            return indexRange;
        }

        /// <summary>
        /// Timer elapsed events run off the UI thread. The panel is shown through Invoke only when
        /// the call really comes from another thread.
        /// </summary>
        private void GridOnDateEntered(object myObject, ElapsedEventArgs myArgs)
        {
            if (mGrid.InvokeRequired)
            {
                mGrid.Invoke((MethodInvoker)(() =>
                {
                    mGrid.GetDatePanelTableLayout().Visible = true;
                }));
            }
        }

        private void GridOnCheckListBoxItemChecked(object myObject, ItemCheckEventArgs myArgs)
        {
            // Checking items in code raises this event again. Detaching the handler stops
            // recursion until it is reattached at the end.
            mGrid.OnCheckListBoxItemChecked -= GridOnCheckListBoxItemChecked;
            // Item 0 is the "select all" entry. Items 1 to Columns.Count stand for the grid
            // columns, and checking or unchecking item 0 sets them all the same way.
            if (myArgs.Index == 0)
            {
                switch (myArgs.NewValue)
                {
                    case CheckState.Checked:
                        for (var i = 1; i < mGrid.GetGrid().Columns.Count + 1; i++)
                        {
                            mGrid.GetPropertiesCheckList().SetItemCheckState(i, CheckState.Checked);
                        }
                        break;

                    case CheckState.Unchecked:
                        for (var i = 1; i < mGrid.GetGrid().Columns.Count + 1; i++)
                        {
                            mGrid.GetPropertiesCheckList().SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;

                    default:
                        break;
                }
            }
            else
            {
                switch (myArgs.NewValue)
                {
                    case CheckState.Checked:
                        //Check the "select all" item once all other items are checked
                        var i = 1;
                        for (; i < mGrid.GetGrid().Columns.Count + 1; i++)
                        {
                            // ItemCheck fires before the clicked item's state changes, so that
                            // item is excluded and counted as checked. The loop stops at any other
                            // item that is still unchecked.
                            if ((myArgs.Index != i) && ((mGrid.GetPropertiesCheckList().GetItemCheckState(i) == CheckState.Unchecked)))
                            {
                                break;
                            }
                        }
                        // The loop ran to its end only if no other item was unchecked, so every
                        // column is now checked.
                        if (i == (mGrid.GetGrid().Columns.Count + 1))
                        {
                            mGrid.GetPropertiesCheckList().SetItemCheckState(0, CheckState.Checked);
                        }
                        break;

                    case CheckState.Unchecked:
                        // Any column being unchecked means "select all" no longer holds.
                        mGrid.GetPropertiesCheckList().SetItemCheckState(0, CheckState.Unchecked);
                        break;

                    default:
                        break;
                }
            }
            mGrid.OnCheckListBoxItemChecked += GridOnCheckListBoxItemChecked;
        }

        /// <summary>
        /// The page number typed by the user starts at 1, while the cache and CurrentPage start at
        /// 0. Text that is not a number is ignored. Values below 1 are clamped to 1, and
        /// values above the total pages are refused.
        /// </summary>
        private async void GridOnPageNumberChange(object myObject, KeyEventArgs myArgs)
        {
            if (myArgs.KeyCode == Keys.Enter)
            {
                if (!string.IsNullOrEmpty(mGrid.GetPageNumberTextBox().Text))
                {
                    int pageNumber;
                    if (!int.TryParse(mGrid.GetPageNumberTextBox().Text, out pageNumber))
                    {
                        mGrid.GetPageNumberTextBox().Text = (mGrid.GetGrid().CurrentPage + 1).ToString();
                        return;
                    }

                    pageNumber = pageNumber < 1 ? 1 : pageNumber;

                    var powerGrid = mGrid.GetGrid();
                    if (pageNumber > powerGrid.TotalPages())
                    {
                        mGrid.GetPageNumberTextBox().Text = (powerGrid.CurrentPage + 1).ToString();
                        MessageBox.Show(string.Format("Maximum Page Number is {0}", powerGrid.TotalPages()));
                        mGrid.GetPageNumberTextBox().Focus();
                        return;
                    }

                    // Pending edits are offered for saving before the page changes. Cancel keeps
                    // the current page.
                    var saveDialogResponse = await GetSaveDialogResponse();

                    if (saveDialogResponse == DialogResult.Cancel)
                    {
                        return;
                    }

                    // After a save, cached pages may be out of date, so the page is fetched fresh.
                    bool hasBeenSaved = saveDialogResponse == DialogResult.Yes || mGrid.PageWasSaved();

                    // Fetch page from cache if possible
                    if (powerGrid.PageIsInCache(pageNumber - 1) && !hasBeenSaved)
                    {
                        Dictionary<string, int> columnOrder = SaveColumnDisplayOrder();
                        // The cache is addressed by index 0 and up, while OnPageNumberEntered
                        // takes the number the user typed. The column order saved just before is
                        // restored afterwards.
                        powerGrid.OnPageNumberEntered(pageNumber);

                        if (columnOrder.Count > 0)
                        {
                            ArrangeColumnDisplayOrder(columnOrder);
                        }

                        HideColumns();
                        SetupGridAndMetaData();
                    }
                    else // Fetch page from Elastic
                    {
                        if (hasBeenSaved)
                        {
                            powerGrid.CleanUp();
                            QueryElasticIndex();
                        }
                        else
                        {
                            mGrid.btnUpdate.Enabled = false;
                        }

                        // Example: a page size of 50 and page 3 gives 50 * 2 = 100 records
                        // skipped.
                        mMessagesToSkip = mGlobal.PageSize * (pageNumber - 1);
                        mMessagesQuerySize = mGlobal.PageSize;

                        CollectData();
                    }
                }
            }
        }


        /// <summary>
        /// pageNumber here is the 0-based target page. goToPage, the grid's own move, runs only
        /// when that page is served from the cache; otherwise the page is fetched from
        /// Elasticsearch by offset.
        /// </summary>
        private async void NavigateToPage(Action goToPage, int pageNumber)
        {
            var saveDialogResponse = await GetSaveDialogResponse();

            if (saveDialogResponse == DialogResult.Cancel)
            {
                return;
            }

            bool hasBeenSaved = saveDialogResponse == DialogResult.Yes || mGrid.PageWasSaved();

            // Fetch page from cache if possible
            if (mGrid.GetGrid().PageIsInCache(pageNumber) && !hasBeenSaved)
            {
                Dictionary<string, int> columnOrder = SaveColumnDisplayOrder();

                goToPage();

                ArrangeColumnDisplayOrder(columnOrder);
                HideColumns();
                SetupGridAndMetaData();
            }
            else // Fetch page from Elastic
            {
                if (hasBeenSaved)
                {
                    mGrid.GetGrid().CleanUp();
                    QueryElasticIndex();
                }

                // Calculate number of messages we will need to skip to show 
                // the data since the last page in our query
                mMessagesToSkip = mGlobal.PageSize * pageNumber;
                mMessagesQuerySize = mGlobal.PageSize;

                CollectData();
            }

            // Update is disabled after every completed move, whether the page came from the cache
            // or a new fetch.
            mGrid.btnUpdate.Enabled = false;
        }

        private void GridOnBtnPreviousClicked(object myObject, EventArgs myArgs)
        {
            var myGrid = mGrid.GetGrid();
            // CurrentPage is 0-based, so the previous page's index is CurrentPage - 1 and the next
            // page's is CurrentPage + 1.
            NavigateToPage(myGrid.OnGotoPrev, myGrid.CurrentPage - 1);
        }

        private void GridOnBtnNextClicked(object myObject, EventArgs myArgs)
        {
            var myGrid = mGrid.GetGrid();
            NavigateToPage(myGrid.OnGotoNext, myGrid.CurrentPage + 1);
        }
        #endregion
    }
}
