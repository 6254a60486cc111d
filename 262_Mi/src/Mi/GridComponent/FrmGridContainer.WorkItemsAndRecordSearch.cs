/*
 * Lets the grid form look up records in Elasticsearch, publish work-item completion messages over
 * the service bus, and handle its toolbar and menu clicks. Record reads go through ReadRecord and
 * its three typed wrappers, which fetch one document by id from an all-indices alias. List
 * searches query a primary alias first and fill a short page from an all-indices alias.
 * PublishWorkItemCompleted uses ReadVoiceRecord or ReadMsgRecord to learn a record's media type
 * when the caller gives none, maps it to a node type and publishes through mServiceBus, which
 * FormClosing disposes. Most menu handlers only raise the matching form event, while the
 * refresh-rate handlers store the rate in mGlobal and redraw the menu checks.
 */
using MassTransit;
using Mi.Settings;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Server.Messaging;
using jaltaRen.Storage.Common.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;

namespace Mi.GridComponent
{
    public partial class FrmGridContainer : Form
    {
        /// <summary>
        /// Publishes a WorkItemCompleteRequest for one record. When recordMediaType is empty, the
        /// media type is read from the index: ArchiveDeletion looks in the voice alias and every
        /// other reason looks in the message alias. A missing record, an empty Media field or an
        /// unmapped media type logs an error and publishes nothing. A publish failure is shown to
        /// the user in a message box and is not rethrown.
        /// </summary>
        public void PublishWorkItemCompleted(string recordId, jaltaRen.Server.Messaging.WorkItemCompletedReason reason, string recordMediaType = "")
        {
            // This one error log is shared by every early exit where the media type cannot be
            // settled.
            Action UnknownRecordMediaType = () =>
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Cannot publish WorkItemCompleted request for message {0} because media type is unknown", recordId);
            };
            //If recordMediaType is not passed explicitly read it from elasticsearch
            if (string.IsNullOrEmpty(recordMediaType))
            {

                if (reason == jaltaRen.Server.Messaging.WorkItemCompletedReason.ArchiveDeletion)
                {

                    // ReadVoiceRecord returns null when the lookup throws, so the null check below
                    // covers both a missing record and a failed query.
                    jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord voiceRecord = ReadVoiceRecord(recordId);
                    //If currentRecord is null return
                    if (voiceRecord == null || string.IsNullOrEmpty(voiceRecord.Media))
                    {
                        UnknownRecordMediaType();
                        return;
                    }

                    //Read its media type
                    recordMediaType = voiceRecord.Media;
                }
                else
                {

                    // ReadMsgRecord returns null on a missing record or a failed query, and the
                    // check below treats both the same way.
                    jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord msgRecord = ReadMsgRecord(recordId);
                    //If currentRecord is null return
                    if (msgRecord == null || string.IsNullOrEmpty(msgRecord.Media))
                    {
                        UnknownRecordMediaType();
                        return;
                    }

                    //Read its media type
                    recordMediaType = msgRecord.Media;
                }


            }
            //Check its media type to decide which NodeTypes
            Func<jaltaRen.Storage.Common.Models.MediaType, bool> MediaTypeIs = (jaltaRen.Storage.Common.Models.MediaType mediaTypeEnum) =>
            {
                // The comparison uses the MediaType enum member name and ignores case, so stored
                // values "email" and "EMAIL" both match MediaType.Email.
                return recordMediaType.Equals(mediaTypeEnum.ToString(), StringComparison.OrdinalIgnoreCase);
            };
            NodeTypes nodeType;
            // The time is taken once here, so the warning log, the info log and the published
            // request all carry the same value.
            var eventTime = DateTimeOffset.Now;
            if (MediaTypeIs(jaltaRen.Storage.Common.Models.MediaType.Email))
            {
                nodeType = NodeTypes.Email;
            }
            else if (MediaTypeIs(jaltaRen.Storage.Common.Models.MediaType.SMS))
            {
                nodeType = NodeTypes.SMS;
            }
            else if (MediaTypeIs(jaltaRen.Storage.Common.Models.MediaType.Fax))
            {
                nodeType = NodeTypes.Fax;
            }
            else if (MediaTypeIs(jaltaRen.Storage.Common.Models.MediaType.eFax))
            {
                nodeType = NodeTypes.EFAX;
            }
            else if (MediaTypeIs(jaltaRen.Storage.Common.Models.MediaType.Voice))
            {
                // Voice records split on the id format. An id that parses as a Guid becomes
                // NodeTypes.Voice, and any other id, such as a plain number, becomes
                // NodeTypes.VoiceMail.
                nodeType = Guid.TryParse(recordId, out Guid recordIdGuid) ? NodeTypes.Voice : NodeTypes.VoiceMail;
            }
            else
            {
                // Any media string that matches none of the five checked enum names ends here
                // without publishing.
                UnknownRecordMediaType();
                return;
            }

