// Stand-in for the CTI toolkit's background record search (CTIAppExchangeSearchThread): for one
// call it runs the call log's who/what queries, then the IVR queries, then the number query, on a
// session of its own, and hands the records found to the call's party and call log. Written from
// the calls of 277's CTIAppExchange and 120's search thread (which does the same with more
// queries); compiled into jaltaRen beside 277.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalriDex;
using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    public class CTIAppExchangeSearchThread
    {
        public CTIAppExchangeSearchThread()
        {
        }

        /// <summary>Starts the search of one call on the thread pool; results reach the page.</summary>
        public static void Search(CTIAppExchange AppExchange, int Layout, string CallObjectId, string PartyId,
            string CallLogQueryWho, string CallLogQueryWhat, List<string> listIVRQueries, string ANIQuery)
        {
            SearchThreadInfo info = new SearchThreadInfo(AppExchange, Layout, CallObjectId, PartyId, CallLogQueryWho,
                CallLogQueryWhat, listIVRQueries, ANIQuery);
            Task.Factory.StartNew(() => RunTask(AppExchange, info));
        }

        protected static void RunTask(CTIAppExchange AppExchange, SearchThreadInfo Info)
        {
            try
            {
                ISForceSession4 session = CTIAppExchange.CreateOfficeToolkit(AppExchange.Instance, AppExchange.Sid);
                ThreadSearch(session, Info);
            }
            catch (Exception e)
            {
                Logger.Log(Level.INFO, new Token("CTIConnector"), string.Format("CTIAppExchangeSearchThread::RunTask: search failed: {0}", e.Message));
            }
        }

        protected static void ThreadSearch(ISForceSession4 Session, SearchThreadInfo Info)
        {
            List<CTIRelatedObjectSet> listRelatedSets = new List<CTIRelatedObjectSet>();
            ThreadRunLogQuery(Session, Info, Info.m_CallLogQueryWho, listRelatedSets);
            ThreadRunLogQuery(Session, Info, Info.m_CallLogQueryWhat, listRelatedSets);
            if (listRelatedSets.Count == 0 && Info.m_listIVRQueries != null)
            {
                foreach (string query in Info.m_listIVRQueries)
                {
                    ThreadRunLogQuery(Session, Info, query, listRelatedSets);
                    if (listRelatedSets.Count > 0)
                    {
                        break;
                    }
                }
            }
            if (listRelatedSets.Count == 0)
            {
                ThreadRunLogQuery(Session, Info, Info.m_ANIQuery, listRelatedSets);
            }

            CTILine line = Info.m_UI.GetLineByCallId(Info.m_CallObjectId);
            if (line == null)
            {
                return;
            }
            CTIParty party = line.GetPartyByANI(Info.m_PartyId);
            if (listRelatedSets.Count > 0)
            {
                party?.AddRelatedObjectSets(listRelatedSets);
                Info.m_UI.GetCallLogForCallId(Info.m_CallObjectId)?.AddRelatedObjects(listRelatedSets);
            }
            else
            {
                line.ShowLineStatusBar(false, Key.NO_RESULTS_FOUND);
                party?.AddNoRelatedObjectSet();
            }
            Info.m_UI.UIRefresh();
        }

        /// <summary>Runs one query (none when it is empty) and adds the records it found.</summary>
        public static void ThreadRunLogQuery(ISForceSession4 Session, SearchThreadInfo Info, string Query, List<CTIRelatedObjectSet> listRelatedSets)
        {
            if (string.IsNullOrEmpty(Query))
            {
                return;
            }
            try
            {
                IQueryResultSet4 results = Session.Query(Query, false);
                CTIAppExchange.PopulateQueryResults(Session, results, Info.m_mapLayout, listRelatedSets, false);
            }
            catch (Exception e)
            {
                Logger.Log(Level.INFO, new Token("CTIConnector"), string.Format("CTIAppExchangeSearchThread::ThreadRunLogQuery: {0}: {1}", Session.ErrorMessage, e.Message));
            }
        }
    }

    /// <summary>The result of a toolkit object's last call, as the save thread reads its Error.</summary>
    public enum Error
    {
        NoError = 0,
    }

    /// <summary>The agent states that the toolkit's page knows, by id.</summary>
    public static class AgentState
    {
        public const string READY = "READY";
        public const string NOT_READY = "NOT_READY";
        public const string WRAPUP = "WRAPUP";
        public const string BUSY = "BUSY";
        public const string LOGOUT = "LOGOUT";
        public const string LOGGED_IN = "LOGGED_IN";
        public const string IDLE = "IDLE";
        public const string ACD = "ACD";
        public const string NOT_AVAILABLE = "NOT_AVAILABLE";
        public const string UNKNOWN_LOGGED_OUT = "UNKNOWN_LOGGED_OUT";
    }
}
