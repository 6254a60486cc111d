/*
 * Copies real-time contact-center statistics, delivered as event-argument objects, into SQL Server
 * tables. Each internal Update or Insert entry point takes one event, maps its stats onto named
 * SqlParameters and runs an INSERT, an UPDATE, an upsert batch, a DELETE or a stored procedure.
 * Every write builds its own SqlConnection from the stored connection string, then opens it and
 * executes while holding the lock that syncObjects keeps for that table, so one table's writes
 * from this instance run one at a time. Exceptions from opening or executing are logged and
 * swallowed. IVR and visual-queue data arrive either as snapshots or as deltas whose record states
 * choose between insert and delete.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using jaltaRen.Interfaces;
using jaltaRen.RTClient;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Realtime;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.CallControl.Events;

namespace RTStatsSnapshot
{
    /// <summary>
    /// Holds no row data between calls. Its only state is the connection string and the lock table,
    /// both set in the constructor and never reassigned, so every method works only from its event
    /// argument and these two fields.
    /// </summary>
    public class BackupSQLWriter
    {
        /// <summary>
        /// Keys for the per-table locks in syncObjects, one per destination table or record kind.
        /// The enum is backed by short, so the members take the values 0 to 13 in declaration
        /// order, but the code only uses them as dictionary keys.
        /// </summary>
        public enum SyncObjectsKeys : short
        {
            AgentInbox,
            AgentShift,
            AgentStates,
            EmployeeState,
            ExtensionNow,
            ExtensionState,
            IVRCalls,
            MediaTime,
            QueueAgentPresence,
            QueueByPeriod,
            QueueNow,
            QueueTotals,
            VisualQueueBaseDevice,
            VisualQueueBaseRecord
        }

        /// <summary>
        /// Maps each SyncObjectsKeys member to its own plain object that serves only as a lock
        /// target. The constructor fills all 14 keys and nothing adds or removes entries afterward,
        /// so every indexer lookup in the write methods finds its key and the dictionary is only
        /// read after construction. The locks belong to this instance, so two BackupSQLWriter
        /// objects writing to the same database do not serialize against each other.
        /// </summary>
        private readonly Dictionary<SyncObjectsKeys, object> syncObjects;

        /// <summary>
        /// Codes sent in the DeviceType parameter of proc_UpdateVisualQueueBaseDevice to tell apart
        /// the three devices attached to one visual-queue record. InsertVisualQueueRecord passes CI
        /// with CallerInfo, FD with ForwardDestination and FI with ForwardInfo.
        /// </summary>
        private const string IVQDeviceTypeCallerInfo = "CI";
        private const string IVQDeviceTypeForwardInfo = "FI";
        private const string IVQDeviceTypeForwardDestination = "FD";

        /// <summary>
        /// Connection string given to the constructor and reused unchanged to build a fresh
        /// SqlConnection in each write method. It is not checked here, so a bad value shows up only
        /// when a method creates or opens its connection.
        /// </summary>
        private readonly string m_SQLConnnectionString;

        /// <summary>
        /// Stores the connection string and creates one distinct lock object per table key. No
        /// connection is opened here, so constructing the writer does not touch the database.
        /// </summary>
        public BackupSQLWriter(string ConnectionString)
        {
            m_SQLConnnectionString = ConnectionString;
            syncObjects = new Dictionary<SyncObjectsKeys, object>
                              {
                                  {SyncObjectsKeys.AgentInbox, new object()}, 
                                  {SyncObjectsKeys.AgentShift, new object()}, 
                                  {SyncObjectsKeys.AgentStates, new object()}, 
                                  {SyncObjectsKeys.EmployeeState, new object()}, 
                                  {SyncObjectsKeys.ExtensionNow, new object()}, 
                                  {SyncObjectsKeys.ExtensionState, new object()}, 
                                  {SyncObjectsKeys.IVRCalls, new object()}, 
                                  {SyncObjectsKeys.MediaTime, new object()}, 
                                  {SyncObjectsKeys.QueueAgentPresence, new object()}, 
                                  {SyncObjectsKeys.QueueByPeriod, new object()}, 
                                  {SyncObjectsKeys.QueueNow, new object()}, 
                                  {SyncObjectsKeys.QueueTotals, new object()}, 
                                  {SyncObjectsKeys.VisualQueueBaseDevice, new object()}, 
                                  {SyncObjectsKeys.VisualQueueBaseRecord, new object()}, 
                              };
        }

        /// <summary>
        /// Writes the ACD and SMDR clock times reported for one node into tblData_MediaTime and
        /// marks the row as having data. This is a plain UPDATE keyed by NodeID, unlike the upsert
        /// batches further down. If no row exists for the node, zero rows are affected and nothing
        /// is inserted.
        /// </summary>
        internal void UpdateMediaTimeMonitor(MediaTimeChangedEventArgs args)
        {
            using (SqlConnection SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText = "UPDATE tblData_MediaTime SET ACDTime=@ACDTime, SMDRTime=@SMDRTime, HasData=@HasData WHERE NodeID=@NodeID";
                    SQLCommand.Parameters.AddWithValue("@NodeID", args.NodeID);
                    // DateTime's default value (year 1) lies outside the range SqlDateTime accepts
                    // (1753 to 9999), so an unset time is sent as SQL NULL instead of being cast.
                    // The class repeats this unset-means-NULL mapping for its optional timestamps.
                    // The cast runs before the try block, so a non-default date outside that range
                    // would throw to the caller rather than be logged.
                    SQLCommand.Parameters.AddWithValue("@ACDTime", args.ACDTime != default(DateTime) ? (SqlDateTime)args.ACDTime : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@SMDRTime", args.SMDRTime != default(DateTime) ? (SqlDateTime)args.SMDRTime : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);

                    try
                    {
                        // Opening and executing both happen inside the MediaTime lock, so two
                        // media-time updates from this instance never reach the table at the same
                        // time. The lock is held across the connection open as well as the query
                        // round trip.
                        lock (syncObjects[SyncObjectsKeys.MediaTime])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        // Any exception from opening or executing is logged with its message and
                        // stack trace and then dropped. The method returns normally either way, so
                        // a caller cannot tell a failed write from a successful one. The same
                        // catch-and-log handling appears in each write method below.
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        // Close runs after both success and failure. The enclosing using also
                        // disposes the connection, so the connection is released even if the
                        // logging call in the catch throws.
                        SQLConnection.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Flattens a string dictionary into one string in which keys and values alternate,
        /// separated by the token &lt;|&gt;. For example, the pairs (Lang, en) and (Skill, 4),
        /// enumerated in that order, give Lang&lt;|&gt;en&lt;|&gt;Skill&lt;|&gt;4. A null
        /// dictionary and an empty one both yield string.Empty. Pair order follows the dictionary's
        /// own enumeration order, which the method does not sort.
        /// </summary>
        private string CallDetailsToDelimitedString(IDictionary<string, string> callDetails)
        {
            if (callDetails != null)
            {
                var details = new StringBuilder(string.Empty);

                foreach (KeyValuePair<string, string> kvp in callDetails)
                {
                    // The separator goes before every pair except the first. After the first pair
                    // the builder always holds at least one <|> token, so it is non-empty even
                    // when that key and value are both empty strings, and the next pair is still
                    // separated.
                    if (!string.IsNullOrEmpty(details.ToString()))
                    {
                        details.Append("<|>");
                    }

                    details.Append(kvp.Key);
                    details.Append("<|>");
                    details.Append(kvp.Value);
                }

                return details.ToString();
            }

            return string.Empty;
        }

        /// <summary>
        /// Inserts one tblData_AgentInbox row per inbox item of the agent named by data.AgentPkey,
        /// skipping items still in the Offered state. Each item gets its own connection, command,
        /// lock acquisition and error handling, so a failed insert is logged and the loop moves on
        /// to the next item. There is no existence check, so repeating the call for the same items
        /// issues the same INSERTs again.
        /// </summary>
        internal void InsertAgentIbox(IAgentInboxData data)
        {
            // The Where filter is lazy and runs as the foreach enumerates, so Offered items are
            // never written. An empty Items collection, or one holding only Offered items, makes
            // the method do nothing and open no connection.
            foreach (IAgentInboxItem item in data.Items.Where(item => item.State != InboxItemState.Offered))
            {
                using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
                {
                    using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                    {
                        // The agent key from the inbox data, not from the item, fills PKey, so
                        // every row written by one call shares the same agent key and items differ
                        // only in their other columns, such as MessageID.
                        SQLCommand.CommandText =
                            "INSERT INTO tblData_AgentInbox (PKey, ClientInfo, FromAddress, FromName, MediaSpecificInfo, MessageID, QueueID, State, Subject, TimeEstablishedByAgent, TimeOfferedToAgent, TimeOfferedToQueue, TimeOfferedToSystem, TimeOfLastAgentResponse, TimeOfLastCustomerResponse, TimeOfLastTransition, ToAddress, ToName, TransferCount) VALUES (@PKey, @ClientInfo, @FromAddress, @FromName, @MediaSpecificInfo, @MessageID, @QueueID, @State, @Subject, @TimeEstablishedByAgent, @TimeOfferedToAgent, @TimeOfferedToQueue, @TimeOfferedToSystem, @TimeOfLastAgentResponse, @TimeOfLastCustomerResponse, @TimeOfLastTransition, @ToAddress, @ToName, @TransferCount)";


                        SQLCommand.Parameters.AddWithValue("@PKey", data.AgentPkey);
                        SQLCommand.Parameters.AddWithValue("@ClientInfo", item.ClientInfo);
                        SQLCommand.Parameters.AddWithValue("@FromAddress", item.FromAddress);
                        SQLCommand.Parameters.AddWithValue("@FromName", item.FromName);
                        SQLCommand.Parameters.AddWithValue("@MediaSpecificInfo", item.MediaSpecificInfo);
                        SQLCommand.Parameters.AddWithValue("@MessageID", item.MessageID);
                        SQLCommand.Parameters.AddWithValue("@QueueID", item.QueueID);
                        // The inbox state enum is stored as its int value. UpdateAgentInbox
                        // converts it the same way, so both paths write comparable State values.
                        SQLCommand.Parameters.AddWithValue("@State", (int)item.State);
                        SQLCommand.Parameters.AddWithValue("@Subject", item.Subject);
                        SQLCommand.Parameters.AddWithValue("@TimeEstablishedByAgent", item.TimeEstablishedByAgent != default(DateTime) ? (SqlDateTime)item.TimeEstablishedByAgent : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToAgent", item.TimeOfferedToAgent != default(DateTime) ? (SqlDateTime)item.TimeOfferedToAgent : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToQueue", item.TimeOfferedToQueue != default(DateTime) ? (SqlDateTime)item.TimeOfferedToQueue : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToSystem", item.TimeOfferedToSystem != default(DateTime) ? (SqlDateTime)item.TimeOfferedToSystem : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastAgentResponse", item.TimeOfLastAgentResponse != default(DateTime) ? (SqlDateTime)item.TimeOfLastAgentResponse : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastCustomerResponse", item.TimeOfLastCustomerResponse != default(DateTime) ? (SqlDateTime)item.TimeOfLastCustomerResponse : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastTransition", item.TimeOfLastTransition != default(DateTime) ? (SqlDateTime)item.TimeOfLastTransition : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@ToAddress", item.ToAddress);
                        SQLCommand.Parameters.AddWithValue("@ToName", item.ToName);
                        SQLCommand.Parameters.AddWithValue("@TransferCount", item.TransferCount);

                        try
                        {
                            lock (syncObjects[SyncObjectsKeys.AgentInbox])
                            {
                                SQLConnection.Open();
                                SQLCommand.ExecuteNonQuery();
                            }
                        }
                        catch (Exception objException)
                        {
                            Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                        }
                        finally
                        {
                            SQLConnection.Close();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends every item of the changed inbox to the proc_UpdateAgentInbox stored procedure,
        /// with the same parameter set that InsertAgentIbox uses for its INSERT. It shares the
        /// AgentInbox lock with that method, so the two paths never write inbox rows concurrently
        /// within this instance. Unlike InsertAgentIbox, no item state is filtered out here, so
        /// Offered items reach the procedure too.
        /// </summary>
        internal void UpdateAgentInbox(AgentInboxChangedEventArgs args)
        {
            // The foreach has no braces, so its body is the using block below. Each item therefore
            // opens and closes its own connection, and an error on one item is logged without
            // stopping the rest.
            foreach (IAgentInboxItem item in args.Stats.Items)
                using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
                {
                    using (SqlCommand SQLCommand = new SqlCommand("proc_UpdateAgentInbox", SQLConnection)
                    {
                        CommandType = System.Data.CommandType.StoredProcedure
                    })
                    {                        
                        SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.AgentPkey);
                        SQLCommand.Parameters.AddWithValue("@ClientInfo", item.ClientInfo);
                        SQLCommand.Parameters.AddWithValue("@FromAddress", item.FromAddress);
                        SQLCommand.Parameters.AddWithValue("@FromName", item.FromName);
                        SQLCommand.Parameters.AddWithValue("@MediaSpecificInfo", item.MediaSpecificInfo);
                        SQLCommand.Parameters.AddWithValue("@MessageID", item.MessageID);
                        SQLCommand.Parameters.AddWithValue("@QueueID", item.QueueID);
                        SQLCommand.Parameters.AddWithValue("@State", (int)item.State);
                        SQLCommand.Parameters.AddWithValue("@Subject", item.Subject);
                        SQLCommand.Parameters.AddWithValue("@TimeEstablishedByAgent", item.TimeEstablishedByAgent != default(DateTime) ? (SqlDateTime)item.TimeEstablishedByAgent : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToAgent", item.TimeOfferedToAgent != default(DateTime) ? (SqlDateTime)item.TimeOfferedToAgent : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToQueue", item.TimeOfferedToQueue != default(DateTime) ? (SqlDateTime)item.TimeOfferedToQueue : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfferedToSystem", item.TimeOfferedToSystem != default(DateTime) ? (SqlDateTime)item.TimeOfferedToSystem : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastAgentResponse", item.TimeOfLastAgentResponse != default(DateTime) ? (SqlDateTime)item.TimeOfLastAgentResponse : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastCustomerResponse", item.TimeOfLastCustomerResponse != default(DateTime) ? (SqlDateTime)item.TimeOfLastCustomerResponse : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@TimeOfLastTransition", item.TimeOfLastTransition != default(DateTime) ? (SqlDateTime)item.TimeOfLastTransition : SqlDateTime.Null);
                        SQLCommand.Parameters.AddWithValue("@ToAddress", item.ToAddress);
                        SQLCommand.Parameters.AddWithValue("@ToName", item.ToName);
                        SQLCommand.Parameters.AddWithValue("@TransferCount", item.TransferCount);

                        try
                        {
                            lock (syncObjects[SyncObjectsKeys.AgentInbox])
                            {
                                SQLConnection.Open();
                                SQLCommand.ExecuteNonQuery();
                            }
                        }
                        catch (Exception objException)
                        {
                            Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                        }
                        finally
                        {
                            SQLConnection.Close();
                        }
                    }
                }
        }
      

        /// <summary>
        /// Applies a presence delta for one device. For each item, proc_UpdatePresence receives the
        /// device key from the event, the agent-group key from the item and the item's action, with
        /// one call and one connection per item. The QueueAgentPresence lock serializes these calls
        /// within this instance. An empty Delta makes the method do nothing.
        /// </summary>
        internal void UpdateAgentPresence(PresenceEventArgs args)
        {
            foreach (PresenceDataItem item in args.Delta)
                using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
                {
                    using (SqlCommand SQLCommand = new SqlCommand("proc_UpdatePresence", SQLConnection)
                    {
                        CommandType = System.Data.CommandType.StoredProcedure
                    })
                    {
                        SQLCommand.Parameters.AddWithValue("@PKey", args.DevicePKey);
                        SQLCommand.Parameters.AddWithValue("@AgentGroupID", item.Pkey);
                        // The action enum is narrowed to short, so AddWithValue infers a SmallInt
                        // parameter for the procedure.
                        SQLCommand.Parameters.AddWithValue("@Action", (short)item.Action);

                        try
                        {                            
                            lock (syncObjects[SyncObjectsKeys.QueueAgentPresence])
                            {
                                SQLConnection.Open();
                                SQLCommand.ExecuteNonQuery();
                            }
                        }
                        catch (Exception objException)
                        {
                            Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                        }
                        finally
                        {
                            SQLConnection.Close();
                        }
                    }
                }
        }

        /// <summary>
        /// Writes an agent's shift totals into tblData_AgentShift, creating the row if needed.
        /// Before sending, durations are converted from TimeSpan to seconds and enum states to
        /// short. Timestamps that were never set become NULL.
        /// </summary>
        internal void UpdateAgentShift(AgentShiftEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    // One batch performs an upsert. If no row with this key exists, a placeholder
                    // is inserted with HasData 0, and the UPDATE that follows fills the listed
                    // columns and sets HasData to the true value passed below. The INSERT supplies
                    // only the key, so a column left out of the SET keeps its existing value, or
                    // the column default on a new row.
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_AgentShift WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_AgentShift(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_AgentShift SET ACDCount=@ACDCount, ACDDuration=@ACDDuration, AvailableState=@AvailableState, AvgACDDuration=@AvgACDDuration, DNDCount=@DNDCount, DNDDuration=@DNDDuration, EventStartedAt=@EventStartedAt, EventState=@EventState, ExternalACDCount=@ExternalACDCount, ExternalACDDuration=@ExternalACDDuration, ExternalNonACDCount=@ExternalNonACDCount, ExternalNonACDDuration=@ExternalNonACDDuration, ExternalOutboundCount=@ExternalOutboundCount, ExternalOutboundDuration=@ExternalOutboundDuration, HoldACDCount=@HoldACDCount, HoldACDDuration=@HoldACDDuration, HoldNonACDCount=@HoldNonACDCount, HoldNonACDDuration=@HoldNonACDDuration, HoldOutCount=@HoldOutCount, HoldOutDuration=@HoldOutDuration, IfMakeBusyThisIsTheReason=@IfMakeBusyThisIsTheReason, InService=@InService, IsOnSecondaryMedia=@IsOnSecondaryMedia, LoggedInNotPresentDuration=@LoggedInNotPresentDuration, LoginTime=@LoginTime, LogoutTime=@LogoutTime, MKBCount=@MKBCount, MKBDuration=@MKBDuration, NonACDCount=@NonACDCount, NonACDDuration=@NonACDDuration, Occupancy=@Occupancy, OutCount=@OutCount, OutDuration=@OutDuration, ShiftDuration=@ShiftDuration, ShortACDCount=@ShortACDCount, WTDuration=@WTDuration, HasData=@HasData WHERE PKey=@PKey";


                    SQLCommand.Parameters.AddWithValue("@ACDCount", args.Stats.ACDCount);
                    // Casting TotalSeconds, a double, to long truncates toward zero. A duration of
                    // 2 minutes 5.9 seconds is stored as 125, and a span of -0.4 seconds becomes
                    // 0.
                    SQLCommand.Parameters.AddWithValue("@ACDDuration", (long)args.Stats.ACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AvailableState", (short)args.Stats.AvailableState);
                    SQLCommand.Parameters.AddWithValue("@AvgACDDuration", (long)args.Stats.AvgACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@DNDCount", args.Stats.DNDCount);
                    // DNDDuration is sent as the raw double TotalSeconds rather than cast to long
                    // like its neighbors, so AddWithValue infers a float parameter and 12.5
                    // seconds is sent as 12.5. HoldOutDuration below is sent the same way.
                    SQLCommand.Parameters.AddWithValue("@DNDDuration", args.Stats.DNDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@EventStartedAt", args.Stats.EventStartedAt != default(DateTime) ? (SqlDateTime)args.Stats.EventStartedAt : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@EventState", (short)args.Stats.EventState);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDCount", args.Stats.ExternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDDuration", (long)args.Stats.ExternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ExternalNonACDCount", args.Stats.ExternalNonACDCount);
                    SQLCommand.Parameters.AddWithValue("@ExternalNonACDDuration", (long)args.Stats.ExternalNonACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ExternalOutboundCount", args.Stats.ExternalOutboundCount);
                    SQLCommand.Parameters.AddWithValue("@ExternalOutboundDuration", (long)args.Stats.ExternalOutboundDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@HoldACDCount", args.Stats.HoldACDCount);
                    SQLCommand.Parameters.AddWithValue("@HoldACDDuration", (long)args.Stats.HoldACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@HoldNonACDCount", args.Stats.HoldNonACDCount);
                    SQLCommand.Parameters.AddWithValue("@HoldNonACDDuration", (long)args.Stats.HoldNonACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@HoldOutCount", args.Stats.HoldOutCount);
                    SQLCommand.Parameters.AddWithValue("@HoldOutDuration", args.Stats.HoldOutDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@IfMakeBusyThisIsTheReason", (short)args.Stats.IfMakeBusyThisIsTheReason);
                    SQLCommand.Parameters.AddWithValue("@InService", args.Stats.InService);
                    SQLCommand.Parameters.AddWithValue("@IsOnSecondaryMedia", args.Stats.IsOnSecondaryMedia);
                    SQLCommand.Parameters.AddWithValue("@LoggedInNotPresentDuration", (long)args.Stats.LoggedInNotPresentDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@LoginTime", args.Stats.LoginTime != default(DateTime) ? (SqlDateTime)args.Stats.LoginTime : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@LogoutTime", args.Stats.LogoutTime != default(DateTime) ? (SqlDateTime)args.Stats.LogoutTime : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@MKBCount", args.Stats.MKBCount);
                    SQLCommand.Parameters.AddWithValue("@MKBDuration", (long)args.Stats.MKBDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@NonACDCount", args.Stats.NonACDCount);
                    SQLCommand.Parameters.AddWithValue("@NonACDDuration", (long)args.Stats.NonACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Occupancy", (long)args.Stats.Occupancy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@OutCount", args.Stats.OutCount);
                    SQLCommand.Parameters.AddWithValue("@OutDuration", (long)args.Stats.OutDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ShiftDuration", (long)args.Stats.ShiftDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ShortACDCount", args.Stats.ShortACDCount);
                    SQLCommand.Parameters.AddWithValue("@WTDuration", (long)args.Stats.WTDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    // @PKey is added last, but SqlClient matches named parameters by name, so the
                    // order of the AddWithValue calls does not affect the batch.
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);


                    try
                    {
                        // The existence check and the placeholder insert are separate statements.
                        // Holding the AgentShift lock across the batch keeps two calls from this
                        // instance for the same key from both passing the check and inserting
                        // twice. A C# lock does not coordinate with other processes writing the
                        // same table.
                        lock (syncObjects[SyncObjectsKeys.AgentShift])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes an agent's current call and availability state into tblData_AgentStates, using
        /// the same insert-if-missing-then-update batch as the shift table. Besides copying fields
        /// directly, it flattens the list of current global call IDs into one delimited string and
        /// sends unset timestamps as NULL.
        /// </summary>
        internal void UpdateAgentStates(AgentStateChangedEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_AgentStates WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_AgentStates(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_AgentStates SET AgentGroupPresenceCounter=@AgentGroupPresenceCounter, AssocExtension=@AssocExtension, AvailableState=@AvailableState, AvailableToRouteTo=@AvailableToRouteTo, CallerName=@CallerName, CallerNumber=@CallerNumber, CallEstablishedOn=@CallEstablishedOn, ClassificationCodeEntered=@ClassificationCodeEntered, CollectedDigits=@CollectedDigits, CurrentCallGlobalCallID=@CurrentCallGlobalCallID, DialedDigits=@DialedDigits, DNIS=@DNIS, EventStartedAt=@EventStartedAt, EventState=@EventState, Extension=@Extension, IfMakeBusyThisIsTheReason=@IfMakeBusyThisIsTheReason, InService=@InService, IsExternal=@IsExternal, IsOnSecondaryMedia=@IsOnSecondaryMedia, IsTollFraud=@IsTollFraud, Path=@Path, Rate=@Rate, ReasonCodeIfMakeBusyOrDnd=@ReasonCodeIfMakeBusyOrDnd, ReasonCodeIsMkb=@ReasonCodeIsMkb, WorkTimerCount=@WorkTimerCount, MakeBusyCode=@MakeBusyCode, HasData=@HasData WHERE PKey=@PKey";
                    SQLCommand.Parameters.AddWithValue("@AgentGroupPresenceCounter", args.Stats.AgentGroupPresenceCounter);
                    SQLCommand.Parameters.AddWithValue("@AssocExtension", args.Stats.AssocExtension);
                    SQLCommand.Parameters.AddWithValue("@AvailableState", (int)args.Stats.AvailableState);
                    SQLCommand.Parameters.AddWithValue("@AvailableToRouteTo", args.Stats.AvailableToRouteTo);
                    SQLCommand.Parameters.AddWithValue("@CallerName", args.Stats.CallerName);
                    SQLCommand.Parameters.AddWithValue("@CallerNumber", args.Stats.CallerNumber);
                    // A set time is passed as a DateTime, which AddWithValue maps to a DateTime
                    // parameter. An unset time is passed as default(SqlDateTime), which is a null
                    // SqlDateTime, so the column becomes NULL. The effect matches the
                    // conditional-expression form used in the other methods.
                    if (args.Stats.CallEstablishedOn != default(DateTime))
                    {
                        SQLCommand.Parameters.AddWithValue("@CallEstablishedOn", args.Stats.CallEstablishedOn);
                    }
                    else
                    {
                        SQLCommand.Parameters.AddWithValue("@CallEstablishedOn",default(SqlDateTime));
                    }
                    SQLCommand.Parameters.AddWithValue("@ClassificationCodeEntered", args.Stats.ClassificationCodeEntered);
                    SQLCommand.Parameters.AddWithValue("@CollectedDigits", args.Stats.CollectedDigits);

                    // Joins the current global call IDs with semicolons, in list order, with no
                    // separator before the first ID or after the last. IDs 7, 9 and 12 become
                    // 7;9;12, and a single ID 7 stays 7. An empty list sends an empty string
                    // rather than NULL. The inner Count > 1 check only skips a loop that would not
                    // run anyway.
                    if (args.Stats.CurrentCallGlobalCallID.Count > 0)
                    {
                        var collectedCallId = new StringBuilder();
                        collectedCallId.Append(args.Stats.CurrentCallGlobalCallID[0]);

                        if (args.Stats.CurrentCallGlobalCallID.Count > 1)
                        {
                            for (int intIndex = 1; intIndex < args.Stats.CurrentCallGlobalCallID.Count; intIndex++)
                            {
                                collectedCallId.Append(";" + args.Stats.CurrentCallGlobalCallID[intIndex]);
                            }
                        }
                        SQLCommand.Parameters.AddWithValue("@CurrentCallGlobalCallID", collectedCallId.ToString());
                    }
                    else
                    {
                        SQLCommand.Parameters.AddWithValue("@CurrentCallGlobalCallID", string.Empty);
                    }
                    SQLCommand.Parameters.AddWithValue("@DialedDigits", args.Stats.DialedDigits);
                    SQLCommand.Parameters.AddWithValue("@DNIS", args.Stats.DNIS);
                    if (args.Stats.EventStartedAt != default(DateTime))
                    {
                        SQLCommand.Parameters.AddWithValue("@EventStartedAt", args.Stats.EventStartedAt);
                    }
                    else
                    {
                        SQLCommand.Parameters.AddWithValue("@EventStartedAt", default(SqlDateTime));
                    }
                    SQLCommand.Parameters.AddWithValue("@EventState", (short)args.Stats.EventState);
                    SQLCommand.Parameters.AddWithValue("@Extension", args.Stats.Extension);
                    SQLCommand.Parameters.AddWithValue("@IfMakeBusyThisIsTheReason", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@InService", args.Stats.InService);
                    SQLCommand.Parameters.AddWithValue("@IsExternal", args.Stats.IsExternal);
                    SQLCommand.Parameters.AddWithValue("@IsOnSecondaryMedia", args.Stats.IsOnSecondaryMedia);
                    SQLCommand.Parameters.AddWithValue("@IsTollFraud", args.Stats.IsTollFraud);
                    SQLCommand.Parameters.AddWithValue("@Path", args.Stats.Path);
                    SQLCommand.Parameters.AddWithValue("@Rate", args.Stats.Rate);
                    SQLCommand.Parameters.AddWithValue("@ReasonCodeIfMakeBusyOrDnd", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@ReasonCodeIsMkb", args.Stats.ReasonCodeIsMkb);
                    SQLCommand.Parameters.AddWithValue("@WorkTimerCount", args.Stats.WorkTimerCount);
                    SQLCommand.Parameters.AddWithValue("@MakeBusyCode", args.Stats.MakeBusyCode);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);
                   
                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.AgentStates])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }

                    // Close here follows the try and catch directly instead of sitting in a
                    // finally block. The catch takes every Exception, so Close is still reached
                    // after a failed open or execute, and the enclosing using disposes the
                    // connection in any case.
                    SQLConnection.Close();
                }
            }
        }
     
        /// <summary>
        /// Writes an employee's current state into tblData_EmployeeState, creating the row the
        /// first time the key is seen. It follows the same upsert batch and lock pattern as the
        /// agent tables. The list of groups the employee is present in is flattened into one
        /// semicolon-separated string.
        /// </summary>
        internal void UpdateEmployeeState(EmployeeStateChangedEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    // The placeholder row and the UPDATE are both keyed by @StatsPKey, so the
                    // row that is created is the row that is filled.
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_EmployeeState WHERE Pkey=@StatsPKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_EmployeeState(Pkey, HasData) values(@StatsPKey, 0) " +
                    "END " +
                        "UPDATE tblData_EmployeeState SET AgentID=@AgentID, AvailableState=@AvailableState, CallerName=@CallerName, CallerNumber=@CallerNumber, CallEstablishedOn=@CallEstablishedOn, CollectedDigits=@CollectedDigits, DialedDigits=@DialedDigits, DNIS=@DNIS, EventStartedAt=@EventStartedAt, EventState=@EventState, Extension=@Extension, GroupsPresentIn=@GroupsPresentIn, IfMakeBusyThisIsTheReason=@IfMakeBusyThisIsTheReason, IsOnSecondaryMedia=@IsOnSecondaryMedia, IsTollFraud=@IsTollFraud, Path=@Path, Rate=@Rate, ReasonCodeIfMakeBusyOrDnd=@ReasonCodeIfMakeBusyOrDnd, ReasonCodeIsMkb=@ReasonCodeIsMkb, HasData=@HasData WHERE PKey=@StatsPKey";

                    SQLCommand.Parameters.AddWithValue("@StatsPKey", args.Stats.PKey);
                    SQLCommand.Parameters.AddWithValue("@AgentID", args.Stats.AgentID);
                    SQLCommand.Parameters.AddWithValue("@AvailableState", (short)args.Stats.AvailableState);
                    SQLCommand.Parameters.AddWithValue("@CallerName", args.Stats.CallerName);
                    SQLCommand.Parameters.AddWithValue("@CallerNumber", args.Stats.CallerNumber);
                    
                    SQLCommand.Parameters.AddWithValue("@CallEstablishedOn", args.Stats.CallEstablishedOn != default(DateTime) ? (SqlDateTime)args.Stats.CallEstablishedOn : SqlDateTime.Null);
                    
                    
                    SQLCommand.Parameters.AddWithValue("@CollectedDigits", args.Stats.CollectedDigits);
                    SQLCommand.Parameters.AddWithValue("@DialedDigits", args.Stats.DialedDigits);
                    SQLCommand.Parameters.AddWithValue("@DNIS", args.Stats.DNIS);
                    SQLCommand.Parameters.AddWithValue("@EventStartedAt",  args.Stats.EventStartedAt != default(DateTime) ? (SqlDateTime)args.Stats.EventStartedAt : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@EventState", (short)args.Stats.EventState);
                    SQLCommand.Parameters.AddWithValue("@Extension", args.Stats.Extension);
                    var collectedGroupsPresentIn = string.Empty;
                    // Builds the groups string by appending each element's ToString, with a
                    // semicolon after every element but the last. Groups 3, 5 and 8 give 3;5;8,
                    // and a single group 3 gives 3. An empty list leaves string.Empty, which is
                    // sent as an empty string rather than NULL.
                    for (int intIndex = 0; intIndex < args.Stats.GroupsPresentIn.Count; intIndex++)
                    {
                        collectedGroupsPresentIn += args.Stats.GroupsPresentIn[intIndex].ToString();
                        if (intIndex < args.Stats.GroupsPresentIn.Count - 1)
                        {
                            collectedGroupsPresentIn += ";";
                        }
                    }
                    SQLCommand.Parameters.AddWithValue("@GroupsPresentIn", collectedGroupsPresentIn);
                    SQLCommand.Parameters.AddWithValue("@IfMakeBusyThisIsTheReason", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@IsOnSecondaryMedia", args.Stats.IsOnSecondaryMedia);
                    SQLCommand.Parameters.AddWithValue("@IsTollFraud", args.Stats.IsTollFraud);
                    SQLCommand.Parameters.AddWithValue("@Path", args.Stats.Path);
                    SQLCommand.Parameters.AddWithValue("@Rate", args.Stats.Rate);
                    SQLCommand.Parameters.AddWithValue("@ReasonCodeIfMakeBusyOrDnd", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@ReasonCodeIsMkb", args.Stats.ReasonCodeIsMkb);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.DevicePKey);


                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.EmployeeState])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes an extension's current-period counters and durations into tblData_ExtensionNow,
        /// using the insert-if-missing-then-update batch. Counts and percentages are copied as they
        /// are. Most durations are stored as whole seconds, and the last-event and first-contact
        /// times become NULL when unset.
        /// </summary>
        internal void UpdateExtensionNow(ExtensionNowEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_ExtensionNow WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_ExtensionNow(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_ExtensionNow SET ACDCount=@ACDCount, ACDDuration=@ACDDuration, ACDHoldCount=@ACDHoldCount, ACDHoldDuration=@ACDHoldDuration, AvgHandleTime=@AvgHandleTime, BaseExtension=@BaseExtension, ContactsPerHour=@ContactsPerHour, DNDCount=@DNDCount, DNDDuration=@DNDDuration, LastEventReceived=@LastEventReceived, NonACDCount=@NonACDCount, NonACDDuration=@NonACDDuration,NonACDHoldCount=@NonACDHoldCount, NonACDHoldDuration=@NonACDHoldDuration, NotPresentTime=@NotPresentTime, Occupancy=@Occupancy, OnFailover=@OnFailover, OutboundCount=@OutboundCount, OutboundDuration=@OutboundDuration, OutHoldCount=@OutHoldCount, OutHoldDuration=@OutHoldDuration, ShortACDCount=@ShortACDCount, UnavailablePercent=@UnavailablePercent, FirstContactReceived=@FirstContactReceived, HasData=@HasData WHERE PKey=@PKey";


                    SQLCommand.Parameters.AddWithValue("@ACDCount", args.Stats.ACDCount);
                    SQLCommand.Parameters.AddWithValue("@ACDDuration", (long)args.Stats.ACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ACDHoldCount", args.Stats.ACDHoldCount);
                    SQLCommand.Parameters.AddWithValue("@ACDHoldDuration", (long)args.Stats.ACDHoldDuration.TotalSeconds);
                    // AvgHandleTime is passed as fractional seconds, a double, while the other
                    // durations here are truncated to long. An average of 93.75 seconds is sent as
                    // 93.75 rather than 93.
                    SQLCommand.Parameters.AddWithValue("@AvgHandleTime", args.Stats.AvgHandleTime.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@BaseExtension", args.Stats.BaseExtension);
                    SQLCommand.Parameters.AddWithValue("@ContactsPerHour", args.Stats.ContactsPerHour);
                    SQLCommand.Parameters.AddWithValue("@DNDCount", args.Stats.DNDCount);
                    SQLCommand.Parameters.AddWithValue("@DNDDuration", (long)args.Stats.DNDDuration.TotalSeconds);
                    
                    SQLCommand.Parameters.AddWithValue("@LastEventReceived", args.Stats.LastEventReceived != default(DateTime) ? (SqlDateTime)args.Stats.LastEventReceived : SqlDateTime.Null);
                    
                    
                    SQLCommand.Parameters.AddWithValue("@NonACDCount", args.Stats.NonACDCount);
                    SQLCommand.Parameters.AddWithValue("@NonACDDuration", (long)args.Stats.NonACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@NonACDHoldCount", args.Stats.NonACDHoldCount);
                    SQLCommand.Parameters.AddWithValue("@NonACDHoldDuration", (long)args.Stats.NonACDHoldDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@NotPresentTime", (long)args.Stats.NotPresentTime.TotalSeconds);

                    SQLCommand.Parameters.AddWithValue("@Occupancy", (long)args.Stats.Occupancy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@OnFailover", args.Stats.OnFailover);
                    SQLCommand.Parameters.AddWithValue("@OutboundCount", args.Stats.OutboundCount);
                    SQLCommand.Parameters.AddWithValue("@OutboundDuration", (long)args.Stats.OutboundDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@OutHoldCount", args.Stats.OutHoldCount);
                    SQLCommand.Parameters.AddWithValue("@OutHoldDuration", (long)args.Stats.OutHoldDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ShortACDCount", args.Stats.ShortACDCount);
                    SQLCommand.Parameters.AddWithValue("@UnavailablePercent", args.Stats.UnavailablePercent);
                    
                    SQLCommand.Parameters.AddWithValue("@FirstContactReceived",  args.Stats.FirstContactReceived != default(DateTime) ? (SqlDateTime)args.Stats.FirstContactReceived : SqlDateTime.Null);
                    
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);


                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.ExtensionNow])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the live state of one extension into tblData_ExtensionState. This covers caller
        /// identity, dialed and collected digits, the callflow and activity currently running, the
        /// phone display and state, and flags such as in-service and queue membership. It uses the
        /// same upsert batch and per-table lock pattern as the other state tables, and unset
        /// timestamps are sent as NULL.
        /// </summary>
        internal void UpdateExtensionState(ExtensionStateChangedEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_ExtensionState WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_ExtensionState(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_ExtensionState SET ANI=@ANI, AvailableState=@AvailableState, CallerName=@CallerName, CallerNumber=@CallerNumber, CallEstablishedOn=@CallEstablishedOn, CollectedDigits=@CollectedDigits, DialedDigits=@DialedDigits, DNIS=@DNIS, DTMF=@DTMF, EventStartedAt=@EventStartedAt, EventState=@EventState, ExecutingActivityName=@ExecutingActivityName, ExecutingCallflowName=@ExecutingCallflowName, GlobalCallID=@GlobalCallID, HuntGroupDialable=@HuntGroupDialable, IfMakeBusyThisIsTheReason=@IfMakeBusyThisIsTheReason, InService=@InService, IsExternal=@IsExternal, IsOnSecondaryMedia=@IsOnSecondaryMedia, IsQueueMember=@IsQueueMember, IsTollFraud=@IsTollFraud, Path=@Path, PhoneDisplay=@PhoneDisplay, PhoneState=@PhoneState, Rate=@Rate, ReasonCodeIfMakeBusyOrDnd=@ReasonCodeIfMakeBusyOrDnd, Redirection=@Redirection, Reporting=@Reporting, HasData=@HasData WHERE PKey=@PKey";


                    SQLCommand.Parameters.AddWithValue("@ANI", args.Stats.ANI);
                    SQLCommand.Parameters.AddWithValue("@AvailableState", (short)args.Stats.AvailableState);
                    SQLCommand.Parameters.AddWithValue("@CallerName", args.Stats.CallerName);
                    SQLCommand.Parameters.AddWithValue("@CallerNumber", args.Stats.CallerNumber);
                    
                    SQLCommand.Parameters.AddWithValue("@CallEstablishedOn", args.Stats.CallEstablishedOn != default(DateTime) ? (SqlDateTime)args.Stats.CallEstablishedOn : SqlDateTime.Null);
                    
                    
                    SQLCommand.Parameters.AddWithValue("@CollectedDigits", args.Stats.CollectedDigits);
                    SQLCommand.Parameters.AddWithValue("@DialedDigits", args.Stats.DialedDigits);
                    SQLCommand.Parameters.AddWithValue("@DNIS", args.Stats.DNIS);
                    SQLCommand.Parameters.AddWithValue("@DTMF", args.Stats.DTMF);
                    
                    SQLCommand.Parameters.AddWithValue("@EventStartedAt",  args.Stats.EventStartedAt != default(DateTime) ? (SqlDateTime)args.Stats.EventStartedAt : SqlDateTime.Null);
                    
                    
                    SQLCommand.Parameters.AddWithValue("@EventState", (short)args.Stats.EventState);
                    SQLCommand.Parameters.AddWithValue("@ExecutingActivityName", args.Stats.ExecutingActivityName);
                    SQLCommand.Parameters.AddWithValue("@ExecutingCallflowName", args.Stats.ExecutingCallflowName);
                    SQLCommand.Parameters.AddWithValue("@GlobalCallID", args.Stats.GlobalCallID);
                    SQLCommand.Parameters.AddWithValue("@HuntGroupDialable", args.Stats.HuntGroupDialable);
                    SQLCommand.Parameters.AddWithValue("@IfMakeBusyThisIsTheReason", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@InService", args.Stats.InService);
                    SQLCommand.Parameters.AddWithValue("@IsExternal", args.Stats.IsExternal);
                    SQLCommand.Parameters.AddWithValue("@IsOnSecondaryMedia", args.Stats.IsOnSecondaryMedia);
                    SQLCommand.Parameters.AddWithValue("@IsQueueMember", args.Stats.IsQueueMember);
                    SQLCommand.Parameters.AddWithValue("@IsTollFraud", args.Stats.IsTollFraud);
                    SQLCommand.Parameters.AddWithValue("@Path", args.Stats.Path);
                    SQLCommand.Parameters.AddWithValue("@PhoneDisplay", args.Stats.PhoneDisplay);
                    SQLCommand.Parameters.AddWithValue("@PhoneState", args.Stats.PhoneState);
                    SQLCommand.Parameters.AddWithValue("@Rate", args.Stats.Rate);
                    SQLCommand.Parameters.AddWithValue("@ReasonCodeIfMakeBusyOrDnd", args.Stats.ReasonCodeIfMakeBusyOrDnd);
                    SQLCommand.Parameters.AddWithValue("@Redirection", args.Stats.Redirection);
                    SQLCommand.Parameters.AddWithValue("@Reporting", args.Stats.Reporting);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);


                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.ExtensionState])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Hands one IVR call record to proc_UpdateIVRCallRecord, keyed by a CallID derived from
        /// the conversation ID. The supplemental-details dictionary is flattened with
        /// CallDetailsToDelimitedString so it fits in one parameter. Both the IVR snapshot handler
        /// and the IVR delta handler reach this method, and they share the IVRCalls lock with
        /// DeleteIVRCallRecord.
        /// </summary>
        private void InsertIVRCallRecord(IIVRRecord record)
        {
            // The CallID sent to the procedure is ConversationId.GetHashCode().
            // DeleteIVRCallRecord derives its key the same way, so both methods address the same
            // row for a given conversation ID without keeping a separate mapping. The conversation
            // ID itself is also sent as its own parameter.
            var hashCode = record.ConversationId.GetHashCode();
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            { 
                using (SqlCommand SQLCommand = new SqlCommand("proc_UpdateIVRCallRecord", SQLConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                })
                {
                    
                    SQLCommand.Parameters.AddWithValue("@CallID", hashCode);
                    SQLCommand.Parameters.AddWithValue("@ConversationId", record.ConversationId);
                    SQLCommand.Parameters.AddWithValue("@CollectedInfo", record.CollectedInfo);
                    SQLCommand.Parameters.AddWithValue("@FromAddress", record.FromAddress);
                    SQLCommand.Parameters.AddWithValue("@FromName", record.FromName);
                    SQLCommand.Parameters.AddWithValue("@MediaServerId", record.MediaServerId);
                    SQLCommand.Parameters.AddWithValue("@Subject", record.Subject);
                    // The dictionary becomes key and value tokens joined by <|>, or an empty
                    // string when SupplementalDetails is null.
                    SQLCommand.Parameters.AddWithValue("@SupplementalDetails", CallDetailsToDelimitedString(record.SupplementalDetails));
                    SQLCommand.Parameters.AddWithValue("@ToAddress", record.ToAddress);
                    SQLCommand.Parameters.AddWithValue("@ToName", record.ToName);
                    SQLCommand.Parameters.AddWithValue("@ConversationState", record.ConversationState);
                    SQLCommand.Parameters.AddWithValue("@TimeOfferedToSystem", record.TimeOfferedToSystem);
                    SQLCommand.Parameters.AddWithValue("@TransferCount", record.TransferCount);
                    SQLCommand.Parameters.AddWithValue("@Direction", record.Direction);
                    SQLCommand.Parameters.AddWithValue("@RecordState", record.RecordState);
                    
                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.IVRCalls])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Removes the tblData_IVRCalls row whose CallID equals the hash of ConversationId,
        /// computed the same way InsertIVRCallRecord computes it. Deleting a row that is not there
        /// affects zero rows and raises no error, so repeated exit events for one call are absorbed
        /// quietly.
        /// </summary>
        private void DeleteIVRCallRecord(IIVRRecord record)
        {
            var hashCode = record.ConversationId.GetHashCode();
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText = "DELETE FROM tblData_IVRCalls WHERE CallID=@CallID";
                    SQLCommand.Parameters.AddWithValue("@CallID", hashCode);

                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.IVRCalls])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes every record of an IVR snapshot through InsertIVRCallRecord, with one
        /// stored-procedure call per record. Unlike UpdateVisualQueueSnapshot, this method deletes
        /// nothing before writing. An empty snapshot makes no database call.
        /// </summary>
        internal void UpdateIVRCallsSnapshot(IVRStateSnapshotEventArgs args)
        {
            foreach (var record in args.Records)
            {
                InsertIVRCallRecord(record);
            }
        }

        /// <summary>
        /// Applies an IVR delta one record at a time. Active and Paused records are written through
        /// InsertIVRCallRecord, CallExited records are deleted, and records in any other state are
        /// skipped without a database call.
        /// </summary>
        internal void UpdateIVRCallsDelta(IVRStateDeltaEventArgs args)
        {
            foreach (var record in args.RecordsDelta)
            {
                // Both ifs test the same RecordState, and a state cannot be both Active or Paused
                // and CallExited at once, so at most one branch runs per record.
                if (record.RecordState == jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.IVRCallEventState.Active || record.RecordState == jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.IVRCallEventState.Paused)
                {
                    InsertIVRCallRecord(record);
                }
                
                if (record.RecordState == jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData.IVRCallEventState.CallExited)
                {
                    DeleteIVRCallRecord(record);
                }
            }
        }

        /// <summary>
        /// Writes one queue's statistics for one reporting interval into tblData_QueueByPeriod.
        /// Rows are keyed by the queue key together with Interval, so each interval of a queue has
        /// its own row. That row is created with HasData 0 the first time it is seen and then
        /// overwritten by the UPDATE.
        /// </summary>
        internal void UpdateQueueByPeriod(QueueByPeriodEventArgs args)
        {
            // Stats that report no data are dropped before any connection is made. An empty
            // interval therefore neither creates a placeholder row nor overwrites an existing one.
            if (!args.Stats.HasData())
            {
                return;
            }

            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    // The existence check and the UPDATE both filter on PKey and Interval. If
                    // Interval were dropped from the UPDATE's WHERE clause, one interval's figures
                    // would overwrite every interval row of the queue.
                    SQLCommand.CommandText =

                        "IF NOT EXISTS (SELECT Pkey from tblData_QueueByPeriod WHERE Pkey=@PKey and Interval=@Interval) " +
                    "BEGIN " +
                        "INSERT INTO tblData_QueueByPeriod(Pkey, Interval, HasData) values(@PKey, @Interval, 0) " +
                    "END " +
                        "UPDATE tblData_QueueByPeriod SET AnswerPercentage=@AnswerPercentage, AnswerCount=@AnswerCount, AvgTTAbandon=@AvgTTAbandon, AvgTTAnswer=@AvgTTAnswer, AvgTTInterflow=@AvgTTInterflow, InterflowCount=@InterflowCount, RequeueCount=@RequeueCount, ServiceCount=@ServiceCount, ShortAbandonCount=@ShortAbandonCount, AbandonCount=@AbandonCount, TotalTalk=@TotalTalk, AnswerBy1Count=@AnswerBy1Count, AnswerBy2Count=@AnswerBy2Count, AnswerBy3Count=@AnswerBy3Count, AnswerBy4Count=@AnswerBy4Count, AverageTalkTime=@AverageTalkTime, TotalWorktimer=@TotalWorktimer, TotalMakeBusy=@TotalMakeBusy, TotalOccupancy=@TotalOccupancy, AnswerBy1Percent=@AnswerBy1Percent, AnswerBy2Percent=@AnswerBy2Percent, AnswerBy3Percent=@AnswerBy3Percent, AnswerBy4Percent=@AnswerBy4Percent, InternalACDCount=@InternalACDCount, ExternalACDCount=@ExternalACDCount, InternalACDDuration=@InternalACDDuration, ExternalACDDuration=@ExternalACDDuration, TotalTTAbd=@TotalTTAbd, TotalTTAns=@TotalTTAns, TotalTTInt=@TotalTTInt, IntervalTime=@IntervalTime, HasData=@HasData WHERE PKey=@PKey AND Interval=@Interval";


                    SQLCommand.Parameters.AddWithValue("@AnswerPercentage", (short)args.Stats.AnswerPercentage);
                    SQLCommand.Parameters.AddWithValue("@AnswerCount", args.Stats.AnswerCount);
                    SQLCommand.Parameters.AddWithValue("@AvgTTAbandon", (long)args.Stats.AvgTTAbandon.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AvgTTAnswer", (long)args.Stats.AvgTTAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AvgTTInterflow", (long)args.Stats.AvgTTInterflow.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@InterflowCount", args.Stats.InterflowCount);
                    SQLCommand.Parameters.AddWithValue("@RequeueCount", args.Stats.RequeueCount);
                    SQLCommand.Parameters.AddWithValue("@ServiceCount", args.Stats.ServiceCount);
                    SQLCommand.Parameters.AddWithValue("@ShortAbandonCount", args.Stats.ShortAbandonCount);
                    SQLCommand.Parameters.AddWithValue("@AbandonCount", args.Stats.AbandonCount);
                    SQLCommand.Parameters.AddWithValue("@TotalTalk", (long)args.Stats.TotalTalk.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy1Count", args.Stats.AnswerBy1Count);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy2Count", args.Stats.AnswerBy2Count);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy3Count", args.Stats.AnswerBy3Count);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy4Count", args.Stats.AnswerBy4Count);
                    SQLCommand.Parameters.AddWithValue("@AverageTalkTime", (long)args.Stats.AverageTalkTime.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalWorktimer", (long)args.Stats.TotalWorktimer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalMakeBusy", (long)args.Stats.TotalMakeBusy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalOccupancy", (long)args.Stats.TotalOccupancy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy1Percent", args.Stats.AnswerBy1Percent);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy2Percent", args.Stats.AnswerBy2Percent);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy3Percent", args.Stats.AnswerBy3Percent);
                    SQLCommand.Parameters.AddWithValue("@AnswerBy4Percent", args.Stats.AnswerBy4Percent);
                    SQLCommand.Parameters.AddWithValue("@InternalACDCount", args.Stats.InternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDCount", args.Stats.ExternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@InternalACDDuration", args.Stats.InternalACDDuration);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDDuration", args.Stats.ExternalACDDuration);
                    SQLCommand.Parameters.AddWithValue("@TotalTTAbd", (long)args.Stats.TotalTTAbd.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalTTAns", (long)args.Stats.TotalTTAns.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalTTInt", (long)args.Stats.TotalTTInt.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@IntervalTime", args.Stats.IntervalTime);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);
                    // Interval is narrowed to short, and the same SmallInt value is used for the
                    // existence check, the placeholder insert and the UPDATE filter.
                    SQLCommand.Parameters.AddWithValue("@Interval", (short)args.Stats.Interval);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);

                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.QueueByPeriod])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Writes a queue's live snapshot into tblData_QueueNow under the QueueNow lock, using the
        /// insert-if-missing-then-update batch. The snapshot covers agent counts by state,
        /// waiting-call figures, the estimated wait and the queue state.
        /// </summary>
        internal void UpdateQueueNow(QueueNowEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText =
                        "IF NOT EXISTS (SELECT Pkey from tblData_QueueNow WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_QueueNow(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_QueueNow SET ACD=@ACD, Associated=@Associated, AvailableAgents=@AvailableAgents, CW=@CW, DND=@DND, EstimatedWaitTime=@EstimatedWaitTime, Idle=@Idle, InService=@InService, LastQueueUpdateReceived=@LastQueueUpdateReceived, LoggedOut=@LoggedOut, LW=@LW, LWStartedTime=@LWStartedTime, LWStartedTimeMediaServerId=@LWStartedTimeMediaServerId, NonACD=@NonACD, Out=@Out, PresentNotOnThisQueue=@PresentNotOnThisQueue, State=@State, Unavailable=@Unavailable, HasData=@HasData WHERE PKey=@PKey";

                    SQLCommand.Parameters.AddWithValue("@ACD", args.Stats.ACD);
                    SQLCommand.Parameters.AddWithValue("@Associated", args.Stats.Associated);
                    SQLCommand.Parameters.AddWithValue("@AvailableAgents", args.Stats.AvailableAgents);
                    SQLCommand.Parameters.AddWithValue("@CW", args.Stats.CW);
                    SQLCommand.Parameters.AddWithValue("@DND", args.Stats.DND);
                    // The estimated wait is sent as fractional seconds, so 45.2 seconds is sent as
                    // 45.2 rather than truncated to 45.
                    SQLCommand.Parameters.AddWithValue("@EstimatedWaitTime", args.Stats.EstimatedWaitTime.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Idle", args.Stats.Idle);
                    SQLCommand.Parameters.AddWithValue("@InService", args.Stats.InService);
                    SQLCommand.Parameters.AddWithValue("@LastQueueUpdateReceived", args.Stats.LastQueueUpdateReceived);
                    SQLCommand.Parameters.AddWithValue("@LoggedOut", args.Stats.LoggedOut);
                    SQLCommand.Parameters.AddWithValue("@LW", args.Stats.LW);

                    // LWStartedTime is sent as NULL when it holds DateTime's default. Otherwise it
                    // is converted to SqlDateTime before the try block, like the other optional
                    // timestamps.
                    SQLCommand.Parameters.AddWithValue("@LWStartedTime",
                                                       args.Stats.LWStartedTime != default(DateTime)
                                                           ? (SqlDateTime)args.Stats.LWStartedTime
                                                           : SqlDateTime.Null);

                    SQLCommand.Parameters.AddWithValue("@LWStartedTimeMediaServerId", args.Stats.LWStartedTimeMediaServerId);

                    SQLCommand.Parameters.AddWithValue("@NonACD", args.Stats.NonACD);
                    SQLCommand.Parameters.AddWithValue("@Out", args.Stats.Out);
                    SQLCommand.Parameters.AddWithValue("@PresentNotOnThisQueue", args.Stats.PresentNotOnThisQueue);
                    SQLCommand.Parameters.AddWithValue("@State", (short)args.Stats.State);
                    SQLCommand.Parameters.AddWithValue("@Unavailable", args.Stats.Unavailable);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);
                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.QueueNow])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }

                    SQLConnection.Close();
                }
            }
        }

        /// <summary>
        /// Writes a queue's running totals into tblData_QueueTotals under the QueueTotals lock,
        /// using the insert-if-missing-then-update batch. The totals cover the whole period plus
        /// the same measures over the last hour and the last 15 minutes. Percentages are narrowed
        /// to short, most times are sent as fractional seconds, and HasData is set true on every
        /// update.
        /// </summary>
        internal void UpdateQueueTotals(QueueTotalsEventArgs args)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText =
                        "IF NOT EXISTS (SELECT Pkey from tblData_QueueTotals WHERE Pkey=@PKey) " +
                    "BEGIN " +
                        "INSERT INTO tblData_QueueTotals(Pkey, HasData) values(@PKey, 0) " +
                    "END " +
                        "UPDATE tblData_QueueTotals SET AbandonedCalls=@AbandonedCalls, AnsweredByGroup1=@AnsweredByGroup1, AnsweredByGroup1Count=@AnsweredByGroup1Count, AnsweredByGroup2=@AnsweredByGroup2, AnsweredByGroup2Count=@AnsweredByGroup2Count, AnsweredByGroup3=@AnsweredByGroup3, AnsweredByGroup3Count=@AnsweredByGroup3Count, AnsweredByGroup4=@AnsweredByGroup4, AnsweredByGroup4Count=@AnsweredByGroup4Count, AnsweredCalls=@AnsweredCalls, AnsweredPercentage=@AnsweredPercentage, AverageTalkTime=@AverageTalkTime, AverageTimeToAbandon=@AverageTimeToAbandon, AverageTimeToAnswer=@AverageTimeToAnswer, CurrentUnavailable=@CurrentUnavailable, DialOutOfQueueCalls=@DialOutOfQueueCalls, InterFlowedCalls=@InterFlowedCalls, Last15MinutesAbandoned=@Last15MinutesAbandoned, Last15MinutesAbandonedPercentage=@Last15MinutesAbandonedPercentage, Last15MinutesAnseredPerentage=@Last15MinutesAnseredPerentage, Last15MinutesAnswered=@Last15MinutesAnswered, Last15MinutesAvgTimeToAnswer=@Last15MinutesAvgTimeToAnswer, Last15MinutesInterFlowed=@Last15MinutesInterFlowed, Last15MinutesOffered=@Last15MinutesOffered, Last15MinutesTalkTime=@Last15MinutesTalkTime, Last15MinutesTimeToAnswer=@Last15MinutesTimeToAnswer, Last15MinutesTSF=@Last15MinutesTSF, Last15MinutesUnavailable=@Last15MinutesUnavailable, LastHourAbandoned=@LastHourAbandoned, LastHourAbandonedPercentage=@LastHourAbandonedPercentage, LastHourAnsweredCalls=@LastHourAnsweredCalls, LastHourAnsweredPercentage=@LastHourAnsweredPercentage, LastHourAvgTimeToAnswer=@LastHourAvgTimeToAnswer, LastHourInterFlowed=@LastHourInterFlowed, LastHourOffered=@LastHourOffered, LastHourTalkTime=@LastHourTalkTime, LastHourTimeToAnswer=@LastHourTimeToAnswer, LastHourTSF=@LastHourTSF, LastHourUnavailable=@LastHourUnavailable, RequeudedCalls=@RequeudedCalls, ServicePercentage=@ServicePercentage, TotalAbandonedPercentage=@TotalAbandonedPercentage, TotalMakeBusy=@TotalMakeBusy, TotalOccupancy=@TotalOccupancy, TotalTalk=@TotalTalk, TotalUnavailable=@TotalUnavailable, TotalWorktimer=@TotalWorktimer, TotalTTAns=@TotalTTAns, TotalTTAbd=@TotalTTAbd, InternalACDCount=@InternalACDCount, InternalACDDuration=@InternalACDDuration, ExternalACDCount=@ExternalACDCount, ExternalACDDuration=@ExternalACDDuration, ServiceCount=@ServiceCount, LastHourInternalACDCount=@LastHourInternalACDCount, LastHourInternalACDDuration=@LastHourInternalACDDuration, LastHourExternalACDCount=@LastHourExternalACDCount, LastHourExternalACDDuration=@LastHourExternalACDDuration, LastHourServiceCount=@LastHourServiceCount, Last15MinutesInternalACDCount=@Last15MinutesInternalACDCount, Last15MinutesInternalACDDuration=@Last15MinutesInternalACDDuration, Last15MinutesExternalACDCount=@Last15MinutesExternalACDCount, Last15MinutesExternalACDDuration=@Last15MinutesExternalACDDuration, Last15MinutesServiceCount=@Last15MinutesServiceCount, HasData=@HasData WHERE PKey=@PKey";


                    SQLCommand.Parameters.AddWithValue("@AbandonedCalls", args.Stats.AbandonedCalls);
                    // Each percentage and group value is cast to short so the parameter is
                    // inferred as SmallInt. If the stat holds a fractional number, the explicit
                    // cast truncates it toward zero, so 87.6 would become 87.
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup1", (short)args.Stats.AnsweredByGroup1);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup1Count", args.Stats.AnsweredByGroup1Count);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup2", (short)args.Stats.AnsweredByGroup2);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup2Count", args.Stats.AnsweredByGroup2Count);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup3", (short)args.Stats.AnsweredByGroup3);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup3Count", args.Stats.AnsweredByGroup3Count);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup4", (short)args.Stats.AnsweredByGroup4);
                    SQLCommand.Parameters.AddWithValue("@AnsweredByGroup4Count", args.Stats.AnsweredByGroup4Count);
                    SQLCommand.Parameters.AddWithValue("@AnsweredCalls", args.Stats.AnsweredCalls);
                    SQLCommand.Parameters.AddWithValue("@AnsweredPercentage", (short)args.Stats.AnsweredPercentage);
                    // Unlike UpdateQueueByPeriod, the durations here are not truncated.
                    // TotalSeconds is sent as a double, so an average talk time of 1 minute 30.5
                    // seconds is sent as 90.5.
                    SQLCommand.Parameters.AddWithValue("@AverageTalkTime", args.Stats.AverageTalkTime.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AverageTimeToAbandon", args.Stats.AverageTimeToAbandon.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@AverageTimeToAnswer", args.Stats.AverageTimeToAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@CurrentUnavailable", args.Stats.CurrentUnavailable);
                    SQLCommand.Parameters.AddWithValue("@DialOutOfQueueCalls", args.Stats.DialOutOfQueueCalls);
                    SQLCommand.Parameters.AddWithValue("@InterFlowedCalls", args.Stats.InterFlowedCalls);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesAbandoned", args.Stats.Last15MinutesAbandoned);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesAbandonedPercentage", (short)args.Stats.Last15MinutesAbandonedPercentage);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesAnseredPerentage", (short)args.Stats.Last15MinutesAnseredPerentage);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesAnswered", args.Stats.Last15MinutesAnswered);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesAvgTimeToAnswer", args.Stats.Last15MinutesAvgTimeToAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesInterFlowed", args.Stats.Last15MinutesInterFlowed);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesOffered", args.Stats.Last15MinutesOffered);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesTalkTime", args.Stats.Last15MinutesTalkTime);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesTimeToAnswer", args.Stats.Last15MinutesTimeToAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesTSF", args.Stats.Last15MinutesTSF);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesUnavailable", args.Stats.Last15MinutesUnavailable);
                    SQLCommand.Parameters.AddWithValue("@LastHourAbandoned", args.Stats.LastHourAbandoned);
                    SQLCommand.Parameters.AddWithValue("@LastHourAbandonedPercentage", (short)args.Stats.LastHourAbandonedPercentage);
                    SQLCommand.Parameters.AddWithValue("@LastHourAnsweredCalls", args.Stats.LastHourAnsweredCalls);
                    SQLCommand.Parameters.AddWithValue("@LastHourAnsweredPercentage", (short)args.Stats.LastHourAnsweredPercentage);
                    SQLCommand.Parameters.AddWithValue("@LastHourAvgTimeToAnswer", args.Stats.LastHourAvgTimeToAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@LastHourInterFlowed", args.Stats.LastHourInterFlowed);
                    SQLCommand.Parameters.AddWithValue("@LastHourOffered", args.Stats.LastHourOffered);
                    SQLCommand.Parameters.AddWithValue("@LastHourTalkTime", args.Stats.LastHourTalkTime);
                    SQLCommand.Parameters.AddWithValue("@LastHourTimeToAnswer", args.Stats.LastHourTimeToAnswer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@LastHourTSF", args.Stats.LastHourTSF);
                    SQLCommand.Parameters.AddWithValue("@LastHourUnavailable", args.Stats.LastHourUnavailable);
                    SQLCommand.Parameters.AddWithValue("@RequeudedCalls", args.Stats.RequeudedCalls);
                    SQLCommand.Parameters.AddWithValue("@ServicePercentage", (short)args.Stats.ServicePercentage);
                    SQLCommand.Parameters.AddWithValue("@TotalAbandonedPercentage", (short)args.Stats.TotalAbandonedPercentage);
                    SQLCommand.Parameters.AddWithValue("@TotalMakeBusy", args.Stats.TotalMakeBusy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalOccupancy", args.Stats.TotalOccupancy.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalTalk", args.Stats.TotalTalk.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalUnavailable", args.Stats.TotalUnavailable);
                    SQLCommand.Parameters.AddWithValue("@TotalWorktimer", args.Stats.TotalWorktimer.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalTTAns", args.Stats.TotalTTAns.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@TotalTTAbd", args.Stats.TotalTTAbd.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@InternalACDCount", args.Stats.InternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@InternalACDDuration", args.Stats.InternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDCount", args.Stats.ExternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@ExternalACDDuration", args.Stats.ExternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@ServiceCount", args.Stats.ServiceCount);
                    SQLCommand.Parameters.AddWithValue("@LastHourInternalACDCount", args.Stats.LastHourInternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@LastHourInternalACDDuration", args.Stats.LastHourInternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@LastHourExternalACDCount", args.Stats.LastHourExternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@LastHourExternalACDDuration", args.Stats.LastHourExternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@LastHourServiceCount", args.Stats.LastHourServiceCount);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesInternalACDCount", args.Stats.Last15MinutesInternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesInternalACDDuration", args.Stats.Last15MinutesInternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesExternalACDCount", args.Stats.Last15MinutesExternalACDCount);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesExternalACDDuration", args.Stats.Last15MinutesExternalACDDuration.TotalSeconds);
                    SQLCommand.Parameters.AddWithValue("@Last15MinutesServiceCount", args.Stats.Last15MinutesServiceCount);
                    SQLCommand.Parameters.AddWithValue("@HasData", true);
                    SQLCommand.Parameters.AddWithValue("@PKey", args.Stats.PKey);

                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.QueueTotals])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }
        


        /// <summary>
        /// Writes one device attached to a visual-queue record through
        /// proc_UpdateVisualQueueBaseDevice. The device is tagged with the ticket ID, the call ID
        /// and a device-type code so the devices of one call can be told apart. A null device is
        /// skipped before any logging or connection work. Only InsertVisualQueueRecord calls this
        /// method, and it does so while holding the VisualQueueBaseRecord lock.
        /// </summary>
        private void InsertVisualQueueBaseDevice(string deviceType, string ticketId, string callID, BaseDevice device)
        {
            if (device == null)
            {
                return;
            }

            // This trace entry is written for each non-null device before the write is attempted,
            // so the trace shows the attempt even when the procedure then fails.
            Logger.Log(this, Level.Trace, "InsertVisualQueueBaseDevice CallId[{0}] ticketId[{1}] deviceType [{2}]", callID, ticketId, deviceType);
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = new SqlCommand("proc_UpdateVisualQueueBaseDevice", SQLConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                })
                {

                    SQLCommand.Parameters.AddWithValue("@TicketId", ticketId);
                    SQLCommand.Parameters.AddWithValue("@CallID", callID);
                    SQLCommand.Parameters.AddWithValue("@DeviceDomain", device.DeviceDomain);
                    // Null text fields are replaced with empty strings so that each procedure
                    // parameter carries a value. AddWithValue with a plain null would leave the
                    // parameter without a value, and SqlClient treats such a parameter as not
                    // supplied.
                    SQLCommand.Parameters.AddWithValue("@Name", device.Name ?? string.Empty);
                    SQLCommand.Parameters.AddWithValue("@DialedDigits", device.DialedDigits ?? string.Empty);
                    SQLCommand.Parameters.AddWithValue("@AdvisoryMessage", device.AdvisoryMessage ?? string.Empty);
                    SQLCommand.Parameters.AddWithValue("@CallReferenceID", device.CallReferenceID.ToString() ?? string.Empty);
                    SQLCommand.Parameters.AddWithValue("@DeviceType", deviceType);

                    try
                    {
                        // This lock is taken while the caller already holds the
                        // VisualQueueBaseRecord lock. It is taken nowhere else, so within this
                        // class the two locks are always acquired in the order record first, then
                        // device.
                        lock (syncObjects[SyncObjectsKeys.VisualQueueBaseDevice])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }
        
        private void InsertVisualQueueRecord(BaseRecord record)
        {
            if (string.IsNullOrEmpty(record.MiTAIGlobalId))
            {
                Logger.Log(Level.Error, "Not updating visual queue record due to the fact the mitaiglobalcallID is null or empty call ID is [{0}]", record.ID.ID);
                return;
            }

            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            { 
                using (SqlCommand SQLCommand = new SqlCommand("proc_UpdateVisualQueueBaseRecord", SQLConnection)
                {
                    CommandType = System.Data.CommandType.StoredProcedure
                })
                {
                    // The ticket ID is the value DeleteVisualQueueRecord matches on and the value
                    // passed to each device write, so the record row and the device rows of one
                    // call share it.
                    SQLCommand.Parameters.AddWithValue("@TicketId", record.MiTAIGlobalId);
                    SQLCommand.Parameters.AddWithValue("@CallID", record.ID.ID);
                    SQLCommand.Parameters.AddWithValue("@CallState", record.State);                    
                    SQLCommand.Parameters.AddWithValue("@Priority", record.Priority);               
                    SQLCommand.Parameters.AddWithValue("@TimeOfferedToSystem", record.TimeOfferedToSystem != default(DateTime) ? (SqlDateTime)record.TimeOfferedToSystem : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@TimeOfferedToQueue", record.TimeOfferedToQueue != default(DateTime) ? (SqlDateTime)record.TimeOfferedToQueue : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@TimeAbandoned", record.TimeAbandoned != default(DateTime) ? (SqlDateTime)record.TimeAbandoned : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@LastCallbackTime", record.LastCallbackTime != default(DateTime) ? (SqlDateTime)record.LastCallbackTime : SqlDateTime.Null);
                    SQLCommand.Parameters.AddWithValue("@Queue", record.Queue);
                    SQLCommand.Parameters.AddWithValue("@LastCallbackEmployee", record.LastCallbackEmployee);
                    SQLCommand.Parameters.AddWithValue("@TransferCount", record.TransferCount);
                    SQLCommand.Parameters.AddWithValue("@IsVWMAbandonCallback", record.IsVWMAbandonCallback);
                    SQLCommand.Parameters.AddWithValue("@Details", record.Details ?? string.Empty);
                    SQLCommand.Parameters.AddWithValue("@SubjectOrDINS", record.SubjectOrDINS ?? string.Empty);
                    
                    try
                    {
                        // The record procedure and the three device writes run under a single hold
                        // of the VisualQueueBaseRecord lock. ClearVisualQueueSnapshot and
                        // DeleteVisualQueueRecord from this instance therefore cannot run between
                        // the record write and its devices. If the record procedure throws,
                        // control jumps to the catch below before any device is written. A failed
                        // device write is logged inside InsertVisualQueueBaseDevice, and the
                        // remaining devices are still attempted.
                        lock (syncObjects[SyncObjectsKeys.VisualQueueBaseRecord])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();

                            // Devices are written after the record, in the fixed order CallerInfo,
                            // ForwardDestination, ForwardInfo. Each device write opens its own
                            // connection, and any device that is null is skipped inside
                            // InsertVisualQueueBaseDevice.
                            InsertVisualQueueBaseDevice(IVQDeviceTypeCallerInfo, record.MiTAIGlobalId, record.ID.ID, record.CallerInfo);
                            InsertVisualQueueBaseDevice(IVQDeviceTypeForwardDestination, record.MiTAIGlobalId, record.ID.ID, record.ForwardDestination);
                            InsertVisualQueueBaseDevice(IVQDeviceTypeForwardInfo, record.MiTAIGlobalId, record.ID.ID, record.ForwardInfo);
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the visual-queue record row whose TicketId matches the call's MiTAIGlobalId,
        /// under the same lock as the record writes. Unlike the insert path, this method has no
        /// empty-ID check. A row that is not there affects zero rows without error.
        /// </summary>
        private void DeleteVisualQueueRecord(BaseRecord record)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    SQLCommand.CommandText = "DELETE FROM tblData_VisualQueueBaseRecord WHERE TicketId=@TicketId";
                    SQLCommand.Parameters.AddWithValue("@TicketId", record.MiTAIGlobalId);

                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.VisualQueueBaseRecord])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }
        
        /// <summary>
        /// Purges a queue's visual-queue records before a new snapshot is written. It keeps only
        /// the records abandoned within the last 24 hours, measured by the database server's clock.
        /// The full command text is written to the trace log before the command runs.
        /// </summary>
        private void ClearVisualQueueSnapshot(Guid queueId)
        {
            using (var SQLConnection = new SqlConnection(m_SQLConnnectionString))
            {
                using (SqlCommand SQLCommand = SQLConnection.CreateCommand())
                {
                    // AND binds tighter than OR, so inside the parentheses a row qualifies if it
                    // was abandoned more than 24 hours before GetDate() or was never abandoned.
                    // With the server time at noon, a row abandoned at 09:00 the same day is kept,
                    // a row abandoned at 09:00 the previous day is deleted, and a row with NULL
                    // TimeAbandoned is deleted.
                    SQLCommand.CommandText = "DELETE FROM tblData_VisualQueueBaseRecord where queue = @Queue and (TimeAbandoned is not null  and TimeAbandoned < DATEADD(hour, -24, GetDate()) or TimeAbandoned is null)";
                    SQLCommand.Parameters.AddWithValue("@Queue", queueId);
                    Logger.Log(this, Level.Trace, SQLCommand.CommandText);
                    try
                    {
                        lock (syncObjects[SyncObjectsKeys.VisualQueueBaseRecord])
                        {
                            SQLConnection.Open();
                            SQLCommand.ExecuteNonQuery();
                        }
                    }
                    catch (Exception objException)
                    {
                        Logger.Log(Level.Error, objException.Message, objException.StackTrace);
                    }
                    finally
                    {
                        SQLConnection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces a queue's visual-queue contents with a snapshot. The purge runs first, then
        /// each record in the queue goes through InsertVisualQueueRecord, costing one procedure
        /// call plus up to three device calls per record. The order matters, because purging after
        /// inserting would delete the rows just written. Recently abandoned rows survive the purge
        /// and remain alongside the snapshot rows.
        /// </summary>
        internal void UpdateVisualQueueSnapshot(VisualQueueSnapshotEventArgs args)
        {
            ClearVisualQueueSnapshot(args.DevicePKey);
            foreach (var call in args.RecordsInQueue)
            {
                InsertVisualQueueRecord(call);
            }
        }

        /// <summary>
        /// Applies visual-queue changes one record at a time. Entries whose Call is null are
        /// skipped, and each remaining call is either written or deleted according to its state.
        /// </summary>
        internal void UpdateVisualQueueDelta(VisualQueueDeltaEventArgs args)
        {
            foreach (var callEventArg in args.RecordsDelta)
            {
                if (callEventArg.Call != null)
                {
                    // The states New, Queued, VisualQueueOnHold, VisualQueueAbandoned and
                    // VisualQueueCallback keep the call in the table and are written through
                    // InsertVisualQueueRecord. Every other state falls to the default branch,
                    // which deletes the call's row by ticket ID. Abandoned calls therefore stay in
                    // the table until a snapshot purge finds their abandon time more than 24 hours
                    // old.
                    switch (callEventArg.Call.State)
                    {
                        case CallState.New:
                        case CallState.Queued:
                        case CallState.VisualQueueOnHold:
                        case CallState.VisualQueueAbandoned:
                        case CallState.VisualQueueCallback:
                            Logger.Log(this, Level.Trace, "Inserting Visual Data Record CallID [{0}] State: [{1}]", callEventArg.Call.ID.ID, callEventArg.Call.State);
                            InsertVisualQueueRecord(callEventArg.Call);
                            break;
                        default:
                            Logger.Log(this, Level.Trace, "Deleting Visual Data Record CallID [{0}] State: [{1}]", callEventArg.Call.ID.ID, callEventArg.Call.State);
                            DeleteVisualQueueRecord(callEventArg.Call);
                            break;
                    }
                }
            }
        }
    }
}
