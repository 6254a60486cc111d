/*
 * Summarizes collected call and media-server records for a date range into statistics. The public
 * date-range overload of SummarizeSelectMedia splits the range into blocks of days. Each block
 * goes to the array overload, which sorts the selected servers into traditional servers, whose
 * files are collected by FTP and replayed, and offboard servers, which a DataFeeder replays. Both
 * paths fill one ObjectLinkerMgr, which is built on the first block and unloaded on the last, as
 * the two load/unload flags decide. Old stats for the range are deleted before the new ones are
 * flushed. Progress goes through SendStatusUpdate, and the Flush properties must be set before a
 * run because they are copied into the stat stream when the linker is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Linq;
using System.IO;
using jaltaRen.BAL.DataAnalysis;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Adherence;
using jaltaRen.BAL.DataAnalysis.Replay;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Traffic;
using jaltaRen.BAL.DataAnalysis.Event;
using jaltaRen.BAL.DataAnalysis.Stream.ReplayStream;
using jaltaRen.BAL.DataAnalysis.FtpCollector;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.CallLifeCycle;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.AdvancedInspection;
using jaltaRen.BAL.DataAnalysis.ObjectLinker;
using jaltaRen.BAL.DataAnalysis.DataExport;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.GlobalStats;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Lookup;

namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// the main class that does all the work for the database, data agg service
    /// </summary>
    public class Summarize
    {
        #region privatemembers
        /// <summary>
        /// Set to true by the FlushCostingByPeriod or FlushCostingTrace setter. Setting those
        /// properties to false leaves it true. It is copied into each new ObjectLinkerMgr.
        /// </summary>
        private bool m_UseCosting = false;
        private bool m_UseRTSA;
        private bool m_UseTraffic;
        private bool m_FlushCostingByPeriod = false;
        private bool m_FlushCostingTrace = false;
        private bool m_FlushByPeriod = false;
        private bool m_FlushAdvancedInspector = false;
        private bool m_FlushAgentEventTrace = false;
        private bool m_FlushDeviceByDevice = false;
        private bool m_FlushDNISTrace = false;
        private bool m_FlushAdvancedTraceStatistics = false;
        private bool m_ReplayNeededElsewhere = false;
        /// <summary>
        /// Cleared by Init when a costing trace is flushed. Nothing else in this class reads it.
        /// </summary>
        private Guid m_CurrentSMDRParsedPKey = Guid.Empty;
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        private DateTime m_CurrentDay;
        private Stage m_Stage;
        private string m_CurrentMessage;
        /// <summary>
        /// DateTime.MinValue marks that no day is being timed. SendStatusUpdate starts the day
        /// timer on the next call and resets it to MinValue on Stage.Finished.
        /// </summary>
        private DateTime m_currentDayProcessingStart = DateTime.MinValue;
        private DateTime m_startTimeForCurrentStage = DateTime.MinValue;
        private int m_DaysBeforeFlush;
        private int m_ftpTotalFiles;
        /// <summary>
        /// Set by CancelSummarize and cleared at the start of each date-range run. It is checked
        /// after record processing in the traditional path and after each block.
        /// </summary>
        private bool cancelSummarize = false;
        /// <summary>
        /// External listeners added through ListenOnRecordAnalyzed. They are attached to the linker
        /// after media opens in every traditional pass.
        /// </summary>
        private List<RecordAnalyzed> recordAnalyzedDelegates = new List<RecordAnalyzed>();
        /// <summary>
        /// Created only when FlushAdvancedTraceStatistics is on. It is closed when the linker is
        /// unloaded on the last block or on cancel.
        /// </summary>
        private AdvancedInspectionEngine advancedStatsEngine;
        /// <summary>
        /// Shared by every block of one date-range run. It is created only while
        /// loadobjectLinkerMgr is true and disposed only while unloadobjectLinkerMgr is true.
        /// </summary>
        private ObjectLinkerMgr objectLinkerMgr;

        /// <summary>
        /// True only for DotMailBox, WebChat, OpenMedia and SmsMailServer. OffboardMediaServer
        /// returns false here because callers test for it first and route it to the offboard path.
        /// </summary>
        private bool IsMultiMedia(Lookup.NodeTypes nodeType)
        {
            bool isMultiMedia = false;
            switch (nodeType)
            {
                case Lookup.NodeTypes.DotMailBox:
                    isMultiMedia = true;
                    break;
                case Lookup.NodeTypes.WebChat:
                    isMultiMedia = true;
                    break;
                case Lookup.NodeTypes.OpenMedia:
                    isMultiMedia = true;
                    break;
                case Lookup.NodeTypes.SmsMailServer:
                    isMultiMedia = true;
                    break;
            }

            return isMultiMedia;
        }

        /// <summary>
        /// A media server should be summarized if it is enabled in YourSite Explorer, and
        /// further
        /// if it is a manual summary (triggered on demand from the App Server Console)
        /// then it will be summarized only if the media server is enabled in YourSite
        /// for manual summaries.
        /// </summary>
        /// <param name="mediaServer"></param>
        /// <param name="SummaryTag"></param>
        /// <returns></returns>
        private bool ShouldSummarizeMediaServer(DSYourSite.tblEnterpriseConfig_NodeRow mediaServer, string SummaryTag)
        {
            bool summarizeIt = true;

            Lookup.NodeTypes nodeType = mediaServer.NodeType;

            // Each of the five media types is turned off by the same test against the flag for the
            // current tag. A tag other than "manual" or "maintenance", or any other node type,
            // leaves summarizeIt true. A refusal also clears the matching Global.SummarizeXxxData
            // flag, so that kind of data is skipped for the rest of this run.
            switch (nodeType)
            {
                case Lookup.NodeTypes.DotMailBox:
                    if ((SummaryTag == "manual" && !mediaServer.EnableManualSummary)
                        || (SummaryTag == "maintenance" && !mediaServer.EnableMaintenanceSummary))
                    {
                        summarizeIt = false;
                        Global.SummarizeEmailData = false;
                    }
                    break;

                case Lookup.NodeTypes.WebChat:
                    if ((SummaryTag == "manual" && !mediaServer.EnableManualSummary)
                        || (SummaryTag == "maintenance" && !mediaServer.EnableMaintenanceSummary))
                    {
                        summarizeIt = false;
                        Global.SummarizeChatData = false;
                    }
                    break;

                case Lookup.NodeTypes.OpenMedia:
                    if ((SummaryTag == "manual" && !mediaServer.EnableManualSummary)
                        || (SummaryTag == "maintenance" && !mediaServer.EnableMaintenanceSummary))
                    {
                        summarizeIt = false;
                        Global.SummarizeOpenMediaData = false;
                    }
                    break;

                case Lookup.NodeTypes.SmsMailServer:
                    if ((SummaryTag == "manual" && !mediaServer.EnableManualSummary)
                        || (SummaryTag == "maintenance" && !mediaServer.EnableMaintenanceSummary))
                    {
                        summarizeIt = false;
                        Global.SummarizeSmsData = false;
                    }
                    break;

                case Lookup.NodeTypes.OffboardMediaServer:
                    if ((SummaryTag == "manual" && !mediaServer.EnableManualSummary)
                        || (SummaryTag == "maintenance" && !mediaServer.EnableMaintenanceSummary))
                    {
                        summarizeIt = false;
                        Global.SummarizeVoiceData = false;
                    }
                    break;
            }

            if (!summarizeIt)
            {
                Logger.Log(Framework.Common.Logging.Level.Information, string.Format("Summarize.ShouldSummarizeMediaServer Summary type [{0}] : Summary for this [{1}] media server is disabled in YourSite Explorer",
                    SummaryTag.ToUpper(),
                    mediaServer.Name
                    ));
            }

            return summarizeIt;
        }

        /// <summary>
        /// Load all media servers
        /// </summary>
        /// <param name="mediaIDs"></param>
        /// <param name="nonOffboardMedias">Media servers summarized through replay</param>
        /// <param name="offboardMedias">Offboard media servers</param>
        /// <param name="SummaryTag"></param>
        private void LoadMediaServersForSummary(Guid[] mediaIDs, out List<Guid> nonOffboardMedias, out List<Guid> offboardMedias, string SummaryTag)
        {
            // All five per-media flags are reset to true first, because ShouldSummarizeMediaServer
            // can only clear them. Without the reset, a refusal from an earlier block would stay
            // in force.
            Global.SummarizeEmailData = true;
            Global.SummarizeOpenMediaData = true;
            Global.SummarizeChatData = true;
            Global.SummarizeSmsData = true;
            Global.SummarizeVoiceData = true;
            nonOffboardMedias = new List<Guid>();
            offboardMedias = new List<Guid>();
            // Only one SX gateway is kept. A later matching row overwrites an earlier one, and the
            // kept gateway is appended to nonOffboardMedias after the loop.
            Guid secondarySIPCCPkey = Guid.Empty;
            string nodestring = string.Empty;
            bool IsSIPCClicensed = false;
            StringBuilder sb = new StringBuilder("Medias for summarization: ");
            // A null mediaIDs means every node in the enterprise config. Otherwise only the listed
            // keys are used, and keys with no row are skipped.
            if (mediaIDs == null)
            {
                //Go through all media servers....
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in Global.YoursiteDS.tblEnterpriseConfig_Node)
                {
                    if (ShouldSummarizeMediaServer(nodeRow, SummaryTag))
                    {
                        if (nodeRow.NodeType == Lookup.NodeTypes.OffboardMediaServer)
                        {
                            offboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                            // In the all-nodes branch this flag is set by an enabled offboard
                            // server, so the SX gateway is added only when at least one offboard
                            // server is also being summarized.
                            IsSIPCClicensed = true;
                        }
                        else if (IsMultiMedia(nodeRow.NodeType))
                        {
                            nonOffboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                        }
                        else if (nodeRow.NodeType == Lookup.NodeTypes.SXGateway && Global.License.IsLicensedForSIPCC)
                        {
                            secondarySIPCCPkey = nodeRow.Pkey;
                            nodestring = nodeRow.Name + "[" + nodeRow.IPAddress + "]; ";
                        }
                        else
                        {
                            nonOffboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                        }
                    }
                }
            }
            else
            {
                // In the explicit-list branch the flag is set by finding a licensed SX gateway
                // itself, unlike the all-nodes branch.
                IsSIPCClicensed = false;
                //Only go through those passed into the array
                foreach (Guid pKey in mediaIDs)
                {
                    DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(pKey);
                    if (nodeRow == null)
                        continue;
                    BAL.NodeTypes nodeType = (BAL.NodeTypes)nodeRow.FKNodeType;
                    if (ShouldSummarizeMediaServer(nodeRow, SummaryTag))
                    {
                        if (nodeType == BAL.NodeTypes.OffboardMediaServer)
                        {
                            offboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                        }
                        else if (IsMultiMedia(nodeRow.NodeType))
                        {
                            nonOffboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                        }
                        else if (nodeRow.NodeType == Lookup.NodeTypes.SXGateway && Global.License.IsLicensedForSIPCC)
                        {
                            secondarySIPCCPkey = nodeRow.Pkey;
                            nodestring = nodeRow.Name + "[" + nodeRow.IPAddress + "]; ";
                            IsSIPCClicensed = true;
                        }
                        else
                        {
                            nonOffboardMedias.Add(nodeRow.Pkey);
                            sb.Append(string.Format("{0}[{1}]; ", nodeRow.Name, nodeRow.IPAddress));
                        }
                    }
                }
            }

            // Example: with mediaIDs null, an enabled SX gateway and no enabled offboard server,
            // secondarySIPCCPkey is set but IsSIPCClicensed is still false, so the gateway is left
            // out of both lists.
            if (IsSIPCClicensed && !secondarySIPCCPkey.Equals(Guid.Empty))
            {
                nonOffboardMedias.Add(secondarySIPCCPkey);
                sb.Append(nodestring);
            }
            Logger.Log(Framework.Common.Logging.Level.Information, sb.ToString());
        }

        /// <summary>
        /// True only for the first block of a date-range run, or for a direct call to the array
        /// overload. It gates creating and loading objectLinkerMgr and adding the one-time
        /// analyzing listener.
        /// </summary>
        bool loadobjectLinkerMgr = true;

        /// <summary>
        /// True only for the last block, or for a direct call. It gates disposing the
        /// StatisticManager, unloading the linker, closing advancedStatsEngine and running traffic
        /// summarization.
        /// </summary>
        bool unloadobjectLinkerMgr = true;

        /// <summary>
        /// Summarize a selected number of media servers
        /// </summary>
        /// <param name="mediaIDs"></param>
        /// <param name="dates"></param>
        public bool SummarizeSelectMedia(Guid[] mediaIDs, DateTime[] dates,
            int ReplayStreamTimeNotificationIntervalSecs,
            bool RegenerateOAI,
            string SummaryTag,
            SummarizeStatusUpdate OnSummarizeStatusUpdate,
            SummarizeProcessingCompleted OnSummarizeProcessingCompleted)
        {
            // The dates array must be non-empty, and its first and last entries are used as the
            // range bounds.
            bool ret = false;

            // The callbacks are added to the events for the length of this call and removed in the
            // finally block. The date-range overload passes null here, so only its own
            // subscriptions stay active for each block.
            if (OnSummarizeStatusUpdate != null)
                this.OnSummarizeStatusUpdate += OnSummarizeStatusUpdate;
            if (OnSummarizeProcessingCompleted != null)
                this.OnSummarizeProcessingCompleted += OnSummarizeProcessingCompleted;

            try
            {
                // These fields and Global.CurrentDay are rewritten for each block, so the status
                // reports and delete/flush bounds below cover only this block's dates.
                m_StartDate = dates[0].Date;
                m_CurrentDay = m_StartDate.Date;
                Global.CurrentDay = m_CurrentDay;
                Global.IsOnDemandSummarizeMode = true;

                // Makes sure the dates are correct format
                m_EndDate = dates[dates.Length - 1].Date;

                // Site configuration is loaded lazily when it is missing or has no enterprise row.
                if (Global.YoursiteDS == null || Global.YoursiteDS.tblEnterpriseConfig_Enterprise.Rows.Count == 0)
                    Global.LoadYourSiteData();
                
                bool ret1 = true;
                bool ret2 = true;
                bool noDataTrad = false;
                bool noDataOffboard = false;
                // The linker must exist before the status update and the loading step. Later
                // blocks reuse the one from the first block, keeping their call state.
                if (loadobjectLinkerMgr)
                    objectLinkerMgr = CreateObjectLinkerMgr(mediaIDs, dates);
                SendStatusUpdate(Stage.LoadDatabase);
                if (loadobjectLinkerMgr)
                    objectLinkerMgr.Load(mediaIDs);

                List<Guid> nonOffboardMedias;
                List<Guid> offboardMedias;

                LoadMediaServersForSummary(mediaIDs, out nonOffboardMedias, out offboardMedias, SummaryTag);

                // Event analytics are written only if they are enabled overall and also for this
                // tag. Otherwise the global switch is turned off, which affects every later use of
                // Global.EnableDataAnalytics in this process.
                bool writingEvents = Global.EnableDataAnalytics && ((SummaryTag == "manual" && Global.EnableDataAnalyticsManualSummary) || (SummaryTag == "maintenance" && Global.EnableDataAnalyticsNightlySummary));
                if (!writingEvents)
                    Global.EnableDataAnalytics = false;

                // A ReplayNoDataException from either path is recorded rather than thrown, so the
                // other path still runs.
                if (nonOffboardMedias.Count > 0)
                {
                    try
                    {
                        ret1 = SummarizeSelectMediaTraditional(nonOffboardMedias.ToArray(), dates,
                            ReplayStreamTimeNotificationIntervalSecs, objectLinkerMgr);
                    }
                    catch (ReplayNoDataException ex)
                    {
                        Logger.Log(Level.Error, "Summarize found no data for traditional nodes. Start Date: {0}  End Date: {1}", ex.StartDate, ex.EndDate);
                        noDataTrad = true;
                    }
                }

                if (offboardMedias.Count > 0)
                {
                    try
                    {
                        // The offboard path clears the time-keeping media on the shared call
                        // tracker before feeding its records.
                        objectLinkerMgr.StatisticManager.CallTracking.TimeKeepingMedia = null;
                        ret2 = SummarizeSelectMediaOffboard(dates, offboardMedias.ToArray(), objectLinkerMgr);
                    }
                    catch (ReplayNoDataException ex)
                    {
                        Logger.Log(Level.Error, "Summarize found no data for offboard nodes. Start Date: {0}  End Date: {1}", ex.StartDate, ex.EndDate);
                        noDataOffboard = true;
                    }
                }
                // The exception is rethrown only when every path that ran found no data. Example:
                // traditional had no data and offboardMedias is empty, so it throws. If
                // traditional had no data but the offboard path succeeded, it does not throw. If
                // both lists are empty, nothing is thrown.
                if ((noDataTrad && noDataOffboard) || (noDataTrad && offboardMedias.Count == 0) || (noDataOffboard && nonOffboardMedias.Count == 0))
                {
                    throw new ReplayNoDataException(dates);
                }

                ret = (ret1 && ret2);

                // Event stats for the range are deleted before the open calls are finished and
                // bulk-copied below, so the copy replaces earlier rows instead of adding to them.
                // A failed delete aborts the block.
                if (writingEvents)
                {
                    if (!objectLinkerMgr.StatisticManager.CallTracking.DralelioStatStream.DeleteEventStats(m_StartDate, m_EndDate))
                        throw new Exception(string.Format("Deleting event stats failed for {0} - {1}", m_StartDate, m_EndDate));
                }

                // Open calls are finished, call info is flushed and device stats are finalized
                // before the device stats are deleted and flushed, so that the flush includes
                // these results.
                if (objectLinkerMgr.StatisticManager != null)
                {
                    ConversationTracker ct = objectLinkerMgr.StatisticManager.CallTracking;
                    if (ct != null)
                    {
                        ct.FinishAndFlushAllCalls();
                        if (writingEvents)
                        {
                            ct.DralelioStatStream.BulkCopy();
                        }
                    }
                    CallInfoMgr ncm = objectLinkerMgr.StatisticManager.CallInfoManager;
                    if (ncm != null)
                    {
                        ncm.Flush();
                    }
                    objectLinkerMgr.StatisticManager.FinalizeDeviceStats();
                }

                SendStatusUpdate(Stage.DeleteStats);

                // allNodes lists offboard servers first and then the rest, and is used for the
                // scoped delete and for traffic summarization.
                List<Guid> allNodes = new List<Guid>(offboardMedias);
                allNodes.AddRange(nonOffboardMedias);

                // During a maintenance run over all nodes, if any node is excluded from
                // maintenance summaries, the delete is narrowed to the nodes actually summarized.
                // This keeps the excluded nodes' existing stats. When every node allows
                // maintenance, a null list deletes stats for all nodes.
                if (mediaIDs == null && allNodes != null && SummaryTag == "maintenance")
                {
                    if (Global.YoursiteDS.tblEnterpriseConfig_Node.Where(x => !x.EnableMaintenanceSummary).Count() > 0)
                    {
                        mediaIDs = allNodes.ToArray();
                    }
                }

                // Old device stats for the whole block range are deleted before
                // StatisticManager.Flush writes new ones. A false result from the delete throws
                // and stops the block.
                Logger.Log(Level.Information, "Summarize: About to delete old data for this day.");
                // Delete everything before inserting new data for that same day!

                if (!objectLinkerMgr.StatisticManager.VoiceDeviceStatStream.DeleteStats(m_StartDate, m_EndDate, (mediaIDs == null ? null : allNodes)))
                    throw new Exception(string.Format("Deleting stats failed for {0} - {1}", m_StartDate, m_EndDate));

                Logger.Log(Level.Information, "Summarize: About to save new data for this day.");

                SendStatusUpdate(Stage.SendToSQL);
                // With adherence on, the flush first waits for the adherence engine to finish its
                // summarize records and then waits up to 60000 ms for its completion flag.
                if (FlushRTSA)
                {
                    if (objectLinkerMgr.StatisticManager.AdherenceEngine != null)
                    {
                        AdherenceEngine aeng = objectLinkerMgr.StatisticManager.AdherenceEngine;
                        aeng.WaitForSummarizeRecordProcessingToComplete();
                        // The wait result is not checked, so the flush goes ahead after the
                        // timeout.
                        aeng.AdherenceSummarizeCompletedFlag.WaitOne(60000);
                    }
                }
                // Every media server clock is set to 23:59:59 on the block's last day, so the
                // flush covers the period up to the end of that day.
                objectLinkerMgr.StatisticManager.SetAllMediaServersTime(new DateTime(m_EndDate.Year, m_EndDate.Month, m_EndDate.Day, 23, 59, 59));
                objectLinkerMgr.StatisticManager.Flush();

                // The linker is unloaded only after the last block, so blocks in between keep
                // their in-memory state.
                if (unloadobjectLinkerMgr)
                {
                    objectLinkerMgr.StatisticManager.Dispose();
                    objectLinkerMgr.Unload();
                }

                // Traffic is summarized for all selected nodes over the block's range after the
                // statistics have been written.
                if (FlushTraffic)
                {
                    SendStatusUpdate(Stage.Traffic);
                    SummarizeTraffic st = new SummarizeTraffic(m_StartDate, m_EndDate);
                    st.SummarizeData(allNodes);
                }

                // The advanced inspection engine lives as long as the linker, so it is closed only
                // when the linker is unloaded.
                if (unloadobjectLinkerMgr && advancedStatsEngine != null) advancedStatsEngine.Close();
                SendStatusUpdate(Stage.Finished);
                // This name refers to the parameter, not the event, so the completion callback is
                // called directly. It is called only when the caller supplied one, which the
                // date-range overload does not.
                if (OnSummarizeProcessingCompleted != null)
                    OnSummarizeProcessingCompleted(this, new SummarizeProcessingCompletedEventArgs(SummarizeCompletedReturnCodes.Success));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                throw;
            }
            finally
            {
                // Removing the callbacks in finally keeps them from staying attached to the events
                // after a failed block.
                if (OnSummarizeStatusUpdate != null)
                    this.OnSummarizeStatusUpdate -= OnSummarizeStatusUpdate;
                if (OnSummarizeProcessingCompleted != null)
                    this.OnSummarizeProcessingCompleted -= OnSummarizeProcessingCompleted;
            }

            return ret;
        }

        /// <summary>
        /// The second constructor argument is the negation of the LinkRecordsWithCallSequencer
        /// setting. The stat stream is configured here, once per linker. Flag properties changed
        /// after this point do not reach that stream.
        /// </summary>
        private ObjectLinkerMgr CreateObjectLinkerMgr(Guid[] mediaIDs, DateTime[] dates)
        {
            ObjectLinkerMgr retVal = new ObjectLinkerMgr(true, !StatisticGlobal.Settings.LinkRecordsWithCallSequencer);
            retVal.StatisticManager.SetContainer(Container.Summarize);
            retVal.UseCosting = m_UseCosting;

            if (Logger.ShouldLog(Level.Trace))
                Logger.Log(Level.Trace, "SummarizeSelectMedia - DataAnalysis is running in the context of a DataProcessor summarize.");

            // With advanced trace statistics, the output directory is created, the inspection
            // engine is built and, for bulk filing, handed to the bulk stream. A preprocessing
            // pass over the SX2K records then runs before any replay.
            if (FlushAdvancedTraceStatistics)
            {
                // Initialize the advanced inspection engine in release 8.1
                string outputDir = Global.FlushingOutputDir;
                if (!Directory.Exists(outputDir))
                    Directory.CreateDirectory(outputDir);
                advancedStatsEngine = new AdvancedInspectionEngine(outputDir);
                // Realtime filing picks VoiceDeviceStatStream(true) whether or not advanced trace
                // is on. Only the bulk stream receives the inspection engine.
                if (Global.UseRealtimeFilingInsteadOfBulkFiling)
                    retVal.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatStream(true);
                else
                    retVal.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatBulkStream(advancedStatsEngine);
                Global.AdvancedInspection = advancedStatsEngine;
                // This runs during linker construction, so it happens only on the first block of a
                // date-range run.
                PreprocessCallsForLinkedCallId(dates, mediaIDs);
            }
            else
            {
                if (Global.UseRealtimeFilingInsteadOfBulkFiling)
                    retVal.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatStream(true);
                else
                    retVal.StatisticManager.VoiceDeviceStatStream = new VoiceDeviceStatBulkStream();
            }
            // Each Flush property is copied onto the stream, and FlushRTSA becomes FlushAdherence.
            retVal.StatisticManager.VoiceDeviceStatStream.FlushCostingByPeriod = FlushCostingByPeriod;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushDeviceByPeriod = FlushByPeriod;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushCostingTrace = FlushCostingTrace;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushAdvancedInspector = FlushAdvancedInspector;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushAgentTrace = FlushAgentEventTrace;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushDeviceByDevice = FlushDeviceByDevice;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushDNISTrace = FlushDNISTrace;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushAdherence = FlushRTSA;
            retVal.StatisticManager.VoiceDeviceStatStream.FlushAdvancedTraceStatistics = FlushAdvancedTraceStatistics;
            return retVal;
        }


        /// <summary>
        /// Returns true only if the replay opened the selected media. Before that it pulls the
        /// range's files by FTP, and afterwards it runs every record and then the call sequencer's
        /// record store.
        /// </summary>
        private bool SummarizeSelectMediaTraditional(Guid[] mediaIDs, DateTime[] dates,
            int ReplayStreamTimeNotificationIntervalSecs, ObjectLinkerMgr objectLinkerMgr)
        {
            bool start = false;
            using (jaltaRen.BAL.DataAnalysis.Replay.Replay replay = new jaltaRen.BAL.DataAnalysis.Replay.Replay(objectLinkerMgr))
            {
                // The replay is exposed through the Replay property only when
                // ReplayNeededElsewhere was set beforehand.
                if (ReplayNeededElsewhere)
                    this.Replay = replay;

                // Parsed records are kept after processing when advanced trace stats or kept
                // analytics call events need them later.
                if (FlushAdvancedTraceStatistics ||
                    (Global.EnableDataAnalytics && Global.EnableDataAnalyticsKeepCallEvents))
                {
                    replay.Streams.ReleaseParserRecordAfterProcessing = false;
                }

                // This can turn on device-by-device and DNIS flushing and start the sequencer on
                // the linker before any records are read.
                ProSatCheck(replay);

                replay.Close();
                IReplayEvents iReplayEvents = null;

                // The collector's transfer events drive the Collecting status updates. The
                // handlers are removed again after GetData and before the collector is disposed.
                using (jaltaRen.BAL.DataAnalysis.FtpCollector.FtpCollector ftp = new jaltaRen.BAL.DataAnalysis.FtpCollector.FtpCollector(replay.ObjectLinker))
                {
                    ftp.OnBeginTransfer += new FtpCollector.FtpCollector.BeginTransfer(this.OnBeginTransfer);
                    ftp.OnFileTransferred += new FtpCollector.FtpCollector.TransferFile(this.OnFileTransferred);
                    ftp.OnEndTransfer += new FtpCollector.FtpCollector.EndTransfer(this.OnEndTransfer);
                    ftp.GetData(mediaIDs, m_StartDate, m_EndDate);
                    ftp.OnBeginTransfer -= new FtpCollector.FtpCollector.BeginTransfer(this.OnBeginTransfer);
                    ftp.OnFileTransferred -= new FtpCollector.FtpCollector.TransferFile(this.OnFileTransferred);
                    ftp.OnEndTransfer -= new FtpCollector.FtpCollector.EndTransfer(this.OnEndTransfer);
                }

                // The costing-trace case resets the parsed SMDR key before a new replay.
                if (m_FlushCostingTrace)
                {
                    Init();
                }
                iReplayEvents = replay; //Cast replay to IReplayEvents
                // All listeners are attached only after OpenSelectMedia succeeds and before
                // ProcessAllRecords, so they see every record of the block.
                if (replay.OpenSelectMedia(mediaIDs, dates))
                {
                    AdherenceEngine ae = replay.StatisticManager.AdherenceEngine;
                    // Adherence is given the block's range and the pulse is hooked to the
                    // server-time pulse when RTSA is on or in test mode.
                    if (FlushRTSA || Global.IsTestMode)
                    {
                        if (ae != null) ae.SetSummarizeDates(m_StartDate, m_EndDate);
                        iReplayEvents.ListenOnPulse(new ReplayPulse(replay.StatisticManager.PulseAllMediaServersTime));
                    }

                    // Stream-time notifications arrive every
                    // ReplayStreamTimeNotificationIntervalSecs seconds and become Stage.Summarize
                    // updates that carry the stream time.
                    iReplayEvents.ListenOnCurrentStreamTimeEvents(ReplayStreamTimeNotificationIntervalSecs, new ReplayCurrentStreamTime(this.OnReplayCurrentStreamTime));

                    if (FlushAdvancedTraceStatistics)
                    {
                        // The shared linker keeps this listener across blocks, so only the block
                        // that built it adds the listener.
                        if (loadobjectLinkerMgr)
                            replay.ObjectLinker.ListenOnAnalyzingEvents(new RecordAnalyzed(advancedStatsEngine.OnRecordAnalyzed));
                        replay.ListenOnAgentStateChangedEvents(new AgentStateChanged(advancedStatsEngine.OnAgentStateChanged));
                    }

                    // The external delegates are attached on every traditional pass, including
                    // each block that reuses the shared linker.
                    foreach (RecordAnalyzed recordAnalyzedDelegate in recordAnalyzedDelegates)
                    {
                        replay.ObjectLinker.ListenOnAnalyzedEvents(recordAnalyzedDelegate);
                    }

                    replay.ProcessAllRecords();

                    // The sequencer runs after all records are processed. Sequencing is reported
                    // as a separate stage only when the sequencer is not running in realtime.
                    ICallSequencer callSequencer = replay.GetCallSequencer;
                    if (callSequencer != null)
                    {
                        if (!callSequencer.RealtimeEnabled) SendStatusUpdate(Stage.Sequencing);
                        callSequencer.ProcessRecordStore();
                    }
                    // start stays false when the media cannot be opened. In that case only an
                    // error is logged and no records are processed.
                    start = true;
                }
                else
                {
                    Logger.Log(Level.Error, "Problem Opening Media - Start:{0}, End:{1}", new object[] { m_StartDate, m_EndDate });
                }

                // Cancel is checked here only after processing returns, and the replay is
                // cancelled only if it still reports that records are being processed.
                if (cancelSummarize)
                {
                    if (replay.IsProcessingRecords)
                    {
                        replay.CancelProcessingOfRecords();
                    }
                }
            }

            return start;
        }

        /// <summary>
        /// Runs a separate pass over the range with its own streams, linker and
        /// CallSequencer(false), so that advancedStatsEngine receives the analyzed calls before the
        /// main replay. It depends on advancedStatsEngine having been created first.
        /// </summary>
        private void PreprocessCallsForLinkedCallId(DateTime[] dates, Guid[] mediaIDs)
        {
            Logger.Log(Level.Information, "Call linking preprocessing starting");

            ReplayStreams sx2kStreams = new ReplayStreams();
            // since we're about to process the records again but let the call sequencer handle setting proper cost+route in the records, 
            // tell the streams to not dispose of the parsed records
            sx2kStreams.ReleaseParserRecordAfterProcessing = false;

            ObjectLinkerMgr sx2kObjectLinkerMgr = new ObjectLinkerMgr();
            CallSequencer callSequencer = new CallSequencer(false);

            List<DSYourSite.tblEnterpriseConfig_NodeRow> smdrMediaServers = new List<DSYourSite.tblEnterpriseConfig_NodeRow>();
            // A null mediaIDs includes every node row. Otherwise only rows found for the given
            // keys are used.
            if (mediaIDs != null)
            {
                foreach (Guid pKey in mediaIDs)
                {
                    // make sure the call sequencer includes records from all the sx2k nodes
                    DSYourSite.tblEnterpriseConfig_NodeRow nodeRow = Global.YoursiteDS.tblEnterpriseConfig_Node.FindByPkey(pKey);
                    if (nodeRow != null)
                    {
                        smdrMediaServers.Add(nodeRow);
                    }
                }
            }
            else
            {
                foreach (DSYourSite.tblEnterpriseConfig_NodeRow nodeRow in Global.YoursiteDS.tblEnterpriseConfig_Node.Rows)
                {
                    smdrMediaServers.Add(nodeRow);
                }
            }

            // Each node's NodeID, as a string, is both its stream ID and its media name. Each node
            // gets ACD and SMDR parsers and a state machine tied to the shared sequencer.
            foreach (DSYourSite.tblEnterpriseConfig_NodeRow sx2kMediaServerSMDRRow in smdrMediaServers)
            {
                // make sure the call sequencer includes records from all the sx2k nodes
                int nodeID = sx2kMediaServerSMDRRow.NodeID;
                string streamID = nodeID.ToString();
                // The SMDR parser is given the year of the first date, so a range that spans a new
                // year uses the start year.
                sx2kStreams.AddNode(streamID, NodeTypes.Sx2kCallLogMerger, new SX2KACDParser(), new SX2KSMDRParser(dates[0].Year));
                sx2kObjectLinkerMgr.StatisticManager.AddMedia(sx2kMediaServerSMDRRow.Pkey, streamID, streamID);
                SX2KStateMachine sx2kStateMachine = new SX2KStateMachine(streamID, sx2kObjectLinkerMgr.StatisticManager, callSequencer);
                sx2kStateMachine.SetStream(sx2kStreams);
            }

            // Analyzed calls go to the inspection engine. Analyzed records go to OnRecordAnalyzed,
            // which does nothing.
            callSequencer.ListenOnCallAnalyzedEvents(new CallAnalyzedEvent(advancedStatsEngine.OnCallAnalyzed));
            callSequencer.ListenOnRecordAnalyzedEvents(new RecordAnalyzed(this.OnRecordAnalyzed));
            sx2kStreams.Open(dates[0], dates[dates.Length - 1], StreamTypes.Select);

            // Detailed logging is raised to Level.All for the record loop and the sequencer run,
            // then set back to its previous level.
            Level originalLevel = Logger.Detailed.LoggingLevel;
            Logger.Detailed.LoggingLevel = Level.All;
            while (sx2kStreams.ProcessNextRecordInOrder() == ProcessNextRecordRetCodes.NotFinished) ; // process every record in the stream, must complete before calling ProcessResumableRecords
            // The record store is processed only after the loop has read every record.
            callSequencer.ProcessRecordStore();
            Logger.Detailed.LoggingLevel = originalLevel;

            Logger.Log(Level.Information, "Call linking preprocessing complete");
        }


        /// <summary>
        /// Dates are fed one at a time through a DataFeeder on the shared StatisticManager.
        /// </summary>
        private bool SummarizeSelectMediaOffboard(DateTime[] dates, Guid[] mediaIDs, ObjectLinkerMgr objectLinkerMgr)
        {
            objectLinkerMgr.StatisticManager.SetContainer(Container.Summarize);

            // The feeder is stopped before the replays are driven by hand below.
            DataFeeder df = new DataFeeder(objectLinkerMgr.StatisticManager);
            df.Stop();
            int i = 0;
            bool prepared = false;
            // Replay is called even when PrepareReplay returns false for that date.
            foreach (DateTime date in dates)
            {
                Logger.Log(Level.Information, "Summarizing {0} of {1} date: {2}", ++i, dates.Length, date);
                prepared = df.PrepareReplay(date);
                df.Replay();
            }

            // prepared holds only the last date's result. Example: for dates [d1, d2], if d1
            // prepares and d2 does not, the exception is still thrown after d1 has been replayed.
            if (!prepared)
                throw new ReplayNoDataException(dates);

            return true;
        }

        /// <summary>
        /// Default listener for RecordAnalyzed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
            // just as a plug filler for when the call sequencer is enabling record analysis, 
            // this delergate will be run, but otherwise do nothing because we don't care about 
            // what happens to it in the context of the summarize eng. the callsquencer is doing
            // its own hanlding of the event.
        }
        #endregion

        /// <summary>
        /// Raised from SendStatusUpdate on every status change, with the stage, day or stream time,
        /// and message.
        /// </summary>
        public event SummarizeStatusUpdate OnSummarizeStatusUpdate;
        public event SummarizeProcessingCompleted OnSummarizeProcessingCompleted;



        #region publicmembers

        /// <summary>
        /// Period flushing is on by default and every other flush option is off. m_UseRTSA and
        /// m_UseTraffic start false.
        /// </summary>
        public Summarize()
        {
            m_FlushAdvancedInspector = false;
            m_FlushCostingTrace = false;
            m_FlushCostingByPeriod = false;
            m_FlushByPeriod = true;
            m_FlushDeviceByDevice = false;
            m_FlushAgentEventTrace = false;
            m_UseCosting = false;
            m_FlushDNISTrace = false;
            m_DaysBeforeFlush = -1;
        }

        /// <summary>
        /// Reads BlockSize from appSettings. A missing value gives 1. An unparsable value leaves
        /// TryParse's 0, which means all days in one block. Example: totalDays 10 with "3" gives 3,
        /// with "0" or "x" gives 10, with "-2" gives 1 and with "50" gives 10.
        /// </summary>
        private int GetBlockSize(int totalDays)
        {
            int blockSize = 1;
            string blockSizeString = ConfigurationManager.AppSettings["BlockSize"];
            if (!string.IsNullOrEmpty(blockSizeString))
                int.TryParse(blockSizeString, out blockSize);
            if (blockSize == 0)
                blockSize = totalDays;  // 0 means all the days in one block
            return System.Math.Min(System.Math.Max(blockSize,1),totalDays);
        }

        /// <summary>
        /// Break the summarization process into smaller blocks to make better use of memory.
        /// </summary>
        /// <param name="mediaIDs"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="ReplayStreamTimeNotificationIntervalSecs"></param>
        /// <param name="RegenerateOAI"></param>
        /// <param name="SummaryTag"></param>
        /// <param name="OnSummarizeStatusUpdate"></param>
        /// <param name="OnSummarizeProcessingCompleted"></param>
        /// <returns></returns>
        public bool SummarizeSelectMedia(Guid[] mediaIDs, DateTime startDate, DateTime endDate,
            int ReplayStreamTimeNotificationIntervalSecs, bool RegenerateOAI, string SummaryTag,
            SummarizeStatusUpdate OnSummarizeStatusUpdate,
            SummarizeProcessingCompleted OnSummarizeProcessingCompleted)
        {
            // A reversed range returns false without raising any event.
            if (startDate > endDate)
                return false;
            DateTime startTime = DateTime.Now;
            Logger.Log(Level.Information, "Summarize process information - Start time: {0}", startTime);
            bool res = true;
            cancelSummarize = false;
            // One day is added so the end day is counted. Example: 1st to 10th gives 10 days, and
            // a block size of 3 gives blocks of 3, 3, 3 and 1, so totalBlocks is 4 through the
            // remainder check.
            TimeSpan timeSpan = (endDate.AddDays(1)) - startDate;
            int numberOfErrors = 0;
            int totalDays = (int)timeSpan.TotalDays;
            int blockSize = GetBlockSize(totalDays);
            int totalBlocks = totalDays / blockSize;
            if (totalDays % blockSize > 0)
                ++totalBlocks;
            DateTime[] dates = null;
            List<DateTime> missingDates = new List<DateTime>();
            List<DateTime> datesList = null;
            int adjustedDaysBeforeFlush = 0;
            if (Logger.ShouldLog(Level.Trace))
            {
                Logger.Log(Level.Trace, "SummarizeSelectMedia: totalDays   = " + totalDays.ToString());
                Logger.Log(Level.Trace, "SummarizeSelectMedia: blockSize   = " + blockSize.ToString());
                Logger.Log(Level.Trace, "SummarizeSelectMedia: totalBlocks = " + totalBlocks.ToString());
            }
            if (OnSummarizeStatusUpdate != null)
                this.OnSummarizeStatusUpdate += OnSummarizeStatusUpdate;
            if (OnSummarizeProcessingCompleted != null)
                this.OnSummarizeProcessingCompleted += OnSummarizeProcessingCompleted;

            // Only the first block builds the linker, and unloading stays off until the last
            // block.
            loadobjectLinkerMgr = true;
            unloadobjectLinkerMgr = false;
            for (int block = 0;block < totalBlocks; block++)
            {
                using (DebugMemoryTrace debugBlockMemoryTrace = new DebugMemoryTrace("Summarize Block"))
                {
                    datesList = new List<DateTime>();
                    adjustedDaysBeforeFlush = 0;
                    DateTime nextDate;
                    // Block dates are startDate plus block*blockSize+index days, cut off at
                    // endDate, so the final block can be shorter.
                    for (int index = 0; index < blockSize; ++index)
                    {
                        adjustedDaysBeforeFlush = (block * blockSize) + index;
                        nextDate = startDate.AddDays(adjustedDaysBeforeFlush);
                        if (nextDate > endDate)
                            break;
                        datesList.Add(nextDate);
                    }
                    dates = new DateTime[datesList.Count];
                    datesList.CopyTo(dates);
                    if (Logger.ShouldLog(Level.Trace))
                        Logger.Log(Level.Trace, "Summarizing " + dates[0].ToString() + " through " + dates[dates.Length - 1].ToString());
                    // Flagging the last block makes the inner call flush and unload everything
                    // after it runs.
                    if (block == totalBlocks - 1)
                        unloadobjectLinkerMgr = true;
                    try
                    {
                        // Null callbacks are passed so that the inner call adds no extra
                        // subscriptions. The completion event is raised once after the loop.
                        res &= SummarizeSelectMedia(mediaIDs, dates, ReplayStreamTimeNotificationIntervalSecs, RegenerateOAI, SummaryTag, null, null);
                    }
                    catch (ReplayNoDataException ex)
                    {
                        ++numberOfErrors;
                        missingDates.AddRange(ex.DateRange);
                        Logger.Log(Level.Warning, "{0} {1}", ex.Message, ex.StackTrace);
                        // A no-data block still has to release the shared linker if it was the
                        // last block, because the inner call threw before its own unload.
                        if (unloadobjectLinkerMgr)
                        {
                            objectLinkerMgr.StatisticManager.Dispose();
                            objectLinkerMgr.Unload();
                            if (advancedStatsEngine != null) advancedStatsEngine.Close();
                        }
                    }
                    catch (Xceed.Zip.ZipException ex)
                    {
                        // A zip failure marks the run as failed but moves on to the next block.
                        // Any other exception leaves this method.
                        Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
                        res = false;
                    }
                    // After the first block, including a failed one, later blocks reuse the
                    // existing linker.
                    loadobjectLinkerMgr = false;
                } // using (DebugMemoryTrace debugBlockMemoryTrace = new DebugMemoryTrace("Summarize Block"))
                // On cancel before the last block, the linker and engine are released here because
                // no later block will do it. On the last block the inner call has already unloaded
                // them.
                if (cancelSummarize)
                {
                    if (block < totalBlocks - 1)
                    {
                        objectLinkerMgr.StatisticManager.Dispose();
                        objectLinkerMgr.Unload();
                        if (advancedStatsEngine != null) advancedStatsEngine.Close();
                    }
                    break;
                }
            }

            // Success or ProblemOccurred follows res, which is false if any block returned false
            // or hit a zip error.
            if ((totalBlocks > 0) && OnSummarizeProcessingCompleted != null)
                OnSummarizeProcessingCompleted(this, new SummarizeProcessingCompletedEventArgs(res ? SummarizeCompletedReturnCodes.Success : SummarizeCompletedReturnCodes.ProblemOccurred));
            if (OnSummarizeStatusUpdate != null)
                this.OnSummarizeStatusUpdate -= OnSummarizeStatusUpdate;
            if (OnSummarizeProcessingCompleted != null)
                this.OnSummarizeProcessingCompleted -= OnSummarizeProcessingCompleted;
            // Only when every block threw ReplayNoDataException is a single exception thrown with
            // all the missing dates collected. Partial gaps are only logged as warnings.
            if (numberOfErrors >= totalBlocks)
            {
                dates = new DateTime[missingDates.Count];
                missingDates.CopyTo(dates);
                Logger.Log(Level.Error, "{0} dates", dates.Length);
                throw new ReplayNoDataException(dates);
            }
            Logger.Log(Level.Information, "Summarize process information - End time: {0}; Duration: {1}", DateTime.Now, DateTime.Now - startTime);
            return res;
        }

        /// <summary>
        /// Use this method if you need to listen to the record analyzed events from
        /// the statistical engine.  This will be invoked when all record analyzed events have been processed
        /// and all sequencing should have been completed.  If the call sequencer is disabled, this event
        /// will still be invoked with what data as available by all the parsing machines.  In this mode,
        /// linked call id, in bound devices and exit statistics will not be computed correctly.
        /// 
        /// NOTE: that these delegates will remain listening permanently until the this summarize class has
        /// been disposed.  No instance methods exist to remove a record analyzed delegate from the listener
        /// list.
        /// </summary>
        /// <param name="recordAnalyzedDelegate"></param>
        public void ListenOnRecordAnalyzed(RecordAnalyzed recordAnalyzedDelegate)
        {
            // Delegates are stored for the life of this instance, and each traditional pass
            // attaches all of them to the replay's linker.
            recordAnalyzedDelegates.Add(recordAnalyzedDelegate);
        }

        public int DaysBeforeFlush
        {
            get
            {
                return m_DaysBeforeFlush;
            }
            set
            {
                m_DaysBeforeFlush = value;
            }
        }

        /// <summary>
        /// Turns on adherence handling: summarize dates and pulses in the replay, waiting for the
        /// adherence engine before flush, and the stream's FlushAdherence flag.
        /// </summary>
        public	bool FlushRTSA
		{
			get
			{
				return m_UseRTSA;
			}
			set
			{
				m_UseRTSA = value;
			}
		}

		/// <summary>
		/// When true, traffic summarization runs for all selected nodes after the last block's
		/// statistics are unloaded.
		/// </summary>
		public bool FlushTraffic
		{
			get
			{
				return m_UseTraffic;
			}
			set
			{
				m_UseTraffic = value;
			}
		}


        /// <summary>
        /// Turning this on also turns on costing for linkers created afterwards. Turning it off
        /// leaves costing on.
        /// </summary>
        public bool FlushCostingByPeriod
        {
            set
            {
                m_FlushCostingByPeriod = value;

                if (m_FlushCostingByPeriod == true)
                {
                    m_UseCosting = true;
                }
            }
            get
            {
                return m_FlushCostingByPeriod;
            }
        }

        /// <summary>
        /// Turning this on also turns on costing for linkers built later and makes each traditional
        /// pass call Init.
        /// </summary>
        public bool FlushCostingTrace
        {
            set
            {
                m_FlushCostingTrace = value;

                if (m_FlushCostingTrace == true)
                {
                    m_UseCosting = true;
                }
            }
            get
            {
                return m_FlushCostingTrace;
            }
        }

        public bool FlushByPeriod
        {
            set
            {
                m_FlushByPeriod = value;
            }
            get
            {
                return m_FlushByPeriod;
            }
        }

        public bool FlushDeviceByDevice
        {
            set
            {
                m_FlushDeviceByDevice = value;
            }
            get
            {
                return m_FlushDeviceByDevice;
            }
        }

        public bool FlushAdvancedInspector
        {
            set
            {
                m_FlushAdvancedInspector = value;
            }
            get
            {
                return m_FlushAdvancedInspector;
            }
        }

        public bool FlushAgentEventTrace
        {
            set
            {
                m_FlushAgentEventTrace = value;
            }
            get
            {
                return m_FlushAgentEventTrace;
            }
        }

        public bool FlushDNISTrace
        {
            set
            {
                m_FlushDNISTrace = value;
            }
            get
            {
                return m_FlushDNISTrace;
            }
        }

        public bool FlushAdvancedTraceStatistics
        {
            set
            {
                m_FlushAdvancedTraceStatistics = value;
            }
            get
            {
                return m_FlushAdvancedTraceStatistics;
            }
        }

        /// <summary>
        /// Read when each traditional pass starts, so it must be set before a run to have Replay
        /// filled in.
        /// </summary>
        public bool ReplayNeededElsewhere
        {
            set
            {
                m_ReplayNeededElsewhere = value;
            }
            get
            {
                return m_ReplayNeededElsewhere;
            }
        }

        /// <summary>
        /// Filled by SummarizeSelectMediaTraditional with the replay of the latest traditional pass
        /// when ReplayNeededElsewhere is set.
        /// </summary>
        private jaltaRen.BAL.DataAnalysis.Replay.Replay m_Replay;
        /// <summary>
        /// Must set ReplayNeededElsewhere BEFORE starting summarize to take effect.
        /// </summary>
        public jaltaRen.BAL.DataAnalysis.Replay.Replay Replay
        {
            get
            {
                return m_Replay;
            }
            set
            {
                m_Replay = value;
            }
        }

        /// <summary>
        /// Call to cancel the summarize process
        /// </summary>
        public void CancelSummarize()
        {
            // This only sets a flag. Work in progress finishes up to the next check after record
            // processing or at the end of the current block.
            cancelSummarize = true;
        }

        /// <summary>
        /// Returns the stage, day and message from the most recent SendStatusUpdate call.
        /// </summary>
        public SummarizeStatusUpdateEventArgs GetStatus()
        {
            return new SummarizeStatusUpdateEventArgs(m_Stage, m_CurrentDay, m_CurrentMessage);
        }

        #endregion
        #region privatemethods

        private void Init()
        {
            m_CurrentSMDRParsedPKey = Guid.Empty;
        }

        /// <summary>
        /// The stream's current time is passed as the day, so m_CurrentDay holds a time within the
        /// day while records are replayed.
        /// </summary>
        private void OnReplayCurrentStreamTime(object sender, ReplayCurrentStreamTimeEventArgs e)
        {
            SendStatusUpdate(Stage.Summarize, e.CurrentTime);
        }

        /// <summary>
        /// The file total is kept so each later file message can show "i of total".
        /// </summary>
        protected void OnBeginTransfer(object sender, BeginTransferEventArgs args)
        {
            m_ftpTotalFiles = args.TotalNumberOfFiles;
            SendStatusUpdate(Stage.Collecting, string.Format("Begin transfer: {0} files", args.TotalNumberOfFiles));
        }
        protected void OnFileTransferred(object sender, FileEventArgs args)
        {
            SendStatusUpdate(Stage.Collecting, string.Format("Transferred file {0} of {1}", args.FileIndex, m_ftpTotalFiles));
        }
        protected void OnEndTransfer(object sender, EventArgs args)
        {
            SendStatusUpdate(Stage.Collecting, string.Format("Finished Transfer"));
        }

        /// <summary>
        /// These overloads fill in the current day or an empty message and pass everything on to
        /// the four-argument form.
        /// </summary>
        private void SendStatusUpdate(Stage stage)
        {
            SendStatusUpdate(stage, m_CurrentDay);
        }

        private void SendStatusUpdate(Stage stage, string message)
        {
            SendStatusUpdate(stage, m_CurrentDay, message);
        }

        private void SendStatusUpdate(Stage stage, DateTime currentDay)
        {
            SendStatusUpdate(stage, currentDay, "");
        }

        /// <summary>
        /// Also logs per-day and per-stage timing. Repeated updates in the same stage, such as
        /// stream-time or per-file updates, only refresh the stored status and raise the event.
        /// </summary>
        private void SendStatusUpdate(Stage stage, DateTime currentDay, string message)
        {
            // new day or if the stage from last send update isn't the
            // same as the current one, that means we're going through another
            // stage already, so report the ending of the one stage and the 
            // start of another
            if (m_currentDayProcessingStart == DateTime.MinValue)
            {
                // The first update after a reset starts both the day timer and the stage timer.
                m_currentDayProcessingStart = DateTime.Now;
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} starting.  Start time: {1}", new object[] { currentDay.ToShortDateString(), m_currentDayProcessingStart });
                m_startTimeForCurrentStage = m_currentDayProcessingStart;
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} entering stage {1}.  Start time: {2}", new object[] { currentDay.ToShortDateString(), stage, m_startTimeForCurrentStage });
            }
            else if (stage == Stage.Finished)
            {
                // Finished logs the end of the last stage and of the day, then resets both timers
                // so the next block starts a new day timing.
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} exiting stage {1}.  End time: {2}; Duration: {3}", new object[] { currentDay.ToShortDateString(), m_Stage, DateTime.Now, DateTime.Now - m_startTimeForCurrentStage });
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} ended.  End time: {1}; Duration: {2}", new object[] { currentDay.ToShortDateString(), DateTime.Now, DateTime.Now - m_currentDayProcessingStart });
                m_currentDayProcessingStart = DateTime.MinValue;
                m_startTimeForCurrentStage = DateTime.MinValue;
            }
            else if (stage != m_Stage)
            {
                // A change of stage logs the previous stage's duration and restarts the stage
                // timer.
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} exiting stage {1}.  End time: {2}; Duration: {3}", new object[] { currentDay.ToShortDateString(), m_Stage, DateTime.Now, DateTime.Now - m_startTimeForCurrentStage });
                m_startTimeForCurrentStage = DateTime.Now;
                Logger.Log(Level.Information, "Summarize process information - Summarize for {0} entering stage {1}.  Start time: {2}", new object[] { currentDay.ToShortDateString(), stage, m_startTimeForCurrentStage });
            }
            m_Stage = stage;
            m_CurrentMessage = message;
            m_CurrentDay = currentDay;

            // The event is raised for every update, whether or not the stage changed.
            if (OnSummarizeStatusUpdate != null)
            {
                OnSummarizeStatusUpdate(this, new SummarizeStatusUpdateEventArgs(stage, currentDay, message));
            }
        }


        /// <summary>
        /// When the call sequencer is enabled in the settings, device-by-device and DNIS flushing
        /// are turned on, DaysBeforeFlush is set to 1 and the replay's linker sequencer is started.
        /// Any exception is logged and swallowed, so the summarize goes on without it.
        /// </summary>
        private void ProSatCheck(jaltaRen.BAL.DataAnalysis.Replay.Replay replay)
        {
            try
            {
                if (StatisticGlobal.Settings.CallSequencerEnabled)
                {
                    Logger.Log(Level.Error, "Call Sequencer Has been enabled - Setting up files to flush");
                    FlushDeviceByDevice = true;
                    FlushDNISTrace = true;
                    DaysBeforeFlush = 1;
                    replay.ObjectLinker.InitSequencer(false);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "{0} {1}", ex.Message, ex.StackTrace);
            }
        }
        #endregion

    }

}
