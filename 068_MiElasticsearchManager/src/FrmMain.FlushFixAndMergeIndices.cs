/*
 * Runs three maintenance jobs over the indices checked in the index management form: flushing,
 * repairing shard corruption (with an optional Elasticsearch service restart), and merging
 * documents into their target indices. Each handler confirms through ValidationOk, sets up the
 * shared progress window, clears the shared mCancelBtnPressed flag, replaces mLoadingCancelToken,
 * and then runs its work in mLoadingTask on a worker thread while ShowDialog blocks the UI thread.
 * The worker reports progress through the progress window and UpdateProgressDialog. Once the
 * dialog closes, the handler reads mLoadingTask.Exception to pick a success or failure message.
 * Merging passes from MergeIndices to MergeIndexRecords<T>, which reads every document of an index
 * and inserts only those the matching index controller does not already hold.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Mi.GridComponent;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.IndexClient;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Framework.Common.Logging;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain : Form
    {

        #region --- Elasticsearch Delete ---
        /// <summary>
        /// Flushes each checked index that is open, logs a warning for each closed one and skips
        /// it, then reloads the index list and shows a summary or the error message.
        /// </summary>
        private void OnFlushIndicesButtonPressed(object myObject, EventArgs myArgs)
        {
		   List<string> checkedIndices = mIndexManagementForm.GetSelectedIndices();
           // total and count are floats so that count/total below is not integer division. With 4
           // indices, after the third one the bar gets (3/4)*100 = 75 instead of 0.
           float total = checkedIndices.Count();
           float count = 0;
           if (ValidationOk("Flush Index", "This process flushes the index for faster search operations and also expunges deletes to free up disk space.\n\n", MessageBoxIcon.Question))
		   {
		        // The range passed here is 101, and the finally block sends 101 when the loop
		        // ends, one above the 100 the loop itself can reach.
		        mGrid.GetProgressBarWindow().Setup("Flushing Indices...", 101, GridOnCancelLoadingBtnClicked);
                // The loop polls this flag, so it must be cleared here or a cancel left over from
                // an earlier run would stop this one after its first index.
                mCancelBtnPressed = false;
                mLoadingCancelToken = new CancellationTokenSource();

                Logger.Log(this, Level.Info, "Flushing selected indices...");	
				 
                // The task is only created here; it is started just before ShowDialog, so the
                // progress window is already set up when the worker first writes to it.
                mLoadingTask = new Task(() =>
                {
                    try
                    {   
                        foreach (string indexName in checkedIndices)
                        {
                             mGrid.GetProgressBarWindow().SetTitleText("Flushing Indices...", true);
                             if (ElasticsearchUtil.IsIndexOpened(indexName))
							 {
							    FlushIndex(indexName);
                                // Both branches increment count, so the summary's "flushed N of M"
                                // also counts closed indices that were skipped.
                                count++;
                             }
                             else
                             {
                                 count++;
                                 Logger.Log(this, Level.Warning, "Skipping flush index [{0}] because the state is closed.", indexName);
                             }	 
                            mGrid.GetProgressBarWindow().SetStatus1(String.Format("Flushing index '{0}'", indexName), true);
                            mGrid.GetProgressBarWindow().SetStatus2(String.Format("{0} of {1}", count.FormatNumber(), total.FormatNumber()), true);
                            UpdateProgressDialog((int)((count/total)*100), false, true);
                            // Cancel is checked only after an index is handled, so a flush already
                            // in progress always runs to its end.
                            if (mCancelBtnPressed) break;
                        }
                    }
                    catch (Exception Exception)
                    {
                        Logger.Log(this, Level.Error, "Failed to flush indices with exception {0}", Exception.Message);
                        // Rethrowing the inner exception when there is one means the message shown
                        // after the dialog comes from the underlying error rather than from a
                        // wrapper.
                        throw Exception.InnerException ?? Exception;
                    }
                    finally
                    {
                        // The finally block runs on success, cancel and failure, so the bar is
                        // always driven to the final value.
                        UpdateProgressDialog(101, false, true);
                    }
                });
                mLoadingTask.Start();
                // ShowDialog blocks the UI thread here until the progress window closes;
                // everything below runs only after that.
                mGrid.GetProgressBarWindow().ShowDialog();

                // Check results
                if (mLoadingTask.Exception == null)
                {
                     mIndexManagementForm.PopulateIndices(); 
                     MessageBox.Show(String.Format("Successfully flushed {0} of {1} indices.", count, total), "Index Flush Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Exception is an AggregateException, and its InnerException is the exception
                    // thrown from the worker's catch block.
                    string exceptionMessage = mLoadingTask.Exception.InnerException.Message ?? mLoadingTask.Exception.Message;
                    MessageBox.Show(String.Format("Flushing indices has failed.\n\n{0}", exceptionMessage), "Index Flush Summary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
		
		  /// <summary>
		  /// Runs FixShardCorruption on every checked index, open or closed, and adds up the files
		  /// it reports. If any files were deleted, it offers to stop and start the Elasticsearch
		  /// service.
		  /// </summary>
		  private void OnFixShardCorruptionButtonPressed(object myObject, EventArgs myArgs)
          {
            var filesDeleted = 0;
            List<string> checkedIndices = mIndexManagementForm.GetSelectedIndices();
            float total = checkedIndices.Count();
            float count = 0;
			
            if (ValidationOk("Fix Shard Corruption", "This process deletes extra segment and corrupted files which causes index corruption.\n\n", MessageBoxIcon.Question))
            {
                mGrid.GetProgressBarWindow().Setup("Fixing Shard Corruption on Indices...", 101, GridOnCancelLoadingBtnClicked);
                mCancelBtnPressed = false;
                mLoadingCancelToken = new CancellationTokenSource();

                // The lambda captures filesDeleted, so the total built up on the worker thread is
                // the value read after the dialog closes.
                filesDeleted = 0;

                Logger.Log(this, Level.Info, "Fixing Shard Corruption on selected indices...");

                mLoadingTask = new Task(() =>
                {
                    try
                    {
                        foreach (string indexName in checkedIndices)
                        {
                            mGrid.GetProgressBarWindow().SetTitleText("Fixing Shard Corruption on Indices...", true);

                            // The return value is added as that index's count of deleted files,
                            // which is the figure the summary reports.
                            filesDeleted += ContactIndexController.FixShardCorruption(indexName);
                            count++;
                            mGrid.GetProgressBarWindow().SetStatus1(String.Format("Fixing shard corruption on index '{0}'", indexName), true);
                            mGrid.GetProgressBarWindow().SetStatus2(String.Format("{0} of {1}", count.FormatNumber(), total.FormatNumber()), true);
                            UpdateProgressDialog((int)((count / total) * 100), false, true);
                            if (mCancelBtnPressed) break;
                        }
                    }
                    catch (Exception Exception)
                    {
                        Logger.Log(this, Level.Error, "Failed to fix shard corruption with exception {0}", Exception.Message);
                        throw Exception.InnerException ?? Exception;
                    }
                    finally
                    {
                        UpdateProgressDialog(101, false, true);
                    }
                });
                mLoadingTask.Start();
                mGrid.GetProgressBarWindow().ShowDialog();

                // Check results
                if (mLoadingTask.Exception == null)
                {
                    mIndexManagementForm.PopulateIndices();
					// A restart is offered only when at least one file was deleted; zero gives the
					// plain summary with no prompt.
					if (filesDeleted > 0)
					{
					    var decision = MessageBox.Show(String.Format("Successfully fixed shard corruption for {0} of {1} indices.\n{2} extra segement/corrupted files were deleted and an Elasticsearch service restart is required.\n\nWould you like to restart the Elasticsearch service now?", count, total, filesDeleted), "Fixing Index Shard Corruption Summary", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
						if (decision == DialogResult.Yes)
						{
							Logger.Log(this, Level.Info, "User chose to restart Elasticsearch service after fixing index shard corruption.");
							// The same progress window is reused with a range of 100, matching the
							// final UpdateProgressDialog(100) in the finally block below.
							mGrid.GetProgressBarWindow().Setup("Restart Elasticsearch service...", 100, GridOnCancelLoadingBtnClicked, false);
							mGrid.GetProgressBarWindow().SetStatus2("Please wait...", true);
							mLoadingCancelToken = new CancellationTokenSource();

							// This local source, separate from mLoadingCancelToken, only stops the
							// ticker task below. It is cancelled in the finally block, so the
							// ticker ends whether the restart succeeds or fails.
							CancellationTokenSource cancelToken = new CancellationTokenSource();
							mLoadingTask = new Task(() =>
							{
								try
								{
									// progress
									Task.Factory.StartNew(() =>
									{
										// Stopping and starting the service report no progress, so
										// this ticker advances the bar every 50 ms, capped at 99.
										// After 99 ticks, about 5 seconds, it stays at 99 until
										// the finally block sends 100.
										int counter = 0;
										do
										{
										    counter++;
											counter = Math.Min(counter, 99);
											UpdateProgressDialog(counter, false, true);
											Thread.Sleep(50);
										}
										while (!(cancelToken.IsCancellationRequested));
										// The ticker task is never awaited or attached to
										// mLoadingTask, so this exception does not show up in
										// mLoadingTask.Exception.
										throw new TaskCanceledException();
									}, cancelToken.Token);

									mGrid.GetProgressBarWindow().SetStatus1("Stopping Elasticsearch service...", true);
									// Stop runs before start. If stopping throws, start is skipped
									// and the rethrow in the catch block faults mLoadingTask.
									ElasticsearchUtil.StopService("elasticsearchv8");

									mGrid.GetProgressBarWindow().SetStatus1("Starting Elasticsearch service...", true);
									ElasticsearchUtil.StartService("elasticsearchv8");
								}
								catch (Exception Exception)
								{
									Logger.Log(this, Level.Error, "Failed to restart Elasticsearch service. {0}", Exception.Message);
									throw;
								}
								finally
								{
									// Cancelling first stops the ticker, so it cannot overwrite
									// the final 100 with a lower value afterward.
									cancelToken.Cancel();
									UpdateProgressDialog(100, false, true);
								}
							});
							mLoadingTask.Start();
							mGrid.GetProgressBarWindow().ShowDialog();

							// Check results
							bool success = mLoadingTask.Exception == null ? true : false;
							// Success here only means that neither StopService nor StartService
							// threw.
							MessageBox.Show(String.Format("{0} Elasticsearch service.", success ? "Successfully restarted" : "Failed to restart"), success ? "Success" : "Failed", MessageBoxButtons.OK, success ? MessageBoxIcon.Asterisk : MessageBoxIcon.Warning);
						}
					}
					else
					{
		                MessageBox.Show(String.Format("Successfully ran fix shard corruption for {0} of {1} indices.\n\nNo extra segement or corrupted files were found.", count, total), "Fixing Index Shard Corruption Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
                }
                else
                {
                    string exceptionMessage = mLoadingTask.Exception.InnerException.Message ?? mLoadingTask.Exception.Message;
                    MessageBox.Show(String.Format("Fixing index shard corruption has failed.\n\n{0}", exceptionMessage), "Fixing Index Shard Corruption Summary", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
		
        
		/// <summary>
		/// Asks for confirmation with an empty detail text and, if confirmed, hands the work to
		/// MergeIndices.
		/// </summary>
		private void OnmMergeIndexButtonPressed(object myObject, EventArgs myArgs)
        {
            if (ValidationOk("Merge Index", "", MessageBoxIcon.Question))
            {
                MergeIndices();
            }
        }

        /// <summary>
        /// Merges each checked index in turn on a worker thread through MergeIndexRecords&lt;T&gt;,
        /// copies that index's aliases, and reports a cancel, success or failure summary with the
        /// count of indices finished.
        /// </summary>
        private void MergeIndices()
        {
            List<string> selectedIndices = mIndexManagementForm.GetSelectedIndices();
            float total = selectedIndices.Count();
            float count = 0;

            ProgressBarWindow progressDialog = mGrid.GetProgressBarWindow();
            progressDialog.Setup("Merging Indices...", 101, GridOnCancelLoadingBtnClicked);
            progressDialog.SetStatus1("Please wait...", true);
            mCancelBtnPressed = false;
            mLoadingCancelToken = new CancellationTokenSource();

            Logger.Log(this, Level.Info, "Merging {0} selected indices...", total);

            mLoadingTask = new Task(() =>
            {
                try
                {
                    foreach (string indexName in selectedIndices)
                    {
                        progressDialog.SetStatus1("Processing documents...", true);
                        progressDialog.SetStatus2("", true);
                        // The bar is reset to 0 for each index because MergeIndexRecords drives it
                        // from 0 to 100 within that single index.
                        UpdateProgressDialog(0, false, true);

                        // The record type is chosen by the first substring that matches, in this
                        // order. For example, a name containing both "case" and "contact" is
                        // merged as CaseRecord. A name matching none of them merges nothing but
                        // still goes through the count, log and alias steps. count + 1 is the
                        // 1-based position shown in the title, for example "(2 of 5)".
                        if (indexName.Contains("case")) MergeIndexRecords<CaseRecord>(indexName, count + 1, total);
                        else if (indexName.Contains("contact")) MergeIndexRecords<ContactRecord>(indexName, count + 1, total);
                        else if (indexName.Contains("message")) MergeIndexRecords<MsgRecord>(indexName, count + 1, total);
                        else if (indexName.Contains("voice")) MergeIndexRecords<VoiceRecord>(indexName, count + 1, total);
                        else if (indexName.Contains("popularity")) MergeIndexRecords<PopularityRecord>(indexName, count + 1, total);
                        else if (indexName.Contains("reply")) MergeIndexRecords<ReplyTemplateRecord>(indexName, count + 1, total);

                        // This is checked after the index's merge returns and before count++, so
                        // the index during which cancel was pressed is neither counted nor has its
                        // aliases copied.
                        if (mCancelBtnPressed)
                        {
                            Logger.Log(this, Level.Info, "MergeIndices() - Cancel button pressed.");
                            break;
                        }

                        Logger.Log(this, Level.Info, "MergeIndices() - Successfully merged index '{0}'.", indexName);
                        count++;
                        // Each alias of the index is added to its name with every "_copy" removed.
                        // For example, the aliases of "contact_copy" are added to "contact", while
                        // a name without "_copy" gets its own aliases added to itself.
                        foreach (var aliasName in ElasticsearchUtil.GetAliases(indexName))
                        {
                            ElasticsearchUtil.AddAlias(indexName.Replace("_copy", ""), aliasName);
                        }
                        mIndexManagementForm.PopulateIndices();
                    }
                }
                catch (Exception Exception)
                {
                    Logger.Log(this, Level.Error, "Merge index failed with exception {0}", Exception.Message);
                    throw Exception.InnerException ?? Exception;
                }
                finally
                {
                    UpdateProgressDialog(101, false, true);
                }
            });

            // The task is started only when at least one index is checked; with none it is never
            // started and only a message is shown.
            if (total > 0)
            {
                mLoadingTask.Start();
                progressDialog.ShowDialog();
                // Wait ensures the task has fully finished, so its Exception is set before being
                // read below. The AggregateException is swallowed because the fault is read from
                // mLoadingTask.Exception instead.
                try { mLoadingTask.Wait(); } catch (AggregateException) { }

                // Check results
                if (mCancelBtnPressed)
                {
                    // Cancel is checked before the exception. The cancel break ends the task
                    // normally, so this branch reports the partial count.
                    mCancelBtnPressed = false;
                    mGrid.RefreshHeadToolstrip(true);
                    mIndexManagementForm.PopulateIndices();
                    MessageBox.Show(String.Format("Merge indices cancelled. {0} of {1} indices were merged.", count, total), "Merge Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (mLoadingTask.Exception == null)
                {
                    mGrid.RefreshHeadToolstrip(true);
                    // Checkboxes are cleared only on full success; after a cancel or a failure the
                    // selection is kept.
                    mIndexManagementForm.UncheckAllCheckboxes();
                    mIndexManagementForm.PopulateIndices();
                    MessageBox.Show(String.Format("Successfully merged {0} of {1} indices.", count, total), "Merge Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // When a record fails, the inner exception is the original error from
                    // MergeIndexRecords, so its message is shown here.
                    var error = mLoadingTask.Exception.InnerException != null ? mLoadingTask.Exception.InnerException.Message : mLoadingTask.Exception.Message;
                    MessageBox.Show(String.Format("Merge indices failed. {0} of {1} indices were merged.\n\n{2}", count, total, error), "Merge Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else
            {
                Logger.Log(this, Level.Info, "There are no indices to merge.");
                MessageBox.Show(String.Format("There are no indices to merge."), "Merge Index Summary", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Reads every document of indexName as T. For each one, it asks the matching controller's
        /// Peek whether the record already exists and, if not, calls Insert with true. The work
        /// runs in its own task, and the caller blocks on Wait, so indices are merged strictly one
        /// after another. The bar moves from 0 to 100 within this index.
        /// </summary>
        private void MergeIndexRecords<T>(string indexName, float indexCount, float indexTotal) where T : class
        {
            string recordType = typeof(T).Name;
            ProgressBarWindow progressDialog = mGrid.GetProgressBarWindow();
            // All documents are loaded before the loop starts, and total comes from their count.
            var results = GetAllDocumentsInIndex<T>(indexName, "", false);
            float total = results.Count;
            float count = 0;
            float mergedCount = 0;
            string id ="";
            bool cancelled = false;

            progressDialog.SetTitleText(String.Format("Merging {0} Documents...", GetRecordType<T>()), true);
            Task task = new Task(() =>
            {
                foreach (var Record in results)
                {
                    try
                    {
                        progressDialog.SetStatus2(string.Format("Records merged: " + mergedCount.FormatNumber()), true);

                        // recordType, taken from typeof(T).Name, picks the controller. A peek of
                        // true means the record is already present, so it is skipped. The case,
                        // message and voice controllers also receive the record's DateCreated
                        // value.
                        bool peek = false;
                        switch (recordType) {
                            case "ContactRecord":
                                ContactRecord cont = (ContactRecord)Convert.ChangeType(Record, typeof(T));
                                id = cont.Id;
                                peek = ContactIndexController.Peek(id);
                                break;
                            case "CaseRecord":
                                CaseRecord caserec = (CaseRecord)Convert.ChangeType(Record, typeof(T));
                                id = caserec.Id;
                                peek = CaseIndexController.Peek(id, caserec.DateCreated.Value);
                                break;
                            case "MsgRecord":
                                MsgRecord msg = (MsgRecord)Convert.ChangeType(Record, typeof(T));
                                id = msg.Id;
                                peek = MessageIndexController.Peek(id, msg.DateCreated.Value);
                                break;
                            case "VoiceRecord":
                                VoiceRecord voice = (VoiceRecord)Convert.ChangeType(Record, typeof(T));
                                id = voice.Id;
                                peek = VoiceIndexController.Peek(id, voice.DateCreated.Value);
                                break;
                            case "ReplyTemplateRecord":
                                ReplyTemplateRecord rt = (ReplyTemplateRecord)Convert.ChangeType(Record, typeof(T));
                                id = rt.Id;
                                peek = ReplyTemplateIndexController.Peek(id);
                                break;
                            case "PopularityRecord":
                                PopularityRecord pop = (PopularityRecord)Convert.ChangeType(Record, typeof(T));
                                id = pop.Id;
                                peek = PopularityIndexController.Peek(id);
                                break;
                        }
                        // count goes up for every record reached, whether merged or skipped;
                        // mergedCount goes up only when a record is inserted.
                        count++;

                        if (!peek)
                        {
                            Logger.Log(this, Level.Info, "Merging record [{0}] {1} of {2}", id, count, results.Count());

                            switch (recordType)
                            {
                                case "ContactRecord":
                                    ContactRecord contactRecord = (ContactRecord)Convert.ChangeType(Record, typeof(T));
                                    ContactIndexController.Insert((ContactRecord)contactRecord, true);
                                    break;
                                case "CaseRecord":
                                    CaseRecord casRecord = (CaseRecord)Convert.ChangeType(Record, typeof(T));
                                    CaseIndexController.Insert((CaseRecord)casRecord, true);
                                    break;
                                case "MsgRecord":
                                    MsgRecord msgtRecord = (MsgRecord)Convert.ChangeType(Record, typeof(T));
                                    MessageIndexController.Insert((MsgRecord)msgtRecord, true);
                                    break;
                                case "VoiceRecord":
                                    VoiceRecord voiceRecord = (VoiceRecord)Convert.ChangeType(Record, typeof(T));
                                    VoiceIndexController.Insert((VoiceRecord)voiceRecord, true);
                                    break;
                                case "ReplyTemplateRecord":
                                    ReplyTemplateRecord rtRecord = (ReplyTemplateRecord)Convert.ChangeType(Record, typeof(T));
                                    ReplyTemplateIndexController.Insert((ReplyTemplateRecord)rtRecord, true);
                                    break;
                                case "PopularityRecord":
                                    PopularityRecord popRecord = (PopularityRecord)Convert.ChangeType(Record, typeof(T));
                                    PopularityIndexController.Insert(popRecord, true);
                                    break;
                            }
                            mergedCount++;
                        }
                        else
                        {
                            Logger.Log(this, Level.Info, "Skipped Merging record [{0}] because it already exists", id);
                        }

                        // Cancel is checked after the current record has been inserted or skipped,
                        // so that record always completes. The break ends the task normally, not
                        // as a fault.
                        if (mCancelBtnPressed)
                        {
                            Logger.Log(this, Level.Info, "MergeIndexRecords() - Cancel button was clicked during processing.");
                            cancelled = true;
                            break;
                        }

                        progressDialog.SetTitleText(String.Format("Merging '{0}' ({1} of {2})", indexName, indexCount.FormatNumber(), indexTotal.FormatNumber()), true);
                        progressDialog.SetStatus1(String.Format("Processing record {0} of {1}", count.FormatNumber(), total.FormatNumber()), true);
                        // For example, with 200 records, after the 50th the bar gets (50/200)*100
                        // = 25.
                        UpdateProgressDialog((int)((count / total) * 100), false, true);
                    }
                    catch (Exception Exception)
                    {
                        Logger.Log(this, Level.Error, "Error merging {0} record. {1}", recordType, Exception.Message);
                        // Any failure on one record ends this loop. The error surfaces through
                        // task.Wait, and MergeIndices then reports the run as failed.
                        throw;
                    }
                }
            });

            // No task is started when cancel is already pressed or the index has no documents; in
            // that case nothing is merged and nothing more is logged.
            if (!mCancelBtnPressed && total > 0)
            {
                Logger.Log(this, Level.Info, "MergeIndexRecords() - Merging {0} {1} records from index [{2}] ...", total, recordType, indexName);
                task.Start();
                // Wait blocks the MergeIndices worker until this index is done. A record failure
                // arrives here as an AggregateException, and the outer catch rethrows its
                // InnerException, which is the original record error.
                task.Wait();
                Logger.Log(this, Level.Info, "Processed {0} records and merged {1} records.", count, mergedCount);

            }
        }

        #endregion

    }
}
