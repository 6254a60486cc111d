/*
 * A background auditor that, on each pulse, walks every configured site and moves stale cases
 * forward. Cases waiting for customer input longer than the site's day count are set to Resolved,
 * and resolved cases past the site's closing period are set to Closed, each with a system note.
 * Start sets the running flag and launches a long-running task. Stop clears the flag and signals
 * the reset event, so the wait between pulses ends early. Each step searches at most 3000 cases
 * per site per pulse.
 */
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.MCC;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Extensions;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Elasticsearch.Search;
using jaltaRen.MCC.Server.Common.Models;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Storage.Common.Models;

namespace Storage.Auditors.CaseAuditor
{
    public class CaseAuditor : ICaseAuditor
    {
        #region Private Member Variables

        /// <summary>
        /// Loop condition for the worker task; written by Start and Stop on the caller's thread and
        /// read by the loop.
        /// </summary>
        private bool mRunning;
        /// <summary>
        /// Starts unsignalled, so the worker sleeps for the full pulse interval unless Stop sets
        /// it; being auto-reset, one Set releases one wait.
        /// </summary>
        private readonly AutoResetEvent mResetEvent = new AutoResetEvent(false);

        #region Configuration

        private readonly CaseAuditorConfiguration mCaseAuditorConfiguration;

        #endregion

        #region Infrastructure

        private readonly ISearch mSearch;
        private readonly ICaseIndexController mCaseIndexController;
        private readonly IConfigProvider mConfigProvider;

        #endregion

        #endregion

        #region Constructor

        public CaseAuditor(CaseAuditorConfiguration caseAuditorConfiguration,
            ISearch search,
            ICaseIndexController caseIndexController,
            IConfigProvider configProvider)
        {
            mCaseAuditorConfiguration = caseAuditorConfiguration;

            mSearch = search;
            mCaseIndexController = caseIndexController;
            mConfigProvider = configProvider;
        }

        #endregion

        #region Public Methods

        public void Start()
        {
            mRunning = true;
            // LongRunning suits a loop that blocks on the event for its whole life instead of
            // holding a short-lived pool thread.
            Task.Factory.StartNew(InternalStart, TaskCreationOptions.LongRunning);
        }

        public void Stop()
        {
            mRunning = false;
            // The flag is cleared before the signal, so the woken loop re-checks while (mRunning),
            // sees false and exits.
            mResetEvent.Set();
        }

        #endregion

        #region Private Methods

