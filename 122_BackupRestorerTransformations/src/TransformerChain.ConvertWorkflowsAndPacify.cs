using System;
using System.Collections.Generic;
using System.Data;
using System.Activities.XamlIntegration;
using System.IO;
using System.Text;
using System.Xml;

using ICSharpCode.SharpZipLib.Zip;
using ZetaLongPaths;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Monitoring.Client;
using jaltaRen.Reporting.Rendering;
using jaltaRen.RDL;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Concurrent;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using System.Xml.Linq;
using System.Linq;
using jaltaRen.CallRecording;
using System.Security.Cryptography;
using System.Globalization;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.BAL;
using static jaltaRen.Application.Data.Configuration.ApplicationDataUtil;
using jaltaRen.Application.Data.Configuration;

namespace BackupRestorer.Transformations
{
    public partial class TransformerChain : IDataTransformer
    {

        private void PacifyReportSchedules(DataSet dataSet)
        {
            // Pushing RunNextDate 20 years ahead keeps restored schedules from running; for
            // example, a restore done on a given day sets every schedule to that date and time
            // plus 20 years.
            int yearsOut = 20;
            Logger.Log(this, Level.Info, $"Pacifying Report Schedules Set NextRunDate out {yearsOut} years; clear all distribution settings.");
            // Unlike the softphone tables, these tables are not checked for presence, so both must
            // exist in the DataSet.
            dataSet.Tables["tblReport_Schedules"].AsEnumerable().ForEach(row =>
            {
                row["RunNextDate"] = DateTime.Now.AddYears(yearsOut);
                // Distribution targets are cleared so restored reports send no mail or printouts
                // to the recipients from the source system.
                row["ExcelDistPrintOut"] = 0;
                row["ExcelDistFKMailGroup"] = DBNull.Value;
                row["ExcelDistFKMailContact"] = DBNull.Value;
                row["ExcelDistFKEmployee"] = DBNull.Value;
                row["ExcelDistEmailSpecifiedAddress"] = string.Empty;
            });

            dataSet.Tables["tblReport_Base"].AsEnumerable().ForEach(row =>
            {
                row["ExcelDistPrintOut"] = 0;
                row["ExcelDistFKPrintState"] = 0;
                row["ExcelDistFKMailState"] = 0;
                row["ExcelDistFKMailContact"] = DBNull.Value;
                row["ExcelDistFKMailGroup"] = DBNull.Value;
                row["ExcelDistEmailSpecifiedAddress"] = string.Empty;
                row["ExcelDistFKEmployee"] = DBNull.Value;
            });
        }

        private void PacifyIntegratedSoftphoneData(DataSet dataSet)
        {
            Logger.Log(this, Level.Info, $"Pacifying Agent's IntegratedSoftphonePassword");
            // The table may be absent from the backup, and then it is skipped without error.
            if (dataSet.Tables.Contains("tblConfig_Agent"))
                foreach (DataRow row in dataSet.Tables["tblConfig_Agent"].Rows)
                {
                    // Only non-empty values are overwritten, so null and empty credentials stay as
                    // they were and later code can still tell that none was set.
                    if (!string.IsNullOrEmpty(row["IntegratedSoftphonePassword"] != DBNull.Value ? row["IntegratedSoftphonePassword"].ToString() : string.Empty))
                        row["IntegratedSoftphonePassword"] = "pacify";
                }

            Logger.Log(this, Level.Info, $"Pacifying GatewayMediaServer");
            if (dataSet.Tables.Contains("tblConfig_GatewayMediaServer"))
                foreach (DataRow row in dataSet.Tables["tblConfig_GatewayMediaServer"].Rows)
                {
                    // The same rule applies to each gateway credential: a stored value is replaced
                    // by a fixed marker, while an empty one is left alone.
                    if (!string.IsNullOrEmpty(row["ConsumerId"] != DBNull.Value ? row["ConsumerId"].ToString() : string.Empty))
                        row["ConsumerId"] = "pacify";
                    if (!string.IsNullOrEmpty(row["SharedSecret"] != DBNull.Value ? row["SharedSecret"].ToString() : string.Empty))
                        row["SharedSecret"] = "pacify";
                    if (!string.IsNullOrEmpty(row["AdminUsername"] != DBNull.Value ? row["AdminUsername"].ToString() : string.Empty))
                        row["AdminUsername"] = "pacify";
                    if (!string.IsNullOrEmpty(row["AdminPassword"] != DBNull.Value ? row["AdminPassword"].ToString() : string.Empty))
                        row["AdminPassword"] = "pacify";
                    if (!string.IsNullOrEmpty(row["OauthToken"] != DBNull.Value ? row["OauthToken"].ToString() : string.Empty))
                        row["OauthToken"] = "pacify";
                    if (!string.IsNullOrEmpty(row["OauthTokenSecret"] != DBNull.Value ? row["OauthTokenSecret"].ToString() : string.Empty))
                        row["OauthTokenSecret"] = "pacify";
                }
        }

