/*
 * Holds the setup and lifecycle of a recorder database search. Callers add criteria and result
 * fields while Status is Initialization. Before sending, ValidateSearch checks the query, and the
 * derived class builds the search and status-request messages. Each status response is written
 * into searchStatus and the counters, and CheckSearchStatus then turns that raw status into an
 * exception or a move to ReadingResults. The Status setter is a state machine: Initialization,
 * Queued, SettingUp, Executing, ReadingResults, Complete, with Complete to Continuing to Executing
 * for follow-on batches. Cancelled and Failed are reachable only from the states listed in the
 * setter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using log4net;
using BrariTo.Extensions;
using BrariTo.Interop;
using static BrariTo.RAI.RBSI;

namespace BrariTo.RAI
{
    public abstract class RaiAbstractSearchQuery
    {
        /// <summary>
        /// Only values above this are rejected; for example maxResults 1001 throws
        /// ArgumentException before any state is set.
        /// </summary>
        public const int MaxSearchResults = 1000;
        private static readonly ILog logger = LogManager.GetLogger("BrariTo.RAI");


        /// <summary>
        /// Both lists only ever grow, and only while Status is Initialization; callers see them
        /// through read-only wrappers.
        /// </summary>
        private readonly List<IRaiSearchCriteria> criteria;
        private readonly List<RaiDatabaseField> resultFields;
        /// <summary>
        /// Backing field for Status; every write in this class goes through the setter, so its
        /// transition rules always apply.
        /// </summary>
        private RaiSearchQueryStatus status;
        /// <summary>
        /// Raw interop status: Reset sets it to SIE_SS_SETTINGUP, derived classes overwrite it from
        /// status responses, and CheckSearchStatus reads it.
        /// </summary>
        protected SIE_SEARCH_STATUS searchStatus;

        /// <summary>
        /// maxResults is checked first, so a rejected query throws before any property, list or
        /// SearchId is set. Reset is virtual and called here, so an override runs before the
        /// derived constructor body.
        /// </summary>
        protected RaiAbstractSearchQuery(int maxResults, int resultsToSkip, bool reverseSearch, RaiDatabaseToSearch database)
        {
            if (maxResults > MaxSearchResults)
            {
                string error = string.Format("maxResults argument: {0} cannot be greater than {1}", maxResults, MaxSearchResults);
                logger.Error("RaiSearchQuery - " + error);
                throw new ArgumentException(error);
            }

            MaxResults = maxResults;
            ResultsToSkip = resultsToSkip;
            ReverseSearch = reverseSearch;
            Database = database;
            criteria = new List<IRaiSearchCriteria>();
            resultFields = new List<RaiDatabaseField>();
            // Reset leaves this unchanged, so the same id identifies the query across resets.
            SearchId = Guid.NewGuid();
            Reset();
        }

        /// <summary>
        /// Setting Initialization has no precondition in the setter, so this always reopens the
        /// query for AddCriteria and AddResultField; criteria and result fields already added are
        /// kept.
        /// </summary>
        internal virtual void Reset()
        {
            searchStatus = SIE_SEARCH_STATUS.SIE_SS_SETTINGUP;
            Status = RaiSearchQueryStatus.Initialization;
            MatchesFound = 0;
            RecordsProcessed = 0;
            Skipped = 0;
            TotalRecords = 0;
        }

        public ReadOnlyCollection<IRaiSearchCriteria> Criteria
        {
            // AsReadOnly wraps the live list rather than copying it, so a view obtained earlier
            // shows later additions.
            get { return criteria.AsReadOnly(); }
        }

        public ReadOnlyCollection<RaiDatabaseField> ResultFields
        {
            get { return resultFields.AsReadOnly(); }
        }

        public Guid SearchId { get; private set; }

        internal DateTime SearchStartTime { get; set; }

        /// <summary>
        /// The log call reads the criterion's members before the state check, so a null argument
        /// throws NullReferenceException and a rejected add is still logged. Unlike result fields,
        /// duplicate criteria are accepted.
        /// </summary>
        public void AddCriteria(IRaiSearchCriteria criteria)
        {
            logger.InfoFormat("AddCritera - Database Field: {0}, Type: {1}, WildCard: {2}, Value 1 Length: {3}, Value 2 Length: {4}",
                criteria.Field, criteria.Type, criteria.Wildcard, criteria.Value1Length, criteria.Value2Length);

            // Any state other than Initialization, including Queued or Complete, throws
            // InvalidOperationException.
            if (Status == RaiSearchQueryStatus.Initialization)
            {
                this.criteria.Add(criteria);
            }
            else
            {
                string error = string.Format("Cannot add criteria when the Status is not Initialization, Current Status: {0}", Status);
                logger.Error("AddCriteria - " + error);
                throw new InvalidOperationException(error);
            }
        }

        /// <summary>
        /// Items are added one by one; if one throws, the items before it stay added.
        /// </summary>
        public void AddCriteria(IEnumerable<IRaiSearchCriteria> criteriaList)
        {
            foreach (var item in criteriaList)
            {
                AddCriteria(item);
            }
        }

        public void AddResultField(RaiDatabaseField field)
        {
            logger.InfoFormat("AddResultField - Field: {0}", field);
            if (Status == RaiSearchQueryStatus.Initialization)
            {
                // A field may appear once; adding it again throws instead of being ignored.
                if (!resultFields.Contains(field))
                {
                    resultFields.Add(field);
                }
                else
                {
                    string error = string.Format("Cannot add field when the field has already been added, Field : {0}", field);
                    logger.Error("AddResultField - " + error);
                    throw new InvalidOperationException(error);
                }
            }
            else
            {
                string error = string.Format("Cannot add field when the Status is not Initialization, Current Status: {0}", Status);
                logger.Error("AddResultField - " + error);
                throw new InvalidOperationException(error);
            }
        }

        /// <summary>
        /// As with criteria, a failure partway leaves the earlier fields added.
        /// </summary>
        public void AddResultField(IEnumerable<RaiDatabaseField> fieldList)
        {
            foreach (RaiDatabaseField raiDatabaseField in fieldList)
            {
                AddResultField(raiDatabaseField);
            }
        }

        public RaiSearchQueryStatus Status
        {
            get { return status; }
            // A transition not allowed from the current state is dropped silently, with no
            // exception. For example, setting Complete while Executing leaves Executing, so read
            // Status back to learn whether the change took effect.
            internal set
            {
                switch (value)
                {
                    case RaiSearchQueryStatus.Initialization:
                        {
                            status = RaiSearchQueryStatus.Initialization;
                        }
                        break;

                    case RaiSearchQueryStatus.Queued:
                        {
                            if (status == RaiSearchQueryStatus.Initialization)
                            {
                                status = RaiSearchQueryStatus.Queued;
                            }
                        }
                        break;

                    case RaiSearchQueryStatus.SettingUp:
                        {
                            if (status == RaiSearchQueryStatus.Queued)
                            {
                                status = RaiSearchQueryStatus.SettingUp;
                            }
                        }
                        break;

                    // Accepting Continuing lets a completed search resume for another batch.
                    case RaiSearchQueryStatus.Executing:
                        {
                            if (status == RaiSearchQueryStatus.SettingUp ||
                                status == RaiSearchQueryStatus.Continuing)
                            {
                                status = RaiSearchQueryStatus.Executing;
                            }
                        }
                        break;

                    // Complete is reachable only after results have been read.
                    case RaiSearchQueryStatus.Complete:
                        {
                            if (status == RaiSearchQueryStatus.ReadingResults)
                            {
                                status = RaiSearchQueryStatus.Complete;
                            }
                        }
                        break;

                    // Cancelled is refused from SettingUp, Complete and Continuing.
                    case RaiSearchQueryStatus.Cancelled:
                        {
                            if (status == RaiSearchQueryStatus.Queued ||
                                status == RaiSearchQueryStatus.Executing ||
                                status == RaiSearchQueryStatus.Initialization ||
                                status == RaiSearchQueryStatus.ReadingResults)
                            {
                                status = RaiSearchQueryStatus.Cancelled;
                            }
                        }
                        break;

                    case RaiSearchQueryStatus.ReadingResults:
                        {
                            if (status == RaiSearchQueryStatus.Executing)
                            {
                                status = RaiSearchQueryStatus.ReadingResults;
                            }
                        }
                        break;

                    // Failed is refused from Queued, SettingUp, Complete and Continuing.
                    case RaiSearchQueryStatus.Failed:
                        {
                            if (status == RaiSearchQueryStatus.Executing ||
                                status == RaiSearchQueryStatus.Initialization ||
                                status == RaiSearchQueryStatus.ReadingResults)
                            {
                                status = RaiSearchQueryStatus.Failed;
                            }
                        }
                        break;

                    // Only a completed search can continue.
                    case RaiSearchQueryStatus.Continuing:
                        {
                            if (status == RaiSearchQueryStatus.Complete)
                            {
                                status = RaiSearchQueryStatus.Continuing;
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// These four are fixed at construction; Reset does not change them.
        /// </summary>
        public int MaxResults { get; private set; }
        public int ResultsToSkip { get; private set; }
        public bool ReverseSearch { get; private set; }
        public RaiDatabaseToSearch Database { get; private set; }

        /// <summary>
        /// Progress counters, zeroed by Reset and filled by derived classes from status responses.
        /// </summary>
        public uint Skipped { get; protected set; }
        public uint MatchesFound { get; protected set; }
        public uint RecordsProcessed { get; protected set; }
        public uint TotalRecords { get; protected set; }

        /// <summary>
        /// Derived classes build the interop messages for starting a search and for polling its
        /// status.
        /// </summary>
        internal abstract SID_MESSAGE CreateSearchMessage();

        internal abstract SID_MESSAGE CreateGetSearchStatusMessage();

        /// <summary>
        /// Each check throws InvalidOperationException, in this order: no criteria, then no result
        /// fields, then no Range criterion on StartDateTime. A Specific criterion on StartDateTime
        /// does not meet the third rule, and extra matching range criteria are allowed because the
        /// first match is enough.
        /// </summary>
        internal void ValidateSearch()
        {
            if (criteria.Count == 0)
            {
                throw new InvalidOperationException("Search must have one or more criteria specified");
            }

            if (resultFields.Count == 0)
            {
                throw new InvalidOperationException("Search must have one or more result fields specified");
            }

            IRaiSearchCriteria criteriaItem = criteria.Where(
                item => item.Field == RaiDatabaseField.StartDateTime &&
                item.Type == RaiSearchCriteraType.Range)
                .FirstOrDefault();

            if (criteriaItem == null)
            {
                throw new InvalidOperationException("Search must have one range criteria on the StartDateTime field");
            }
        }

        /// <summary>
        /// Derived classes write searchStatus and the counters here; CheckSearchStatus reads what
        /// this writes.
        /// </summary>
        internal abstract void OnGetSearchStatusResponse(SID_MESSAGE raiResponse);

        /// <summary>
        /// Any code not listed throws InternalError. This includes SIE_SS_SETTINGUP, the value
        /// Reset sets, so calling this before any status response arrives throws.
        /// </summary>
        internal void CheckSearchStatus()
        {
            switch (searchStatus)
            {
                case SIE_SEARCH_STATUS.RB_SS_COMMS_ERROR: // Search failed due to internal comms error
                    {
                        throw new RaiSearchException(RaiSearchErrorReason.CommsError, "Search failed due to internal comms error");
                    }

                case SIE_SEARCH_STATUS.RB_SS_CRITERIA_FAILED: // Search failed due to invalid criteria
                    {
                        throw new RaiSearchException(RaiSearchErrorReason.CriteriaFailed, "Search failed due to invalid criteria");
                    }

                case SIE_SEARCH_STATUS.RB_SS_DATABASE_FAILED: // Search failed because the database couldn't be accessed
                    {
                        throw new RaiSearchException(RaiSearchErrorReason.DatabaseFailed, "Search failed due to database being unavailable");
                    }

                // The setter moves to ReadingResults only from Executing; from any other state
                // Status stays as it was.
                case SIE_SEARCH_STATUS.SIE_SS_READING_RESULTS:
                    {
                        Status = RaiSearchQueryStatus.ReadingResults;
                    }
                    break;

                // In C# the position of default does not matter, so the two codes below are still
                // matched by their own case.
                default:
                    {
                        throw new RaiSearchException(RaiSearchErrorReason.InternalError, "Search failed due to an unexpected RAInterface failure");
                    }

                case SIE_SEARCH_STATUS.RB_SS_SEARCH_COMPLETE:
                case SIE_SEARCH_STATUS.RB_SS_IN_PROGRESS:
                    {
                        // Status unchanged
                    }
                    break;
            }
        }
    }
}
