/*
 * Builds the columns of the shared mDataTable for case, contact, reply template and popularity
 * records, and keeps the grid's record-specific buttons in step with the current selection. Each
 * Set...DataTable method adds the Id column first, then the remaining enum members sorted by name,
 * with nullable DateTime columns stored as local time. A cell click picks an EnableOrDisable
 * method by grid kind, and that method reads the selected record through mGrid and enables a
 * button only when the collection it opens has entries. Double-clicking a body column, or the
 * update-body button, reads the text on a thread-pool task and then continues on the UI
 * synchronization context to show a dialog or an error box. EmptyGrid resets the paging state
 * through Invoke, so it can be called from a worker thread.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using System.Threading.Tasks;
using System.Threading;
using jaltaRen.MCC.Server.Common.Models;
using Mi.GridComponent;
using Microsoft.VisualBasic;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {
        #region Private Methods

        /// <summary>
        /// mDataTable must not already hold these column names, since DataColumnCollection.Add
        /// throws DuplicateNameException on a repeated name.
        /// </summary>
        private void SetCaseDataTable()
        {
            // The column type comes from the form's GetType overload taking the enum value, not
            // from Object.GetType.
            mDataTable.Columns.Add(new DataColumn() { ColumnName = CasePropertyName.Id.ToString(), DataType = GetType(CasePropertyName.Id)});
            // Except drops Id so it is not added a second time, and OrderBy sorts the rest by enum
            // name, so Id always stays the first column.
            IEnumerable<CasePropertyName> filteredNames = Enum.GetValues(typeof(CasePropertyName)).Cast<CasePropertyName>().Except(new CasePropertyName[] {CasePropertyName.Id}).OrderBy(p => p.ToString());
            foreach (var tableName in filteredNames)
            {
                DataColumn d = new DataColumn() { ColumnName = tableName.ToString(), DataType = GetType(tableName) };
                // Nullable DateTime columns use DataSetDateTime.Local, so their values are held as
                // local time in the table.
                if (tableName.IsNullableDateTime())
                {
                    d.DateTimeMode = DataSetDateTime.Local;
                }
                mDataTable.Columns.Add(d);
            }
        }

        private void SetContactDataTable()
        {
            mDataTable.Columns.Add(new DataColumn() { ColumnName = ContactPropertyName.Id.ToString(), DataType = GetType(ContactPropertyName.Id) });
            // Custom is excluded along with Id, so contacts get no Custom column in the table.
            IEnumerable<ContactPropertyName> filteredNames = Enum.GetValues(typeof(ContactPropertyName)).Cast<ContactPropertyName>().Except(new ContactPropertyName[] { ContactPropertyName.Id, ContactPropertyName.Custom }).OrderBy(s => s.ToString());
            foreach (var tableName in filteredNames)
            {
                DataColumn d = new DataColumn() { ColumnName = tableName.ToString(), DataType = GetType(tableName) };
                if (tableName.IsNullableDateTime())
                {
                    d.DateTimeMode = DataSetDateTime.Local;
                }
                mDataTable.Columns.Add(d);
            }
        }

        private void SetReplyTemplateDataTable()
        {
            mDataTable.Columns.Add(new DataColumn() { ColumnName = ReplyTemplatePropertyName.Id.ToString(), DataType = GetType(ReplyTemplatePropertyName.Id) });
            IEnumerable<ReplyTemplatePropertyName> filteredNames = Enum.GetValues(typeof(ReplyTemplatePropertyName)).Cast<ReplyTemplatePropertyName>().Except(new ReplyTemplatePropertyName[] { ReplyTemplatePropertyName.Id }).OrderBy(s => s.ToString());
            foreach (var tableName in filteredNames)
            {
                DataColumn d = new DataColumn() { ColumnName = tableName.ToString(), DataType = GetType(tableName) };
                if (tableName.IsNullableDateTime())
                {
                    d.DateTimeMode = DataSetDateTime.Local;
                }
                mDataTable.Columns.Add(d);
            }
        }

        private void SetPopularityDataTable()
        {
            mDataTable.Columns.Add(new DataColumn() { ColumnName = PopularityPropertyName.Id.ToString(), DataType = GetType(PopularityPropertyName.Id) });
            IEnumerable<PopularityPropertyName> filteredNames = Enum.GetValues(typeof(PopularityPropertyName)).Cast<PopularityPropertyName>().Except(new PopularityPropertyName[] { PopularityPropertyName.Id }).OrderBy(s => s.ToString());
            foreach (var tableName in filteredNames)
            {
                DataColumn d = new DataColumn() { ColumnName = tableName.ToString(), DataType = GetType(tableName) };
                if (tableName.IsNullableDateTime())
                {
                    d.DateTimeMode = DataSetDateTime.Local;
                }
                mDataTable.Columns.Add(d);
            }
        }

        /// <summary>
        /// Copies the configured page size into the query size and shows it, with the maximum
        /// number of queried records, in the grid's option text boxes.
        /// </summary>
        private void SearchVariableSetup()
        {
            mMessagesQuerySize = mGlobal.PageSize;
            mGrid.GetOptionsPageSizeTextBox().Text = mGlobal.PageSize.ToString();
            mGrid.GetMaximumFilesTextBox().Text = mGlobal.MaximumRecordsQueried.ToString();
        }

        /// <summary>
        /// Clears the record list and rebuilds the row-view query, then resets the grid's paging on
        /// the UI thread through Invoke.
        /// </summary>
        private void EmptyGrid()
        {
            mAllRecordsFromMaxSearch = new List<string>();
            // Cast and Select are deferred, so this query reads mDataTable's default view when it
            // is enumerated, not when it is built.
            mMessageDataRowViews = mDataTable.DefaultView.Cast<DataRowView>().Select(d => d).AsQueryable();
            this.mGrid.Invoke(new MethodInvoker(delegate
            {
                // TotalPages must report zero before ConfigureNewData and the page-zero request
                // run, so the pager treats the grid as empty.
                mGridView.TotalPages = () => 0;
                ConfigureNewData();
                mGridView.OnPageNumberEntered(0);
                mGrid.GetPageNumberTextBox().Text = "0";
                UpdateNumberOfRecords(0);
                mGrid.GetTotalNumOfRecords().Text = "";
            }));
        }

        /// <summary>
        /// Turns off both paging items and the menu strip items, for example while a search is
        /// running.
        /// </summary>
        private void DisableToolStripsItems()
        {
            EnableOrDisablePagingToolStripItems(false, false);
            EnableOrDisableMenuStripItems(false);
        }

        /// <summary>
        /// The first grid kind that matches wins. A popularity grid has no record buttons, and a
        /// grid matching no kind changes nothing.
        /// </summary>
        private void GridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (mGrid.IsMultiMediaGrid())
            {
                EnableOrDisableMultimediaButtons();
                return;
            } if (mGrid.IsVoiceGrid())
            {
                EnableOrDisableVoiceButtons();
                return;
            } if (mGrid.IsContactGrid())
            {
                EnableOrDisableContactButtons();
                return;
            } if (mGrid.IsCaseGrid())
            {
                EnableOrDisableCaseButtons();
                return;
            } if (mGrid.IsReplyTemplateGrid())
            {
                EnableOrDisableReplyTemplateButtons();
                return;
            } if (mGrid.IsPopularityGrid())
            {
                return;
            }
        }

        /// <summary>
        /// Applies the same button rules as EnableOrDisableCaseButtons, and also re-reads the
        /// current case from the index and writes it back into the bound DataRow so the grid shows
        /// the updated user notes.
        /// </summary>
        private void RefreshCaseRowAfterUserNoteUpdate()
        {
            if (!mGrid.IsCaseGrid())
            {
                return;
            }
            // With no current row, or with more than one row selected, no single record is
            // identified, so every case button is disabled.
            if (mGridView.CurrentRow == null || mGridView.SelectedRows.Count > 1)
            {
                mGrid.BtnQueues.Enabled = false;
                mGrid.BtnAgents.Enabled = false;
                mGrid.BtnMediaTypes.Enabled = false;
                mGrid.BtnNotes.Enabled = false;
                mGrid.BtnUserNotes.Enabled = false;
                mGrid.BtnContacts.Enabled = false;
                mGrid.BtnDirectory.Enabled = false;
                return;
            }
            else
            {
                var record = mGrid.ReadCaseRecord(mGridView.CurrentRow.GetId());
                mGrid.BtnQueues.Enabled = true;
                mGrid.BtnAgents.Enabled = true;
                mGrid.BtnMediaTypes.Enabled = true;
                // Each collection button needs a record that was found and a non-null, non-empty
                // collection. A missing record therefore disables all four of these buttons.
                mGrid.BtnNotes.Enabled = record != null && record.Notes != null && record.Notes.Any();
                mGrid.BtnUserNotes.Enabled = record != null && record.UserNotes != null && record.UserNotes.Any();
                mGrid.BtnContacts.Enabled = record != null && record.Contacts != null && record.Contacts.Any();
                mGrid.BtnDirectory.Enabled = record != null && record.Directory != null && record.Directory.Any();
                var row = mGridView.CurrentRow.DataBoundItem as DataRowView;
                var selectedDataRow = row.Row;
                // BeginEdit and EndEdit group the changes made by SetRowInGrid, so the row raises
                // its change events once, at EndEdit.
                selectedDataRow.BeginEdit();
                selectedDataRow = SetRowInGrid(record, selectedDataRow);
                selectedDataRow.EndEdit();
            }
        }

        /// <summary>
        /// Only the Variables button depends on the selection alone. The other buttons also need
        /// the record read by id to hold entries.
        /// </summary>
        private void EnableOrDisableMultimediaButtons()
        {
            if (mGridView.CurrentRow == null || mGridView.SelectedRows.Count > 1)
            {
                mGrid.BtnVariables.Enabled = false;
                mGrid.BtnContacts.Enabled = false;
                mGrid.BtnDirectory.Enabled = false;
                mGrid.BtnAttachments.Enabled = false;
                return;
            }
            else
            {
                var record = mGrid.ReadMsgRecord(mGridView.CurrentRow.GetId());
                mGrid.BtnVariables.Enabled = true;
                mGrid.BtnContacts.Enabled = record != null && record.Contacts != null && record.Contacts.Any();
                mGrid.BtnDirectory.Enabled = record != null && record.Directory != null && record.Directory.Any();
                // Only attachments with a positive Size count. A record whose two attachments both
                // have Size 0 leaves the button disabled.
                mGrid.BtnAttachments.Enabled = record != null && record.Attachments != null && record.Attachments.Where(s => s.Size > 0).Any();
            }
        }

        /// <summary>
        /// Same rules as for multimedia records, but voice records have no attachments button.
        /// </summary>
        private void EnableOrDisableVoiceButtons()
        {
            if (mGridView.CurrentRow == null || mGridView.SelectedRows.Count > 1)
            {
                mGrid.BtnVariables.Enabled = false;
                mGrid.BtnContacts.Enabled = false;
                mGrid.BtnDirectory.Enabled = false;
                return;
            }
            else
            {
                var record = mGrid.ReadVoiceRecord(mGridView.CurrentRow.GetId());
                mGrid.BtnVariables.Enabled = true;
                mGrid.BtnContacts.Enabled = record != null && record.Contacts != null && record.Contacts.Any();
                mGrid.BtnDirectory.Enabled = record != null && record.Directory != null && record.Directory.Any();
            }
        }

        private void EnableOrDisableContactButtons()
        {
            // The Count <= 1 test also accepts zero selected rows, so a current cell chosen
            // without selecting its whole row still enables the button.
            mGrid.BtnCustom.Enabled = mGridView.CurrentRow != null && mGridView.SelectedRows.Count <= 1;
        }

        private void EnableOrDisableCaseButtons()
        {
            if (mGridView.CurrentRow == null || mGridView.SelectedRows.Count > 1)
            {
                mGrid.BtnQueues.Enabled = false;
                mGrid.BtnAgents.Enabled = false;
                mGrid.BtnMediaTypes.Enabled = false;
                mGrid.BtnNotes.Enabled = false;
                mGrid.BtnUserNotes.Enabled = false;
                mGrid.BtnContacts.Enabled = false;
                mGrid.BtnDirectory.Enabled = false;
                return;
            }
            else
            {
                var record = mGrid.ReadCaseRecord(mGridView.CurrentRow.GetId());
                mGrid.BtnQueues.Enabled = true;
                mGrid.BtnAgents.Enabled = true;
                mGrid.BtnMediaTypes.Enabled = true;
                mGrid.BtnNotes.Enabled = record != null && record.Notes != null && record.Notes.Any();
                mGrid.BtnUserNotes.Enabled = record != null && record.UserNotes != null && record.UserNotes.Any();
                mGrid.BtnContacts.Enabled = record != null && record.Contacts != null && record.Contacts.Any();
                mGrid.BtnDirectory.Enabled = record != null && record.Directory != null && record.Directory.Any();
            }
        }

        private void EnableOrDisableReplyTemplateButtons()
        {
            mGrid.BtnQueues.Enabled = mGridView.CurrentRow != null && mGridView.SelectedRows.Count <= 1;
        }

        /// <summary>
        /// A body is fetched only for multimedia and reply template grids, and only for the four
        /// body columns.
        /// </summary>
        private void OnGridCellDoubleClicked(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (mGrid.IsMultiMediaGrid() || mGrid.IsReplyTemplateGrid())
            {
                // Header cells report index -1, so double-clicks on row or column headers are
                // ignored.
                if (e.ColumnIndex != -1 && e.RowIndex != -1)
                {
                    // The column name is looked up in mDataTable by the grid's column index, so
                    // grid columns must be in the same order as the table's columns.
                    string columnName = mDataTable.Columns[e.ColumnIndex].ColumnName;
                    if (columnName == PropertyName.BodyRawText.ToString() || columnName == PropertyName.BodySummaryText.ToString() ||
                        columnName == ReplyTemplatePropertyName.BodyNoHtml.ToString() || columnName == ReplyTemplatePropertyName.BodyRawText.ToString())
                    {
                        // Id and creation date are read from the row here, on the UI thread, so
                        // the worker task never touches the grid control.
                        var row = mGridView.Rows[e.RowIndex];
                        string id = row.GetId();
                        DateTime? dateTimeCreated = row.GetDateCreated();
                        Task.Run(() =>
                        {
                            // Message bodies are read with the record's creation date. Reply
                            // template bodies are read by id only.
                            var messageController = (IRollingIndexController<MsgRecord, PropertyName>)mGrid.MessageIndexController;
                            if (columnName == PropertyName.BodyRawText.ToString())
                                return messageController.Read(id, PropertyName.BodyRawText, dateTimeCreated);
                            // The summary and the no-HTML bodies have newlines changed to <br>,
                            // and the raw bodies are returned unchanged. If Read returns null,
                            // Replace throws, and the exception reaches the continuation's error
                            // box.
                            if (columnName == PropertyName.BodySummaryText.ToString())
                                return messageController.Read(id, PropertyName.BodySummaryText, dateTimeCreated).Replace("\n", "<br>");
                            if (columnName == ReplyTemplatePropertyName.BodyNoHtml.ToString())
                                return mGrid.ReplyTemplateIndexController.Read(id, ReplyTemplatePropertyName.BodyNoHtml).Replace("\n", "<br>");
                            if (columnName == ReplyTemplatePropertyName.BodyRawText.ToString())
                                return mGrid.ReplyTemplateIndexController.Read(id, ReplyTemplatePropertyName.BodyRawText);
                            return string.Empty;
                        }
                         ).ContinueWith(t =>
                         {
                             // t.Exception is an AggregateException, so the message of its first
                             // inner exception is what the user sees.
                             if (t.Exception != null)
                             {
                                 MessageBox.Show(string.Format("Exception '{0}' occured while reading '{1}' of record id '{2}' in index", t.Exception.InnerExceptions[0].Message, columnName, id), "Message Body", MessageBoxButtons.OK, MessageBoxIcon.Error);
                             }
                             else
                             {
                                 // TaskScheduler.FromCurrentSynchronizationContext is captured on
                                 // the UI thread when the task is set up, so FormBody and the
                                 // MessageBox are created on the UI thread.
                                 FormBody fb = new FormBody(id, t.Result, columnName);
                                 fb.ShowDialog();
                             }
                         }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
                    }
                }
            }
        }

        /// <summary>
        /// Blocks in-place editing of fixed column positions: 4 and 5 on the multimedia grid, 7 and
        /// 8 on the reply template grid. Every cell on other grids stays editable.
        /// </summary>
        private void GridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (!mGrid.IsMultiMediaGrid() && !mGrid.IsReplyTemplateGrid())
            {
                return;
            }
            if (mGrid.IsMultiMediaGrid())
            {
                // Returns after cancelling because a grid is assumed to match only one kind, so
                // the reply template check is not needed.
                if (e.ColumnIndex == 4 || e.ColumnIndex == 5)
                {
                    e.Cancel = true;
                    return;
                }
            }
            if (mGrid.IsReplyTemplateGrid())
            {
                if (e.ColumnIndex == 7 || e.ColumnIndex == 8)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Reads the stored raw body off the UI thread, then opens FormUpdateBody modally with that
        /// text, the record's file path under mSearchStoragePath and its media type.
        /// </summary>
        private void Grid_OnUpdateBodyButtonClicked(object myObject, EventArgs myArgs)
        {
            if (!mGrid.IsMultiMediaGrid())
            {
                return;
            }
            // Without a current row there is no message id to read, so the user is told to select
            // one.
            if (mGridView.CurrentRow == null)
            {
                MessageBox.Show(@"Please select a cell or a row identifying a record for which you want to view/edit the body.", @"View/Edit Body", MessageBoxButtons.OK);
                return;
            }
            var row = mGridView.CurrentRow;
            string msgId = row.GetId();
            string mediaType = row.GetMedia();
            DateTime? dateCreated = row.GetDateCreated();
            Task.Run(() =>
            {
                // A failed read ends up in t.Exception and is shown in an error box. It is not
                // thrown back into the UI thread.
                return ((IRollingIndexController<MsgRecord, PropertyName>)mGrid.MessageIndexController).Read(msgId, PropertyName.BodyRawText, dateCreated);
            }
             ).ContinueWith(t =>
             {
                 if (t.Exception != null)
                 {
                     MessageBox.Show(string.Format("Exception '{0}' occured while reading body of message '{1}'", t.Exception.InnerExceptions[0].Message, msgId), "Update Message Body", MessageBoxButtons.OK, MessageBoxIcon.Error);
                 }
                 else
                 {
                     string filePath = row.GetFilePath(mSearchStoragePath);
                     var formUpdateBody = new FormUpdateBody(mGrid.MessageIndexController, msgId, dateCreated, t.Result, filePath, mediaType);
                     // Buttons are configured before ShowDialog, because ShowDialog blocks until
                     // the form closes.
                     formUpdateBody.EnableDisableButtons(true, mediaType);
                     // SynchronizationContext.Current is read when Closed fires on the UI thread,
                     // and Post queues UpdateFormClosed to run after the close event finishes, not
                     // inside it.
                     formUpdateBody.Closed += (s, e) => SynchronizationContext.Current.Post((o) => UpdateFormClosed(s, e), null);
                     formUpdateBody.ShowDialog();
                 }
             }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.FromCurrentSynchronizationContext());
        }
        #endregion

    }
}