        private void TransformOfferToAgentGroupActivities(DataSet dataSet)
        {
            string workflowFile = string.Empty;

            try
            {
                // Rows with FKMedia 4 are left out; the cast to int assumes the column is never
                // DBNull.
                var mediaWorkflows = dataSet.Tables[mWorkflowTable].Rows.OfType<DataRow>().Where(r => (int)r["FKMedia"] != 4);
                // Only directories whose name equals a workflow PKid string are processed;
                // GetDirectories returns full paths, so the last segment of each path is matched
                // against the Guid text for a row to qualify.
                foreach (var directory in Directory.GetDirectories(SettingsWrapper.GetWorkflowCompiledDirr()).Where(id => mediaWorkflows.Select(w => w.Field<Guid>("PKid").ToString()).Contains(Path.GetFileName(id), StringComparer.OrdinalIgnoreCase)))
                {
                    // Only the first .xaml file in the directory is converted; an empty directory
                    // gives null and is skipped.
                    FileInfo callflow = WorkflowEntity<Callflow>.GetFiles(directory, "*.xaml").DefaultIfEmpty(null).FirstOrDefault();
                    FileInfo file = null;

                    if (callflow != null)
                        file = callflow;

                    if (file != null)
                    {
                        workflowFile = $"{Path.Combine(file.DirectoryName, Path.GetFileNameWithoutExtension(file.FullName))}{".xaml"}";
                        Logger.Log(Level.Info, "Converting '{0}'", workflowFile);

                        var oldXaml = WorkflowXmlServices.LoadFromFile(file.FullName);
                        var loadedXaml = WorkflowXmlServices.GetLatest(oldXaml, new BackupRestoreDataService(dataSet, dataSet));
                        var newXaml = WorkflowXmlServices.GetXML(loadedXaml);

                        using (MemoryStream writer = new MemoryStream(Encoding.UTF8.GetBytes(newXaml)))
                        {
                            XElement doc = XElement.Load(writer);
                            // Each OfferToAgentGroupActivity nested directly inside another
                            // OfferToAgentGroupActivity is moved out to sit right after it as a
                            // sibling.
                            foreach (var element in doc.Elements().Descendants().Where(x => x.Name.LocalName == "OfferToAgentGroupActivity").ToList())
                            {
                                if (element.Ancestors().Any(x => x.Name.LocalName.ToLower().Contains(@"activity")))
                                {
                                    // Ancestors run from nearest outward, so the loop stops at the
                                    // closest enclosing element whose name ends in "activity".
                                    foreach (var ele in element.Ancestors())
                                    {
                                        var elementName = ele.Name.LocalName.ToLower();
                                        if (elementName.EndsWith("activity"))
                                        {
                                            if (elementName == "offertoagentgroupactivity")
                                            {
                                                element.Remove();
                                                ele.AddAfterSelf(element);
                                            }
                                            break;
                                        }
                                    }
                                }
                            }

                            newXaml = doc.ToString();
                        }

                        // The file is written only if the rearranged XAML still loads as an
                        // activity; a load failure skips the write for this file.
                        Validate(newXaml);
                        File.WriteAllText(workflowFile, newXaml);

                        Logger.Log(Level.Info, "Conversion of '{0}' Successful", workflowFile);
                    }
                }
            }
            catch (Exception ex)
            {
                // One try covers all directories, so the first failure stops the remaining ones
                // and is logged with the last file path attempted.
                Logger.Log(Level.Error, "Conversion of '{0}' Failed: {1}", workflowFile, ex);
            }
        }

