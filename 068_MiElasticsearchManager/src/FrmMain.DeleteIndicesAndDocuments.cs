/*
 * Deletes Elasticsearch indices and documents for the manager window and restores snapshots. Each
 * long operation builds a Task whose loop updates the shared progress dialog. Meanwhile the UI
 * thread either shows that dialog modally or waits on the task, and the loop stops early once
 * mCancelBtnPressed is set. Document deletion either deletes each record at once or gathers ids
 * with creation dates into dictionaries that DeleteRecords removes in one bulk pass afterwards.
 * Associated cases and popularity records are tracked in shared collections
 * (associatedCasesToDelete, popularityRecordsToDelete, casesDeleted, popularityRecordsDeleted), so
 * the scan loop must finish before the bulk deletes run and before the totals are reported.
 */
using Mi.GridComponent;
using Mi.GridComponent.Properties;
using Mi.Settings;
using Nest;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using nest = Nest;

namespace Mi.ElasticsearchManager {
  public partial class FrmMain : Form {

    #region Private Methods
    /// <summary>
    /// Deletes the indices checked in the index management form one by one on a background task
    /// while the progress dialog is shown, then refreshes the form and reports how many were
    /// deleted, cancelled or failed.
    /// </summary>
    private void DeleteIndices()
    {
      var checkedIndices = mIndexManagementForm.GetSelectedIndices();
      var total = checkedIndices.Count();
      // Kept as a float so that count / total is a fractional division; with integers, 1 / 3 would
      // give 0 and the bar would stay empty until the end.
      float count = 0;
      var progressDialog = mGrid.GetProgressBarWindow();
      // The maximum is 101, one past the 100 the loop can reach, and that same value is sent from
      // the finally block so the dialog gets it whether the loop ends, breaks or throws.
      progressDialog.Setup("Deleting Indices...", 101, GridOnCancelLoadingBtnClicked);
      progressDialog.SetStatus1("Please wait...");
      mCancelBtnPressed = false;
      mLoadingCancelToken = new CancellationTokenSource();
      Logger.Log(this, Level.Information, "Deleting selected indices...");
      // Only created here; it is started below and only when there is at least one index, so an
      // empty selection never runs it.
      mLoadingTask = new Task(() => {
        try {
          foreach (var index in checkedIndices) {
            DeleteIndex(index);
            progressDialog.SetStatus1(string.Format("Deleting index '{0}'", index));
            // count is incremented only after DeleteIndex returns, so when an index fails the
            // reported count covers only the indices deleted before it.
            progressDialog.SetStatus2(string.Format("{0} of {1}", (++count).FormatNumber(), total.FormatNumber()));
            // Example: with 3 indices, after the second one (2 / 3) * 100 = 66.67, which is cast
            // down to 66.
            UpdateProgressDialog((int)((count / total) * 100));
            // Cancel is checked after the current index has been deleted, so a cancelled run still
            // finishes the index in progress.
            if (mCancelBtnPressed) {
              break;
            } //End if
          } //End foreach
        } catch(Exception exc) {
          // Throwing the inner exception faults the task, and mLoadingTask.Exception then wraps
          // it; the summary below reads the message from there.
          throw exc.InnerException ?? exc;
        } finally {
          UpdateProgressDialog(101);
        }//End try-catch-finally
      }); //End mLoadingTask(new Action...)
      if (total > 0) {
        mLoadingTask.Start();
        // ShowDialog blocks the UI thread until the dialog closes; Wait then makes sure the task
        // has finished before count and the task state are read.
        progressDialog.ShowDialog();
        // A fault surfaces here as an AggregateException; it is swallowed because the branch below
        // inspects mLoadingTask.Exception instead.
        try { mLoadingTask.Wait(); } catch (AggregateException) { }
        // Cancel is checked before the fault, so a run that was cancelled is reported as cancelled
        // even if it also failed.
        if (mCancelBtnPressed) {
          mGrid.RefreshHeadToolstrip();
          mIndexManagementForm.UncheckAllCheckboxes();
          mIndexManagementForm.PopulateIndices();
          MessageBox.Show(string.Format("Delete indices cancelled. {0} of {1} indices were deleted.", count, total),
                                        "Delete Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }//End if
        else if (mLoadingTask.Exception == null) {
          mGrid.RefreshHeadToolstrip();
          mIndexManagementForm.UncheckAllCheckboxes();
          mIndexManagementForm.PopulateIndices();
          MessageBox.Show(string.Format("Successfully deleted {0} of {1} indices.", count, total),
                                        "Delete Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }//End else-if
        else {
          // mLoadingTask.Exception is the AggregateException; its inner exception is the one
          // thrown from the loop, and its message is preferred.
          var error = (mLoadingTask.Exception.InnerException != null) ? mLoadingTask.Exception.InnerException.Message : mLoadingTask.Exception.Message;
          MessageBox.Show(string.Format("Delete indices failed. {0} of {1} indices were deleted.\n\n{2}", count, total, error),
                                        "Delete Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }// End else
      } else {
        Logger.Log(this, Level.Information, "There are no indices to delete.");
        MessageBox.Show(string.Format("There are no indices to delete."), "Delete Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }// End if-else
    }//End Method

    /// <summary>
    /// Shared click handler for the Delete Documents and Delete Empty buttons; the button text
    /// decides between deleting every document of the chosen type and removing only empty Case or
    /// Popularity records.
    /// </summary>
    private void OnDeleteDocumentsButtonPressed(object myObject, EventArgs myArgs) {
      var cleanupEmpty = (myObject as Button).Text == "Delete Empty"; // Allow Delete Documents button press to bubble up to Delete Empty button for combined logic
      var indexName = mDocumentCleanupForm.GetIndexComboBox().Text;
      // Stored in fields rather than locals because the delete helpers and
      // OnCleanupSelectedIndexChanged read them later.
      deleteOneAtATime = mDocumentCleanupForm.GetDeleteOptionCheckbox().Checked;
      publishWorkItemComplete = mDocumentCleanupForm.GetPublishCompleteCheckbox().Checked;
      var recordType = mDocumentCleanupForm.GetRecordTypeComboBox().Text;
      float deleteCount = 0;
      var indexDocumentCount = GetIndexDocumentCount(indexName);

      // On a non-archive server, asking to publish work-item completion aborts the whole action
      // unless the service-bus readiness check passes.
      if (!isArchiveServer && publishWorkItemComplete && !Helper.CheckMassTransitReadiness(mGrid.ServiceBusInitialized())) return;

      if (indexDocumentCount > 0) {
        // Delete Empty skips the confirmation. Otherwise the prompt names what goes along with the
        // documents: nothing extra for Popularity, popularity records for Case, and cases plus
        // popularity records for any other type.
        var deleteResult = (cleanupEmpty) ? DialogResult.Yes : MessageBox.Show(string.Format("Are you sure you want to permanently delete {0} {1} {2} in index '{3}'{4}?",
                                                                                  indexDocumentCount.FormatNumber(), recordType, indexDocumentCount == 1 ? "document" : "documents",
                                                                                   mDocumentCleanupForm.GetIndexComboBox().Text, recordType == "Popularity" ? "" : recordType == "Case" ? " and all associated popularity records" : " and all associated cases and popularity records"),
                                                                                                          "Delete Documents", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        if (deleteResult == DialogResult.Yes) {
          mDocumentCleanupForm.GetResults().Text = "";
          mDocumentCleanupForm.GetDeleteResults().Text = "";
          float remainingDocuments;
          // Each case loads every document of the type from the index, then deletes only if cancel
          // was not pressed during loading. Voice and Multimedia always take the full delete path,
          // and an unknown type deletes nothing, leaving deleteCount at 0.
          switch (recordType) {
            case "Voice": // Voice
              var voiceRecords = GetAllDocumentsInIndex<VoiceRecord>(indexName, "", false);
              if (!mCancelBtnPressed) deleteCount = DeleteData<VoiceRecord>(voiceRecords, showProgressBar: true);
              break;
            case "Multimedia": // Messages
              var msgRecords = GetAllDocumentsInIndex<MsgRecord>(indexName, "", false);
              if (!mCancelBtnPressed) deleteCount = DeleteData<MsgRecord>(msgRecords, showProgressBar: true);
              break;
            case "Popularity":
              var popularityRecords = GetAllDocumentsInIndex<PopularityRecord>(indexName, "", false);
              if (!mCancelBtnPressed) deleteCount = (cleanupEmpty) ? DeleteEmptyPopularityData(popularityRecords, showProgressBar: true) : DeleteData<PopularityRecord>(popularityRecords, showProgressBar: true);
              break;
            case "Case":
              var caseRecords = GetAllDocumentsInIndex<CaseRecord>(indexName, "", false);
              if (!mCancelBtnPressed) deleteCount = (cleanupEmpty) ? DeleteEmptyCaseData(caseRecords, showProgressBar: true) : DeleteData<CaseRecord>(caseRecords, showProgressBar: true);
              break;
            default:
              break;
          } // End switch
          // Gives the index a second, matching Elasticsearch's default refresh interval, before
          // the remaining documents are counted again.
          System.Threading.Thread.Sleep(1000);
          remainingDocuments = GetIndexDocumentCount(indexName);
          // The associated totals come from the shared casesDeleted and popularityRecordsDeleted
          // collections, so they must be read here, before they are cleared below.
          mDocumentCleanupForm.GetResults().Text = cleanupEmpty ? //End variable declaration
                                                 string.Format("{0} empty record(s) and {1} associated popularity record(s) deleted.",
                                                                            deleteCount.FormatNumber(), popularityRecordsDeleted.Count.FormatNumber()) //End if expression
                                                                            : string.Format("{0} {1} document(s), {2} associated case(s){3} deleted.",
                                                                            deleteCount.FormatNumber(), recordType, casesDeleted.Count.FormatNumber(), recordType != "Popularity" ? ", and " + popularityRecordsDeleted.Count.FormatNumber() + " popularity record(s)" : ""); //End else expression
          mDocumentCleanupForm.GetDeleteResults().Text = string.Format("{0} document(s) remaining in index.", remainingDocuments.FormatNumber());
          // These controls stay visible only while documents remain, so an index emptied by this
          // run offers no further delete.
          mDocumentCleanupForm.GetDeleteDocumentsButton().Visible = remainingDocuments > 0;
          // The Delete Empty button reappears only after an empty cleanup that left documents
          // behind; a full delete always hides it.
          mDocumentCleanupForm.GetDeleteEmptyCaseButton().Visible = cleanupEmpty ? remainingDocuments > 0 : false;
          mDocumentCleanupForm.GetDeleteOptionCheckbox().Visible = remainingDocuments > 0;
          mDocumentCleanupForm.GetPublishCompleteCheckbox().Visible = remainingDocuments > 0 && !isArchiveServer;
          // Clearing the shared tallies and the cancel flag lets the next run start from zero and
          // not stop at once.
          casesDeleted.Clear();
          popularityRecordsDeleted.Clear();
          mCancelBtnPressed = false;
        } // End if
      } // End if
    } // End function OnDeleteDocumentsButtonPressed

    /// <summary>
    /// Deletes one record through the index controller that matches T's type name, using the
    /// record's Id and DateCreated. Unknown types do nothing, and errors are logged and swallowed
    /// so one bad record does not stop the calling loop.
    /// </summary>
    private void DeleteRecord<T>(RecordBase r) where T : class {
      try {
        switch (typeof(T).Name) {
          case "CaseRecord":
            CaseIndexController.Delete(r.Id, r.DateCreated, true);
            break;
          case "VoiceRecord":
            VoiceIndexController.Delete(r.Id, r.DateCreated, true);
            break;
          case "MsgRecord":
            MessageIndexController.Delete(r.Id, r.DateCreated, true);
            break;
          case "PopularityRecord":
            PopularityIndexController.Delete(r.Id, r.DateCreated, true);
            break;
          default:
            break;
        } // End switch
      } catch (Exception exc) {
        Logger.Log(this, Level.Error, "Error deleting {0} record. {1}", typeof(T).Name, exc);
      } // End Catch
    } // End Function DeleteRecord

    /// <summary>
    /// Bulk-deletes the given id/date pairs through Delete&lt;T&gt; on a background task and
    /// returns how many succeeded. Example: 500 records with 3 ids reported as failed returns 497;
    /// an empty dictionary starts no task and returns 0.
    /// </summary>
    private float DeleteRecords<T>(Dictionary<string,DateTime?> records, bool showProgressBar = false) where T : class {
      var deleteCount = records.Count();
      List<string> failedDeleteRecords = new List<string>();
      var deleteComplete = false;
      if (deleteCount > 0) {
        var progressDialog = mGrid.GetProgressBarWindow();
        var type = typeof(T).Name;
        Logger.Log(this, Level.Information, "DeleteRecords() - Deleting {0} '{1}' in bulk...", deleteCount, type);
        // Reuses the shared progress dialog under a new title, so any dialog a caller set up for
        // its scan loop is reconfigured here.
        progressDialog.Setup(string.Format("Bulk Deleting Documents..."), 100, OnCancelButtonClicked, false, showProgressBar);
        Task task = new Task(delegate {
          // Process records in bulk
          Delete<T>(records, out failedDeleteRecords);
          deleteComplete = true;
        });
        task.Start();
        if (showProgressBar) {
          progressDialog.ShowDialog();
          task.Wait();
        } else {
          task.Wait();
        } //End if-else
      } //End if
      // This only subtracts failures once the bulk task has set failedDeleteRecords. The task is
      // awaited in both modes, so the count reflects its full result.
      deleteCount -= (failedDeleteRecords != null) ? failedDeleteRecords.Count() : 0;
      // The logged number is the count after failures are subtracted.
      Logger.Log(this, Level.Information, "DeleteRecords() - {0} '{1}' were bulk deleted.", deleteCount, typeof(T).Name);
      return deleteCount;
    }//End Function DeleteRecords

    /// <summary>
    /// Processes each record on a background task, first handling its associated records and then
    /// deleting it at once or queuing it for bulk deletion. After the loop it bulk-deletes the
    /// queued records, the queued associated cases and the queued popularity records, and returns
    /// the count for the main type only.
    /// </summary>
    private float DeleteData<T>(IEnumerable<RecordBase> recordsToDelete, bool showProgressBar = false) where T : class {
      
      string recordType = GetRecordType<T>();
      var progressDialog = mGrid.GetProgressBarWindow();
      progressDialog.Setup(string.Format("Delete {0} Documents...", recordType), 100, OnCancelButtonClicked, showProgressBar: showProgressBar);
      Logger.Log(this, Level.Information, "DeleteData() - Deleting {0} documents... delete one at a time [{1}]", recordType.ToString(), deleteOneAtATime); // Caller info
      Dictionary<string, DateTime?> recordsToDeleteDictionary = new Dictionary<string, DateTime?>();      
      float deleteCount = 0;
      float deleteAssociatedCasesCount = 0;
      float deleteAssociatedPopularityCount = 0;
      var total = recordsToDelete.Count();
      // These collections are shared across calls and read by the caller after this returns, so
      // they are reset at the start of each run.
      associatedCasesToDelete.Clear();
      casesDeleted.Clear();
      popularityRecordsToDelete.Clear();
      popularityRecordsDeleted.Clear();
      // Case records have no associated cases, so the second status line is left blank for them.
      progressDialog.SetStatus2((recordType.ToString() != "Case") ? string.Format("Associated cases {0}: 0", deleteOneAtATime ? "deleted" : "found") : "", showProgressBar);
      progressDialog.SetStatus3(string.Format("Popularity records {0}: 0", deleteOneAtATime ? "deleted" : "found"), showProgressBar);
      Task task = new Task(delegate {
        foreach (var record in recordsToDelete) {
          // Voice and message records go through DeleteAssociatedRecords, and cases have their
          // popularity records found by RelatedId; popularity records themselves get no associated
          // lookup.
          if ((typeof(T).Name == "VoiceRecord") || (typeof(T).Name == "MsgRecord")) DeleteAssociatedRecords<T>(record, showProgressBar); // Multimedia / Voice - find and delete associated cases
          else if ((typeof(T).Name == "CaseRecord")) DeleteAssociatedPopularityRecords(record.Id, PopularityPropertyName.RelatedId, showProgressBar); // Case - find and delete associated popularity records
          if (deleteOneAtATime) DeleteRecord<T>(record); // Delete one at a time
          else if (!recordsToDeleteDictionary.ContainsKey(record.Id)) { //Add to next bulk action
            recordsToDeleteDictionary.Add(record.Id, record.DateCreated);
            Logger.Log(this, Level.Debug, "Found a {0} document to delete: [{1}]", recordType.ToString(), record.Id);
          } // End Else-If
          // Counts every processed record, including repeated ids and immediate deletes, so this
          // is a progress count rather than a confirmed delete count.
          deleteCount++;
          // Checked after the current record is handled. It also sets mCancelWizardBtnPressed, and
          // the records already queued are still bulk-deleted below.
          if (mCancelBtnPressed) {
            Logger.Log(this, Level.Information, "DeleteData() - Cancel button was clicked during delete documents.");
            mCancelWizardBtnPressed = true;
            UpdateProgressDialog(0, true, showProgressBar);
            break;
          } // End if 
          // Update the progress bar
          progressDialog.SetStatus1(string.Format("{0} {1} of {2}", deleteOneAtATime ? "Deleting" : "Processing", deleteCount.FormatNumber(), total.FormatNumber()), true);
          // Example: after 250 of 1,000 records, (250 / 1000) * 100 = 25.
          UpdateProgressDialog((int)((deleteCount / total) * 100), showProgressBar: showProgressBar);
        } // End foreach
      }); // End Delegate/Task
      if (total > 0) {
        task.Start();
        if (showProgressBar) {
          // In this mode control returns here only when the dialog closes, and the bulk steps
          // below then run.
          progressDialog.ShowDialog();
        } else {
          task.Wait();
        } //End if-else
        // In bulk mode the returned value becomes the bulk result minus failures; in one-at-a-time
        // mode nothing is queued, so the processed count is kept.
        deleteCount = (recordsToDeleteDictionary.Count > 0) ? DeleteRecords<T>(recordsToDeleteDictionary, showProgressBar) : deleteCount;
        // If nothing was queued for bulk deletion, the tallies in casesDeleted and
        // popularityRecordsDeleted are used instead; these two values are only logged.
        deleteAssociatedCasesCount = (associatedCasesToDelete.Count > 0) ? DeleteRecords<CaseRecord>(associatedCasesToDelete, showProgressBar) : casesDeleted.Count;
        deleteAssociatedPopularityCount = (popularityRecordsToDelete.Count > 0) ? DeleteRecords<PopularityRecord>(popularityRecordsToDelete, showProgressBar) : popularityRecordsDeleted.Count;
      } //End if
      Logger.Log(this, Level.Information, "Deleted {0} {1} records", deleteCount, recordType.ToString());
      Logger.Log(this, Level.Information, "Deleted {0} associated cases", deleteAssociatedCasesCount);
      Logger.Log(this, Level.Information, "Deleted {0} popularity records", deleteAssociatedPopularityCount);
      return deleteCount;
    } //End Function DeleteData

    /// <summary>
    /// Finds cases that no message refers to by VoiceId and no voice refers to by Case, and deletes
    /// them along with their popularity records, found by RelatedId. Returns the number of empty
    /// cases deleted.
    /// </summary>
    private float DeleteEmptyCaseData(IEnumerable<RecordBase> recordsToSearch, bool showProgressBar = false) {
      var progressDialog = mGrid.GetProgressBarWindow();
      progressDialog.Setup("Finding and deleting empty case records...", 100, OnCancelButtonClicked, true, showProgressBar);
      Logger.Log(this, Level.Information, "DeleteEmptyCaseData() - Searching for empty case data..."); // Caller info
      // Local to this call, unlike popularityRecordsToDelete, which is shared and cleared just
      // below.
      Dictionary<string, DateTime?> casesToDelete = new Dictionary<string, DateTime?>();
      float deleteCount = 0;
      float count = 0;
      var total = recordsToSearch.Count();
      mGrid.GetProgressBarWindow().SetStatus2(string.Format("Empty cases {0}: 0", deleteOneAtATime ? "deleted" : "found"), showProgressBar);
      mGrid.GetProgressBarWindow().SetStatus3(string.Format("Popularity records {0}: 0", deleteOneAtATime ? "deleted" : "found"), showProgressBar);
      popularityRecordsToDelete.Clear();
      Task task = new Task(delegate {
        foreach (var record in recordsToSearch) {
          // After cancel the lookups are skipped, so no further record is treated as empty; the
          // loop then breaks on the check below.
          if (!mCancelBtnPressed && (!RecordFound<MsgRecord>(MessageSearchAllAlias, string.Format("{0}:{1}", jaltaRen.MCC.Server.Common.Models.PropertyName.VoiceId.ToLowerCaseString(), record.Id), checkContents: true) &&
                                   !RecordFound<VoiceRecord>(VoiceSearchAllAlias, string.Format("{0}:{1}", VoicePropertyName.Case.ToLowerCaseString(), record.Id), checkContents: true))) {
            if (deleteOneAtATime) CaseIndexController.Delete(record.Id, record.DateCreated, true);
            else if (!casesToDelete.ContainsKey(record.Id)) {
              casesToDelete.Add(record.Id, record.DateCreated);
              Logger.Log(this, Level.Debug, "Found a case to delete [{0}]", record.Id);
            } // End If
            // Counts only empty cases, while count below counts every examined case. Example: 10
            // cases with 3 empty ends at "Processing 10 of 10" with 3 empty cases found.
            deleteCount++;
            progressDialog.SetStatus2(string.Format("Empty cases {0}: {1}", deleteOneAtATime ? "deleted" : "found", deleteCount.FormatNumber()), showProgressBar);
            DeleteAssociatedPopularityRecords(record.Id, PopularityPropertyName.RelatedId, showProgressBar);
          } //End if
          count++;
          // Break if user clicks X/cancel button
          if (mCancelBtnPressed) {
            Logger.Log(this, Level.Information, "DeleteEmptyCaseData() - Cancel button was clicked during find and delete empty cases.");
            UpdateProgressDialog(0, true, showProgressBar);
            break;
          } //End if
          // Update the progress bar
          progressDialog.SetStatus1(string.Format("Processing {0} of {1}", count.FormatNumber(), total.FormatNumber()), true);
          UpdateProgressDialog((int)((count / total) * 100), showProgressBar: showProgressBar);
        } // End foreach
      }); // End Delegate/Task
      if (total > 0) {
        task.Start();
        if (showProgressBar) {
          progressDialog.ShowDialog();
        } else {
          task.Wait();
        } //End if-else
      } //End if
      // When cases were queued, the bulk result minus failures replaces the found count; the
      // popularity deletion after it does not change the returned value.
      deleteCount = (casesToDelete.Count > 0) ? DeleteRecords<CaseRecord>(casesToDelete, showProgressBar) : deleteCount;
      if (popularityRecordsToDelete.Count > 0) DeleteRecords<PopularityRecord>(popularityRecordsToDelete, showProgressBar);
      Logger.Log(this, Level.Information, "Deleted {0} empty cases.", deleteCount);
      return deleteCount;
    } //End Function DeleteEmptyCaseData


    /// <summary>
    /// Treats a popularity record as empty when no case matches its Case value, deletes it together
    /// with the other popularity records of that case, and returns how many empty records were
    /// removed.
    /// </summary>
    private float DeleteEmptyPopularityData(IEnumerable<RecordBase> recordsToSearch, bool showProgressBar = false) {
      var progressDialog = mGrid.GetProgressBarWindow();
      progressDialog.Setup("Finding and deleting empty popularity records...", 100, OnCancelButtonClicked, true, showProgressBar);
      Logger.Log(this, Level.Information, "DeleteEmptyPopularityData() - Searching for empty popularity data..."); // Caller info
      Dictionary<string, DateTime?> popularityToDelete = new Dictionary<string, DateTime?>();
      float deleteCount = 0;
      float count = 0;
      var total = recordsToSearch.Count();
      progressDialog.SetStatus2(string.Format("Empty popularity records {0}: 0", deleteOneAtATime ? "deleted" : "found"), showProgressBar);
      progressDialog.SetStatus3(string.Format("Associated popularity records {0}: 0", deleteOneAtATime ? "deleted" : "found"), showProgressBar);
      // Cleared here so that only popularity records gathered during this scan are bulk-deleted at
      // the end.
      popularityRecordsToDelete.Clear();
      Task task = new Task(delegate {
        foreach (var record in recordsToSearch) {
          // A popularity record counts as empty when no case record is its case (the popularity
          // record's CaseId, kept in the RecordBase's Case).
          if (!mCancelBtnPressed && (!RecordFound<CaseRecord>(CaseSearchAllAlias, $"{CasePropertyName.Case.ToLowerCaseString()}:{record.Case}"))) {
            if (deleteOneAtATime) PopularityIndexController.Delete(record.Id, record.DateCreated, true);
            else if (!popularityToDelete.ContainsKey(record.Id)) {
              popularityToDelete.Add(record.Id, record.DateCreated);
              Logger.Log(this, Level.Information, "Found a popularity record to delete [{0}]", record.Id);
            } // End If
            deleteCount++;
            mGrid.GetProgressBarWindow().SetStatus2(string.Format("Empty popularity records {0}: {1}", deleteOneAtATime ? "deleted" : "found", deleteCount.FormatNumber()), showProgressBar);
            // Other popularity records of the same case are removed along with it.
            DeleteAssociatedPopularityRecords(record.Case, PopularityPropertyName.CaseId, showProgressBar);
          } //End if
          // Every examined record advances the progress, whether or not it was empty.
          count++;
          // Break if user clicks X/cancel button
          if (mCancelBtnPressed) {
            Logger.Log(this, Level.Information, "DeleteEmptyPopularityData() - Cancel button was clicked during find and delete empty popularity records.");
            UpdateProgressDialog(0, true, showProgressBar);
            break;
          } //End if
            // Update the progress bar
          progressDialog.SetStatus1(string.Format("Processing {0} of {1}", count.FormatNumber(), total.FormatNumber()), showProgressBar);
          UpdateProgressDialog((int)((count / total) * 100), showProgressBar: showProgressBar);
        } // End foreach
      }); // End Delegate/Task
      if (total > 0) {
        task.Start();
        if (showProgressBar) {
          progressDialog.ShowDialog();
        } else {
          task.Wait();
        } //End if-else
      } //End if
      // Same rule as for empty cases: the bulk result replaces the found count only when records
      // were queued, and the associated bulk delete on the next line is not counted.
      deleteCount = (popularityToDelete.Count > 0) ? DeleteRecords<PopularityRecord>(popularityToDelete, showProgressBar) : deleteCount;
      if (popularityRecordsToDelete.Count > 0) DeleteRecords<PopularityRecord>(popularityRecordsToDelete, showProgressBar);
      Logger.Log(this, Level.Information, "Deleted {0} empty popularity records.", deleteCount);
      return deleteCount;
    } //End Function DeleteEmptyPopularityData

    /// <summary>
    /// Returns null for a null, empty or unparsable string; otherwise parses it with the current
    /// culture, so day and month order follow the user's regional settings.
    /// </summary>
    private DateTime? GetNullableDateTimeFromString(string dateTimeString) {
      DateTime? date = null;
      DateTime convertedDateTime;
      if (!string.IsNullOrEmpty(dateTimeString) && DateTime.TryParse(dateTimeString, System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out convertedDateTime)) date = convertedDateTime;
      return date;
    } // End function GetNullableDateTimeFromString

    /// <summary>
    /// Refreshes the cleanup form whenever the index or record type selection changes. Delete
    /// controls show only when the index has documents and no cancel is pending, and the checkboxes
    /// are reset from the options kept by the last delete.
    /// </summary>
    private void OnCleanupSelectedIndexChanged(object myObject, EventArgs myArgs) {
      var indexName = mDocumentCleanupForm.GetIndexComboBox().Text;
      var recordType = mDocumentCleanupForm.GetRecordTypeComboBox().SelectedItem as CBI;
      var indexDocumentCount = GetIndexDocumentCount(indexName);
      mDocumentCleanupForm.GetDeleteOptionCheckbox().Visible = !mCancelBtnPressed && indexDocumentCount > 0;
      mDocumentCleanupForm.GetDeleteOptionCheckbox().Checked = deleteOneAtATime;
      mDocumentCleanupForm.GetPublishCompleteCheckbox().Visible = !mCancelBtnPressed && indexDocumentCount > 0 && !isArchiveServer;
      mDocumentCleanupForm.GetPublishCompleteCheckbox().Checked = publishWorkItemComplete;
      mDocumentCleanupForm.GetDeleteDocumentsButton().Visible = !mCancelBtnPressed && indexDocumentCount > 0;
      // The Delete Empty button is offered only for Case and Popularity, the two types that have
      // an empty-record cleanup in the delete handler.
      mDocumentCleanupForm.GetDeleteEmptyCaseButton().Visible = !mCancelBtnPressed && ((recordType.Text == "Case" || recordType.Text == "Popularity") && indexDocumentCount > 0);
      mDocumentCleanupForm.GetResults().Text = string.Format("{0} {1} in index '{2}'", indexDocumentCount.FormatNumber(), indexDocumentCount == 1 ? "document" : "documents", indexName);
    } // End function OnCleanupSelectedIndexChanged

    /// <summary>
    /// Asks for confirmation, then restores the named snapshot from the repository given in the
    /// event arguments and reports the outcome.
    /// </summary>
    private void OnRestoreSnapshot(object sender, EventArgs e) {
      try {
        SnapshotEventArgs args = e as SnapshotEventArgs;
        var repositoryName = args.RepositoryName;
        var snapshotName = args.SnapshotName;
        if (MessageBox.Show("This action will restore snapshot '" + snapshotName + "'.\n\nWarning: All Elasticsearch indices will be closed during the restore and re-opened once the restore has completed. It is recommended to perform this action during off business hours whenever possible.\n\nDo you want to continue?", "Restore Snapshot", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) {
          // The names are checked only after the user confirms; an empty one throws into the catch
          // below, so it is shown as a restore failure.
          if (repositoryName.IsNullOrEmpty()) throw new Exception("Repository name is empty.");
          if (snapshotName.IsNullOrEmpty()) throw new Exception("Snapshot name is empty.");
          RestoreSnapshot(repositoryName, snapshotName, true);
          MessageBox.Show("Successfully restored snapshot '" + snapshotName + "'.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }//End if
      } catch(Exception exc) {
        // Prefers the inner exception's message, which is usually the underlying cause when a call
        // wraps its error.
        var error = exc.InnerException != null ? exc.InnerException.Message : exc.Message;
        Logger.Log(this, Level.Error, "Elasticsearch Restore did not succeed because of the following exception. {0}", error);
        MessageBox.Show("Failed to restore snapshot.\n\n" + error, "Error restoring snapshot", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }finally {
        // Runs on success, on failure and when the user answers No, so the toolbar always reflects
        // the current cluster state.
        mGrid.RefreshHeadToolstrip();
      } //End try-catch
    } //End OnRestoreSnapshot
    #endregion
  }// end class
}// end namespace
