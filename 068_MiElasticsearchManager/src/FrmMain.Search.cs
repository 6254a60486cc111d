/*
 * Builds a query from the search text and grid options, runs it against the Elasticsearch index
 * picked in the combo box, and fills mDataTable with one row per hit for whichever grid type is
 * active. QueryElasticIndex chooses the query builder by grid type, counts and fetches matching
 * documents, trims them to the configured maximum, and stores the kept ids in
 * mAllRecordsFromMaxSearch. Search then pages through those stored ids. RefreshGrid asks about
 * saving before it resets and re-queries, then collects data. ValidateDate and IsCaretOnDate find
 * date-like tokens in the search text and test whether the caret sits on one, and GetRecordType
 * maps record classes to display labels.
 */
using Elasticsearch.Net;
using Mi.GridComponent;
using Nest;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.SearchString;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.Framework.Common.Events;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common;
using jaltaRen.Storage.Common.Models;
using Rebex.Mail;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using PropertyName = jaltaRen.MCC.Server.Common.Models.PropertyName;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace Mi.ElasticsearchManager
{
    public partial class FrmMain
    {
        #region Query Elastic Index

        /// <summary>
        /// The query is built from mLastSearchString, not read directly from the search box; the
        /// box text is only compared with it to decide whether the grid must be cleared first.
        /// </summary>
        public void QueryElasticIndex()
        {
            // Kept as float because it is compared with the float maximum parsed from the text box
            // when the totals label is written.
            float totalRecords = 0;
            string indexName = mGrid.GetIndicesComboBox().Text;

            if (mLastSearchString != mGrid.GetSearchTextBox().Text)
            {
                // A changed search text clears the rows and state left by the previous search
                // before new rows are appended.
                ResetGrid();
            }

            int maximumRecordsQueried = mGlobal.MaximumRecordsQueried;

            //fill search string
            var searchString = string.Empty;

            //construct search string for multimedia grid
            if (mGrid.IsMultiMediaGrid())
            {
                // Unless archived records are requested, "!_exists_:archivepath;" is prepended so
                // documents that have an archivepath field are excluded; for example "foo" becomes
                // "!_exists_:archivepath;foo".
                searchString = (mGrid.GetArchivedRecordsCheckBox().Checked ? "" : "!_exists_:archivepath;") + mLastSearchString;

                if (mGrid.GetDraftsCheckBox().Checked)
                {
                    // The drafts marker goes at the very start, ahead of any archive clause, so
                    // the string reads "***INCLUDE_DRAFTS***!_exists_:archivepath;foo".
                    searchString = $"***INCLUDE_DRAFTS***{searchString}";

                    if (mGrid.GetOnlyDraftsCheckBox().Checked)
                    {
                        // Restricts hits to the six draft folders by appending an OR list on the
                        // lower-cased folder property after a space.
                        searchString += $" {PropertyName.Folder.ToLowerCaseString()}:({FolderNames.Draft.ToString()} OR {FolderNames.DraftAttachments.ToString()} OR {FolderNames.DraftHistory.ToString()} OR {FolderNames.DraftRedactedAttachment.ToString()} OR {FolderNames.DraftRedactedHistory.ToString()} OR {FolderNames.DraftRedactedEntityValue.ToString()})";
                    }
                }
            }
            else if (mGrid.IsContactGrid() || mGrid.IsCaseGrid() || mGrid.IsVoiceGrid() || mGrid.IsReplyTemplateGrid() || mGrid.IsPopularityGrid())
            {
                // The other grid types use the search text unchanged; the archive and draft
                // options only affect the multimedia grid.
                searchString = mLastSearchString;
            }

            //show progress bar
            mGrid.UpdateProgressBar(true);
            // DoEvents below lets this label and the progress bar repaint before the blocking
            // query runs on the UI thread.
            mGrid.GetSearchDescriptionLabel().Text = "Querying Elasticsearch...";

            //let UI update
            System.Windows.Forms.Application.DoEvents();

            var query = string.Empty;

            if (mGrid.IsMultiMediaGrid())
            {
                //create query for multimedia grid
                var queryString = mMessageQueryBuilder.MakeQuery(searchString);
        
                // The message builder yields "()" when there is nothing to match on, which is
                // turned into "*" so every document matches.
                if (queryString == "()")
                {
                    queryString = "*";
                }

                var builder = new StringBuilder();

                builder.Append(queryString);

                // With an id term and drafts off, the "id:" prefixes are stripped and the text is
                // converted to MessageSearchString to append its where restrictions after the
                // built query.
                if (searchString.Contains("id:") && !mGrid.GetDraftsCheckBox().Checked)
                {
                    builder.Append(((MessageSearchString)searchString.Replace("id:", "")).GetWhereRestrictions());
                }

                query = builder.ToString();
            }
            //create query for voice grid
            else if (mGrid.IsVoiceGrid())
            {
                query = mVoiceQueryBuilder.MakeQuery(searchString);

                if (query == "()")
                {
                    query = "*";
                }
            }
            //create query for contact grid
            else if (mGrid.IsContactGrid())
            {
                query = mContactQueryBuilder.MakeQuery(searchString);
            }

            //create query for case grid
            else if (mGrid.IsCaseGrid())
            {
                query = mCaseQueryBuilder.MakeQuery(searchString);
            }
            //create query for reply template grid
            else if (mGrid.IsReplyTemplateGrid())
            {
                query = mReplyTemplateQueryBuilder.MakeQuery(searchString);
            }
            //create query for popularity grid
            else if (mGrid.IsPopularityGrid())
            {
                query = mPopularityQueryBuilder.MakeQuery(searchString);
            }
            
            if (mGrid.IsMultiMediaGrid())
            {
                // Multimedia counts first and passes the maximum only when the count exceeds it,
                // otherwise 0; with a maximum of 1000, a count of 250 passes 0 and a count of 5000
                // passes 1000. The other grids always pass the maximum and count afterwards.
                totalRecords = GetIndexDocumentCount(indexName, query);
                
                //get all documents that match the query
                var documents = GetAllDocumentsInIndex<MsgRecord>(indexName, query, true, totalRecords > maximumRecordsQueried ? maximumRecordsQueried : 0);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", documents.Count);

                // More records are flagged only when the fetch returned more than the maximum;
                // then the list is cut to the maximum, so with a maximum of 1000 and 1001
                // documents the flag is true and 1000 are kept.
                mMoreRecordsAvailable = documents.Count > maximumRecordsQueried;

                mFullQueryResult = mMoreRecordsAvailable ? documents.Take(maximumRecordsQueried).ToList() : documents;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullQueryResult)
                {
                    // Each row carries the id, the record's DateModified under the MessageDate
                    // column, and DateTime.MinValue for the indexed date rather than a value from
                    // the record.
                    var row = mDataTable.NewRow();
                    row[PropertyName.Id.ToString()] = record.Id;
                    row[PropertyName.MessageDate.ToString()] = record.DateModified;
                    row[PropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                // CurrentRows shows unchanged, added and modified rows and hides deleted ones.
                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                // These ids, in result order, are what Search later skips and takes from when
                // paging.
                mAllRecordsFromMaxSearch = mFullQueryResult.Select(r => r.Id).ToList();
            }
            else if (mGrid.IsVoiceGrid())
            {
                // Voice, contact, case, reply template and popularity follow the same fetch, trim
                // and row pattern, each with its own record type, result field and column-name
                // enum.
                var voiceDocuments = GetAllDocumentsInIndex<VoiceRecord>(indexName, query, true, maximumRecordsQueried);

                totalRecords = GetIndexDocumentCount(indexName, query);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", voiceDocuments.Count);

                mMoreRecordsAvailable = voiceDocuments.Count > maximumRecordsQueried;

                mFullVoiceResults = mMoreRecordsAvailable ? voiceDocuments.Take(maximumRecordsQueried).ToList() : voiceDocuments;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullVoiceResults)
                {
                    var row = mDataTable.NewRow();
                    row[PropertyName.Id.ToString()] = record.Id;
                    row[PropertyName.MessageDate.ToString()] = record.DateModified;
                    row[PropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                mAllRecordsFromMaxSearch = mFullVoiceResults.Select(r => r.Id).ToList();
            }
            else if (mGrid.IsContactGrid())
            {
                var contactDocuments = GetAllDocumentsInIndex<ContactRecord>(indexName, query, true, maximumRecordsQueried);

                totalRecords = GetIndexDocumentCount(indexName, query);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", contactDocuments.Count);

                mMoreRecordsAvailable = contactDocuments.Count > maximumRecordsQueried;

                mFullContactResults = contactDocuments.Count > maximumRecordsQueried ? contactDocuments.Take(maximumRecordsQueried).ToList() : contactDocuments;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullContactResults)
                {
                    var row = mDataTable.NewRow();
                    // Contact rows use ContactPropertyName keys, so mDataTable must have been
                    // built with those column names.
                    row[ContactPropertyName.Id.ToString()] = record.Id;
                    row[ContactPropertyName.MessageDate.ToString()] = record.DateModified;
                    row[ContactPropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                mAllRecordsFromMaxSearch = mFullContactResults.Select(r => r.Id).ToList();
            }
            else if (mGrid.IsCaseGrid())
            {
                var caseDocuments = GetAllDocumentsInIndex<CaseRecord>(indexName, query, true, maximumRecordsQueried);

                totalRecords = GetIndexDocumentCount(indexName, query);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", caseDocuments.Count);

                mMoreRecordsAvailable = caseDocuments.Count > maximumRecordsQueried;

                mFullCaseResults = caseDocuments.Count > maximumRecordsQueried ? caseDocuments.Take(maximumRecordsQueried).ToList() : caseDocuments;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullCaseResults)
                {
                    var row = mDataTable.NewRow();
                    row[CasePropertyName.Id.ToString()] = record.Id;
                    row[CasePropertyName.MessageDate.ToString()] = record.DateModified;
                    row[CasePropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                mAllRecordsFromMaxSearch = mFullCaseResults.Select(r => r.Id).ToList();
            }
            else if (mGrid.IsReplyTemplateGrid())
            {
                var replyTemplateDocuments = GetAllDocumentsInIndex<ReplyTemplateRecord>(indexName, query, true, maximumRecordsQueried);

                totalRecords = GetIndexDocumentCount(indexName, query);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", replyTemplateDocuments.Count);

                mMoreRecordsAvailable = replyTemplateDocuments.Count > maximumRecordsQueried;

                mFullReplyTemplateResults = replyTemplateDocuments.Count > maximumRecordsQueried ? replyTemplateDocuments.Take(maximumRecordsQueried).ToList() : replyTemplateDocuments;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullReplyTemplateResults)
                {
                    var row = mDataTable.NewRow();
                    row[ReplyTemplatePropertyName.Id.ToString()] = record.Id;
                    row[ReplyTemplatePropertyName.MessageDate.ToString()] = record.DateModified;
                    row[ReplyTemplatePropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                mAllRecordsFromMaxSearch = mFullReplyTemplateResults.Select(r => r.Id).ToList();
            }
            else if (mGrid.IsPopularityGrid())
            {
                var popularityDocuments = GetAllDocumentsInIndex<PopularityRecord>(indexName, query, true, maximumRecordsQueried);

                totalRecords = GetIndexDocumentCount(indexName, query);

                mGrid.GetSearchDescriptionLabel().Text = "";

                Logger.Log(this, Level.Debug, "Elasticsearch returned {0} results", popularityDocuments.Count);

                mMoreRecordsAvailable = popularityDocuments.Count > maximumRecordsQueried;

                mFullPopularityResults = popularityDocuments.Count > maximumRecordsQueried ? popularityDocuments.Take(maximumRecordsQueried).ToList() : popularityDocuments;

                //set datatable with data ('datatable' can be easily changed to 'gridview' here)
                foreach (var record in mFullPopularityResults)
                {
                    var row = mDataTable.NewRow();
                    row[PopularityPropertyName.Id.ToString()] = record.Id;
                    row[PopularityPropertyName.MessageDate.ToString()] = record.DateModified;
                    row[PopularityPropertyName.ElasticDateIndexed.ToString()] = DateTime.MinValue;
                    mDataTable.Rows.Add(row);
                }

                mDataTable.DefaultView.RowStateFilter = DataViewRowState.CurrentRows;

                mAllRecordsFromMaxSearch = mFullPopularityResults.Select(r => r.Id).ToList();
            }

            // Remembers the exact query that produced the current grid.
            mLastQuery = query;

            //update total records
            var maximumFiles = float.Parse(mGrid.GetMaximumFilesTextBox().Text);
            
            // When the total exceeds the maximum, the label shows both numbers in the "Showing
            // maximum ... of ... total records" form; otherwise only the total.
            mGrid.GetTotalNumOfRecords().Text =  totalRecords > maximumFiles ? $"Showing maximum {maximumFiles.FormatNumber()} records of {totalRecords.FormatNumber()} total records" : $"{totalRecords.FormatNumber()} total records";
        }
        #endregion

        #region Refresh Grid
        /// <summary>
        /// Being async void, callers cannot await it, and any exception after the await surfaces on
        /// the UI synchronization context. Cancel in the save dialog skips everything, including
        /// CollectData.
        /// </summary>
        public async void RefreshGrid()
        {
            var saveResponse = await GetSaveDialogResponse();

            if (saveResponse != DialogResult.Cancel)
            {
                //treeview or listview
                if (mGridView.CleanUp != null)
                {
                    // CleanUp is an optional delegate, so it is only invoked when one has been
                    // assigned.
                    mGridView.CleanUp();
                }

                // The index is re-queried only when the answer was Yes or the page reports it was
                // saved; any other answer leaves the rows as they are and disables the update
                // button.
                if ((saveResponse == DialogResult.Yes) || (mGrid.PageWasSaved()))
                {
                    ResetGrid();

                    //give the Elasticsearch query visualized feedback
                    Thread.Sleep(TimeSpan.FromSeconds(1));

                    QueryElasticIndex();
                }
                else
                {
                    mGrid.btnUpdate.Enabled = false;
                }

                // Runs for every answer except Cancel, whether or not the query ran.
                CollectData();
            }
        }
        #endregion

        #region Date Validation

        /// <summary>
        /// Each pattern finds slash-separated one- or two-digit numbers, with or without a
        /// four-digit year, and each hit must then parse exactly with one of the month/day formats.
        /// The short patterns also match inside full dates, so "12/5/2024" yields both "12/5/2024"
        /// and "12/5"; "13/40" matches a pattern but fails to parse and is dropped.
        /// </summary>
        public List<string> ValidateDate(string searchText)
        {
            var regexDateExpressions = new[]
            {
                @"\b\d{2}\/\d{1}/\d{4}\b",
                @"\b\d{1}\/\d{1}/\d{4}\b",
                @"\b\d{2}\/\d{2}/\d{4}\b",
                @"\b\d{1}\/\d{2}/\d{4}\b",
                @"\b\d{1}\/\d{1}\b",
                @"\b\d{2}\/\d{2}\b",
                @"\b\d{1}\/\d{2}\b",
                @"\b\d{2}\/\d{1}\b"
            };

            var expressionsPattern = regexDateExpressions.Select(exp => new Regex(exp));

            var dates = new List<string>();

            // SelectMany flattens the matches of all eight patterns into one sequence ordered by
            // pattern, then by position in the text.
            foreach (var matches in expressionsPattern.SelectMany(regex => regex.Matches(searchText).Cast<Match>(), (regex, matches) => matches))
            {
                var formatsToUse = new[]
                {
                    "M/d",
                    "M/dd",
                    "MM/d",
                    "MM/dd",
                    "M/d/yyyy",
                    "M/dd/yyyy",
                    "MM/d/yyyy",
                    "MM/dd/yyyy"
                };

                // A null provider means the current culture, whose date separator replaces "/" in
                // these formats during parsing.
                if (DateTime.TryParseExact(matches.Value, formatsToUse, null, DateTimeStyles.None, out var _))
                {
                    dates.Add(matches.Value);
                }
            }

            return dates;
        }

        /// <summary>
        /// For each date, only its first ordinal occurrence in the search box is checked, and the
        /// end bound is inclusive, so a caret just after the last character still counts. For "from
        /// 3/4" the date spans 5 to 8 and a caret at 8 returns true; an empty list returns false.
        /// </summary>
        public bool IsCaretOnDate(List<string> allDatesInSearchtext)
        {
            return allDatesInSearchtext.Select(date => new
            {
                date,
                start = mGrid.GetSearchTextBox().Text.IndexOf(date, StringComparison.Ordinal)
            }).Select(c => new
            {
                c,
                end = c.start + c.date.Length
            }).Select(c => new
            {
                c,
                caretPosition = mGrid.GetSearchTextBox().SelectionStart
            }).Any(c => c.caretPosition >= c.c.c.start && !(c.caretPosition > c.c.end));
        }
        #endregion

        #region Search

        /// <summary>
        /// Pages through mAllRecordsFromMaxSearch: with 250 stored ids, a skip of 200 and a page
        /// size of 100, the last 50 ids are returned.
        /// </summary>
        public List<string> Search(int skip = 0)
        {
            var searchResults = mAllRecordsFromMaxSearch.Skip(skip).Take(mMessagesQuerySize).ToList();

            //update number of records
            UpdateNumberOfRecords(mMessagesQuerySize + mMessagesToSkip);

            // ElementAt(i) is the same element as t; ToLower uses the current culture.
            var lowerCaseSearchResults = searchResults.Select((t, i) => searchResults.ElementAt(i).ToLower()).ToList();

            // Holds the size of this page only, not the number of all stored ids.
            mTotalMessagesInDirectory = lowerCaseSearchResults.Count;

            return lowerCaseSearchResults;
        }
        #endregion

        #region Get Record Type

        /// <summary>
        /// Matches on the bare class name without namespace, so any class with one of these names
        /// maps to its label, and every other type returns an empty string.
        /// </summary>
        public string GetRecordType<T>() where T : class
        {
            switch(typeof(T).Name)
            {
                case "CaseRecord":

                    return "Case";

                case "ContactRecord":

                    return "Contact";

                case "VoiceRecord":

                    return "Voice";

                case "MsgRecord":

                    return "Multimedia";

                case "ReplyTemplateRecord":

                    return "Reply template";

                case "PopularityRecord":

                    return "Popularity";

                default:

                    return "";
            }
        }
        #endregion
    }
}