        private static void Validate(string xaml)
        {
            using (MemoryStream currentStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
            {
                // The seek keeps the read at the start of the stream before loading.
                currentStream.Seek(0, SeekOrigin.Begin);
                ActivityXamlServices.Load(currentStream);
            }
        }

        #region ConvertWorkflows

        public static void ConvertWorkflows(DataSet aRawData, DataSet aTransformedData)
        {
            Logger.Log(Level.Info, "Opening Workflow Files ...");
            IDictionary<FileInfo, XmlDocument> workflowFiles = GetWorkflowFiles();
            Logger.Log(Level.Info, "{0} Workflow Files found", workflowFiles.Count);

            Logger.Log(Level.Info, "Converting Workflows ...");

            using (CancellationTokenSource cancelConversion = new CancellationTokenSource())
            {
                //do the actual converstion
                var workflowConversionTasks = ParallelXMLConversion(
                    //Take out everything except the paths
                    workflowFiles.ToDictionary(kvp => (kvp.Key).FullName, kvp => kvp.Value),
                    //and the data, as references to the internal DataSets for table/row lookups
                    new BackupRestoreDataService(aRawData, aTransformedData),
                    //and use the cancellation token as a way to artificially stop the whole thing on error
                    cancelConversion)
                    //Wait for it to complete
                    .Result;

                // Each value is its own conversion task, so failures are counted per file even
                // when the outer task completed.
                var conversionFailures = workflowConversionTasks.Where(conversion => conversion.Value.IsFaulted).ToList();
                if (conversionFailures.Any())
                {
                    Logger.Log(Level.Error, "Conversion had {0} errors:", conversionFailures.Count);

                    conversionFailures
                        .ForEach(err =>
                        {
                            Logger.Log(Level.Error, "Converting '{0}' failed:", err.Key);
                            Logger.Log(err.Value.Exception);
                        });

                    // Nothing is written to disk unless every workflow converted; a partly
                    // upgraded set of files is never produced.
                    throw new Exception("Errors Converting Workflows");
                }

                Logger.Log(Level.Info, "Conversion Complete");

                Logger.Log(Level.Info, "Writing Converted Workflow to file system ...");

                //write all the data to the file system in parallel
                var writeResult = ParallelFileWrite(
                    //flatten the tasks back into a dictionary of fileinfo and converted xml
                    workflowConversionTasks
                        .ToDictionary(r => new FileInfo(r.Key), r => WorkflowXmlServices.GetXML(r.Value.Result))
                        //some options for this I/O operation
                        , Encoding.UTF8
                        //use the cancellation token to clean up any errors
                        , cancelConversion).Result;
                //Wait for it to complete

                var writeFailures = writeResult.Where(write => write.Value.IsFaulted).ToList();
                if (writeFailures.Any())
                {
                    Logger.Log(Level.Error, "Write operation had {0} errors:", conversionFailures.Count);

                    workflowConversionTasks
                        .Where(conversion => conversion.Value.IsFaulted)
                        .ToList()
                        .ForEach(err =>
                        {
                            Logger.Log(Level.Error, "Writing '{0}' to file system failed:", err.Key);
                            Logger.Log(err.Value.Exception);
                        });

                    throw new Exception("Errors Writing Converted Workflows to file system");
                }

                Logger.Log(Level.Info, "Writing Converted Workflow to file system Complete");
            }
        }

        /// <summary>
        /// Gets a list of workflow files
        /// </summary>
        /// <returns>The list of files</returns>
        public static IDictionary<FileInfo, XmlDocument> GetWorkflowFiles()
        {
            var workflowDirectory = SettingsWrapper.GetWorkflowCompiledDirr();

            var files = new Dictionary<FileInfo, XmlDocument>();

            var fileInfos =
                Directory.GetFiles(workflowDirectory, "*.*", SearchOption.AllDirectories)
                .Where(path => (path.EndsWith(".xaml", StringComparison.OrdinalIgnoreCase) ||
                                path.EndsWith(".xoml", StringComparison.OrdinalIgnoreCase)) && !path.EndsWith(@"InvokeRoutine.xaml"))
                                .Select(file => new FileInfo(file)).GroupBy(info => info.DirectoryName).Select(group => group.OrderByDescending(_ => _.LastWriteTime).First());


            var exceptions = new List<Exception>();
            //Read the xml in all the files
            fileInfos.ForEach(info =>
            {
                try
                {
                    var xml = WorkflowXmlServices.LoadFromFile(info.FullName);
                    files.Add(info, xml);
                }
                catch (Exception ex)
                {
                    exceptions.Add(ex);
                    Logger.Log(Level.Error, "Error Reading File '{0}':", info.FullName);
                    Logger.Log(ex);
                }
            });

            // Every file is attempted before failing, so the log names all unreadable files in one
            // run instead of stopping at the first.
            if (exceptions.Any())
            {
                throw new AggregateException("Error(s) Reading Workflows", exceptions);
            }

            return files;
        }

        /// <summary>
        /// Takes a dictionary of file and xml and converts them to the latest version asynchronously
        /// </summary>
        /// <param name="xmlToConvert">Raw workflow xml</param>
        /// <param name="dataSetStore">Database</param>
        /// <param name="cancellationToken">Tells everything if we need to shut down</param>
        /// <returns>A Dictionary of conversion tasks keyed by the Path</returns>
        public static Task<IDictionary<string, Task<XmlDocument>>> ParallelXMLConversion(
            IDictionary<string, XmlDocument> xmlToConvert, BackupRestoreDataService dataSetStore, CancellationTokenSource cancellationToken)
        {
            // AttachedToParent ties each conversion to the outer factory task, so that task does
            // not finish until the conversions do; LongRunning asks the scheduler for dedicated
            // threads instead of pool threads.
            TaskCreationOptions conversionTaskOptions = TaskCreationOptions.AttachedToParent;
            conversionTaskOptions |= TaskCreationOptions.LongRunning;

            return Task<IDictionary<string, Task<XmlDocument>>>.Factory.StartNew(() =>

                {
                    var batch = new ConcurrentDictionary<string, Task<XmlDocument>>();

                    //for each workflow we send to convert, convert it in parallel
                    Parallel.ForEach(xmlToConvert, kvp =>
                    {
                        Logger.Log(Level.Info, "    Begining conversion of '{0}'", kvp.Key);
                        var conversion = WorkflowXmlServices.GetLatestDocument(kvp.Value,
                                //Clone the data store for each thread
                                new IXmlContextService[] { ((ExternalDataSetService)dataSetStore).Clone() as IXmlContextService },
                                cancellationToken, conversionTaskOptions)
                            .ContinueWith(t =>
                            {
                                if (!t.IsCanceled)
                                {
                                    if (t.IsFaulted)
                                    {
                                        Logger.Log(Level.Error, "    Conversion of '{0}' failed:", kvp.Key);
                                        Logger.Log(t.Exception);
                                        // Cancelling the shared source stops every conversion and
                                        // continuation that has not yet run, because they were all
                                        // given the same token, so one bad workflow ends the whole
                                        // batch.
                                        cancellationToken.Cancel();
                                        throw t.Exception ?? new Exception("Unknown Workflow Conversion Exception");
                                    }

                                    try
                                    {
                                        //When the conversion is complete, load the
                                        //converted XAML back as an activity so that
                                        //a workflow that cannot be re-hydrated is caught here
                                        var converterXml = WorkflowXmlServices.GetXML(t.Result);
                                        using (MemoryStream currentStream = new MemoryStream(Encoding.UTF8.GetBytes(converterXml)))
                                        {
                                            currentStream.Seek(0, SeekOrigin.Begin);
                                            // Loading the converted XAML back as an activity is
                                            // the re-hydration check; a failure here cancels the
                                            // shared token so the sibling conversions and their
                                            // continuations stop too, and the exception is
                                            // rethrown so this task shows as faulted.
                                            ActivityXamlServices.Load(currentStream);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log(Level.Error, "    Conversion of '{0}' completed but the workflow could not be re-hydrated:", kvp.Key);
                                        Logger.Log(ex);
                                        cancellationToken.Cancel();
                                        throw ex;
                                    }
                                    Logger.Log(Level.Info, "    Converted '{0}' Successfully", kvp.Key);
                                    return t.Result;
                                }
                                // A cancelled conversion yields null rather than throwing, so
                                // callers must check IsFaulted before reading Result.
                                return null;
                            }, cancellationToken.Token, TaskContinuationOptions.AttachedToParent, TaskScheduler.Default);



                        // Keys come from a dictionary and so are unique; TryAdd failing would mean
                        // the same path was queued twice.
                        if (!batch.TryAdd(kvp.Key, conversion))
                            throw new Exception("Error queuing batch workflow conversions");
                    });

                    Task[] allConversions = batch.Values.ToArray();
                    //wait for everything to be done
                    Task.WaitAll(allConversions);

                    return batch;

                }, cancellationToken.Token);
        }

        /// <summary>
        /// Takes a dictionary of file info and xml and writes them out asynchronously
        /// </summary>
        /// <param name="fileData">The files and the text to write to each of them</param>
        /// <param name="encoding">Encoding used to write the text</param>
        /// <param name="cancellationToken">Cancelled when a write operation fails</param>
        /// <returns>A Dictionary of write tasks keyed by the file</returns>
        public static Task<IDictionary<FileInfo, Task>> ParallelFileWrite(IDictionary<FileInfo, string> fileData,
            Encoding encoding, CancellationTokenSource cancellationToken)
        {
            return Task<IDictionary<FileInfo, Task>>.Factory.StartNew(() =>
            {
                var operations = new Dictionary<FileInfo, Task>();

                //to store any exceptions
                var exceptions = new List<Exception>();
                var continuations = new List<Task>();

                try
                {
                    foreach (var kvp in fileData.Keys)
                    {
                        var currentFile = kvp;

                        Logger.Log(Level.Info, "    Writing '{0}' ...", currentFile.FullName);

                        //Prepare the data
                        var bytes = encoding.GetBytes(fileData[currentFile]);

                        //open the file
                        FileStream fileStream = new FileStream(
                            currentFile.FullName,
                            FileMode.Create,
                            FileAccess.Write,
                            FileShare.None,
                            bufferSize: 4096,//with a buffer size
                            useAsync: true);

                        //start the write operation
                        var task = fileStream.WriteAsync(bytes, 0, bytes.Length, cancellationToken.Token);

                        //add a continuation to say something when the operation is done
                        continuations.Add(task.ContinueWith(t =>
                        {
                            // The stream is closed in the continuation because the write is
                            // asynchronous; closing it earlier would cut the write short.
                            fileStream.Close();
                            if (t.IsCanceled)
                            {
                                //even though we cancelled on error elsewhere
                                //here we just bail out of the continuation and
                                //don't log anything since the original exception
                                //should be elsewhere after bailing out and wrapping things up
                                return;
                            }

                            if (t.IsFaulted)
                            {
                                Logger.Log(Level.Error, "    Writing '{0}' failed:", currentFile.FullName);
                                Logger.Log(t.Exception);
                                // The exceptions list is shared by continuations that may run at
                                // the same time, and the outer task reads it after WaitAll.
                                lock (exceptions)
                                    exceptions.Add(t.Exception);
                                //shut it down if an error occours
                                cancellationToken.Cancel();
                                return;
                            }

                            Logger.Log(Level.Info, "    Writing '{0}' Complete", currentFile.FullName);

                        }, CancellationToken.None));

                        //flag a complete operation
                        operations.Add(kvp, task);
                    }

                    //and wait for all operations to be done
                    Task.WaitAll(operations.Values.ToArray());
                }
                catch (Exception ex)
                {
                    Logger.Log(Level.Error, "Error during Parallel file Write:");
                    Logger.Log(ex);
                    lock (exceptions)
                        exceptions.Add(ex);

                }

                Task.WaitAll(continuations.ToArray());

                if (exceptions.Any())
                    throw new AggregateException("Error(s) Writing Files", exceptions);

                return operations;
            },
                cancellationToken.Token);
        }
        #endregion ConvertWorkflows
        #region Utility


        /// <summary>
        /// Verifies we want to convert a workflow by
        /// checking the directory that workflow is in
        /// against the database to verify the 
        /// "Experience Workflow" flag in the UI has been
        /// set
        /// </summary>
        /// <param name="workflowFile">The workflow file</param>
        /// <param name="aTransformedData">The transformed data holding the workflow tables</param>
        /// <returns>True if the workflow has validation enabled</returns>
        public static bool ShouldValidateWorkflow(FileInfo workflowFile, DataSet aTransformedData)
        {
            if (string.IsNullOrEmpty(workflowFile.DirectoryName))
                return false;

            //We won't always know the PK since the file system
            //could have been wiped and we might only be dealing 
            //with orphaned workflows
            Guid pkid;
            // The last path segment is treated as the workflow or subroutine PKid; a directory not
            // named as a Guid is never validated.
            if (Guid.TryParse(workflowFile.DirectoryName.Split(Path.DirectorySeparatorChar).Last(), out pkid))
            {
                // The workflow table is searched first and the subroutine table after it, so
                // either kind of workflow can enable validation.
                var workflow = ApplicationDataUtil.FindByPkey(aTransformedData.Tables[mWorkflowTable], pkid) ??
                    ApplicationDataUtil.FindByPkey(aTransformedData.Tables[mSubroutineTable], pkid);

                // The cast assumes EnableValidationRule is never DBNull for a found row.
                return workflow != null ? (bool)workflow["EnableValidationRule"] : false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Changes the current thread culture based on the Installation/Server culture language (English, French, Spanish, etc)
        /// </summary>
        public static void SetThreadCultureBasedOnIntallationLanguage()
        {
            //Wrapped into a try-catch to let user know if something happen changing the language, but still 
            //avoid to abort the whole process running
            try
            {
                // An unknown or invalid language code throws here and is caught below, leaving the
                // current cultures unchanged.
                var newSetupCulture = new CultureInfo(jaltaRen.BAL.Settings.Server.LanguageCode);
                // The old culture is only logged and not returned, so callers wanting to revert
                // must capture both cultures before calling.
                var previousCurrentUiCulture = Thread.CurrentThread.CurrentCulture;

                // Both the formatting culture and the UI culture are switched so that formatted
                // values and resources agree.
                Thread.CurrentThread.CurrentCulture = newSetupCulture;
                Thread.CurrentThread.CurrentUICulture = newSetupCulture;

                Logger.Log(Level.Info, "Changing cultures {0} to {1}", previousCurrentUiCulture.Name, newSetupCulture.Name);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error swapping cultures. This error is handled and the default culture for setup will be used. {0}", ex);
            }
        }

        /// <summary>
        /// Reverts the changes made when setting the culture to a new one
        /// </summary>
        /// <param name="previousThreadCulture">The Thread culture the current Thread had before changing it</param>
        /// <param name="previousUICulture">The UI Thread culture the current Thread had before changing it</param>
        public static void RevertThreadCultures(CultureInfo previousThreadCulture, CultureInfo previousUICulture)
        {
            try
            {
                // Failures are logged and swallowed, so a revert never aborts the process.
                Thread.CurrentThread.CurrentCulture = previousThreadCulture;
                Thread.CurrentThread.CurrentUICulture = previousUICulture;

                Logger.Log(Level.Info, "Reverted cultures back - CurrentCulture: [{0}] - CurrentUICulture: [{1}].", previousThreadCulture.Name, previousUICulture.Name);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
        #endregion Utility
    }
}
