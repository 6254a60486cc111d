/*
 * Keeps one MixmlServer per service URL and sends every table read, search, write and metadata
 * query for a MixmlConnectorNode through web-service proxies that share that URL and timeout. Each
 * command goes through MisyncRetry. It checks the cancellation event, makes sure the node has a
 * session using a least-recently-used list of logged-in nodes, runs the call, checks the result
 * code, and retries after a wait on communication failures. Table schemas and view descriptions
 * are fetched once per ICP address and table, and schemas are corrected and handed out as clones.
 * A background thread tickles each logged-in session at a set interval and drops nodes that fail;
 * Dispose stops that thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Configuration;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web.Services.Protocols;

using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Exceptions;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;

using jaltaRen.Configuration.BusinessObjects.Properties;

using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
    /// <summary>
    /// Instances come only from GetFor, so callers share one per URL. Each instance owns its
    /// proxies, its schema and view caches, its session list and its tickle thread until Dispose.
    /// </summary>
    public class MixmlServer : IDisposable
    {
        /// <summary>
        /// Static, so one lock serializes session-list changes, login, logout, tickles and command
        /// ids across every MixmlServer instance, not just this one.
        /// </summary>
        private static readonly object cNodeLocker = new object();
        /// <summary>
        /// Keyed by the exact URL string, so two spellings of the same endpoint get separate
        /// instances, each with its own sessions and tickle thread.
        /// </summary>
        private static readonly Dictionary<string, MixmlServer> cServerCache =
            new Dictionary<string, MixmlServer>();

        /// <summary>
        /// Threshold for IsInGdmMode; a node reporting a lower version is never treated as GDM,
        /// whatever tables it exposes.
        /// </summary>
        private static readonly Version cMinimumGdmVersion = new Version(10, 0);

        /// <summary>
        /// Tables that ReadTableRowByRow reads with getFirstTuple only; no getNextTuple call is
        /// ever made for them.
        /// </summary>
        private static readonly IList<string> cSingleRowTables = new List<string>
        {
            "CUS_SYSTEM_OPTIONS",
            MixmlConsts.Tables.LicenseOptionSelection,
            MixmlConsts.Tables.SmdrOptions,
            MixmlConsts.Tables.MiscellaneousEquipment,
            MixmlConsts.Tables.DimensionSelection,
            MixmlConsts.Tables.ConfigurationSelect,
            MixmlConsts.Tables.SystemDateTime
        };

        /// <summary>
        /// Tables that ReadTable fetches with paged searches instead of row by row, when
        /// MisyncUseSearchTable is on. A find-all entry keeps rows whose field is not a single
        /// space. A pair entry matches rows equal to the value plus rows not equal to it, so each
        /// row is found by exactly one of the two predicates.
        /// </summary>
        private static readonly IDictionary<string, SearchPredicate[]> mSearchTableMap =
            new Dictionary<string, SearchPredicate[]>
            {
                // core devices
                { MixmlConsts.Tables.TelDir, CreateFindAllPredicate("Number") },
                { MixmlConsts.Tables.GdmTelDir, CreateFindAllPredicate("Number") },
                { MixmlConsts.Tables.RemoteDirectory, CreateFindAllPredicate("Number") },

                // cluster
                { MixmlConsts.Tables.NetworkElement, CreateFindAllPredicate("Zone") },
                { MixmlConsts.Tables.ClusterElement, CreateFindAllPredicate("Local") },

                // cor/cos  
                { MixmlConsts.Tables.FeatureAccessCode, CreateFindPredicatePair("Feature Name") },
                { MixmlConsts.Tables.ClassOfRestriction, CreateFindAllPredicate("Number") },
                { MixmlConsts.Tables.ClassOfService, CreateFindAllPredicate("Class Of Service Number") },
                { MixmlConsts.Tables.ExtensionData, CreateFindAllPredicate("Number") },

                // acd
                { MixmlConsts.Tables.Agent, CreateFindAllPredicate("Agent ID") },
                { MixmlConsts.Tables.GdmAgent, CreateFindAllPredicate("Agent ID") },
                { MixmlConsts.Tables.AgentGroup, CreateFindAllPredicate("Skill Group ID Number") },
                { MixmlConsts.Tables.AgentGroupMembers, CreateFindAllPredicate("Skill Group ID Number") },
                { MixmlConsts.Tables.QueueData, CreateFindAllPredicate("Path Directory Number") },
                { MixmlConsts.Tables.GdmQueueData, CreateFindAllPredicate("Path Directory Number") },

                // hunt groups  
                { MixmlConsts.Tables.HuntGroupInfo, CreateFindAllPredicate("Hunt Group") },
                { MixmlConsts.Tables.HuntGroupMembers, CreateFindAllPredicate("Number") },

                // trunking  
                { MixmlConsts.Tables.TrunkAns, CreateFindAllPredicate("Trunk Service Number") },
                { MixmlConsts.Tables.AnalogTrunk, CreateFindAllPredicate("Trunk Number") },
                { MixmlConsts.Tables.DigitalTrunk, CreateFindAllPredicate("Trunk Number") },
                { MixmlConsts.Tables.XnetTrunkProfile, CreateFindAllPredicate("Trunk Service Number") },
                { MixmlConsts.Tables.XnetTrunkGroup, CreateFindAllPredicate("Xnet Trunk Group Number") },
                { MixmlConsts.Tables.TrunkHuntInfo, CreateFindPredicatePair("Trunk Group Number", "1") },
                { MixmlConsts.Tables.TrunkHuntData, CreateFindPredicatePair("Trunk Group Number", "1") },

                // device settings
                { MixmlConsts.Tables.SharedFormsConfig, CreateFindAllPredicate("Form Grouping ID") },

                // local dial
                { MixmlConsts.Tables.DialableServiceData, CreateFindAllPredicate("Number") },

                // gdm stuff
                { MixmlConsts.Tables.GdmHostedSystemServiceType, CreateFindAllPredicate("Hosted System Service Type Id") },
                { MixmlConsts.Tables.GdmHostedUserService, CreateFindAllPredicate("Service Alias") },

                // ip phones
                { MixmlConsts.Tables.MultiLineSet, CreateFindAllPredicate("Number") },
            };

        /// <summary>
        /// Returns the cached instance for aUrl, creating it on the first request. The check and
        /// the add run under the cache lock, so two threads asking for a new URL still get one
        /// shared instance.
        /// </summary>
        public static MixmlServer GetFor(string aUrl)
        {
            lock (cServerCache)
            {
                if (!cServerCache.ContainsKey(aUrl))
                    cServerCache.Add(aUrl, new MixmlServer(aUrl));
                return cServerCache[aUrl];
            }
        }

        /// <summary>
        /// Outer key is the node's ICP address and inner key the table name; values are corrected
        /// schemas that GetSchema hands out as clones. Nodes with the same ICP address share
        /// entries.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, System.Data.DataTable>> mNodeSchemaMap =
            new Dictionary<string, IDictionary<string, System.Data.DataTable>>();
        /// <summary>
        /// Outer key is the ICP address and inner key the view name; each getMetaData result is
        /// fetched once and the same object is returned on every later call.
        /// </summary>
        private readonly IDictionary<string, IDictionary<string, ViewDesc>> mNodeViewDescMap =
            new Dictionary<string, IDictionary<string, ViewDesc>>();

        /// <summary>
        /// Set by Dispose; the tickle loop checks it before each pass and exits once it is true.
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Signalled by Dispose so the tickle thread's timed wait ends at once instead of at the
        /// next interval.
        /// </summary>
        private readonly AutoResetEvent mDisposeSignal;

        /// <summary>
        /// Raised before every command attempt and every 10 seconds of a retry wait; a handler that
        /// sets Cancel ends the operation with OperationCanceledException.
        /// </summary>
        public event Action<BeforeCancellableOperation> BeforeCancellabeOperation;

        /// <summary>
        /// Last id handed out by GetNextCommandId; it only changes under cNodeLocker.
        /// </summary>
        private int mCommandId;

        /// <summary>
        /// Security proxy, used here for login, authentication, tickles and logout.
        /// </summary>
        private readonly WebServiceProxies.ss.ss mMixmlSecurity;
        /// <summary>
        /// Management proxy that carries every table, search and metadata command.
        /// </summary>
        private readonly ma mMixmlManagement;
        private readonly WebServiceProxies.xa.xa mMixmlExternalApps;
        private readonly WebServiceProxies.mc.mc mMixmlCommands;

        private string mServerUrl;

        private MixmlServer(string url)
        {
            mDisposed = false;
            mDisposeSignal = new AutoResetEvent(false);

            mMixmlSecurity = new WebServiceProxies.ss.ss();
            mMixmlManagement = new ma();
            mMixmlExternalApps = new WebServiceProxies.xa.xa();
            mMixmlCommands = new WebServiceProxies.mc.mc();

            // Converts the settings TimeSpan to whole milliseconds for each proxy; for example 90
            // seconds becomes 90000, and any fractional millisecond is truncated by the cast.
            mMixmlCommands.Timeout = mMixmlExternalApps.Timeout = mMixmlManagement.Timeout = mMixmlSecurity.Timeout =
                                     (int)global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncWebServiceTimeout.TotalMilliseconds;

            mMixmlCommands.Timeout = mMixmlExternalApps.Timeout = mMixmlManagement.Timeout = mMixmlSecurity.Timeout =
                                     (int)global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncWebServiceTimeout.TotalMilliseconds;

            // Points every proxy at url and records it as Address before any command can run.
            ChangeServerAddresss(url);

            // The list must exist before the tickle thread starts, because that thread enumerates
            // it on its first pass.
            mLeastRecentlyUsedNodes = new LinkedList<MixmlConnectorNode>();

            InitializeTickleThread();
        }

        /// <summary>
        /// Clears event handlers first so no cancellation callback runs during teardown. It then
        /// disposes each node still in the session list under cNodeLocker, sets mDisposed and
        /// signals the tickle thread to exit. A second call only clears the handlers again.
        /// </summary>
        public void Dispose()
        {
            BeforeCancellabeOperation = null;
            if (!mDisposed)
            {
                lock (cNodeLocker)
                {
                    mLeastRecentlyUsedNodes.ForEach(aNode => aNode.Dispose());
                }

                mDisposed = true;
                mDisposeSignal.Set();
            }
        }

        /// <summary>
        /// Disposes every cached server and empties the cache, so a later GetFor builds a fresh
        /// instance with a new tickle thread and no sessions.
        /// </summary>
        public static void Shutdown()
        {
            lock (cServerCache)
            {
                cServerCache.Values.ForEach(aServer => aServer.Dispose());
                cServerCache.Clear();
            }
        }

        public string Address
        {
            get { return mServerUrl; }
        }

        /// <summary>
        /// Changes only the endpoint of every proxy. The session list and the schema and view
        /// caches, which are keyed by ICP address, are left as they are.
        /// </summary>
        public void ChangeServerAddresss(string aUrl)
        {
            mServerUrl = aUrl;
            mMixmlSecurity.Url = mServerUrl;
            mMixmlManagement.Url = mServerUrl;
            mMixmlExternalApps.Url = mServerUrl;
            mMixmlCommands.Url = mServerUrl;
        }

        /// <summary>
        /// Reads the whole network element table, by search or row by row as ReadTable decides, and
        /// returns the Version field of the row that MixmlUtility picks as local.
        /// </summary>
        public string GetVersion(MixmlConnectorNode aNode)
        {
            return MixmlUtility.GetLocalRow(ReadTable(aNode, MixmlConsts.Tables.NetworkElement))["Version"].ToString();
        }

        public MixmlConnectorNode CreateMixmlConnector(string aAddress, string aUsername, string aPassword)
        {
            return new MixmlConnectorNode(aAddress, aUsername, aPassword, this);
        }

        /// <summary>
        /// Pinging only ensures a session. A node already in the list moves to the front with no
        /// network call; any other node logs in, which may log out the least recently used node
        /// first.
        /// </summary>
        public void Ping(MixmlConnectorNode aNode)
        {
            CheckNodeConnection(aNode);
        }

        public ViewDesc ReadViewDesc(MixmlConnectorNode aNode, string aTableName)
        {
            return GetViewDesc(aNode, aTableName);
        }

        public System.Data.DataTable ReadTableSchema(MixmlConnectorNode aNode, string aTableName)
        {
            return GetSchema(aNode, aTableName);
        }

        /// <summary>
        /// Example: version "10.2" passes the version test and then asks getMetaData whether the
        /// GDM user configuration table exists. For "9.5" the method returns false without that
        /// call, because &amp;&amp; short-circuits.
        /// </summary>
        public bool IsInGdmMode(MixmlConnectorNode aNode)
        {
            var version = MixmlUtility.ToVersion(GetVersion(aNode));
            return version >= cMinimumGdmVersion &&
                   IsMetaDataSupportedWithRetry(aNode, MixmlConsts.Tables.GdmUserConfiguration);
        }

        /// <summary>
        /// Tries each source in turn and keeps the first non-null answer. The order is dialable
        /// service data, then local-only dialables, then cluster element digits, and on GDM nodes
        /// hosted system services and then hosted user services. Returns null when none match.
        /// </summary>
        public DialableType? QueryDialable(MixmlConnectorNode aNode, string aDialable)
        {
            DialableType? retval = QueryLocalDialable(aNode, aDialable);
            retval = retval ?? QueryClusterDigits(aNode, aDialable);
            if (aNode.IsInGdmMode())
            {
                var hostedUserServiceTable = aNode.ReadTableSchema(MixmlConsts.Tables.GdmHostedUserService);

                // The hosted user service type id and description columns appear under two naming
                // schemes; the schema's columns decide which pair is used, and the longer names
                // win when present.
                var serviceTypeIdFieldName = hostedUserServiceTable.Columns.Contains("Hosted User Service Type Id") ? "Hosted User Service Type Id" : "Service Type Id";
                var serviceTypeDescriptionFieldName = hostedUserServiceTable.Columns.Contains("Hosted User Service Type Description") ? "Hosted User Service Type Description" : "Service Type Description";

                retval = retval ??
                         QueryGdmDialable(aNode, aDialable, MixmlConsts.Tables.GdmHostedSystemService, "Service Alias",
                             "Hosted System Service Type Id Ref", MixmlConsts.Tables.GdmHostedSystemServiceType,
                             "Hosted System Service Type Id", "Hosted System Service Type Description") ??
                         QueryGdmDialable(aNode, aDialable, MixmlConsts.Tables.GdmHostedUserService, "Service Alias",
                             "Hosted User Service Type Id", MixmlConsts.Tables.GdmHostedUserServiceType,
                             serviceTypeIdFieldName, serviceTypeDescriptionFieldName);
            }
            return retval;
        }

        /// <summary>
        /// Makes two lookups: first the service row whose number field equals aDialable, then the
        /// type row whose id equals that service's type field. The type row's description is mapped
        /// to a DialableType by FindType. Returns null at once when no service row matches.
        /// </summary>
        private DialableType? QueryGdmDialable(MixmlConnectorNode aNode, string aDialable, string aServiceTable,
            string aServiceNumberField, string aServiceTypeField, string aTypeTable, string aTypeIdField,
            string aTypeDescriptionField)
        {
            var serviceRow = GetRow(aNode, aServiceTable,
                new SearchPair(aServiceNumberField, aDialable));
            if (serviceRow == null)
                return null;
            var serviceTypeIdRow = GetRow(aNode, aTypeTable, new SearchPair(aTypeIdField, MixmlUtility.ReadField(serviceRow, aServiceTypeField, "")));
            return MixmlUtility.FindType(MixmlUtility.ReadField(serviceTypeIdRow, aTypeDescriptionField, ""));
        }

        /// <summary>
        /// Block size 1 makes FindRows issue a single searchFirstNTuples call, since one matching
        /// row is enough to classify the digits.
        /// </summary>
        private DialableType? QueryClusterDigits(MixmlConnectorNode aNode, string aDialable)
        {
            return FindRows(aNode, MixmlConsts.Tables.ClusterElement, 1,
                new SearchPair("Cluster Element ID Digits", aDialable)).FirstOrDefault() != null
                ? DialableType.ClusterElementDigits
                : (DialableType?)null;
        }

        /// <summary>
        /// A hit in dialable service data returns its Service Type field parsed as an int and cast
        /// to DialableType, so that field must hold an integer. A hit only in the local-only table
        /// returns UnknownLocalOnlyDialable, and no hit returns null.
        /// </summary>
        private DialableType? QueryLocalDialable(MixmlConnectorNode aNode, string aDialable)
        {
            var row = GetRow(aNode, MixmlConsts.Tables.DialableServiceData, new SearchPair("Number", aDialable));
            if (row != null)
            {
                return (DialableType)int.Parse(MixmlUtility.ReadField(row, "Service Type", ""));
            }

            row = GetRow(aNode, MixmlConsts.Tables.LocalOnlyDialables, new SearchPair("Number", aDialable));
            if (row != null)
            {
                return DialableType.UnknownLocalOnlyDialable;
            }

            return null;
        }

        /// <summary>
        /// Sends the logout and resets SessionID to -1 only when the node is in the session list,
        /// removing it first so the tickle thread stops using it. Every failure is logged and
        /// swallowed, so callers such as the eviction in CheckNodeConnection carry on. The
        /// MisyncLogoutWait pause also runs for unlisted nodes.
        /// </summary>
        internal void Logout(MixmlConnectorNode aNode)
        {
            try
            {
                var sessionId = aNode.SessionID;
                // Monitor locks are reentrant, so this also works when CheckNodeConnection calls
                // Logout while it already holds the same lock.
                lock (cNodeLocker)
                {
                    var listNode = mLeastRecentlyUsedNodes.Find(aNode);
                    if (listNode != null)
                    {
                        mLeastRecentlyUsedNodes.Remove(listNode);
                        CheckCommandResponse(mMixmlSecurity.Logout(sessionId, GetNextCommandId()));
                        aNode.SessionID = -1;
                    }
                }
                Logger.Log(this, Level.Verbose, "Logout successful on {0} - SessionID:[{1}]",
                    aNode.IcpAddress, sessionId);
                Thread.Sleep(global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncLogoutWait);
            }
            catch (global::System.Exception exception)
            {
                Logger.Log(this, Level.Warning, "ICP {0} Failed to logout - {1}", aNode.IcpAddress, exception);
            }
        }

        #region Table access
        /// <summary>
        /// Search path: each predicate in the map entry runs as a paged search of
        /// MisyncSearchBlockSize rows, and every hit is added to one schema clone. Tables not in
        /// the map, or any table when the setting is off, are read one tuple at a time.
        /// </summary>
        internal System.Data.DataTable ReadTable(MixmlConnectorNode node, string tableName)
        {
            if (global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncUseSearchTable &&
                mSearchTableMap.TryGetValue(tableName, out SearchPredicate[] predicates))
            {
                var dataTable = ReadTableSchema(node, tableName);
                // ToList finishes all the searches before any row is added to the table.
                predicates.SelectMany(aPredicate =>
                            FindRows(node, dataTable, global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncSearchBlockSize,
                                aPredicate))
                    .ToList()
                    .ForEach(aRow => dataTable.Rows.Add(aRow));
                return dataTable;
            }

            return ReadTableRowByRow(node, tableName);
        }

        /// <summary>
        /// Walks the table with getFirstTuple, then getNextTuple with the previous tuple as the
        /// cursor, until a null tuple comes back. An empty table yields a schema with no rows.
        /// Errors are logged with the table name and rethrown unchanged.
        /// </summary>
        internal System.Data.DataTable ReadTableRowByRow(MixmlConnectorNode aNode, string aTableName)
        {
            try
            {
                var timer = new Stopwatch();
                timer.Start();
                var fields = new List<Field[]>();
                var tuple = GetFirstTupleWithRetry(aNode, aTableName);
                if (tuple != null)
                {
                    fields.Add(tuple);
                    // The single-row check comes first in the condition, so no getNextTuple call
                    // is made for those tables.
                    while (!cSingleRowTables.Contains(aTableName) &&
                           (tuple = GetNextTupleWithRetry(aNode, aTableName,
                            MixmlUtility.ToFieldInArray(tuple))) != null)
                    {
                        fields.Add(tuple);
                    }
                }

                LogOperation(aNode, timer, string.Format("read row-by-row {0} rows from table {1}", fields.Count,
                    aTableName));
                return MixmlUtility.ConvertToTable(ReadTableSchema(aNode, aTableName), (IList<Field[]>)fields);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error reading table {0}: {1}", aTableName, e);
                throw;
            }
        }

        /// <summary>
        /// Turns each search pair into a predicate and delegates to the predicate overload.
        /// </summary>
        internal IList<System.Data.DataRow> FindRows(MixmlConnectorNode node,
            string aTableName, int searchBlockSize, params SearchPair[] aPairs)
        {
            return FindRows(node, aTableName, searchBlockSize, MixmlUtility.ToSearchPredicates(aPairs));
        }

        /// <summary>
        /// Fetches a schema clone for the table name; the found rows are built against that clone.
        /// </summary>
        internal IList<System.Data.DataRow> FindRows(MixmlConnectorNode node,
            string aTableName, int searchBlockSize, params SearchPredicate[] predicates)
        {
            return FindRows(node, ReadTableSchema(node, aTableName), searchBlockSize, predicates);
        }

        /// <summary>
        /// The first block comes from searchFirstNTuples, and each later block from
        /// searchNextNTuples starting after the last row collected so far. Paging stops when a
        /// block returns fewer rows than the block size. Example with block size 50 and 120
        /// matches: blocks of 50, 50 and 20 rows, three calls. With exactly 100 matches, a third
        /// call returns nothing and ends the loop.
        /// </summary>
        internal IList<System.Data.DataRow> FindRows(MixmlConnectorNode node,
            System.Data.DataTable table, int searchBlockSize, params SearchPredicate[] predicates)
        {
            var timer = new Stopwatch();
            timer.Start();
            var dataRows = new List<System.Data.DataRow>();

            jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.CmdResponse prevResponse = null;
            do
            {
                var response = prevResponse == null
                    ? SearchFirstTuplesWithRetry(node, table.TableName, predicates, searchBlockSize)
                    : SearchNextTuplesWithRetry(node, table.TableName, predicates,
                        MixmlUtility.ToFieldInArray(dataRows[dataRows.Count - 1]),
                        searchBlockSize);

                if (response.tupleList != null)
                {
                    dataRows.AddRange(
                        response.tupleList.Select(aTuple => MixmlUtility.ToDataRow(aTuple, table)));
                }

                // Block size 1 fetches one block only, which suits existence checks such as
                // QueryClusterDigits.
                if (searchBlockSize == 1)
                    break;

                // A full block may mean more rows follow, so this response is kept to request the
                // next block.
                if (response.returnedN >= searchBlockSize)
                {
                    prevResponse = response;
                }
                else
                {
                    prevResponse = null;
                }
            } while (prevResponse != null);

            LogOperation(node, timer, string.Format("search predicate retrieved {0} rows from table {1}",
                dataRows.Count, table));

            return dataRows;
        }

        /// <summary>
        /// Insert, update and delete share the retry wrapper and timing log; the result code is
        /// discarded here, and failures arrive as exceptions from CheckCommandResponse.
        /// </summary>
        internal void InsertRow(MixmlConnectorNode aNode, string aTableName, System.Data.DataRow aNewTuple)
        {
            TimeOperation(aNode, string.Format("inserting row into table {0}", aTableName),
                () => InsertTupleWithRetry(aTableName, aNode, aNewTuple));
        }

        internal void UpdateRow(MixmlConnectorNode aNode, string aTableName, System.Data.DataRow aExistingTuple,
            System.Data.DataRow aNewTuple)
        {
            TimeOperation(aNode, string.Format("updating row from table {0}", aTableName),
                () => UpdateTupleWithRetry(aTableName, aNode, aExistingTuple, aNewTuple));

        }

        /// <summary>
        /// A delete that reports no matching record counts as success in CheckCommandResponse, so
        /// deleting rows that are already gone does not throw.
        /// </summary>
        internal void DeleteRows(MixmlConnectorNode aNode, string aTableName, params SearchPair[] aCriteria)
        {
            TimeOperation(aNode, string.Format("deleting rows from table {0}", aTableName),
                () => DeleteTupleWithRetry(aTableName, aNode, aCriteria));
        }

        internal System.Data.DataRow GetRow(MixmlConnectorNode aNode, string aTableName, params SearchPair[] aCriteria)
        {
            return GetRow(aNode, aTableName, aCriteria, false);
        }

        /// <summary>
        /// Fetches one tuple matching all the criteria and converts it with a schema clone.
        /// Record-not-found is not an error in CheckCommandResponse, and callers in this class test
        /// the result for null.
        /// </summary>
        internal System.Data.DataRow GetRow(MixmlConnectorNode aNode, string aTableName,
            SearchPair[] aCriteria, bool aForce)
        {
            return MixmlUtility.ToDataRow(GetTupleWithRetry(aNode, aTableName, aCriteria),
                ReadTableSchema(aNode, aTableName));
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Runs aOperation, logs its elapsed time at verbose level with the node's ICP address, and
        /// returns its result; if the operation throws, nothing is logged.
        /// </summary>
        private T TimeOperation<T>(MixmlConnectorNode aNode, string aLogText, Func<T> aOperation)
        {
            var timer = new Stopwatch();
            timer.Start();
            var retval = aOperation();
            LogOperation(aNode, timer, aLogText);
            return retval;
        }

        private void LogOperation(MixmlConnectorNode aNode, Stopwatch aTimer, string aLogText)
        {
            Logger.Log(this, Level.Verbose, "{0} - {1} took {2}", aNode.IcpAddress, aLogText,
                aTimer.Elapsed);
        }

        /// <summary>
        /// A background thread, so it does not keep the process alive; below-normal priority keeps
        /// it from competing with other threads.
        /// </summary>
        private void InitializeTickleThread()
        {
            mTickleThread = new Thread(TickleThreadCallback) { Name = "Mixml Tickle Thread", Priority = ThreadPriority.BelowNormal, IsBackground = true };
            mTickleThread.Start();
        }

        /// <summary>
        /// Each pass tickles every listed node under cNodeLocker and drops any node whose tickle
        /// throws, so that node's next command logs in again through CheckNodeConnection. Nodes are
        /// removed after the loop because changing a LinkedList while enumerating it throws. The
        /// wait in finally runs after every pass, failed ones included.
        /// </summary>
        private void TickleThreadCallback()
        {
            Logger.Log(this, Level.Verbose, "Tickle thread started.");
            while (!mDisposed)
            {
                try
                {
                    lock (cNodeLocker)
                    {
                        var failedNodes = new List<MixmlConnectorNode>();
                        foreach (var node in mLeastRecentlyUsedNodes)
                        {
                            try
                            {
                                Tickle(node);
                            }
                            catch (Exception e)
                            {
                                Logger.Log(this, Level.Warning,
                                    "Unable to tickle node {0} - {1}",
                                    node.IcpAddress, e);
                                failedNodes.Add(node);
                            }
                        }

                        // Dropped nodes are not logged out; they simply leave the session list.
                        failedNodes.ForEach(aNode => mLeastRecentlyUsedNodes.Remove(aNode));
                    }
                }
                catch (Exception e)
                {
                    Logger.Log(this, Level.Warning, "Tickle process failed. - {0}", e);
                }
                finally
                {
                    // MisyncTickleInterval sets the gap between passes; Set from Dispose ends the
                    // wait early so the loop condition sees mDisposed.
                    mDisposeSignal.WaitOne(global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncTickleInterval);
                }
            }
            Logger.Log(this, Level.Verbose, "Tickle thread terminated.");
        }

        /// <summary>
        /// Logged-in nodes, most recently used first. CheckNodeConnection caps the count at
        /// MisyncMaxServiceIcpConnections, and every access is guarded by cNodeLocker.
        /// </summary>
        private readonly LinkedList<MixmlConnectorNode> mLeastRecentlyUsedNodes;

        private Thread mTickleThread;

        /// <summary>
        /// Keeps ids within 0 to int.MaxValue - 1. After int.MaxValue - 1 the sum is int.MaxValue,
        /// which % int.MaxValue turns into 0, so the addition never overflows.
        /// </summary>
        private int GetNextCommandId()
        {
            int val;
            lock (cNodeLocker)
            {
                mCommandId = (mCommandId + 1) % int.MaxValue;
                val = mCommandId;
            }
            return val;
        }

        /// <summary>
        /// Keeps the session list in least-recently-used order. A listed node moves to the front.
        /// An unlisted node first evicts the last node with a logout when the list is full, then
        /// logs in and goes to the front. Example with a cap of 2 and list [B, A]: using C logs out
        /// A, logs in C and leaves [C, B].
        /// </summary>
        private void CheckNodeConnection(MixmlConnectorNode aNode)
        {
            lock (cNodeLocker)
            {
                var listNode = mLeastRecentlyUsedNodes.Find(aNode);

                if (listNode != null)
                {
                    mLeastRecentlyUsedNodes.Remove(listNode);
                }
                else
                {
                    if (mLeastRecentlyUsedNodes.Count >= global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncMaxServiceIcpConnections)
                    {
                        var lastNode = mLeastRecentlyUsedNodes.Last;
                        Logout(lastNode.Value);
                        // Logout normally removes the node itself, which sets List to null; this
                        // removal only happens when Logout did not get that far.
                        if (lastNode.List != null) mLeastRecentlyUsedNodes.Remove(lastNode);
                    }
                    listNode = new LinkedListNode<MixmlConnectorNode>(aNode);
                    // If Login throws, the node is never added to the list and the exception
                    // leaves the lock.
                    Login(listNode.Value);
                }
                mLeastRecentlyUsedNodes.AddFirst(listNode);
                // LinkedList.Find uses the default equality comparer, so the listed node may be an
                // equal but different instance; its session id is copied to the caller's node.
                aNode.SessionID = listNode.Value.SessionID;
            }
        }

        /// <summary>
        /// Keeps the node's session alive; any non-success result throws, and the tickle loop then
        /// drops the node.
        /// </summary>
        private void Tickle(MixmlConnectorNode aNode)
        {
            var commandId = GetNextCommandId();
            CheckCommandResponse(mMixmlSecurity.Tickle(aNode.SessionID, commandId));
        }

        /// <summary>
        /// Maps security-service results to exceptions. An invalid session becomes
        /// MixmlSessionTimedOutException. An ICP communication failure is logged with
        /// troubleshooting text and becomes MediaServerCommunicationException. A failure in the ICP
        /// becomes MediaServerCredentialsException. Any other non-success result throws the
        /// MixmlException built at the top for its message.
        /// </summary>
        private static void CheckCommandResponse(jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ss.CmdResponse aCmdResponse)
        {
            var exception = new MixmlException(aCmdResponse);
            var error = exception.Message;
            switch (aCmdResponse.result)
            {
                case WebServiceProxies.ss.Result.MissRCInvalidSessionId:
                    throw new MixmlSessionTimedOutException(aCmdResponse);
                case WebServiceProxies.ss.Result.MissRCICPCommunicationFailure:
                    Logger.Log(Level.Error, @"Mixml communication error
                        This error typically occurs if the PBX address is wrong.  If that's
                        correct, add the elderix mixml service (typically location is
                        C:\Program Files\Elderix Networks\MiXML Server Edition\Service\AppGw.exe)
                        is added to the firewall exclusion list and restart the elderix mixml service.
                        If that doesn't work check to make sure that there's no proxy server
                        intercepting our webservice requests.  As a last effort, try switching the
                        PBX connection mode to DirectToPbx.  This connection method has proven to be
                        more reliable but it MUCH slower.");
                    throw new MediaServerCommunicationException(error);
                case WebServiceProxies.ss.Result.MissRCFailedinICP:
                    throw new MediaServerCredentialsException(error);
                case WebServiceProxies.ss.Result.MissRCSuccess:
                    break;
                default:
                    throw exception;
            }
        }
        /// <summary>
        /// Success and record-not-found pass, as does a failed delete whose error string says no
        /// record matched. General failures and write failures first log troubleshooting text;
        /// every other result then throws MixmlException.
        /// </summary>
        private void CheckCommandResponse(CmdResponse aCommandResponse)
        {
            switch (aCommandResponse.result)
            {
                case Result.MimaRCSuccess:
                    break;
                case Result.MimaRCRecordNotFound:
                    // don't throw record not found exception - "not found" could be normal 
                    break;
                default:
                    if (aCommandResponse.result == Result.MimaRCDeleteTupleFailed && aCommandResponse.errorString == "No matching record was found.")
                    {
                        break;
                    }
                    if (aCommandResponse.result == Result.MimaRCGeneralFailure)
                    {
                        Logger.Log(this, Level.Error, @"Mixml General Exception
                            This error typically occurs if the PBX and EnterpriseServer are not on
                            the same domain or the PBX is in a reboot cycle.  To correct the domain
                            issue ensure that they are both on the same domain or give the elderix
                            mixml service domain user credentials.  If neither option is possible,
                            set DirectToPbx to true.  Note that DirectToPbx is MUCH slower.");
                    }
                    else if (aCommandResponse.result == Result.MimaRCDeleteTupleFailed ||
                         aCommandResponse.result == Result.MimaRCInsertTupleFailed ||
                         aCommandResponse.result == Result.MimaRCUpdateTupleFailed)
                    {
                        Logger.Log(this, Level.Error, @"Mixml Write Exception
                            This error can have several causes.  First attempt the same operation
                            on the PBX and see if it succeeds.  Some failure conditions are
                            detected there like 'unable to change a logged in agent'.  If that works,
                            it's likely that someone has made changes on the PBX which have not
                            been reflected in the sync cache.  Try running an enterprise sync and
                            then retry the write operation.  If that fails, the last thing to try is
                            manually clearing the sync cache.  To do that, navigate to
                            /DataDirectory/PbxCache/ and rename the file corresponding the pbx
                            IPAddress and try again.");
                    }

                    throw new MixmlException(aCommandResponse);
            }
        }

        /// <summary>
        /// Starts the local service when the node uses it, then logs in with the node's credentials
        /// and an access certificate. For https endpoints it also signs the returned authorization
        /// data and authenticates. The session id is stored only after every check passes; the
        /// MisyncLoginWait pause then runs while CheckNodeConnection still holds cNodeLocker.
        /// </summary>
        private void Login(MixmlConnectorNode aNode)
        {
            try
            {
                StartMixmlService(aNode);
                var response = mMixmlSecurity.Login(GetNextCommandId(), aNode.IcpAddress, aNode.Username,
                                                    aNode.Password, "3.1.2.6",
                                                    MixmlUtility.GetAccessCertificate());
                CheckCommandResponse(response);
                // The https test is a substring match on the security proxy's URL.
                if (mMixmlSecurity.Url.Contains(@"https://"))
                {
                    CheckCommandResponse(mMixmlSecurity.Authenticate(response.sessionId,
                        GetNextCommandId(), MixmlUtility.MixmlCrypto.SignData(response.authorizationData, MixmlUtility.BuildRsaKey())));
                }
                aNode.SessionID = response.sessionId;
                Logger.Log(this, Level.Verbose, "Login successful - ICP:[{0}] SessionID[{1}]",
                    aNode.IcpAddress, response.sessionId);
                Thread.Sleep(global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncLoginWait);
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Login to {0} failed: {1}", aNode.IcpAddress, e);
                throw;
            }
        }

        /// <summary>
        /// The existing row is given as search pairs converted to field-ins, and the command's
        /// result code is returned.
        /// </summary>
        private jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result DeleteTupleWithRetry(string aTableName, MixmlConnectorNode aNode, SearchPair[] aExistingTuple)
        {
            return MisyncRetryOnTable<jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result>("deleteTuple",
                                                        aTableName,
                                                        aNode,
                                                        () =>
                                                            mMixmlManagement.deleteTuple(aNode.SessionID, aTableName,
                                                                                         MixmlUtility.ToFieldInArray(
                                                                                             aExistingTuple)),
                                                        aResponse => aResponse.result);
        }

        private jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result InsertTupleWithRetry(string aTableName, MixmlConnectorNode aNode, System.Data.DataRow aNewTuple)
        {
            return MisyncRetryOnTable<jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result>("insertTuple", aTableName, aNode,
                                                           () =>
                                                           mMixmlManagement.insertTuple(aNode.SessionID,
                                                                                        aTableName,
                                                                                        MixmlUtility.ToFieldInArray(
                                                                                            aNewTuple)),
                                                           aResponse => aResponse.result);
        }

        private jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result UpdateTupleWithRetry(string aTableName, MixmlConnectorNode aNode, System.Data.DataRow aExistingTuple, System.Data.DataRow aNewTuple)
        {
            return MisyncRetryOnTable<jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma.Result>("updateTuple",
                                                        aTableName,
                                                        aNode,
                                                        () =>
                                                            mMixmlManagement.updateTuple(aNode.SessionID,
                                                                                         aTableName,
                                                                                         MixmlUtility.ToFieldInArray(
                                                                                             aExistingTuple),
                                                                                         MixmlUtility.ToFieldInArray(
                                                                                             aNewTuple)),
                                                        aResponse => aResponse.result);
        }

        /// <summary>
        /// Returns the response's tuple; a record-not-found response passes the check, and whatever
        /// tuple it holds is returned.
        /// </summary>
        private Field[] GetTupleWithRetry(MixmlConnectorNode aNode, string aTableName, SearchPair[] aCriteria)
        {
            return MisyncRetryOnTable<Field[]>("getTuple",
                aTableName,
                aNode,
                () =>
                    mMixmlManagement.getTuple(aNode.SessionID, aTableName,
                                              MixmlUtility.ToFieldInArray(aCriteria)),
                aResponse => aResponse.tuple);
        }

        private ViewDesc GetMetaDataWithRetry(MixmlConnectorNode aNode, string aTableName)
        {
            return MisyncRetryOnTable<ViewDesc>("getMetaData", aTableName, aNode,
                                                   () => mMixmlManagement.getMetaData(aNode.SessionID, aTableName),
                                                   aResponse => aResponse.viewDesc);
        }

        /// <summary>
        /// Passes no response check, so a failed metadata result reaches the selector.
        /// Failed-metadata and invalid-view results mean unsupported and return false. Other
        /// results go through CheckCommandResponse, whose exception is thrown inside the retry loop
        /// and is retried like any other.
        /// </summary>
        private bool IsMetaDataSupportedWithRetry(MixmlConnectorNode aNode, string aTableName)
        {
            var found = MisyncRetry<bool, CmdResponse>("getMetaData", string.Format("on table {0} ", aTableName),
                aNode,
                () => mMixmlManagement.getMetaData(aNode.SessionID, aTableName),
                null,
                aResponse =>
                {
                    if (aResponse.result == Result.MimaRCGetMetaDataFailed ||
                        aResponse.result == Result.MimaRCInvalidViewId)
                        return false;

                    CheckCommandResponse(aResponse);
                    return true;
                });
            return found;
        }

        private CmdResponse SearchNextTuplesWithRetry(MixmlConnectorNode aNode, string aTableName,
            SearchPredicate[] aPredicates, FieldIn[] aStartTuple, int aSearchBlockSize)
        {
            return MisyncRetryOnTable(
                "searchNextNTuples",
                aTableName,
                aNode,
                () => mMixmlManagement.searchNextNTuples(aNode.SessionID,
                    aTableName, aSearchBlockSize, aPredicates, aStartTuple),
                aResponse => aResponse);
        }

        private CmdResponse SearchFirstTuplesWithRetry(MixmlConnectorNode aNode,
            string aTableName, SearchPredicate[] aPredicates, int aSearchBlockSize)
        {
            return MisyncRetryOnTable(
                "searchFirstNTuples",
                aTableName,
                aNode,
                () => mMixmlManagement.searchFirstNTuples(aNode.SessionID, aTableName,
                    aSearchBlockSize, aPredicates),
                aResponse => aResponse);
        }

        private Field[] GetFirstTupleWithRetry(MixmlConnectorNode aNode, string aTableName)
        {
            return MisyncRetryOnTable("getFirstTuple",
                aTableName,
                aNode,
                () => mMixmlManagement.getFirstTuple(aNode.SessionID, aTableName),
                aResponse => aResponse.tuple);
        }

        private Field[] GetNextTupleWithRetry(MixmlConnectorNode aNode,
            string aTableName, FieldIn[] aPreviousTuple)
        {
            return MisyncRetryOnTable("getNextTuple",
                aTableName,
                aNode,
                () => mMixmlManagement.getNextTuple(aNode.SessionID, aTableName, aPreviousTuple),
                aResponse => aResponse.tuple);
        }

        /// <summary>
        /// Retries with the standard management-response check and adds the table name to the log
        /// text.
        /// </summary>
        private T MisyncRetryOnTable<T>(string aCommandName, string aTableName, MixmlConnectorNode aNode, Func<CmdResponse> aCommand, Func<CmdResponse, T> aSelector)
        {
            return MisyncRetry(aCommandName, string.Format("on table {0} ", aTableName), aNode, aCommand, CheckCommandResponse, aSelector);
        }

        /// <summary>
        /// Makes up to MisyncNumRetries + 1 attempts, with i running from 0 to MisyncNumRetries.
        /// Each attempt checks for cancellation, ensures a session, runs the command, checks the
        /// response and returns the selected value. The listed exception types go to ShouldRethrow,
        /// which waits between attempts and rethrows on the last one. Any other exception,
        /// OperationCanceledException included, escapes at once.
        /// </summary>
        private T MisyncRetry<T, R>(string aCommandName, string aExtraLogInfo, MixmlConnectorNode aNode, Func<R> aCommand, Action<R> aResponseCheck, Func<R, T> aSelector)
        {
            for (var i = 0; i <= global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncNumRetries; i++)
            {
                try
                {
                    // Checked before every attempt, so a cancel takes effect between retries.
                    FireBeforeCancellableOperation();

                    // clear session and force a new one in case of recoverable error
                    if (i != 0 && i == (global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncNumRetries - 1))
                    {
                        // Example with MisyncNumRetries 3: attempts run 0 to 3, and attempt 2
                        // starts with a logout so CheckNodeConnection logs in fresh. With 1 retry
                        // no forced logout happens, because the only candidate would be attempt 0.
                        Logout(aNode);
                    }

                    // Logs in if the node has no listed session, which may evict another node.
                    CheckNodeConnection(aNode);
                    var response = aCommand();

                    if (aResponseCheck != null)
                    {
                        aResponseCheck(response);
                    }

                    return aSelector(response);
                }
                catch (WebException e)
                {
                    // A web exception can mean the local service stopped, so it is started again
                    // before the next attempt when the node uses it.
                    StartMixmlService(aNode);
                    if (ShouldRethrow(i, aNode.IcpAddress, aCommandName, aExtraLogInfo, e))
                    {
                        throw;
                    }
                }
                catch (MediaServerCommunicationException e)
                {
                    if (ShouldRethrow(i, aNode.IcpAddress, aCommandName, aExtraLogInfo, e))
                    {
                        throw;
                    }
                }
                catch (MixmlException e)
                {
                    // A dispatched-thread timeout on the local service restarts that service
                    // before the retry decision.
                    if (IsUsingService(aNode)
                        && e.MixmlResult == Result.MimaRCDispatchedThreadTimedoutinMnLib.ToString())
                    {
                        MixmlUtility.RestartMixmlService();
                    }
                    if (ShouldRethrow(i, aNode.IcpAddress, aCommandName, aExtraLogInfo, e))
                    {
                        throw;
                    }
                }
                catch (IOException e)
                {
                    if (ShouldRethrow(i, aNode.IcpAddress, aCommandName, aExtraLogInfo, e))
                    {
                        throw;
                    }
                }
                catch (InvalidOperationException e)
                {
                    if (ShouldRethrow(i, aNode.IcpAddress, aCommandName, aExtraLogInfo, e))
                    {
                        throw;
                    }
                }
            }

            // Reached only when the loop body never runs, that is when MisyncNumRetries is
            // negative; every completed attempt either returns or throws.
            throw new InvalidOperationException(string.Format("MisyncRetry for operation {0} had a logical error.",
                                                              aCommandName));
        }

        /// <summary>
        /// Acts only when the node's server address equals the local service address.
        /// </summary>
        private static void StartMixmlService(MixmlConnectorNode aNode)
        {
            if (IsUsingService(aNode))
            {
                MixmlUtility.StartMixmlService();
            }
        }

        private static bool IsUsingService(MixmlConnectorNode aNode)
        {
            return MixmlUtility.LocalServiceAddress() == aNode.ServerAddress;
        }

        /// <summary>
        /// Uses a fresh args object on each call; if any handler sets Cancel,
        /// OperationCanceledException is thrown from wherever this was called.
        /// </summary>
        private void FireBeforeCancellableOperation()
        {
            var operation = new BeforeCancellableOperation();
            if (BeforeCancellabeOperation != null)
            {
                BeforeCancellabeOperation(operation);
            }

            if (operation.Cancel)
            {
                throw new OperationCanceledException();
            }
        }

        /// <summary>
        /// Logs the failure and returns true on the last attempt. Otherwise it waits at least
        /// MisyncRetryWait in 10-second sleeps, checking for cancellation before each one. The wait
        /// rounds up to whole 10-second steps: with 25 seconds it sleeps at 0, 10 and 20 seconds,
        /// 30 in total. A zero wait skips sleeping.
        /// </summary>
        private bool ShouldRethrow(int aRetryAttempt, string aIpAddress, string aCommandName, string aExtraLogInfo, Exception aException)
        {
            Logger.Log(this, Level.Warning, "{0} - {1} attempt {2} of {3} {4}failed: {5}", aIpAddress, aCommandName,
                        aRetryAttempt,
                        global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncNumRetries, aExtraLogInfo,
                        aException);

            // give up
            if (aRetryAttempt == global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncNumRetries)
            {
                return true;
            }

            // try again after some seconds
            var timer = new Stopwatch();
            timer.Start();
            while (timer.Elapsed < global::jaltaRen.Configuration.BusinessObjects.Properties.Settings.Default.MisyncRetryWait)
            {
                FireBeforeCancellableOperation();
                Thread.Sleep(TimeSpan.FromSeconds(10));
            }
            return false;
        }

        /// <summary>
        /// Adjusts column types and defaults of a freshly built, empty schema for specific tables.
        /// DataColumn.DataType can only change while the table holds no rows, which is why this
        /// runs before the schema is cached and cloned. The columns indexer returns null for a
        /// missing name, hence the null checks.
        /// </summary>
        private static void CorrectSchema(System.Data.DataTable aDataTable)
        {
            var tableName = aDataTable.TableName;
            var columns = aDataTable.Columns;

            switch (tableName)
            {
                case MixmlConsts.Tables.SharedFormsConfig:
                    {
                        columns["Form Grouping ID"].DataType = typeof(string);
                        break;
                    }
                case "CUS_SYSTEM_OPTIONS":
                    {
                        if (columns.Contains("Set Registration Security"))
                        {
                            columns["Set Registration Security"].DataType = typeof(string);
                        }
                        columns["Voice Encryption Enabled"].DataType = typeof(string);
                        break;
                    }
                case MixmlConsts.Tables.GdmUserConfiguration:
                    {
                        var acdColumn = columns["ACD Enabled"];
                        // Only a bool column becomes string; a column of any other type is left as
                        // it is.
                        if (acdColumn.DataType == typeof(bool))
                        {
                            acdColumn.DataType = typeof(string);
                        }
                        var hotDeskColumn = columns["User Preference for Hot Desk Device"];
                        if (hotDeskColumn != null)
                        {
                            hotDeskColumn.DefaultValue = "0";
                        }
                        break;
                    }

                case MixmlConsts.Tables.HuntGroupMembers:
                    {
                        var presenceColumn = columns["Presence"];
                        // Only an int column becomes string with default "0"; other types keep
                        // their type and default.
                        if (presenceColumn.DataType == typeof(int))
                        {
                            presenceColumn.DataType = typeof(string);
                            presenceColumn.DefaultValue = "0";
                        }
                        break;
                    }
                    case MixmlConsts.Tables.AgentGroup:
                    {
                        var resilientColumn = columns["Group Contains A Resilient Logged In and Present Agent"];
                        if (resilientColumn != null)
                        {
                            resilientColumn.DefaultValue = "0";
                        }
                        break;
                    }
            }

            // Runs for every table, after any table-specific case.
            var localColumn = columns["Local-only DN"];
            if (localColumn != null)
            {
                // string "False", not bool "False"
                localColumn.DataType = typeof(string);
                localColumn.DefaultValue = "False";
            }
        }

        /// <summary>
        /// On first use for this ICP address and table, builds the schema from the view
        /// description, corrects it and caches it. Every call returns a Clone, which copies the
        /// columns but no rows, so callers can fill it without touching the cached copy. The
        /// metadata fetch runs while mNodeSchemaMap is locked.
        /// </summary>
        private System.Data.DataTable GetSchema(MixmlConnectorNode aNode, string aTableName)
        {
            lock (mNodeSchemaMap)
            {
                var cache = GetSchemaCacheFor(aNode);
                System.Data.DataTable schema;
                if (!cache.TryGetValue(aTableName, out schema))
                {
                    schema = MixmlUtility.MixmlViewDescriptionToDataTable(ReadViewDesc(aNode, aTableName), aTableName);
                    CorrectSchema(schema);
                    cache.Add(aTableName, schema);
                }
                return schema.Clone();
            }
        }

        /// <summary>
        /// Unlike GetSchema, this returns the cached object itself, which all callers share.
        /// </summary>
        private ViewDesc GetViewDesc(MixmlConnectorNode aNode, string aViewName)
        {
            lock (mNodeViewDescMap)
            {
                var cache = GetViewDescCacheFor(aNode);
                if (!cache.TryGetValue(aViewName, out ViewDesc viewDesc))
                {
                    viewDesc = FetchViewDesc(aNode, aViewName);
                    cache.Add(aViewName, viewDesc);
                }
                return viewDesc;
            }
        }

        /// <summary>
        /// Fetches the view description through the retry wrapper and logs how long it took.
        /// </summary>
        private ViewDesc FetchViewDesc(MixmlConnectorNode aNode, string aTableName)
        {
            return TimeOperation(aNode, string.Format("retrieving view desc for {0}", aTableName),
                () => GetMetaDataWithRetry(aNode, aTableName));
        }

        /// <summary>
        /// Creates the per-address cache on first use; it is called only while mNodeSchemaMap is
        /// locked.
        /// </summary>
        private IDictionary<string, System.Data.DataTable> GetSchemaCacheFor(MixmlConnectorNode aNode)
        {
            IDictionary<string, System.Data.DataTable> cache;
            if (!mNodeSchemaMap.TryGetValue(aNode.IcpAddress, out cache))
            {
                cache = new Dictionary<string, System.Data.DataTable>();
                mNodeSchemaMap.Add(aNode.IcpAddress, cache);
            }
            return cache;
        }

        /// <summary>
        /// Same pattern for view descriptions; it is called only while mNodeViewDescMap is locked.
        /// </summary>
        private IDictionary<string, ViewDesc> GetViewDescCacheFor(MixmlConnectorNode aNode)
        {
            IDictionary<string, ViewDesc> cache;
            if (!mNodeViewDescMap.TryGetValue(aNode.IcpAddress, out cache))
            {
                cache = new Dictionary<string, ViewDesc>();
                mNodeViewDescMap.Add(aNode.IcpAddress, cache);
            }
            return cache;
        }

        /// <summary>
        /// Matches every row whose field is not a single space.
        /// </summary>
        private static SearchPredicate[] CreateFindAllPredicate(string fieldName)
        {
            return new[] {new SearchPredicate(fieldName, " ", SearchOperator.NotEqualTo)};
        }

        /// <summary>
        /// Uses equal-to and not-equal-to the same value, so the two searches together return each
        /// row once.
        /// </summary>
        private static SearchPredicate[] CreateFindPredicatePair(string fieldName, string value = " ")
        {
            return new[]
            {
                new SearchPredicate(fieldName, value, SearchOperator.EqualTo),
                new SearchPredicate(fieldName, value, SearchOperator.NotEqualTo)
            };
        }
        #endregion
    }
}