            // When the bus is not ready, the computed node type and time are only logged as a
            // warning, and no retry is made.
            if (!ServiceBusInitialized())
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Unable to publish WorkItemCompleteRequest for recordId[{0}] reason[{1}] nodeType[{2}] eventTime[{3}] because Mass Transit is not initialized.", recordId, reason, nodeType, eventTime);
                return;
            }
            //Publish an event to update this message status
            try
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Info, "Publishing WorkItemCompleteRequest for recordId[{0}] reason[{1}] nodeType[{2}] eventTime[{3}]...", recordId, reason, nodeType, eventTime);
                mServiceBus.Publish(new jaltaRen.Server.Messaging.WorkItemCompleteRequest(recordId, reason, nodeType, eventTime));
            }
            catch (Exception ex)
            {
                // The exception is reported with a modal dialog, so this call blocks the UI thread
                // until the user dismisses it.
                System.Windows.Forms.MessageBox.Show(String.Format("Failed to publish WorkItemCompleted event for message {0} due to exception {1}", recordId, ex.Message), "Update Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Performs an elasticsearch query on all indices using the currentCaseId
        /// </summary>
        /// <returns>The associated main document</returns>
        public jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord ReadCaseRecord(string id)
        {
            // Case lookups search only the all-cases alias, never the narrower CaseSearchAlias
            // that SearchCases queries first.
            return ReadRecord<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.CaseRecord>(id, CaseSearchAllAlias);
        }

        /// <summary>
        /// Performs an elasticsearch query on all indices using the currentVoiceId
        /// </summary>
        /// <returns>The associated voice document</returns>
        public jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord ReadVoiceRecord(string id)
        {
            return ReadRecord<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord>(id, VoiceSearchAllAlias);
        }

        /// <summary>
        /// Performs an elasticsearch query on all indices using the currentMessageId
        /// </summary>
        /// <returns>The associated main document</returns>
        public jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord ReadMsgRecord(string id)
        {
            return ReadRecord<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.MsgRecord>(id, MessageSearchAllAlias);                
        }

        /// <summary>
        /// Looks a record up by its id field with a query string and asks for at most one hit. An
        /// invalid response is logged as a warning but still falls through to SingleOrDefault,
        /// which then yields the default (null) when no documents came back. Any exception,
        /// including one from the client, is logged and turned into null, so callers see a missing
        /// record and a failed query the same way.
        /// </summary>
        private TRecord ReadRecord<TRecord>(string id, string searchAlias) where TRecord : class, jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.IIndexRecord
        {
            string queryString = string.Empty;
            try
            {
                // The id is placed into Lucene query-string syntax as "id:<value>" without
                // escaping, so the id text is parsed as query syntax.
                queryString = String.Format("id:{0}", id);
                ISearchResponse<TRecord> searchResponse = mClient.Search<TRecord>(fs => fs.From(0).Size(1)
                            .Index(searchAlias)
                                .Query(q => q.QueryString(qs => qs.Query(queryString))));
                if (!searchResponse.IsValid)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, searchResponse.ServerError != null ? searchResponse.ServerError.Error.ToString() : "Unknown error");
                }
                // Size(1) limits the hits to at most one, which keeps SingleOrDefault from finding
                // more than one element.
                return searchResponse.Documents.SingleOrDefault();
            }
            catch
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Error, "Cannot find record {0} in all indices", id);
                return null;
            }
        }

        /// <summary>
        /// Public paged voice search. It queries the primary voice alias first and falls back to
        /// the all-indices voice alias for any shortfall.
        /// </summary>
        public IEnumerable<jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.VoiceRecord> SearchVoiceRecords(string queryString, int skip, int take)
        {
            return Search<VoiceRecord>(queryString, skip, take, VoiceSearchAlias, VoiceSearchAllAlias);
        }

        /// <summary>
        /// Builds a field query of the form "&lt;case field&gt;:&lt;caseId&gt;" from the lowercased
        /// Case property name and asks for the first 1000 hits. Matches beyond that are not
        /// returned.
        /// </summary>
        private IEnumerable<VoiceRecord> SearchVoiceRecords(string caseId)
        {
            const int Take = 1000; // Some huge number that we think will never be exceeded to search all records
            return SearchVoiceRecords(string.Format("{0}:{1}", VoicePropertyName.Case.ToLowerCaseString(), caseId), 0, Take);
        }

        /// <summary>
        /// Public paged message search, using the same primary-then-all-aliases fill as the voice
        /// search.
        /// </summary>
        public IEnumerable<MsgRecord> SearchMessages(string queryString, int skip, int take)
        {
            return Search<MsgRecord>(queryString, skip, take, MessageSearchAlias, MessageSearchAllAlias);
        }

        /// <summary>
        /// Searches message index using caseId as parameter
        /// </summary>
        /// <param name="caseId"></param>
        /// <returns></returns>
        private IEnumerable<MsgRecord> SearchMessages(string caseId)
        {
            const int Take = 1000; // Some huge number that we think will never be exceeded to search all records
            return SearchMessages(string.Format("{0}:{1}", PropertyName.Case.ToLowerCaseString(), caseId), 0, Take);
        }

        /// <summary>
        /// Public paged case search with the same two-alias fill that the other typed searches use.
        /// </summary>
        public IEnumerable<CaseRecord> SearchCases(string queryString, int skip, int take)
        {
            return Search<CaseRecord>(queryString, skip, take, CaseSearchAlias, CaseSearchAllAlias);
        }

        /// <summary>
        /// Search from TemplateIndex
        /// </summary>
        /// <param name="queryString"></param>
        /// <param name="skip"></param>
        /// <param name="take"></param>
        /// <returns></returns>
        public IEnumerable<ReplyTemplateRecord> SearchReplyTemplates(string queryString, int skip, int take)
        {
            Logger.Log(this, Level.Debug, "Quering Elasticsearch with the following query: {0}", queryString);
            ISearchResponse<ReplyTemplateRecord> response = mClient.Search<ReplyTemplateRecord>(fs => fs.From(skip).Size(take)
                    .Index("elderix_reply_template")
                        .Query(q => q.QueryString(qs => qs.Query(queryString).DefaultOperator(Operator.And).Lenient(true)))
                            .Sort(s => s.Descending(f => f.DateCreated)));
            if (!response.IsValid)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            // The count exists only for the debug log that follows.
            int count = response.Documents.Count();
            Logger.Log(this, Level.Debug, "Received response from elasticsearch with results count = {0}", count);
            return response.Documents;
        }

        /// <summary>
        /// Same single-index paged search as SearchReplyTemplates, but against the popularity
        /// index.
        /// </summary>
        public IEnumerable<PopularityRecord> SearchPopularityRecords(string queryString, int skip, int take)
        {
            Logger.Log(this, Level.Debug, "Quering Elasticsearch with the following query: {0}", queryString);
            ISearchResponse<PopularityRecord> response = mClient.Search<PopularityRecord>(fs => fs.From(skip).Size(take)
                    .Index("elderix_popularity")
                        .Query(q => q.QueryString(qs => qs.Query(queryString).DefaultOperator(Operator.And).Lenient(true)))
                            .Sort(s => s.Descending(f => f.DateCreated)));
            if (!response.IsValid)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            int count = response.Documents.Count();
            Logger.Log(this, Level.Debug, "Received response from elasticsearch with results count = {0}", count);
            return response.Documents;
        }


        /// <summary>
        /// Fills one page from two aliases. The primary alias is read with From(skip) and
        /// Size(take). If it returns fewer than take documents, the rest is asked of the
        /// all-indices alias at skip+count for take-count documents. Example: skip 0 and take 50
        /// with 30 hits leads to a second query From(30) Size(20), and the two lists are
        /// concatenated. Both queries sort on "datecreated" descending, so each part comes in date
        /// order.
        /// </summary>
        private IEnumerable<TRecord> Search<TRecord>(string queryString, int skip, int take, string searchAlias, string searchAllAlias) where TRecord : class, jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.IIndexRecord
        {
            Logger.Log(this, Level.Debug, "Quering Elasticsearch with the following query: {0}", queryString);
            ISearchResponse<TRecord> response = mClient.Search<TRecord>(fs => fs.From(skip).Size(take)
                    .Index(searchAlias)
                        .Query(q => q.QueryString(qs => qs.Query(queryString).DefaultOperator(Operator.And).Lenient(true)))
                            .Sort(sort => sort.Descending("datecreated")));
            if (!response.IsValid)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            int count = response.Documents.Count();
            Logger.Log(this, Level.Debug, "Received response from elasticsearch with results count = {0}", count);
            // The second query runs as soon as this expression is evaluated, not lazily. It is
            // skipped only when the first page is exactly full. An invalid first response with no
            // documents also triggers the fallback for the whole page.
            return (count != take ? response.Documents.Concat(SearchAllIndices<TRecord>(queryString, skip + count, take - count, searchAllAlias)) : response.Documents);
        }
    
        /// <summary>
        /// Runs the fallback query against the given all-indices alias with the same query options
        /// and sort as Search. It logs invalid responses and returns whatever documents came back.
        /// </summary>
        private IEnumerable<TRecord> SearchAllIndices<TRecord>(string queryString, int skip, int take, string alias) where TRecord : class, jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord.IIndexRecord
        {
            Logger.Log(this, Level.Debug, "BigAlias - Quering Elasticsearch with the following query: {0}", queryString);
            ISearchResponse<TRecord> response = mClient.Search<TRecord>(fs => fs.From(skip).Size(take)
                    .Index(alias)
                        .Query(q => q.QueryString(qs => qs.Query(queryString).DefaultOperator(Operator.And).Lenient(true)))
                            .Sort(sort => sort.Descending("datecreated")));
            if (!response.IsValid)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Warn, "Elasticsearch server error occured while executing query {0}. Error: {1}", queryString, response.ServerError != null ? response.ServerError.Error.ToString() : "Unknown error");
            }
            int count = response.Documents.Count();
            Logger.Log(this, Level.Debug, "Big Alias - Received response from elasticsearch with results count = {0}", count);
            return response.Documents;
        }


        #region Utility Functions
        /// <summary>
        /// Writes dateModified into the cell whose column name equals propertyName. When no column
        /// matches, the row is left as it is. SingleOrDefault throws if two columns share that
        /// name.
        /// </summary>
        private static void UpdateCell(DataGridViewRow row, string propertyName, DateTime dateModified)
        {
            DataGridViewCell cell = row.Cells.Cast<DataGridViewCell>().SingleOrDefault(c => c.OwningColumn.Name == propertyName);
            if (cell != null)
            {
                cell.Value = dateModified;
            }
        }
        #endregion

        /// <summary>
        /// Disposes the service bus as the form closes and logs any exception, so a failing dispose
        /// does not stop the close. The field itself is not cleared.
        /// </summary>
        private void FrmGridContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mServiceBus != null)
            {
                try
                {
                    mServiceBus.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, ex);
                }
            }
        }

        /// <summary>
        /// Returns null for an empty or null string and for text that the current culture cannot
        /// parse. Otherwise it returns the parsed value, for example a local date string typed in
        /// the user's own format.
        /// </summary>
        private DateTime? GetNullableDateTimeFromString(string dateTimeString)
        {
            DateTime? dateTime = null;
            DateTime result;
            if (!string.IsNullOrEmpty(dateTimeString) && DateTime.TryParse(dateTimeString, CultureInfo.CurrentCulture, DateTimeStyles.None, out result))
            {
                dateTime = result;
            }
            return dateTime;
        }


        /// <summary>
        /// Raises OnIndexManagementButtonPressed only when something has subscribed to it.
        /// </summary>
        private void totalRecordCountsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(OnIndexManagementButtonPressed != null)
            {
                OnIndexManagementButtonPressed(sender, e);
            }
        }

        /// <summary>
        /// Raises OnShowDocumentCleanupDialog when it has subscribers.
        /// </summary>
        private void getAllRecordsInIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(OnShowDocumentCleanupDialog != null)
            {
                OnShowDocumentCleanupDialog(sender, e);
            }
        }


        /// <summary>
        /// Shows MessageArchive Wizard Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cleanupWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no subscriber the click does nothing.
            if (OnShowCleanupWizardDialog != null)
            {
                OnShowCleanupWizardDialog(sender, e);
            }
        }

        /// <summary>
        /// Raises OnShowEmailMsgStorageWizardDialog when it has subscribers.
        /// </summary>
        private void emailMsgStorageWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if(OnShowEmailMsgStorageWizardDialog != null)
            {
                OnShowEmailMsgStorageWizardDialog(sender, e);
            }
        }

        /// <summary>
        /// Builds a search filter from the clicked menu item's name, puts it into the search box
        /// and runs the search. A lowercased name that contains "systeminbox" gives
        /// "folder:SystemInbox", and that check wins over "all". A name that contains "all" gives
        /// "folder:FailedRoute". Any other name gives "folder:FailedRoute
        /// failedRouteReason:&lt;reason&gt;", where reason is the first FailedRouteReason name
        /// found in the item name, or empty when none is found. A matching MediaTypes name adds a
        /// "media:&lt;name&gt; " prefix.
        /// </summary>
        private void CommonFilter_Click(object sender, EventArgs e)
        {
            try
            {
                string caller = (sender as ToolStripMenuItem).Name.ToLower();

                //Check with some tags available in context menu strip
                string filter = "";
                bool showInboxTag = caller.Contains("systeminbox");
                bool showAllTag = caller.Contains("all");
                string failedRouteReason = "";

                if (!string.IsNullOrEmpty(caller))
                {
                    if (!showInboxTag && !showAllTag)
                    {
                        // The reason is looked for only when neither the inbox tag nor the all tag
                        // is present, and the first enum name found wins.
                        foreach (var reason in Enum.GetNames(typeof(FailedRouteReason)))
                        {
                            if (caller.Contains(reason.ToLower()))
                            {
                                failedRouteReason = reason;
                                break;
                            }
                        }
                    }

                    foreach (var mediaType in Enum.GetNames(typeof(MediaTypes)))
                    {
                        // Enum names are matched as written against the lowercased item name, and
                        // only the first match is added.
                        if (caller.Contains(mediaType))
                        {
                            filter += $"media:{mediaType} ";
                            break;
                        }
                    }

                    filter += (showInboxTag) ? "folder:SystemInbox" : (showAllTag) ? "folder:FailedRoute" : $"folder:FailedRoute failedRouteReason:{failedRouteReason}";

                    Logger.Log(this, Level.Debug, "Common filter [{0}] clicked. Executing filter [{1}]", (sender as ToolStripMenuItem).Name, filter);
                    // If text is already in the search box, the user chooses between three
                    // options. Yes replaces the text, No appends the filter after a space, and
                    // Cancel leaves the box unchanged and runs no search.
                    if (!string.IsNullOrEmpty(GetSearchTextBox().Text))
                    {

                        DialogResult dialogResult = MessageBox.Show("A search filter already exists, would you like to clear and overwrite it?\n\nPress YES to overwrite\nPress NO to append", "Filter Exists", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (dialogResult == DialogResult.Yes)
                        {
                            GetSearchTextBox().Text = filter;
                            SearchBtnClick(sender, e);
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            GetSearchTextBox().Text = GetSearchTextBox().Text + ' ' + filter;
                            SearchBtnClick(sender, e);
                        }
                    }
                    else
                    {
                        GetSearchTextBox().Text = filter;
                        SearchBtnClick(sender, e);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one inside SearchBtnClick, is logged and not shown to the
                // user.
                Logger.Log(this, Level.Error, "Failed to execute common filter [{0}]. {1}", (sender as ToolStripMenuItem).Name, ex.ToString());
            }
        }

        private void selectDateOrIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Raises OnSelectDateButtonPressed only when it has subscribers.
            if (OnSelectDateButtonPressed != null)
            {
                OnSelectDateButtonPressed(sender, e);
            }
        }

        /// <summary>
        /// Refresh health when form loads
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmGridContainer_Load(object sender, EventArgs e)
        {
            // The health toolstrip is refreshed once when the form first loads.
            RefreshHeadToolstrip(true);
        }

        /// <summary>
        /// Redraws the refresh menu from mGlobal.RefreshRate. It clears all six checks and then
        /// checks exactly one. Any rate other than 1, 5, 10, 30 or 60, including 0, selects the
        /// manual option and shows plain "Refresh" on the button.
        /// </summary>
        public void SelectRefreshOption()
        {
            this.refreshManual.Checked = false;
            this.refresh1.Checked = false;
            this.refresh5.Checked = false;
            this.refresh10.Checked = false;
            this.refresh30.Checked = false;
            this.refresh60.Checked = false;
            switch (mGlobal.RefreshRate)
            {
                case 1:
                    this.btnRefreshHealth.Text = "Refresh 1s";
                    refresh1.Checked = true;
                    break;
                case 5:
                    this.btnRefreshHealth.Text = "Refresh 5s";
                    refresh5.Checked = true;
                    break;
                case 10:
                    this.btnRefreshHealth.Text = "Refresh 10s";
                    refresh10.Checked = true;
                    break;
                case 30:
                    this.btnRefreshHealth.Text = "Refresh 30s";
                    refresh30.Checked = true;
                    break;
                case 60:
                    this.btnRefreshHealth.Text = "Refresh 60s";
                    refresh60.Checked = true;
                    break;
                default:
                    this.btnRefreshHealth.Text = "Refresh";
                    this.refreshManual.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Calls mGlobal.Update before SelectRefreshOption, so the menu is redrawn from the
        /// RefreshRate value that holds after the update. Subscribers to
        /// OnUpdateRefreshRateButtonPressed are then told about the change.
        /// </summary>
        private void UpdateRefreshRate(int refreshRate, Object sender, EventArgs e)
        {
            mGlobal.Update(refreshRate);
            SelectRefreshOption();
            if (OnUpdateRefreshRateButtonPressed != null)
            {
                OnUpdateRefreshRateButtonPressed(sender, e);
            }
        }

        #region Event Handlers
        private void refreshManual_Click(object sender, EventArgs e)
        {
            // A rate of 0 falls into the default branch of SelectRefreshOption, which checks the
            // manual option.
            UpdateRefreshRate(0, sender, e);
        }

        private void refresh1_Click(object sender, EventArgs e)
        {
            UpdateRefreshRate(1, sender, e);
        }

        private void refresh5_Click(object sender, EventArgs e)
        {
            UpdateRefreshRate(5, sender, e);
        }

        private void refresh10_Click(object sender, EventArgs e)
        {
            UpdateRefreshRate(10, sender, e);
        }

        private void refresh30_Click(object sender, EventArgs e)
        {
            UpdateRefreshRate(30, sender, e);
        }

        private void refresh60_Click(object sender, EventArgs e)
        {
            UpdateRefreshRate(60, sender, e);
        }

        private void btnRefreshHealth_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button refreshes right away, whatever the chosen
            // rate.
            RefreshHeadToolstrip(true);
        }

        private void snapshotManagementToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Raises OnSnapshotManagementButtonPressed when it has subscribers.
            if(OnSnapshotManagementButtonPressed != null)
            {
                OnSnapshotManagementButtonPressed(sender, e);
            }
        }

        #endregion Event Handlers

        private void indexArchiveWizardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Raises OnShowIndexArchiveWizardDialog only when it has subscribers.
            if (OnShowIndexArchiveWizardDialog != null)
            {
                OnShowIndexArchiveWizardDialog(sender, e);
            }
        }


        private void btnSettings_Click(object sender, EventArgs e)
        {
            // Raises OnShowSettingsDialog only when it has subscribers.
            if (OnShowSettingsDialog != null)
            {
                OnShowSettingsDialog(sender, e);
            }
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
