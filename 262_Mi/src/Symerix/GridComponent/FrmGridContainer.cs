/*
 * Writes pending grid cell edits back to the index and keeps the form's per-page change sets,
 * progress display and exposed controls in step. Edits arrive through the
 * SaveReplace…ToAllChangesList methods, each of which stores one change item per cell in a
 * per-grid hash set and turns saving on. SaveCaseData and SaveReplyTemplateData later walk their
 * sets in comparer order. Each change becomes a remove, update or delete-and-insert call on the
 * matching index controller, the grid's date cells are refreshed, and mFilesSaved goes up.
 * UpdateSaveBar turns mFilesSaved into a percentage of the current grid's change count, and it and
 * UpdateProgressBar marshal their control updates onto the owning thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        /// <summary>
        /// Pushes each pending case cell change to the case index, one at a time, and reports
        /// progress after each one that gets through. A null or empty value removes the property,
        /// and DBNull also removes it and stamps the row's modified date. A DateCreated change
        /// rewrites the stored record, and an Id change recreates the case and repoints its
        /// messages and voice records. Any other change is sent as an update of a record holding
        /// the Id and that property.
        /// </summary>
        private void SaveCaseData()
        {
            // The SortedSet orders the changes with CaseCellChangeComparer and keeps just one of
            // any items that comparer rates equal, so both the save order and which changes get
            // applied depend on that comparer.
            var sortedSet = new SortedSet<CaseCellChangeValue>(mAllChangedCaseCellsOnCurrentPage, new CaseCellChangeComparer());
            var seenValues = new Dictionary<string, List<CaseCellChangeValue>>();
            foreach (CaseCellChangeValue caseCellChangeValue in sortedSet)
            {
                if (!seenValues.ContainsKey(caseCellChangeValue.Id))
                {
                    seenValues.Add(caseCellChangeValue.Id, new List<CaseCellChangeValue>());
                }

                seenValues[caseCellChangeValue.Id].Add(caseCellChangeValue);
                // An empty string counts the same as null. This branch lies outside the try, so an
                // exception from Remove is not caught in the loop and ends the whole method.
                if (caseCellChangeValue.Value == null || caseCellChangeValue.Value.Equals(string.Empty))
                {
                    CaseIndexController.Remove(caseCellChangeValue.Id, caseCellChangeValue.PropertyName);
                }
                else
                {
                    try
                    {
                        // DBNull removes the property like null does, but the grid's DateModified
                        // cell is also set directly to the current UTC time, since no record is
                        // built or read back on this path.
                        if (caseCellChangeValue.Value == DBNull.Value)
                        {

                            CaseIndexController.Remove(caseCellChangeValue.Id, caseCellChangeValue.PropertyName);
                            UpdateCell(caseCellChangeValue.Row, CasePropertyName.DateModified.ToString(), DateTime.UtcNow);
                        }
                        else
                        {
                            // Starts as a record that carries only the case Id; each branch below
                            // either fills in one property on it or replaces it with the stored
                            // record.
                            var updatedRecord = new CaseRecord(caseCellChangeValue.Id);
                            if (caseCellChangeValue.PropertyName == CasePropertyName.DateCreated)
                            {
                                // Reads the stored case so all its other fields survive the
                                // rewrite. When the read gives null, nothing is written and
                                // updatedRecord stays the bare Id record.
                                var oldRecord = ReadCaseRecord(updatedRecord.Id);
                                if (oldRecord is not null)
                                {
                                    // The cast expects the cell to hold a DateTime; any other type
                                    // throws and is handled by the catch below. The value is
                                    // turned to UTC before the comparison, so a local time close
                                    // to a month boundary can land in the neighbouring month.
                                    var date = ((DateTime)caseCellChangeValue.Value).ToUniversalTime();
                                    // Within the same year and month the stored record is updated
                                    // in place with the new date. Moving the date to any other
                                    // month, even within the same year, takes the
                                    // delete-and-insert path instead, which also stamps
                                    // DateModified with the current UTC time. A stored record with
                                    // no DateCreated takes that path too, because the
                                    // null-conditional comparison is then false.
                                    if (oldRecord.DateCreated?.Year == date.Year && oldRecord.DateCreated?.Month == date.Month)
                                    {
                                        updatedRecord = oldRecord;
                                        updatedRecord.DateCreated = date;
                                        CaseIndexController.Update(updatedRecord);
                                    }
                                    else
                                    {
                                        // The delete runs before the insert; if the insert then
                                        // throws, the catch logs it and the stored record has
                                        // already been deleted.
                                        CaseIndexController.Delete(updatedRecord.Id, null, true);
                                        updatedRecord = oldRecord;
                                        updatedRecord.DateCreated = date;
                                        updatedRecord.DateModified = DateTime.UtcNow;
                                        CaseIndexController.Insert(updatedRecord, true);
                                    }
                                }
                            }
                            else if (caseCellChangeValue.PropertyName == CasePropertyName.Id)
                            {
                                /*
                                 * When changing the Id of the case, since the id is apart of the 
                             * elasticsearch Id field it means the only way to change the id is
                             * to delete & re-create the record.
                             * This operation also requires all messages & voice records to be updated.
                                     */

                                //Get orginal case
                                var oldCaseId = caseCellChangeValue.OriginalValue.ToString();
                                var oldCaseRecord = ReadCaseRecord(oldCaseId);
                                if (oldCaseRecord is null)
                                {
                                    throw new InvalidOperationException($"Case {oldCaseId} could not be read, so its Id was not changed.");
                                }

                                //Delete orginal case
                                CaseIndexController.Delete(oldCaseId, null, true);

                                // The old record's fields are copied onto the new Id. If the read
                                // returned null, an exception is thrown before the delete, so it
                                // is logged and the stored case is left as it was.
                                updatedRecord = oldCaseRecord;
                                // The new Id is the cell's text; every other field comes from the
                                // old record read above.
                                updatedRecord.Id = caseCellChangeValue.Value.ToString();
                                updatedRecord.DateModified = DateTime.UtcNow;
                                CaseIndexController.Insert(updatedRecord, true);

                                //Search all messages that were part of prevoius Id
                                SearchMessages(oldCaseId).ForEach(m =>
                                {
                                    // Each message linked to the old case is written back with
                                    // only Case, DateCreated and Subject set. Replace swaps every
                                    // occurrence of the message's case value, so a subject that
                                    // holds the old Id twice gets the new Id in both places, and a
                                    // subject without it stays as it was.
                                    var newMessage = new MsgRecord(m.Id)
                                    {
                                        Case = updatedRecord.Id,
                                        DateCreated = m.DateCreated,
                                        Subject = m.Subject.Replace(m.Case, updatedRecord.Id)
                                    };

                                    MessageIndexController.Update(newMessage);
                                });

                                SearchVoiceRecords(oldCaseId).ForEach(v =>
                                 {
                                     // Voice records follow the same pattern as messages: case
                                     // link, creation date and a Subject with the old case value
                                     // swapped for the new Id.
                                     var newVoice = new VoiceRecord(v.Id)
                                     {
                                         Case = updatedRecord.Id,
                                         DateCreated = v.DateCreated,
                                         Subject = v.Subject.Replace(v.Case, updatedRecord.Id)
                                     };

                                     VoiceIndexController.Update(newVoice);
                                 });
                            }
                            else
                            {
                                // For a State change the record first gets the previous state from
                                // OriginalValue, and SetPropertyValue then applies the new value
                                // on top of it. An OriginalValue that is not a string becomes null
                                // through the as cast.
                                if (caseCellChangeValue.PropertyName == CasePropertyName.State)
                                {
                                    updatedRecord.State = caseCellChangeValue.OriginalValue as string;
                                }

                                // The record sent holds the Id, the changed property and, for
                                // State, whatever the line above and SetPropertyValue put on it.
                                updatedRecord.SetPropertyValue(caseCellChangeValue.PropertyName, caseCellChangeValue.Value);
                                CaseIndexController.Update(updatedRecord);
                            }

                            // Every non-DBNull path meets here, so the grid's DateModified cell is
                            // refreshed from whichever record the branch left in updatedRecord;
                            // the .Value call needs DateModified to be set on it by then.
                            UpdateCell(caseCellChangeValue.Row, CasePropertyName.DateModified.ToString(), updatedRecord.DateModified.Value);
                            // A state change also refreshes the DateStateModified cell from the
                            // record, so that date must be set on the record by this point.
                            if (caseCellChangeValue.PropertyName == CasePropertyName.State)
                            {
                                UpdateCell(caseCellChangeValue.Row, CasePropertyName.DateStateModified.ToString(), updatedRecord.DateStateModified.Value);
                                // The Closed check ignores case, so "closed" and "CLOSED" both
                                // also refresh the DateClosed cell.
                                if (String.Equals(updatedRecord.State, CaseState.Closed.ToString(), StringComparison.OrdinalIgnoreCase))
                                {
                                    UpdateCell(caseCellChangeValue.Row, CasePropertyName.DateClosed.ToString(), updatedRecord.DateClosed.Value);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure on one change is logged and shown, and the loop carries on with
                        // the rest. The change does not count toward the save progress.
                        Logger.Log(this, Level.Exception, "The following error occured while saving values: {0}", ex);
                        MessageBox.Show(string.Format("Cannot save property {0}: {1}", caseCellChangeValue.PropertyName, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                }
                // Reached by every change that neither failed nor was skipped: null or empty
                // removals, DBNull removals and successful writes. The count feeds both the
                // progress bar value and the percentage.
                mFilesSaved++;
                UpdateSaveBar("Saving: ");
            }
        }

        /// <summary>
        /// Saves pending reply template changes the same way as cases, but with validation first. A
        /// clear that IsValid rejects, or a Type value that IsValid&lt;MediaType&gt; rejects, shows
        /// a message and skips the change without counting it. Updates send a new record holding
        /// the Id and the one changed property.
        /// </summary>
        private void SaveReplyTemplateData()
        {
            // Comparer order and comparer-equal duplicates behave as for cases; here
            // ReplyTemplateCellChangeComparer decides both.
            var sortedSet = new SortedSet<ReplyTemplateCellChangeValue>(mAllChangedReplyTemplateCellsOnCurrentPage, new ReplyTemplateCellChangeComparer());
            var seenValues = new Dictionary<string, List<ReplyTemplateCellChangeValue>>();
            foreach (ReplyTemplateCellChangeValue replyTemplateCellChangeValue in sortedSet)
            {
                if (!seenValues.ContainsKey(replyTemplateCellChangeValue.Id))
                {
                    seenValues.Add(replyTemplateCellChangeValue.Id, new List<ReplyTemplateCellChangeValue>());
                }

                seenValues[replyTemplateCellChangeValue.Id].Add(replyTemplateCellChangeValue);
                if (replyTemplateCellChangeValue.Value == null ||
                    replyTemplateCellChangeValue.Value.Equals(string.Empty))
                {
                    // Before a null or empty value clears the property, IsValid is asked about
                    // that property. A rejection shows a message and moves on, leaving the index
                    // untouched and the progress count unchanged. This check and the Remove sit
                    // outside the try, so an exception here is not caught in the loop.
                    if (!replyTemplateCellChangeValue.IsValid(replyTemplateCellChangeValue.Property))
                    {
                        MessageBox.Show(
                            $"Cannot clear property {replyTemplateCellChangeValue.Property}",
                            "Clear property",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        continue;
                    }

                    ReplyTemplateIndexController.Remove(replyTemplateCellChangeValue.Id,
                        replyTemplateCellChangeValue.Property);
                }
                else
                {
                    try
                    {
                        if (replyTemplateCellChangeValue.Value == DBNull.Value)
                        {
                            // DBNull goes through the same clear check, then removes the property
                            // and stamps the row's DateModified cell with the current UTC time.
                            if (!replyTemplateCellChangeValue.IsValid(replyTemplateCellChangeValue.Property))
                            {
                                MessageBox.Show(
                                    $"Cannot clear property {replyTemplateCellChangeValue.Property}",
                                    "Clear property",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                continue;
                            }

                            ReplyTemplateIndexController.Remove(replyTemplateCellChangeValue.Id,
                                replyTemplateCellChangeValue.Property);
                            UpdateCell(replyTemplateCellChangeValue.Row, ReplyTemplatePropertyName.DateModified.ToString(), DateTime.UtcNow);
                        }
                        else
                        {
                            //validate the record before saving
                            if (replyTemplateCellChangeValue.Property == ReplyTemplatePropertyName.Type &&
                                !replyTemplateCellChangeValue.IsValid<MediaType>(ReplyTemplatePropertyName.Type))
                            {
                                // Only the Type property has a value check; changes to other
                                // properties go straight to the update.
                                MessageBox.Show(
                                    $"Cannot update property {replyTemplateCellChangeValue.Property} because entered value {replyTemplateCellChangeValue.Value} is invalid",
                                    "Update property",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                                continue;
                            }

                            // The record starts with just the Id, and SetPropertyValue places the
                            // new value on it. The DateModified read back afterwards must be set
                            // by then for .Value to succeed.
                            var updatedRecord = new ReplyTemplateRecord(replyTemplateCellChangeValue.Id);
                            updatedRecord.SetPropertyValue(replyTemplateCellChangeValue.Property,
                                replyTemplateCellChangeValue.Value);
                            ReplyTemplateIndexController.Update(updatedRecord);
                            UpdateCell(replyTemplateCellChangeValue.Row,
                                ReplyTemplatePropertyName.DateModified.ToString(), updatedRecord.DateModified.Value);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Exception, "The following error occured while saving values: {0}", ex);
                        MessageBox.Show(string.Format("Cannot save property {0}: {1}", replyTemplateCellChangeValue.Property, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                }

                // Counts the change toward the save progress; skipped and failed changes never get
                // here.
                mFilesSaved++;
                UpdateSaveBar("Saving: ");
            }
        }

        /// <summary>
        /// Shows or hides the save progress bar, sets the status label and turns the paging strip
        /// on or off. The updates run on the progress bar's thread when it needs invoking, else on
        /// the form's thread when that needs invoking, else directly. When the strip item has no
        /// underlying ProgressBar, nothing changes at all, the status text included.
        /// </summary>
        private void UpdateProgressBar(bool makeVisible, bool enable, string statusText)
        {
            if (SavePBar.ProgressBar != null)
            {
                if (SavePBar.ProgressBar.InvokeRequired)
                {
                    // Invoke blocks until the delegate has run on the owning thread, so the caller
                    // sees the new state once the call returns.
                    SavePBar.ProgressBar.Invoke(new MethodInvoker(delegate
                    {
                        SavePBar.Visible = makeVisible;
                        SavedAnimationLabel.Text = statusText;
                        tsPaging.Enabled = enable;
                    }));
                }
                else if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        SavePBar.Visible = makeVisible;
                        SavedAnimationLabel.Text = statusText;
                        tsPaging.Enabled = enable;
                    }));
                }
                else
                {
                    SavePBar.Visible = makeVisible;
                    SavedAnimationLabel.Text = statusText;
                    tsPaging.Enabled = enable;
                }
            }
        }

        /// <summary>
        /// Sets the progress bar to mFilesSaved and writes the status label as progressType
        /// followed by a whole-number percentage. Work happens only when the form reports
        /// InvokeRequired, that is, when called from a thread other than the form's, and the
        /// underlying ProgressBar exists. A call from the form's own thread changes nothing.
        /// </summary>
        private void UpdateSaveBar(string progressType)
        {
            if (InvokeRequired && SavePBar.ProgressBar != null)
            {
                if (SavePBar.ProgressBar.InvokeRequired)
                {
                    SavePBar.ProgressBar.Invoke(new MethodInvoker(delegate
                    {
                        // The bar's value must lie between its Minimum and Maximum, or the
                        // assignment throws.
                        SavePBar.Value = mFilesSaved;
                        var percentage = 0;

                        //Calculate what percentage of the progress bar is complete by dividing the number of files saved by the number of files that were changed.
                        var itemCount = 0;
                        // The grid type checks run in a fixed order and the first match picks
                        // which change set the count comes from; if none matches, the count stays
                        // zero.
                        if (IsMultiMediaGrid())
                        {
                            itemCount = mAllChangedMessageCellsOnCurrentPage.Count;
                        }
                        else if (IsVoiceGrid())
                        {
                            itemCount = mAllChangedVoiceCellsOnCurrentPage.Count;
                        }
                        else if (IsContactGrid())
                        {
                            itemCount = mAllChangedContactCellsOnCurrentPage.Count;
                        }
                        else if (IsCaseGrid())
                        {
                            itemCount = mAllChangedCaseCellsOnCurrentPage.Count;
                        }
                        else if (IsReplyTemplateGrid())
                        {
                            itemCount = mAllChangedReplyTemplateCellsOnCurrentPage.Count;
                        }
                        else if (IsPopularityGrid())
                        {
                            itemCount = mAllChangedPopularityCellsOnCurrentPage.Count;
                        }

                        if (itemCount is not 0)
                        {
                            // Integer arithmetic truncates: with 3 of 8 changes saved, 3 * 100 / 8
                            // gives 37. A zero count leaves the percentage at 0 instead of
                            // dividing by zero.
                            percentage = mFilesSaved * 100 / itemCount;
                        }

                        // The label is set through the paging strip's Invoke, which runs the
                        // delegate at once when already on that strip's thread.
                        tsPaging.Invoke(new MethodInvoker(() => { SavedAnimationLabel.Text = progressType + percentage + "%"; }));
                    }));
                }
                else
                {
                    // Same steps as above, run on the calling thread because the progress bar
                    // itself did not ask for invoking.
                    SavePBar.Value = mFilesSaved;
                    var percentage = 0;
                    //Calculate what percentage of the progress bar is complete by dividing the number of files saved by the number of files that were changed.
                    var itemCount = 0;
                    if (IsMultiMediaGrid())
                    {
                        itemCount = mAllChangedMessageCellsOnCurrentPage.Count;
                    }
                    else if (IsVoiceGrid())
                    {
                        itemCount = mAllChangedVoiceCellsOnCurrentPage.Count;
                    }
                    else if (IsContactGrid())
                    {
                        itemCount = mAllChangedContactCellsOnCurrentPage.Count;
                    }
                    else if (IsCaseGrid())
                    {
                        itemCount = mAllChangedCaseCellsOnCurrentPage.Count;
                    }
                    else if (IsReplyTemplateGrid())
                    {
                        itemCount = mAllChangedReplyTemplateCellsOnCurrentPage.Count;
                    }
                    else if (IsPopularityGrid())
                    {
                        itemCount = mAllChangedPopularityCellsOnCurrentPage.Count;
                    }

                    if (itemCount is not 0)
                    {
                        percentage = mFilesSaved * 100 / itemCount;
                    }

                    tsPaging.Invoke(new MethodInvoker(() => { SavedAnimationLabel.Text = progressType + percentage + "%"; }));
                }
            }
        }

        /// <summary>
        /// Asks whether to save the current page's changes; the caller gets Yes, No or Cancel and
        /// decides what each means.
        /// </summary>
        private static DialogResult ShowSaveDialog()
        {
            return MessageBox.Show("Do you want to save the changes made on this page?", "Save pending", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Hands the query, row-count function and page size to the grid, shows the grid's
        /// resulting page total, for example "out of 12", and marks the page as not yet saved.
        /// </summary>
        public void Configure<T>(IQueryable<T> query, Func<int> totalRowCount, int pageSize)
        {
            grid.Configure(query, totalRowCount, pageSize);
            totalPagesLabel.Text = string.Format("out of {0}", grid.TotalPages());
            mPageWasSaved = false;
        }

        /// <summary>
        /// Delegates the cache check to the grid.
        /// </summary>
        public bool PageIsInCache(int pageNum)
        {
            return grid.PageIsInCache(pageNum);
        }

        public void SetCellOriginalValue(object value)
        {
            // Keeps a single value; each call overwrites the one stored before.
            mCellOriginalValue = value;
        }

        public void SaveReplaceValueToAllChangesList(string fileName, PropertyName propertyName, object value, DataGridViewRow row)
        {
            var item = new MessageCellChangeValue(fileName, propertyName, value, row);
            // HashSet.Add leaves an existing equal element in place, so the old entry is removed
            // first and the new item, with its new value and row, is stored instead. What counts
            // as equal is decided by MessageCellChangeValue.
            if (mAllChangedMessageCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedMessageCellsOnCurrentPage.Remove(item);
            }

            mAllChangedMessageCellsOnCurrentPage.Add(item);
            // EnableSaving runs after every recorded change, including one that replaced an
            // earlier entry.
            EnableSaving();
        }

        public void SaveReplaceValueToAllChangesList(string id, VoicePropertyName propertyName, object value, DataGridViewRow row)
        {
            var item = new VoiceCellChangeValue(id, propertyName, value, row);
            // Same replace-by-remove step as for messages, with VoiceCellChangeValue deciding
            // equality.
            if (mAllChangedVoiceCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedVoiceCellsOnCurrentPage.Remove(item);
            }

            mAllChangedVoiceCellsOnCurrentPage.Add(item);
            EnableSaving();
        }

        private void SaveReplaceContactValueToAllChangesList(string contactId, ContactPropertyName propertyName, object value, DataGridViewRow row, object originalValue)
        {
            // Contact changes also carry the cell's original value in the item.
            var item = new ContactCellChangeValue(contactId, propertyName, value, row, originalValue);
            if (mAllChangedContactCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedContactCellsOnCurrentPage.Remove(item);
            }

            mAllChangedContactCellsOnCurrentPage.Add(item);
            EnableSaving();
        }

        public void SaveReplaceCaseValueToAllChangesList(string caseId, CasePropertyName propertyName, object value, object originalCellValue, DataGridViewRow row)
        {
            // The value and the original cell value are both kept; SaveCaseData later reads
            // OriginalValue for Id and State changes.
            var item = new CaseCellChangeValue(caseId, propertyName, value, originalCellValue, row);
            if (mAllChangedCaseCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedCaseCellsOnCurrentPage.Remove(item);
            }

            mAllChangedCaseCellsOnCurrentPage.Add(item);
            EnableSaving();
        }

        public void SaveReplaceReplyTemplateValueToAllChangesList(string id, ReplyTemplatePropertyName propertyName, object value, DataGridViewRow row, object originalValue)
        {
            var item = new ReplyTemplateCellChangeValue(id, propertyName, value, row, originalValue);
            // Same replace-by-remove step; ReplyTemplateCellChangeValue decides equality and keeps
            // the original value alongside the new one.
            if (mAllChangedReplyTemplateCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedReplyTemplateCellsOnCurrentPage.Remove(item);
            }

            mAllChangedReplyTemplateCellsOnCurrentPage.Add(item);
            EnableSaving();
        }

        public void SaveReplacePopularityValueToAllChangesList(string id, PopularityPropertyName propertyName, object value, DataGridViewRow row, object originalValue)
        {
            var item = new PopularityCellChangeValue(id, propertyName, value, row, originalValue);
            // Same replace-by-remove step for popularity changes, with PopularityCellChangeValue
            // deciding equality.
            if (mAllChangedPopularityCellsOnCurrentPage.Contains(item))
            {
                //Remove the object from the hashset because the value assocated with it will not change.
                mAllChangedPopularityCellsOnCurrentPage.Remove(item);
            }

            mAllChangedPopularityCellsOnCurrentPage.Add(item);
            EnableSaving();
        }

        /// <summary>
        /// These getters return the form's own control instances, so callers read and change the
        /// live controls.
        /// </summary>
        public ToolStripComboBox GetIndexTypeToolStripComboBox()
        {
            return cmbIndexType;
        }

        public CheckBox GetDraftsCheckBox()
        {
            return mGetDraftsCheckBox;
        }

        public CheckBox GetOnlyDraftsCheckBox()
        {
            return mGetOnlyDraftsCheckBox;
        }

        public List<string> GetProtectedColumns()
        {
            // Returns the form's own list, so a caller that edits it changes the protected columns
            // for this form.
            return mProtectedColumns;
        }

        public CheckBox GetArchivedRecordsCheckBox()
        {
            return mGetArchivedRecordsCheckBox;
        }

        public TextBox GetMaximumFilesTextBox()
        {
            return mMaximumRecordsTextBox;
        }

        public PowerGridControl GetGrid()
        {
            return grid;
        }

        public ToolStripTextBox GetSearchTextBox()
        {
            return searchTextBox;
        }

        public ToolStripTextBox GetPageNumberTextBox()
        {
            return pageNumber;
        }

        public HashSet<MessageCellChangeValue> GetAllChangedRowsOnCurrentPage()
        {
            // Returns the live message change set, not a copy; adding or removing through it
            // changes what a later save and the progress count see.
            return mAllChangedMessageCellsOnCurrentPage;
        }

        public CheckedListBox GetPropertiesCheckList()
        {
            return PropertiesCheckList;
        }

        public Form GetPropertiesDialog()
        {
            return PropertiesDialog;
        }

        public Form GetOptionsDialog()
        {
            return OptionsDialog;
        }

        public TableLayoutPanel GetDatePanelTableLayout()
        {
            return datePanelTableLayout;
        }

        public ToolStrip GetSearchToolStrip()
        {
            return searchToolStrip;
        }

        public ToolStripLabel GetSearchStripNameLabel()
        {
            return searchStripNameLabel;
        }

        public TextBox GetOptionsPageSizeTextBox()
        {
            return OptionsPageSizeTextBox;
        }

        public Form GetFindDialog()
        {
            return FindDialog;
        }

        public ComboBox GetSelectColumnComboBox()
        {
            return SelectColumnComboBox;
        }

        public TextBox GetFindTextBox()
        {
            return FindTextBox;
        }

        public TextBox GetReplaceTextBox()
        {
            return ReplaceTextBox;
        }

        public ToolStrip GetPagingToolStrip()
        {
            return tsPaging;
        }

        public ToolStripLabel GetNumOfPages()
        {
            return numOfFiles;
        }

        public ToolStripLabel GetTotalNumOfRecords()
        {
            return totalNumOfRecords;
        }

        public Label GetInitialInstructionsLabel()
        {
            return InitialInstructions;
        }

        public ToolStripButton GetBtnFirst()
        {
            return btnFirst;
        }

        public ToolStripButton GetBtnPrev()
        {
            return btnPrev;
        }

        public ToolStripButton GetBtnNext()
        {
            return btnNext;
        }

        public ToolStripButton GetBtnLast()
        {
            return btnLast;
        }

        public ToolStripLabel GetSearchDescriptionLabel()
        {
            return SearchDescriptionLabel;
        }

        public CheckBox GetSelectedCellCheckBox()
        {
            return SelectedCellCheckBox;
        }

        public CheckBox GetUseRegexCheckBox()
        {
            return UseRegexCheckBox;
        }

        public ProgressBarWindow GetProgressBarWindow()
        {
            return mGenericProgressBarWindow;
        }

        private void DraftCheckBoxChanged(object sender, EventArgs e)
        {
            // The only-drafts option can be used only while drafts are included.
            mGetOnlyDraftsCheckBox.Enabled = mGetDraftsCheckBox.Checked;
            mGetOnlyDraftsLabel.Enabled = mGetDraftsCheckBox.Checked;
            // It is unchecked on every toggle of the drafts box, whichever way that box goes.
            mGetOnlyDraftsCheckBox.Checked = false;
        }

        private static void OptionsHelpClicked(object sender, EventArgs e)
        {
            // Shows fixed help text for the options dialog's fields and reads no form state.
            MessageBox.Show(
                "Page Size: Indicates the number of files that will be displayed on each page of the grid.\n\nMaximum Records: Controls the total number of records that will be retrieved from the index.\n\nGet Archived Records: Determines whether or not archived records are included in search results.\n\nGet Draft Records: Determines whether or not draft records are included in search results.\n\nGet Only Draft Records: Determines whether or not only draft records should be included in search results.", "Options Help");
        }



    }
}