        private void InternalStart()
        {
            Logger.Log(this, Level.INFO, "CaseAuditor has started...");

            // Set in Start rather than here, so a Stop called before this thread runs is
            // kept and the loop does not start.

            while (mRunning)
            {
                try
                {
                    // The site list is re-read and copied on each pass, so site settings changed
                    // between pulses are used on the next pass.
                    foreach (var site in mConfigProvider.GetSites().ToSafeList().ToList())
                    {
                        try
                        {
                            // Resolving runs before closing for each site; if resolving throws,
                            // its rethrow skips closing for that site in this pass.
                            ResolveCasesWaitingForCustomerInputAfterQuietPeriod(site);
                            CloseResolvedCasesAfterQuietPeriod(site);
                        }
                        catch (Exception ex)
                        {
                            // A failure is logged and the foreach moves on to the next site.
                            Logger.Log(this, ex);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception from one site ends only that site's work for the pass; the
                    // loop survives and retries on the next pulse.
                    Logger.Log(this, ex);
                }

                // Returns when PulseInterval elapses or as soon as Stop signals, whichever comes
                // first.
                mResetEvent.WaitOne(mCaseAuditorConfiguration.PulseInterval);
            }
        }

        private void ResolveCasesWaitingForCustomerInputAfterQuietPeriod(Sites site)
        {
            try
            {
                // Local time is used for the cutoff: the search's date parser reads a date
                // without an offset as server-local time and converts it to UTC. Example: 7 days
                // configured at 10:00 local gives a cutoff of 10:00 local seven days earlier.
                var earliestDateResolved = DateTime.Now.Subtract(TimeSpan.FromDays(site.DaysBeforeResolvingCasesWaitingForCustomerInput));

                const int maximumCasesToHandle = 3000; //Since we are still using elasticsearch for the following search, we need to place a maximum number of cases that can be returned in a single search

                // Matches cases in the WaitingForCustomer state whose state-modified date is
                // before the cutoff, scoped to this site's ID and capped at the first 3000 with no
                // sorting.
                var staleCases = mSearch.SearchCases($"{CasePropertyName.State}:{CaseState.WaitingForCustomer};{CasePropertyName.DateStateModified}:<{earliestDateResolved.ToElasticsearchDateTimeSearchFormat()}",
                    site.ID, 
                    skip: 0, 
                    take: maximumCasesToHandle, 
                    sortFields: null, orConditions: null); 

                // The log is raised to Notification level only when cases were found; an empty
                // result logs at INFO with no trailing action text.
                Logger.Log(this, staleCases.Any() ? Level.Notification : Level.INFO, $"Found {staleCases.Count()} cases still waiting for customer input after {site.DaysBeforeResolvingCasesWaitingForCustomerInput} days for site key {site.ID}.{(staleCases.Any() ? " Auto-resolving them now..." : string.Empty)}");

                foreach (var caseInfo in staleCases)
                {
                    // A fresh record holding only the id, the original creation date, the new
                    // Resolved state and a UTC state-modified time.
                    var caseRecord = new CaseRecord(caseInfo.Id)
                    {
                        DateCreated = caseInfo.DateCreatedUtc,
                        State = CaseState.Resolved.ToString(),
                        DateStateModified = DateTime.UtcNow,
                    };

                    // The note is attached to the record before Update, so it goes out with the
                    // same state change; the day count is its argument.
                    mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, SystemNoteType.CaseResolvedAfterXDays, site.DaysBeforeResolvingCasesWaitingForCustomerInput.ToString());

                    // An exception here ends the loop, so the remaining cases for this site wait
                    // for a later pulse.
                    mCaseIndexController.Update(caseRecord);
                }

                if (staleCases.Any())
                    Logger.Log(this, Level.Notification, $"Auto-resolved the {staleCases.Count()} cases that were still waiting for customer input after {site.DaysBeforeResolvingCasesWaitingForCustomerInput} days for site key {site.ID}!");
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                // Rethrown after logging, so the site loop in InternalStart skips the rest of this site.
                throw;
            }
        }

        /// <summary>
        /// Mirrors the resolving step for Resolved cases, but closes them and also stamps a close
        /// date.
        /// </summary>
        private void CloseResolvedCasesAfterQuietPeriod(Sites site)
        {
            try
            {
                var maximumCasesToHandle = 3000;

                // The date condition is the site's day count followed by d rather than a computed
                // cutoff. Example: 14 days gives DateStateModified:14d, left to the search's date
                // parser to read.
                var staleCases = mSearch.SearchCases($"{CasePropertyName.State}:{CaseState.Resolved};{CasePropertyName.DateStateModified}:{site.DaysBeforeClosingResolvedCases}d", site.ID, skip: 0, take: maximumCasesToHandle, sortFields: null, orConditions: null);

                Logger.Log(this, staleCases.Any() ? Level.Notification : Level.INFO, $"Found {staleCases.Count()} cases still resolved but not closed after {site.DaysBeforeClosingResolvedCases} days for site key {site.ID}.{(staleCases.Any() ? " Auto-closing them now..." : string.Empty)}");

                foreach (var caseInfo in staleCases)
                {
                    // DateStateModified and DateClosed each read DateTime.UtcNow separately, so
                    // they can differ by a few ticks.
                    var caseRecord = new CaseRecord(caseInfo.Id)
                    {
                        DateCreated = caseInfo.DateCreatedUtc,
                        State = CaseState.Closed.ToString(),
                        DateStateModified = DateTime.UtcNow,
                        DateClosed = DateTime.UtcNow,
                    };

                    mCaseIndexController.AddSystemNoteToCaseRecord(caseRecord, SystemNoteType.CaseClosedAfterXDays, site.DaysBeforeClosingResolvedCases.ToString());

                    mCaseIndexController.Update(caseRecord);
                }

                if (staleCases.Any())
                    Logger.Log(this, Level.Notification, $"Auto-closed the {staleCases.Count()} cases that were still resolved but not closed after {site.DaysBeforeClosingResolvedCases} days for site key {site.ID}!");
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                // The rethrow hands the failure to the site loop in InternalStart, which logs it
                // again and continues with the next site.
                throw;
            }
        }

        #endregion
    }
}
