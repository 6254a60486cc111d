/*
 * Runs the searches built by ElderixAppExchange.AsyncSearch on a background task and attaches what
 * it finds to the call's party and call log. Search packs all inputs into an
 * ElderixSearchThreadInfo and starts RunTaskEx, which opens a session of its own from the
 * exchange's current Instance and Sid and then calls ThreadSearch. ThreadSearch first runs the
 * call-log Who and What queries; only when they find nothing does it run up to five IVR SOQL
 * queries and the ANI and DNIS phone searches, then picks which result sets to keep from the open…
 * flags. At the end it updates the line's party, the call log and the status bar, and refreshes
 * the UI.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;

using jaltaRen.Framework.Common.Logging;

using CTIAdapterSharpLib;
using RalriDex;

namespace ObveRa
{
    /// <summary>
    /// Stateless apart from the static methods; the constructor keeps nothing from its argument.
    /// </summary>
    class ElderixAppExchangeSearchThread : CTIAppExchangeSearchThread
    {
        public ElderixAppExchangeSearchThread(ElderixAppExchange AppExchange) : base( )
        {
        }

        ~ElderixAppExchangeSearchThread()
        {
        }

        public static void Search(ElderixAppExchange AppExchange, int nLayout, string sCallObjectId, string sPartyId, string sCallLogQueryWho, string sCallLogQueryWhat, List<string> listIVRQueries, string sANIQuery, string sDNISQuery, bool openANIRecordsWhenANIandDNISRecordsAreFound, bool openDNISRecordsWhenANIandDNISRecordsAreFound, bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound, bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
        {
            ElderixSearchThreadInfo info = new ElderixSearchThreadInfo(AppExchange, nLayout, sCallObjectId, sPartyId,
                sCallLogQueryWho, sCallLogQueryWhat, listIVRQueries, sANIQuery, sDNISQuery, openANIRecordsWhenANIandDNISRecordsAreFound, openDNISRecordsWhenANIandDNISRecordsAreFound, openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound, openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);

            // The task is not awaited, and Search returns before any query runs. 4000 is the
            // command value RunTaskEx checks before searching.
            Task.Factory.StartNew(() => RunTaskEx(AppExchange, info, 4000));
        }

        static protected void RunTaskEx(CTIAppExchange AppExchange, ElderixSearchThreadInfo info, int command)
        {
            // A separate session is built for each search, using the Instance and Sid stored by
            // UpdateSid, so this background work does not go through the exchange's m_Session.
            ISForceSession4 l_Session = CTIAppExchange.CreateOfficeToolkit();

            CTIAppExchange.SetSessionInstanceAndSid(l_Session, AppExchange.Instance, AppExchange.Sid);

            // Any other command value, or a null info, opens the session and does nothing else.
            if (command == 4000 && info != null) 
            {
                ThreadSearch(l_Session, info);
            }
        }

        static protected void ThreadSearch(ISForceSession4 Session, ElderixSearchThreadInfo Info)
        {
            Logger.Log(Level.TRACE, new Token("CTIConnector"), "ElderixAppExchangeSearchThread::ThreadSearch: Asynchronous search started.");

            List<CTIRelatedObjectSet> listRelatedSets = new List<CTIRelatedObjectSet>();

            // Search CoreSearch objects for Who Ids retrieved from the call log.
            CTIAppExchangeSearchThread.ThreadRunLogQuery(Session, (SearchThreadInfo) Info, Info.m_CallLogQueryWho, listRelatedSets);

            // Search CoreSearch objects for What Ids retrieved from the call log.
            CTIAppExchangeSearchThread.ThreadRunLogQuery(Session, (SearchThreadInfo) Info, Info.m_CallLogQueryWhat, listRelatedSets);

            // Results from the call-log queries take priority: if they found anything, the IVR and
            // phone searches are skipped entirely.
            if (listRelatedSets.Count == 0)
            {
                // Do not do advanced search for cases we didn't found the call. We give a chance for IVR data retrieval using ANI and/or DNIS only.
                IQueryResultSet4 QR1 = null;
                IQueryResultSet4 QR2 = null;
                IQueryResultSet4 QR3 = null;
                IQueryResultSet4 QR4 = null;
                IQueryResultSet4 QR5 = null;
                int nResultSetCount = 0;

                foreach (String sIVRQuery in Info.m_listIVRQueries)
                {
                    try
                    {
                        // Empty queries do not use a slot. Only the first five non-empty queries
                        // run; a sixth or later one increments the counter, matches no case and is
                        // silently skipped.
                        if( false == CTIUtils.StringIsEqual( sIVRQuery, string.Empty ) ) {
                            nResultSetCount++;
                            switch (nResultSetCount)
                            {
                                case 1:
                                    QR1 = Session.Query(sIVRQuery, false);
                                    break;
                                case 2:
                                    QR2 = Session.Query(sIVRQuery, false);
                                    break;
                                case 3:
                                    QR3 = Session.Query(sIVRQuery, false);
                                    break;
                                case 4:
                                    QR4 = Session.Query(sIVRQuery, false);
                                    break;
                                case 5:
                                    QR5 = Session.Query(sIVRQuery, false);
                                    break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed query is logged and its slot stays null; the remaining queries
                        // still run.
                        Logger.Log(Level.INFO, new Token("CTIConnector"), String.Format("ElderixAppExchangeSearchThread::ThreadSearch: Error running IVR query: {0}.  Exception: {1}", Session.ErrorMessage, e.Message));
                    }
                }

                // Wait a short period of time before running Search query to let combined sObject updates complete.
                Thread.Sleep(500);

                IQueryResultSet4 searchResultsANI = null;
                IQueryResultSet4 searchResultsDNIS = null;

                // The ANI and DNIS searches share one try block, so if the ANI search throws, the
                // DNIS search is not attempted.
                if (Info.m_DNISQuery.Length > 0 || Info.m_ANIQuery.Length > 0)
                {
                    try
                    {
                        if (Info.m_ANIQuery.Length > 0)
                        {
                            searchResultsANI = Session.Search(Info.m_ANIQuery, false);
                        }
                        if (Info.m_DNISQuery.Length > 0)
                        {
                            searchResultsDNIS = Session.Search(Info.m_DNISQuery, false);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.INFO, new Token("CTIConnector"), String.Format("ElderixAppExchangeSearchThread::ThreadSearch: Error running ANI query: {0}.  Exception: {1}", Session.ErrorMessage, e.Message));
                    }
                }

                try
                {
                    // Set when either phone search returned rows; it decides whether IVR results
                    // are kept by default.
                    bool bAdvanceQuerySomethingFound = false;
                    if ((null != searchResultsANI && searchResultsANI.Size != 0) || (null != searchResultsDNIS && searchResultsDNIS.Size != 0))
                    {
                        bAdvanceQuerySomethingFound = true;
                    }

                    bool bSomethingFound = false;

                    if (QR1 != null && QR1.Size != 0)
                    {
                        bSomethingFound = true;
                        // IVR rows are kept when no phone search found anything, or when the flag
                        // asks for them alongside phone results.
                        if (bAdvanceQuerySomethingFound == false || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, QR1, Info.m_mapLayout, listRelatedSets, false);
                    }

                    if (QR2 != null && QR2.Size != 0)
                    {
                        bSomethingFound = true;
                        if (bAdvanceQuerySomethingFound == false || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, QR2, Info.m_mapLayout, listRelatedSets, false);
                    }
                    if (QR3 != null && QR3.Size != 0)
                    {
                        bSomethingFound = true;
                        if (bAdvanceQuerySomethingFound == false || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, QR3, Info.m_mapLayout, listRelatedSets, false);
                    }
                    if (QR4 != null && QR4.Size != 0)
                    {
                        bSomethingFound = true;
                        if (bAdvanceQuerySomethingFound == false || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, QR4, Info.m_mapLayout, listRelatedSets, false);
                    }
                    if (QR5 != null && QR5.Size != 0)
                    {
                        bSomethingFound = true;
                        if (bAdvanceQuerySomethingFound == false || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, QR5, Info.m_mapLayout, listRelatedSets, false);
                    }

                    // Exactly one of the ANI or DNIS searches has rows: that set is kept unless
                    // IVR rows were found and the flag says not to add phone results to them.
                    if (searchResultsANI != null && searchResultsANI.Size != 0 && ( searchResultsDNIS == null || (searchResultsDNIS != null && searchResultsDNIS.Size == 0)))
                    {
                        if (!bSomethingFound || Info.m_OpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, searchResultsANI, Info.m_mapLayout, listRelatedSets, false);
                    }
                    else if (searchResultsDNIS != null && searchResultsDNIS.Size != 0 && (searchResultsANI == null || (searchResultsANI != null && searchResultsANI.Size == 0)))
                    {
                        if (!bSomethingFound || Info.m_OpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                            CTIAppExchange.PopulateQueryResults(Session, searchResultsDNIS, Info.m_mapLayout, listRelatedSets, false);
                    }
                    else if(searchResultsANI != null && searchResultsANI.Size != 0 && searchResultsDNIS != null && searchResultsDNIS.Size != 0)
                    {
                        // Both phone searches have rows: the Adv flag, not the ANIDNIS flag,
                        // controls this branch, and then each of the ANI and DNIS sets is kept
                        // according to its own flag.
                        if (!bSomethingFound || Info.m_OpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound)
                        {
                            if (Info.m_OpenANIRecordsWhenANIandDNISRecordsAreFound)
                                CTIAppExchange.PopulateQueryResults(Session, searchResultsANI, Info.m_mapLayout, listRelatedSets, false);
                            if (Info.m_OpenDNISRecordsWhenANIandDNISRecordsAreFound)
                                CTIAppExchange.PopulateQueryResults(Session, searchResultsDNIS, Info.m_mapLayout, listRelatedSets, false);
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(Level.INFO, new Token("CTIConnector"), String.Format("ElderixAppExchangeSearchThread::ThreadSearch: Error populating query results: {0}.  Exception: {1}", Session.ErrorMessage, e.Message));
                }
            }

            // If the call's line is gone, no party, call log or status bar is updated and the UI
            // is not refreshed.
            CTILine oLine = Info.m_UI.GetLineByCallId(Info.m_CallObjectId);

            if (null != oLine)
            {
                // The party is matched on the ANI-or-DNIS chosen in AsyncSearch; if none matches,
                // results still go to the call log.
                CTIParty oParty = oLine.GetPartyByANI(Info.m_PartyId);

                if (listRelatedSets.Count > 0)
                {
                    if (null != oParty)
                    {
                        oParty.AddRelatedObjectSets(listRelatedSets);
                    }

                    CTICallLog callLog = Info.m_UI.GetCallLogForCallId(Info.m_CallObjectId);

                    if (callLog != null)
                    {
                        callLog.AddRelatedObjects(listRelatedSets);
                    }
                }
                else
                {
                    // listRelatedSets.Count == 0
                    oLine.ShowLineStatusBar(false, Key.NO_RESULTS_FOUND);
                    // With no results the party is marked as having no related objects, and the
                    // call log is not touched.
                    if (null != oParty)
                    {
                        oParty.AddNoRelatedObjectSet();
                    }
                }

                Info.m_UI.UIRefresh();
            }

            Logger.Log(Level.TRACE, new Token("CTIConnector"), "CCTIAppExchangeSearchThread::ThreadSearch: Asynchronous search complete.");
        }
    }
}
