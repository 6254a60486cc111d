/*
 * Reads saved real-time contact-centre statistics back out of a family of SQL Server tables and
 * rebuilds the in-memory state objects from them: agent inbox, shift and state data, employee,
 * extension and queue figures, IVR calls, presence and visual-queue records. Each read method
 * opens its own connection from the stored connection string, runs one SELECT *, and maps columns
 * to properties by position through ReadValue, so the column order of each table is part of the
 * contract. Single-key overloads filter on PKey and start reading at column 1. Bulk overloads read
 * the key from column 0, and many of them keep only rows whose HasData flag is true. Failures are
 * logged rather than thrown, so a caller receives whatever had been built before the error, which
 * may be empty.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.IO;
using jaltaRen.Realtime;
using jaltaRen.Configuration;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Lookup;
using jaltaRen.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.StateData;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Configuration;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Common;
using System.Security.AccessControl;
using System.Security.Principal;
using jaltaRen.CallControl.Events;

namespace RTStatsSnapshot {
    /// <summary>
    /// Holds no state beyond the connection string, so its read methods are independent of one
    /// another and can be called in any order.
    /// </summary>
    internal class BackupSQLReader {

        /// <summary>
        /// Used by every read method to open a new SqlConnection. No connection is kept between
        /// calls.
        /// </summary>
        private readonly string m_SQLConnnectionString;

        /// <summary>
        /// Only stores the string. Nothing is opened or validated here, so a bad connection string
        /// first surfaces as a logged error inside whichever read method runs first.
        /// </summary>
        public BackupSQLReader( string ConnectionString ) {
            this.m_SQLConnnectionString = ConnectionString;
        }

        /// <summary>
        /// Builds a map from media id to a pair of times: Item1 is the stored current UTC time and
        /// Item2 the media origination time. It reads columns 0 to 3 of every tblData_MediaTime row
        /// flagged HasData. On a connection or query failure the map holds only the rows read
        /// before the error.
        /// </summary>
        internal Dictionary<int, Tuple<DateTime, DateTime>> ReadMediaTimes()
        {
            Dictionary<int, Tuple<DateTime, DateTime>> MediaTimes = new Dictionary<int, Tuple<DateTime, DateTime>>();

            // The connection lives only for this call. The using blocks dispose the command and
            // the connection even when the catch below has swallowed an exception.
            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    // Columns are read by ordinal, not by name, so SELECT * depends on the table
                    // keeping MediaId, CurrentUtcTime, origination time and HasData as its first
                    // four columns.
                    cmd.CommandText = "SELECT * FROM tblData_MediaTime WHERE HasData=@HasData";

                    // A boxed bool sent through AddWithValue is typed as a SQL bit parameter, so
                    // the filter matches rows whose HasData bit is 1.
                    cmd.Parameters.AddWithValue( "@HasData", true );

                    // Opening the connection is inside the try, so an unreachable server is logged
                    // the same way as a bad row and the method still returns a map, possibly
                    // empty.
                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                // The unboxing cast in ReadValue needs the column to hold a SQL
                                // smallint. The short is then widened to the int key of the map.
                                short MediaId = this.ReadValue<short>( reader, 0 ); // index 0
                                DateTime CurrentUtcTime = this.ReadValue<DateTime>( reader, 1 );
                                DateTime CurrentMediaOriginationTime = this.ReadValue<DateTime>( reader, 2 );
                                bool HasData = this.ReadValue<bool>( reader, 3 );
                                // The indexer overwrites rather than throws. If two rows share a
                                // MediaId, the later row returned by the reader wins.
                                MediaTimes[ MediaId ] = new Tuple<DateTime, DateTime>( CurrentUtcTime, CurrentMediaOriginationTime );
                            }
                        }
                    } catch ( Exception ex ) {
                        // Only the message and stack trace are logged. The exception goes no
                        // further, which is why every reader in this class can return partial
                        // data.
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    }
                }
            }

            return MediaTimes;
        }

        /// <summary>
        /// Central column converter used by almost every mapping below. A NULL column yields
        /// default(T): zero for numbers, false for bool, DateTime.MinValue for DateTime, null for
        /// string and for List&lt;string&gt;. Two target types get special conversions. All others
        /// are a plain unboxing cast of the raw column value.
        /// </summary>
        private T ReadValue<T>( SqlDataReader reader, int index ) {
            if ( reader.IsDBNull( index ) ) {
                return default( T );
            }
            else if ( typeof( T ) == typeof( TimeSpan ) ) {
                // Durations are stored as whole seconds in a bigint column. For example, a stored
                // 90 becomes new TimeSpan(0, 0, 90), which is 00:01:30. GetInt64 requires a bigint
                // column, and the (int) cast keeps only the low 32 bits of the long in the default
                // unchecked context.
                return ( T )( object )new TimeSpan( 0, 0, ( int )reader.GetInt64( index ) );
            }
            else if ( typeof( T ) == typeof( List<string> ) ) {
                // Lists are stored as one semicolon-separated string. For example, "a;b;" yields
                // three entries, "a", "b" and an empty string, and an empty column value yields a
                // list holding one empty string. A NULL column returns null before this branch is
                // reached.
                return ( T )( object )new List<string>( reader.GetString( index ).Split( ';' ) );
            }
            else {
                // Unboxing needs the boxed column value to be exactly T, or T's underlying type
                // for an enum. So short needs smallint, int needs int, byte needs tinyint, bool
                // needs bit and Guid needs uniqueidentifier. Any mismatch throws
                // InvalidCastException, which ends the caller's read loop through its catch block.
                return ( T )reader[ index ];
            }

        }

        /// <summary>
        /// Turns a flat delimited string into key/value pairs for IVR supplemental details.
        /// Elements at even positions are keys and the element that follows each one is its value.
        /// </summary>
        private IDictionary<string, string> CallDetailsFromDelimetedString( string data ) {
            IDictionary<string, string> details = new Dictionary<string, string>();

            // A null or empty input gives an empty dictionary rather than null, so callers can
            // enumerate the result without a check.
            if ( String.IsNullOrEmpty( data ) )
                return details;

            // Split on a char array treats '<', '|' and '>' each as a separator on its own.
            // Adjacent separator characters therefore produce empty slugs, and these take part in
            // the key/value pairing like any other slug.
            string[] slugs = data.Split( "<|>".ToCharArray() );

            // Pairing trace: "k1|v1<k2>v2" splits into [k1, v1, k2, v2]. At i=1 it stores k1→v1,
            // and at i=3 it stores k2→v2. With an odd slug count, the last slug has no partner and
            // is dropped.
            for ( int i = 0; i < slugs.Count(); ++i ) {
                if ( i % 2 != 0 ) {
                    // A repeated key overwrites its earlier value instead of throwing, so the last
                    // occurrence in the string wins.
                    details[ slugs[ i - 1 ] ] = slugs[ i ];
                }
            }
            return details;
        }

        #region AgentInbox
        /// <summary>
        /// Returns the inbox for one PKey, with one AgentInboxItem per matching tblData_AgentInbox
        /// row. The container is created up front, so an unknown key or a failed query returns an
        /// inbox with an empty Items list rather than null.
        /// </summary>
        internal AgentInboxData ReadAgentInbox( Guid PKey ) {
            // The PKey passed in is used as the inbox key. Column 0 of the rows is never read
            // here, because the WHERE clause already fixes it.
            AgentInboxData agentInboxData = new AgentInboxData( PKey, new List<IAgentInboxItem>() );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentInbox WHERE PKey=@PKey";

                    // A Guid passed to AddWithValue becomes a uniqueidentifier parameter, so it is
                    // compared with PKey directly as a GUID.
                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                // Column 5 is read first because the item's constructor needs it.
                                // GetString does not go through ReadValue, so a NULL in column 5
                                // throws, and the rows after it are lost to the catch block.
                                AgentInboxItem item = new AgentInboxItem( reader.GetString( 5 ) );
                                // Pre-increment starting from 0 makes the first read column 1,
                                // skipping the PKey column that the WHERE clause already fixes.
                                int index = 0;

                                // Columns 1 to 4 hold ClientInfo, FromAddress, FromName and
                                // MediaSpecificInfo, in that order.
                                item.ClientInfo = ReadValue<string>( reader, ++index );
                                item.FromAddress = ReadValue<string>( reader, ++index );
                                item.FromName = ReadValue<string>( reader, ++index );
                                item.MediaSpecificInfo = ReadValue<string>( reader, ++index );

                                //Creating this object needs this value, which is read before
                                index++;

                                // The bare increment above moves index from 4 to 5, and this
                                // pre-increment reads column 6. Column 5 was consumed by the
                                // constructor, so it is stepped over rather than read twice.
                                item.QueueID = ReadValue<Guid>( reader, ++index );
                                // The column must be a SQL int for the unboxing to succeed. The
                                // integer is then cast to InboxItemState without any range check.
                                item.State = ( InboxItemState )ReadValue<int>( reader, ++index );
                                item.Subject = ReadValue<string>( reader, ++index );
                                // Any of these time columns that is NULL comes back as
                                // DateTime.MinValue, not as a missing value.
                                item.TimeEstablishedByAgent = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfferedToAgent = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfferedToQueue = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfferedToSystem = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfLastAgentResponse = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfLastCustomerResponse = ReadValue<DateTime>( reader, ++index );
                                item.TimeOfLastTransition = ReadValue<DateTime>( reader, ++index );
                                item.ToAddress = ReadValue<string>( reader, ++index );
                                item.ToName = ReadValue<string>( reader, ++index );
                                // TransferCount is column 18, the last one read. That gives 19
                                // columns per row, counting the PKey column that this overload
                                // skips.
                                item.TransferCount = ReadValue<int>( reader, ++index );

                                // Rows are appended in the order the reader returns them. The
                                // query has no ORDER BY, so that order is not guaranteed.
                                agentInboxData.Items.Add( item );
                            }
                        }
                    } catch ( Exception ex ) {
                        // Items added before a failure stay in agentInboxData.Items, so a caller
                        // cannot tell a partial inbox from a complete one.
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        // Closes the connection before the using block disposes it. Close on a
                        // connection that never opened does not throw, so this is harmless when
                        // Open failed.
                        conn.Close();
                    }
                }
            }

            return agentInboxData;
        }

        /// <summary>
        /// Loads every inbox row with no HasData filter and groups the items by the PKey in column
        /// 0. One AgentInboxData is built per distinct key.
        /// </summary>
        internal Dictionary<Guid, AgentInboxData> ReadAgentInbox() {
            Dictionary<Guid, AgentInboxData> inboxes = new Dictionary<Guid, AgentInboxData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentInbox";

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // The item is built from column 5 before PKey is read. Ordinal
                                // access does not depend on the order of these reads, so this is
                                // independent of index.
                                AgentInboxItem item = new AgentInboxItem( reader.GetString( 5 ) );
                                // Post-increment starting from 0 reads column 0 as the owning PKey
                                // and leaves index at 1 for ClientInfo. This is one column ahead
                                // of the single-key overload's starting point.
                                Guid PKey = ReadValue<Guid>( reader, index++ );

                                item.ClientInfo = ReadValue<string>( reader, index++ );
                                item.FromAddress = ReadValue<string>( reader, index++ );
                                item.FromName = ReadValue<string>( reader, index++ );
                                item.MediaSpecificInfo = ReadValue<string>( reader, index++ );

                                //Creating this object requires this value, which is read before
                                index++;

                                // After the skip, index is 6, so QueueID comes from column 6 as in
                                // the single-key overload.
                                item.QueueID = ReadValue<Guid>( reader, index++ );
                                item.State = ( InboxItemState )ReadValue<int>( reader, index++ );
                                item.Subject = ReadValue<string>( reader, index++ );
                                item.TimeEstablishedByAgent = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfferedToAgent = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfferedToQueue = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfferedToSystem = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfLastAgentResponse = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfLastCustomerResponse = ReadValue<DateTime>( reader, index++ );
                                item.TimeOfLastTransition = ReadValue<DateTime>( reader, index++ );
                                item.ToAddress = ReadValue<string>( reader, index++ );
                                item.ToName = ReadValue<string>( reader, index++ );
                                item.TransferCount = ReadValue<int>( reader, index++ );

                                // The container for a key is created lazily on its first row.
                                // Later rows for the same PKey go into the same Items list.
                                if ( !inboxes.ContainsKey( PKey ) ) {
                                    inboxes[ PKey ] = new AgentInboxData( PKey, new List<IAgentInboxItem>() );
                                }

                                // Items within one inbox keep the reader's row order.
                                inboxes[ PKey ].Items.Add( item );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Keys with no rows are simply absent. A failure part-way leaves only the inboxes and
            // items read so far.
            return inboxes;
        }
        #endregion
        #region AgentShift
        /// <summary>
        /// Loads the shift counters for one agent key from tblData_AgentShift. When there is no
        /// matching row, or the query fails, the returned object has only its key set and every
        /// counter left at its constructor default.
        /// </summary>
        internal AgentShiftData ReadAgentShift( Guid PKey ) {
            AgentShiftData agentShiftData = new AgentShiftData( PKey );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentShift WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            // One Read is enough because a PKey match is expected to be a single
                            // row. Any extra rows are ignored.
                            reader.Read();

                            // HasRows reports whether the result set contained any row at all.
                            // Testing it after Read keeps the default-valued object when nothing
                            // matched.
                            if ( reader.HasRows ) {
                                int index = 0;

                                // Pre-increment from 0 makes column 1 the first field read. The
                                // column order must match the bulk overload shifted by the PKey
                                // column.
                                agentShiftData.ACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.ACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                // State codes are stored as smallint and narrowed to sbyte.
                                // Convert.ToSByte throws OverflowException for values outside -128
                                // to 127; a stored 200, for example, aborts the remaining
                                // assignments through the catch block.
                                agentShiftData.AvailableState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                                agentShiftData.AvgACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.DNDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.DNDDuration = ReadValue<TimeSpan>( reader, ++index );
                                // A NULL EventStartedAt becomes DateTime.MinValue.
                                agentShiftData.EventStartedAt = ReadValue<DateTime>( reader, ++index );
                                agentShiftData.EventState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                                agentShiftData.ExternalACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.ExternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.ExternalNonACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.ExternalNonACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.ExternalOutboundCount = ReadValue<short>( reader, ++index );
                                agentShiftData.ExternalOutboundDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.HoldACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.HoldACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.HoldNonACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.HoldNonACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.HoldOutCount = ReadValue<short>( reader, ++index );
                                agentShiftData.HoldOutDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.IfMakeBusyThisIsTheReason = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                                // bool fields need a SQL bit column, and a NULL becomes false.
                                agentShiftData.InService = ReadValue<bool>( reader, ++index );
                                agentShiftData.IsOnSecondaryMedia = ReadValue<bool>( reader, ++index );
                                agentShiftData.LoggedInNotPresentDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.LoginTime = ReadValue<DateTime>( reader, ++index );
                                agentShiftData.LogoutTime = ReadValue<DateTime>( reader, ++index );
                                agentShiftData.MKBCount = ReadValue<short>( reader, ++index );
                                agentShiftData.MKBDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.NonACDCount = ReadValue<short>( reader, ++index );
                                agentShiftData.NonACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.Occupancy = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.OutCount = ReadValue<short>( reader, ++index );
                                agentShiftData.OutDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.ShiftDuration = ReadValue<TimeSpan>( reader, ++index );
                                agentShiftData.ShortACDCount = ReadValue<short>( reader, ++index );
                                // WTDuration is read from column 36, the last one mapped. Like
                                // every duration here, it is stored as whole seconds in a bigint.
                                agentShiftData.WTDuration = ReadValue<TimeSpan>( reader, ++index );

                                // Disposing here ends the reader before the enclosing using
                                // disposes it again. A second Dispose on a reader has no further
                                // effect.
                                reader.Dispose();
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returned whether or not a row was found. Callers distinguish the cases only by the
            // values of the fields.
            return agentShiftData;
        }

        /// <summary>
        /// Loads every shift row flagged HasData into a list, one AgentShiftData per row. Duplicate
        /// keys are kept as separate list entries.
        /// </summary>
        internal List<AgentShiftData> ReadAgentShift() {
            List<AgentShiftData> agentShiftDataItems = new List<AgentShiftData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentShift WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // Post-increment from 0 reads column 0 as the key, so each later
                                // field sits one column to the right of the same field counted
                                // from index 1.
                                AgentShiftData agentShiftData = new AgentShiftData( ReadValue<Guid>( reader, index++ ) );

                                agentShiftData.ACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.ACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.AvailableState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                agentShiftData.AvgACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.DNDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.DNDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.EventStartedAt = ReadValue<DateTime>( reader, index++ );
                                agentShiftData.EventState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                agentShiftData.ExternalACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.ExternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.ExternalNonACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.ExternalNonACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.ExternalOutboundCount = ReadValue<short>( reader, index++ );
                                agentShiftData.ExternalOutboundDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.HoldACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.HoldACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.HoldNonACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.HoldNonACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.HoldOutCount = ReadValue<short>( reader, index++ );
                                agentShiftData.HoldOutDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.IfMakeBusyThisIsTheReason = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                agentShiftData.InService = ReadValue<bool>( reader, index++ );
                                agentShiftData.IsOnSecondaryMedia = ReadValue<bool>( reader, index++ );
                                agentShiftData.LoggedInNotPresentDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.LoginTime = ReadValue<DateTime>( reader, index++ );
                                agentShiftData.LogoutTime = ReadValue<DateTime>( reader, index++ );
                                agentShiftData.MKBCount = ReadValue<short>( reader, index++ );
                                agentShiftData.MKBDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.NonACDCount = ReadValue<short>( reader, index++ );
                                agentShiftData.NonACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.Occupancy = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.OutCount = ReadValue<short>( reader, index++ );
                                agentShiftData.OutDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.ShiftDuration = ReadValue<TimeSpan>( reader, index++ );
                                agentShiftData.ShortACDCount = ReadValue<short>( reader, index++ );
                                // After this read index is 37, matching the 37 columns (0 to 36)
                                // that each shift row must provide.
                                agentShiftData.WTDuration = ReadValue<TimeSpan>( reader, index++ );

                                // Rows are added in reader order. A failure part-way returns the
                                // items added up to that point.
                                agentShiftDataItems.Add( agentShiftData );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            return agentShiftDataItems;
        }
        #endregion
        #region AgentState
        /// <summary>
        /// Loads one agent's state from tblData_AgentStates. It returns an object with only the key
        /// set when no row matches or the read fails.
        /// </summary>
        internal AgentStateData ReadAgentState( Guid PKey ) {
            AgentStateData stateData = new AgentStateData( PKey );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentStates WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        // This reader is not wrapped in using. It is disposed explicitly only when
                        // a row was found; otherwise it is left to the connection Close in the
                        // finally block.
                        SqlDataReader reader = cmd.ExecuteReader();
                        // A single Read is taken because a PKey match is treated as one row.
                        reader.Read();

                        if ( reader.HasRows ) {
                            int index = 0;

                            // Pre-increment from 0 makes column 1 the first field read. The bulk
                            // overload reads the same table starting from column 0.
                            stateData.AgentGroupPresenceCounter = ReadValue<int>( reader, ++index );
                            stateData.AvailableState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            stateData.AvailableToRouteTo = ReadValue<bool>( reader, ++index );
                            stateData.CallerName = ReadValue<string>( reader, ++index );
                            stateData.CallerNumber = ReadValue<string>( reader, ++index );
                            stateData.CallEstablishedOn = ReadValue<DateTime>( reader, ++index );
                            stateData.ClassificationCodeEntered = ReadValue<bool>( reader, ++index );
                            stateData.CollectedDigits = ReadValue<string>( reader, ++index );
                            // The global call ids are stored as one semicolon-separated string and
                            // come back as a list. A NULL column gives null rather than an empty
                            // list.
                            stateData.CurrentCallGlobalCallID = ReadValue<List<string>>( reader, ++index );
                            stateData.DialedDigits = ReadValue<string>( reader, ++index );
                            stateData.DNIS = ReadValue<string>( reader, ++index );
                            stateData.EventStartedAt = ReadValue<DateTime>( reader, ++index );
                            stateData.EventState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            stateData.Extension = ReadValue<string>( reader, ++index );
                            stateData.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, ++index );
                            stateData.InService = ReadValue<bool>( reader, ++index );
                            stateData.IsExternal = ReadValue<bool>( reader, ++index );
                            stateData.IsOnSecondaryMedia = ReadValue<bool>( reader, ++index );
                            stateData.IsTollFraud = ReadValue<bool>( reader, ++index );
                            stateData.Path = ReadValue<Guid>( reader, ++index );
                            stateData.Rate = ReadValue<Guid>( reader, ++index );
                            stateData.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, ++index );
                            stateData.ReasonCodeIsMkb = ReadValue<bool>( reader, ++index );
                            stateData.WorkTimerCount = ReadValue<int>( reader, ++index );
                            // MakeBusyCode is the last field assigned for this overload.
                            stateData.MakeBusyCode = ReadValue<Guid>( reader, ++index );

                            // Disposal happens inside the HasRows branch, so it is skipped when no
                            // row matched.
                            reader.Dispose();
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // An empty or failed read still returns a non-null AgentStateData carrying the
            // requested key.
            return stateData;
        }

        /// <summary>
        /// Loads every agent-state row flagged HasData into a dictionary keyed by the PKey from
        /// column 0.
        /// </summary>
        internal Dictionary<Guid, AgentStateData> ReadAgentState() {
            Dictionary<Guid, AgentStateData> stateData = new Dictionary<Guid, AgentStateData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_AgentStates WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;
                                // Post-increment from 0 reads column 0 as the key and leaves index
                                // at 1 for the presence counter.
                                AgentStateData ASD = new AgentStateData( ReadValue<Guid>( reader, index++ ) );

                                ASD.AgentGroupPresenceCounter = ReadValue<int>( reader, index++ );
                                // AssocExtension is read from column 2, directly after the
                                // presence counter.
                                ASD.AssocExtension = ReadValue<Guid>( reader, index++ );
                                ASD.AvailableState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                ASD.AvailableToRouteTo = ReadValue<bool>( reader, index++ );
                                ASD.CallerName = ReadValue<string>( reader, index++ );
                                ASD.CallerNumber = ReadValue<string>( reader, index++ );
                                ASD.CallEstablishedOn = ReadValue<DateTime>( reader, index++ );
                                ASD.ClassificationCodeEntered = ReadValue<bool>( reader, index++ );
                                ASD.CollectedDigits = ReadValue<string>( reader, index++ );
                                // Split on ';' as in ReadValue, so a trailing semicolon leaves an
                                // empty id at the end of the list.
                                ASD.CurrentCallGlobalCallID = ReadValue<List<string>>( reader, index++ );
                                ASD.DialedDigits = ReadValue<string>( reader, index++ );
                                ASD.DNIS = ReadValue<string>( reader, index++ );
                                ASD.EventStartedAt = ReadValue<DateTime>( reader, index++ );
                                ASD.EventState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                ASD.Extension = ReadValue<string>( reader, index++ );
                                ASD.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                ASD.InService = ReadValue<bool>( reader, index++ );
                                ASD.IsExternal = ReadValue<bool>( reader, index++ );
                                ASD.IsOnSecondaryMedia = ReadValue<bool>( reader, index++ );
                                ASD.IsTollFraud = ReadValue<bool>( reader, index++ );
                                ASD.Path = ReadValue<Guid>( reader, index++ );
                                ASD.Rate = ReadValue<Guid>( reader, index++ );
                                ASD.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                ASD.ReasonCodeIsMkb = ReadValue<bool>( reader, index++ );
                                ASD.WorkTimerCount = ReadValue<int>( reader, index++ );
                                ASD.MakeBusyCode = ReadValue<Guid>( reader, index++ );

                                // Keyed by the object's PKey, so a repeated key keeps the later
                                // row instead of throwing.
                                stateData[ ASD.PKey ] = ASD;
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns the entries read before any failure. Agents without a HasData row are absent
            // from the dictionary.
            return stateData;
        }
        #endregion

        #region EmployeeState
        /// <summary>
        /// Loads every employee-state row flagged HasData, keyed by the PKey in column 0. It
        /// rebuilds the set of groups each employee is present in from a semicolon-separated
        /// column.
        /// </summary>
        internal Dictionary<Guid, EmployeeStateData> ReadEmployeeStateData() {
            Dictionary<Guid, EmployeeStateData> eData = new Dictionary<Guid, EmployeeStateData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_EmployeeState WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;
                                // Column 0 is the key. AgentID follows in column 1.
                                EmployeeStateData ESD = new EmployeeStateData( ReadValue<Guid>( reader, index++ ) );

                                ESD.AgentID = ReadValue<Guid>( reader, index++ );
                                ESD.AvailableState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                ESD.CallerName = ReadValue<string>( reader, index++ );
                                ESD.CallerNumber = ReadValue<string>( reader, index++ );
                                ESD.CallEstablishedOn = ReadValue<DateTime>( reader, index++ );
                                ESD.CollectedDigits = ReadValue<string>( reader, index++ );
                                ESD.DialedDigits = ReadValue<string>( reader, index++ );
                                ESD.DNIS = ReadValue<string>( reader, index++ );
                                ESD.EventStartedAt = ReadValue<DateTime>( reader, index++ );
                                ESD.EventState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                ESD.Extension = ReadValue<string>( reader, index++ );

                                // Column 12 holds group ids joined by ';'. ReadValue returns null
                                // for a NULL column, or a list that can contain empty entries.
                                List<string> groupIDs = ReadValue<List<string>>( reader, index++ );

                                // This loop runs over the list returned above and needs it to be
                                // non-null.
                                foreach ( var item in groupIDs ) {
                                    // Empty entries are skipped, so "g1;;g2;" contributes two
                                    // groups rather than failing on the blank pieces.
                                    if ( !String.IsNullOrEmpty( item ) ) {
                                        // The Guid constructor parses the text and throws
                                        // FormatException on anything that is not GUID-shaped.
                                        // Such an entry ends the whole read through the catch
                                        // block.
                                        ESD.GroupsPresentIn.Add( new Guid( item ) );
                                    }
                                }

                                // After the list column, index is 13 and the remaining
                                // reason-code, media, fraud, path and rate fields follow in order.
                                ESD.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                ESD.IsOnSecondaryMedia = ReadValue<bool>( reader, index++ );
                                ESD.IsTollFraud = ReadValue<bool>( reader, index++ );
                                ESD.Path = ReadValue<Guid>( reader, index++ );
                                ESD.Rate = ReadValue<Guid>( reader, index++ );
                                ESD.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                ESD.ReasonCodeIsMkb = ReadValue<bool>( reader, index++ );

                                // A repeated PKey overwrites the earlier entry.
                                eData[ ESD.PKey ] = ESD;
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns only the employees read before any failure.
            return eData;
        }
        #endregion

        #region ExtensionNowData
        /// <summary>
        /// Loads one extension's current figures from tblData_ExtensionNow, leaving only the key
        /// set when there is no row or the read fails.
        /// </summary>
        internal ExtensionNowData ReadExtensionNow( Guid PKey ) {
            ExtensionNowData stateData = new ExtensionNowData( PKey );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_ExtensionNow WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        // The reader is disposed by this using block even when the mapping throws
                        // part-way.
                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            reader.Read();

                            if ( reader.HasRows ) {
                                int index = 0;

                                // Pre-increment from 0 makes column 1 the first field read,
                                // skipping the PKey.
                                stateData.ACDCount = ReadValue<short>( reader, ++index );
                                stateData.ACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.ACDHoldCount = ReadValue<short>( reader, ++index );
                                stateData.ACDHoldDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.AvgHandleTime = ReadValue<TimeSpan>( reader, ++index );
                                // Unlike the ReadValue calls, GetString throws on NULL. A row with
                                // no BaseExtension therefore stops the mapping at this point.
                                stateData.BaseExtension = reader.GetString( ++index );
                                // GetDouble requires a SQL float column and throws on NULL. The
                                // double is then narrowed to float.
                                stateData.ContactsPerHour = ( float )reader.GetDouble( ++index );
                                stateData.DNDCount = ReadValue<short>( reader, ++index );
                                stateData.DNDDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.LastEventReceived = ReadValue<DateTime>( reader, ++index );
                                stateData.NonACDCount = ReadValue<short>( reader, ++index );
                                stateData.NonACDDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.NonACDHoldCount = ReadValue<short>( reader, ++index );
                                stateData.NonACDHoldDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.NotPresentTime = ReadValue<TimeSpan>( reader, ++index );
                                stateData.Occupancy = ReadValue<TimeSpan>( reader, ++index );
                                stateData.OnFailover = ReadValue<bool>( reader, ++index );
                                stateData.OutboundCount = ReadValue<short>( reader, ++index );
                                stateData.OutboundDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.OutHoldCount = ReadValue<short>( reader, ++index );
                                stateData.OutHoldDuration = ReadValue<TimeSpan>( reader, ++index );
                                stateData.ShortACDCount = ReadValue<short>( reader, ++index );
                                // GetInt32 needs an int column and, like the other direct getters
                                // here, throws on NULL instead of defaulting.
                                stateData.UnavailablePercent = reader.GetInt32( ++index );
                                // FirstContactReceived is the last column read, at index 24, and
                                // it must be non-NULL for the mapping to complete.
                                stateData.FirstContactReceived = reader.GetDateTime( ++index );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // When nothing matched, the caller gets the default-valued object with only the key
            // set.
            return stateData;
        }

        /// <summary>
        /// Loads every extension row flagged HasData into a list, tolerating a NULL ContactsPerHour
        /// where the single-key overload would stop.
        /// </summary>
        internal List<ExtensionNowData> ReadExtensionNow() {
            List<ExtensionNowData> stateData = new List<ExtensionNowData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_ExtensionNow WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // Column 0 is the key, read with post-increment, so ACDCount comes
                                // from column 1.
                                ExtensionNowData newExtensionNow = new ExtensionNowData( ReadValue<Guid>( reader, index++ ) );

                                newExtensionNow.ACDCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.ACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.ACDHoldCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.ACDHoldDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.AvgHandleTime = ReadValue<TimeSpan>( reader, index++ );
                                // Here BaseExtension goes through ReadValue, so a NULL becomes
                                // null instead of throwing.
                                newExtensionNow.BaseExtension = ReadValue<string>( reader, index++ );

                                // GetDouble has no NULL handling, so the column is checked first.
                                // Both branches advance index by exactly one: the getter's
                                // post-increment in the first, and the explicit increment in the
                                // second.
                                if ( !reader.IsDBNull( index ) ) {
                                    newExtensionNow.ContactsPerHour = ( float )reader.GetDouble( index++ );
                                } else {
                                    newExtensionNow.ContactsPerHour = 0;
                                    // Without this step every following field would read one
                                    // column to the left of its own.
                                    index++;
                                }

                                newExtensionNow.DNDCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.DNDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.LastEventReceived = ReadValue<DateTime>( reader, index++ );
                                newExtensionNow.NonACDCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.NonACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.NonACDHoldCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.NonACDHoldDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.NotPresentTime = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.Occupancy = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.OnFailover = ReadValue<bool>( reader, index++ );
                                newExtensionNow.OutboundCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.OutboundDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.OutHoldCount = ReadValue<short>( reader, index++ );
                                newExtensionNow.OutHoldDuration = ReadValue<TimeSpan>( reader, index++ );
                                newExtensionNow.ShortACDCount = ReadValue<short>( reader, index++ );
                                // Through ReadValue a NULL UnavailablePercent becomes 0.
                                newExtensionNow.UnavailablePercent = ReadValue<int>( reader, index++ );
                                // A NULL FirstContactReceived becomes DateTime.MinValue.
                                newExtensionNow.FirstContactReceived = ReadValue<DateTime>( reader, index++ );

                                // Rows keep reader order, and duplicate keys produce duplicate
                                // list entries.
                                stateData.Add( newExtensionNow );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Entries added before any failure are returned as they stand.
            return stateData;
        }

        #endregion

        #region ExtensionState

        /// <summary>
        /// Loads one extension's live call and phone state from tblData_ExtensionState, returning
        /// just the key when there is no matching row.
        /// </summary>
        internal ExtensionStateData ReadExtensionState( Guid PKey ) {
            ExtensionStateData stateData = new ExtensionStateData( PKey );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_ExtensionState WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            reader.Read();

                            if ( reader.HasRows ) {
                                int index = 0;

                                // Pre-increment from 0 makes column 1 (ANI) the first field read.
                                stateData.ANI = ReadValue<string>( reader, ++index );
                                stateData.AvailableState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                                stateData.CallerName = ReadValue<string>( reader, ++index );
                                stateData.CallerNumber = ReadValue<string>( reader, ++index );
                                stateData.CallEstablishedOn = ReadValue<DateTime>( reader, ++index );
                                stateData.CollectedDigits = ReadValue<string>( reader, ++index );
                                stateData.DialedDigits = ReadValue<string>( reader, ++index );
                                stateData.DNIS = ReadValue<string>( reader, ++index );
                                stateData.DTMF = ReadValue<string>( reader, ++index );
                                stateData.EventStartedAt = ReadValue<DateTime>( reader, ++index );
                                stateData.EventState = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                                stateData.ExecutingActivityName = ReadValue<string>( reader, ++index );
                                stateData.ExecutingCallflowName = ReadValue<string>( reader, ++index );
                                stateData.GlobalCallID = ReadValue<string>( reader, ++index );
                                stateData.HuntGroupDialable = ReadValue<string>( reader, ++index );
                                // The reason code occupies a column here, and the sequence
                                // continues through the service, external and media flags that
                                // follow.
                                stateData.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, ++index );
                                stateData.InService = ReadValue<bool>( reader, ++index );
                                stateData.IsExternal = ReadValue<bool>( reader, ++index );
                                stateData.IsOnSecondaryMedia = ReadValue<bool>( reader, ++index );
                                stateData.IsQueueMember = ReadValue<bool>( reader, ++index );
                                stateData.IsTollFraud = ReadValue<bool>( reader, ++index );
                                stateData.Path = ReadValue<Guid>( reader, ++index );
                                stateData.PhoneDisplay = ReadValue<string>( reader, ++index );
                                stateData.PhoneState = ReadValue<string>( reader, ++index );
                                stateData.Rate = ReadValue<Guid>( reader, ++index );
                                stateData.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, ++index );
                                stateData.Redirection = ReadValue<string>( reader, ++index );
                                // Reporting is the last column mapped, at index 28.
                                stateData.Reporting = ReadValue<Guid>( reader, ++index );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }

                // Returning from inside the using blocks still disposes the command and connection
                // on the way out.
                return stateData;
            }
        }

        /// <summary>
        /// Loads every extension-state row flagged HasData into a dictionary keyed by the PKey in
        /// column 0.
        /// </summary>
        internal Dictionary<Guid, ExtensionStateData> ReadExtensionState() {
            Dictionary<Guid, ExtensionStateData> stateData = new Dictionary<Guid, ExtensionStateData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_ExtensionState WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // Column 0 is the key. ANI follows in column 1, as in the
                                // single-key overload.
                                ExtensionStateData newExtensionState = new ExtensionStateData( ReadValue<Guid>( reader, index++ ) );

                                newExtensionState.ANI = ReadValue<string>( reader, index++ );
                                newExtensionState.AvailableState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newExtensionState.CallerName = ReadValue<string>( reader, index++ );
                                newExtensionState.CallerNumber = ReadValue<string>( reader, index++ );
                                newExtensionState.CallEstablishedOn = ReadValue<DateTime>( reader, index++ );
                                newExtensionState.CollectedDigits = ReadValue<string>( reader, index++ );
                                newExtensionState.DialedDigits = ReadValue<string>( reader, index++ );
                                newExtensionState.DNIS = ReadValue<string>( reader, index++ );
                                newExtensionState.DTMF = ReadValue<string>( reader, index++ );
                                newExtensionState.EventStartedAt = ReadValue<DateTime>( reader, index++ );
                                newExtensionState.EventState = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newExtensionState.ExecutingActivityName = ReadValue<string>( reader, index++ );
                                newExtensionState.ExecutingCallflowName = ReadValue<string>( reader, index++ );
                                newExtensionState.GlobalCallID = ReadValue<string>( reader, index++ );
                                newExtensionState.HuntGroupDialable = ReadValue<string>( reader, index++ );
                                newExtensionState.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                newExtensionState.InService = ReadValue<bool>( reader, index++ );
                                newExtensionState.IsExternal = ReadValue<bool>( reader, index++ );
                                newExtensionState.IsOnSecondaryMedia = ReadValue<bool>( reader, index++ );
                                newExtensionState.IsQueueMember = ReadValue<bool>( reader, index++ );
                                newExtensionState.IsTollFraud = ReadValue<bool>( reader, index++ );
                                newExtensionState.Path = ReadValue<Guid>( reader, index++ );
                                newExtensionState.PhoneDisplay = ReadValue<string>( reader, index++ );
                                newExtensionState.PhoneState = ReadValue<string>( reader, index++ );
                                newExtensionState.Rate = ReadValue<Guid>( reader, index++ );
                                newExtensionState.ReasonCodeIfMakeBusyOrDnd = ReadValue<Guid>( reader, index++ );
                                newExtensionState.Redirection = ReadValue<string>( reader, index++ );
                                newExtensionState.Reporting = ReadValue<Guid>( reader, index++ );

                                // Keyed by the object's PKey, so a later row with the same key
                                // replaces the earlier one.
                                stateData[ newExtensionState.PKey ] = newExtensionState;
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }

                    // The return sits inside the using blocks, which still dispose the command and
                    // connection after the value is produced.
                    return stateData;
                }
            }
        }
        #endregion

        #region IVR
        /// <summary>
        /// Loads every saved IVR call row, with no filter, into IVRRecord objects. Columns are
        /// consumed strictly in order from 0 to 14.
        /// </summary>
        internal List<IIVRRecord> ReadIVRCallSnapshot() {
            List<IIVRRecord> records = new List<IIVRRecord>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    // No HasData filter applies here, so every row in tblData_IVRCalls is
                    // returned.
                    cmd.CommandText = "SELECT * FROM tblData_IVRCalls";

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                IVRRecord record = new IVRRecord();
                                int index = 0;
                                // Column 0 is read only to move index past it. Its value is not
                                // stored on the record.
                                int RecordID = ReadValue<int>( reader, index++ ); // Record id
                                record.ConversationId = ReadValue<string>( reader, index++ );
                                record.CollectedInfo = ReadValue<string>( reader, index++ );
                                record.FromAddress = ReadValue<string>( reader, index++ );
                                record.FromName = ReadValue<string>( reader, index++ );
                                record.MediaServerId = ReadValue<Guid>( reader, index++ );
                                record.Subject = ReadValue<string>( reader, index++ );
                                // Supplemental details come from one delimited string column. A
                                // NULL or empty value gives an empty dictionary instead of null.
                                record.SupplementalDetails = CallDetailsFromDelimetedString( ReadValue<string>( reader, index++ ) );
                                record.ToAddress = ReadValue<string>( reader, index++ );
                                record.ToName = ReadValue<string>( reader, index++ );
                                // Enum columns in this table are stored as tinyint, so they unbox
                                // to byte before the enum cast. No range check is made on the
                                // value.
                                record.ConversationState = ( ConverastionState )ReadValue<byte>( reader, index++ );
                                // GetDateTimeOffset needs a datetimeoffset column and throws on
                                // NULL, so a row without this time stops the read.
                                record.TimeOfferedToSystem = reader.GetDateTimeOffset( index++ );
                                record.TransferCount = ReadValue<int>( reader, index++ );
                                record.Direction = ( CallDirection )ReadValue<byte>( reader, index++ );
                                // This is the last column, so index is used without advancing. A
                                // column added after it would not be read.
                                record.RecordState = ( IVRCallEventState )ReadValue<byte>( reader, index );

                                // Records are appended in reader order. A failure keeps the
                                // records appended before it.
                                records.Add( record );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns an empty list when the table is empty or the query fails.
            return records;
        }
        #endregion
        #region Presence
        /// <summary>
        /// Collects every presence entry for one key from tblData_QueueAgentPresence into a single
        /// PresenceData whose overall action is Undefined.
        /// </summary>
        internal PresenceData ReadQueueAgentsPresenceData( Guid PKey ) {
            // Created before the query, so an unknown key or a failure still returns a container,
            // with an empty Items list.
            PresenceData presDataItem = new PresenceData( PKey, PresenceActionTypes.Undefined, new List<PresenceDataItem>() );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueAgentPresence WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // Pre-increment makes this read column 1, skipping the PKey in
                                // column 0. GetGuid throws on NULL, unlike ReadValue.
                                Guid EPgKey = reader.GetGuid( ++index );
                                // The action is stored as smallint and cast to
                                // PresenceItemActionTypes without validation.
                                PresenceItemActionTypes action = ( PresenceItemActionTypes )ReadValue<short>( reader, ++index );

                                // One PresenceDataItem is added per matching row, in reader order.
                                presDataItem.Items.Add( new PresenceDataItem( EPgKey, action ) );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Items added before any failure are returned.
            return presDataItem;
        }

        /// <summary>
        /// Loads every presence row, unfiltered, grouped by the PKey in column 0. The result has
        /// one PresenceData per distinct key.
        /// </summary>
        internal Dictionary<Guid, PresenceData> ReadQueueAgentsPresenceData() {
            Dictionary<Guid, PresenceData> presenceShniz = new Dictionary<Guid, PresenceData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueAgentPresence";

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                // Ordinals 0 to 2 are given explicitly here instead of through a
                                // running index.
                                Guid PKey = reader.GetGuid( 0 );
                                Guid EPgKey = reader.GetGuid( 1 );
                                PresenceItemActionTypes action = ( PresenceItemActionTypes )ReadValue<short>( reader, 2 );

                                // The container for a key is created on its first row. Its action
                                // stays Undefined, and only its Items list grows.
                                if ( !presenceShniz.ContainsKey( PKey ) ) {
                                    presenceShniz[ PKey ] = new PresenceData( PKey, PresenceActionTypes.Undefined, new List<PresenceDataItem>() );
                                }

                                // Each row adds exactly one item under its key.
                                presenceShniz[ PKey ].Items.Add( new PresenceDataItem( EPgKey, action ) );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Keys without rows are absent. A failure leaves the groups gathered so far.
            return presenceShniz;
        }
        #endregion

        #region QueueByPeriodState
        /// <summary>
        /// Loads every period row flagged HasData and groups them into a list per queue key. A
        /// queue with several periods gets several entries.
        /// </summary>
        internal Dictionary<Guid, List<QueueByPeriodStateData>> ReadQueueByPeriodState() {
            Dictionary<Guid, List<QueueByPeriodStateData>> qbpDataItems = new Dictionary<Guid, List<QueueByPeriodStateData>>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueByPeriod WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;
                                // Column 0 is the queue key, and the period fields follow from
                                // column 1.
                                QueueByPeriodStateData qbpData = new QueueByPeriodStateData( ReadValue<Guid>( reader, index++ ) );

                                // Interval is stored as smallint and narrowed to sbyte. Values
                                // outside -128 to 127 throw OverflowException and end the whole
                                // read.
                                qbpData.Interval = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                qbpData.AnswerPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                qbpData.AnswerCount = ReadValue<short>( reader, index++ );
                                qbpData.AvgTTAbandon = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.AvgTTAnswer = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.AvgTTInterflow = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.InterflowCount = ReadValue<short>( reader, index++ );
                                qbpData.RequeueCount = ReadValue<short>( reader, index++ );
                                qbpData.ServiceCount = ReadValue<short>( reader, index++ );
                                qbpData.ShortAbandonCount = ReadValue<short>( reader, index++ );
                                qbpData.AbandonCount = ReadValue<short>( reader, index++ );
                                qbpData.TotalTalk = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.AnswerBy1Count = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy2Count = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy3Count = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy4Count = ReadValue<short>( reader, index++ );
                                qbpData.AverageTalkTime = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.TotalWorktimer = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.TotalMakeBusy = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.TotalOccupancy = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.AnswerBy1Percent = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy2Percent = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy3Percent = ReadValue<short>( reader, index++ );
                                qbpData.AnswerBy4Percent = ReadValue<short>( reader, index++ );
                                qbpData.InternalACDCount = ReadValue<short>( reader, index++ );
                                qbpData.ExternalACDCount = ReadValue<short>( reader, index++ );
                                // These two ACD durations are read as plain int columns, not
                                // through the seconds-to-TimeSpan path, so they stay raw integers.
                                qbpData.InternalACDDuration = ReadValue<int>( reader, index++ );
                                qbpData.ExternalACDDuration = ReadValue<int>( reader, index++ );
                                qbpData.TotalTTAbd = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.TotalTTAns = ReadValue<TimeSpan>( reader, index++ );
                                qbpData.TotalTTInt = ReadValue<TimeSpan>( reader, index++ );
                                // IntervalTime is the last column read, at index 32.
                                qbpData.IntervalTime = ReadValue<DateTime>( reader, index++ );

                                // The list for a queue is created lazily on its first period row.
                                if ( !qbpDataItems.ContainsKey( qbpData.PKey ) ) {
                                    qbpDataItems[ qbpData.PKey ] = new List<QueueByPeriodStateData>();
                                }

                                // Periods are appended in reader order. Without an ORDER BY, their
                                // sequence within a queue is not guaranteed to be chronological.
                                qbpDataItems[ qbpData.PKey ].Add( qbpData );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns only the queues and periods read before any failure.
            return qbpDataItems;
        }
        #endregion
        #region QueueNow
        /// <summary>
        /// Loads one queue's live counts from tblData_QueueNow, returning the key alone when no row
        /// matches or the read fails.
        /// </summary>
        internal QueueNowData ReadQueueNow( Guid PKey ) {
            QueueNowData queueNowData = new QueueNowData( PKey );

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueNow WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        // This reader is not in a using block. It is disposed explicitly only when
                        // a row exists; otherwise closing the connection in finally ends it.
                        SqlDataReader reader = cmd.ExecuteReader();
                        reader.Read();

                        if ( reader.HasRows ) {
                            int index = 0;

                            // Pre-increment from 0 makes column 1 the first field read.
                            queueNowData.ACD = ReadValue<short>( reader, ++index );
                            queueNowData.Associated = ReadValue<short>( reader, ++index );
                            queueNowData.AvailableAgents = ReadValue<short>( reader, ++index );
                            queueNowData.CW = ReadValue<short>( reader, ++index );
                            queueNowData.DND = ReadValue<bool>( reader, ++index );
                            queueNowData.EstimatedWaitTime = ReadValue<TimeSpan>( reader, ++index );
                            queueNowData.Idle = ReadValue<short>( reader, ++index );
                            queueNowData.InService = ReadValue<bool>( reader, ++index );
                            // LastQueueUpdateReceived comes from an int column and is stored as an
                            // integer, not converted to a time.
                            queueNowData.LastQueueUpdateReceived = ReadValue<int>( reader, ++index );
                            queueNowData.LoggedOut = ReadValue<short>( reader, ++index );
                            queueNowData.LW = ReadValue<int>( reader, ++index );
                            queueNowData.NonACD = ReadValue<short>( reader, ++index );
                            queueNowData.Out = ReadValue<short>( reader, ++index );
                            queueNowData.PresentNotOnThisQueue = ReadValue<short>( reader, ++index );
                            // State is narrowed from smallint to sbyte and throws
                            // OverflowException outside -128 to 127.
                            queueNowData.State = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueNowData.Unavailable = ReadValue<short>( reader, ++index );

                            // Disposal happens only inside the HasRows branch.
                            reader.Dispose();
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // The key is always set. The counts stay at their defaults if nothing was read.
            return queueNowData;
        }

        /// <summary>
        /// Loads every queue row flagged HasData into a list, including the long-wait start time
        /// and media server id columns.
        /// </summary>
        internal List<QueueNowData> ReadQueueNow() {
            List<QueueNowData> queueNowData = new List<QueueNowData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueNow WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                QueueNowData newQueueNow = new QueueNowData( ReadValue<Guid>( reader, index++ ) );

                                newQueueNow.ACD = ReadValue<short>( reader, index++ );
                                newQueueNow.Associated = ReadValue<short>( reader, index++ );
                                newQueueNow.AvailableAgents = ReadValue<short>( reader, index++ );
                                newQueueNow.CW = ReadValue<short>( reader, index++ );
                                newQueueNow.DND = ReadValue<bool>( reader, index++ );
                                newQueueNow.EstimatedWaitTime = ReadValue<TimeSpan>( reader, index++ );
                                newQueueNow.Idle = ReadValue<short>( reader, index++ );
                                newQueueNow.InService = ReadValue<bool>( reader, index++ );
                                newQueueNow.LastQueueUpdateReceived = ReadValue<int>( reader, index++ );
                                newQueueNow.LoggedOut = ReadValue<short>( reader, index++ );
                                newQueueNow.LW = ReadValue<int>( reader, index++ );
                                // LWStartedTime and the media server id that follows occupy
                                // columns 12 and 13 in this overload.
                                newQueueNow.LWStartedTime = ReadValue<DateTime>( reader, index++ );
                                newQueueNow.LWStartedTimeMediaServerId = ReadValue<Guid>( reader, index++ );
                                newQueueNow.NonACD = ReadValue<short>( reader, index++ );
                                newQueueNow.Out = ReadValue<short>( reader, index++ );
                                newQueueNow.PresentNotOnThisQueue = ReadValue<short>( reader, index++ );
                                // State is narrowed to sbyte, with the same overflow rule as in
                                // the single-key overload.
                                newQueueNow.State = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueNow.Unavailable = ReadValue<short>( reader, index++ );

                                // Rows keep reader order, and duplicate keys give duplicate
                                // entries.
                                queueNowData.Add( newQueueNow );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Entries added before any failure are returned.
            return queueNowData;
        }
        #endregion
        #region QueueTotals
        /// <summary>
        /// Loads one queue's running totals from tblData_QueueTotals, returning the key alone when
        /// no row matches.
        /// </summary>
        internal QueueTotalsData ReadQueueTotals( Guid PKey ) {
            QueueTotalsData queueTotalsData = new QueueTotalsData( PKey );
            // Declared outside the using blocks so it can be disposed after them. It stays null if
            // the failure happens before ExecuteReader returns.
            SqlDataReader reader = null;

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueTotals WHERE PKey=@PKey";

                    cmd.Parameters.AddWithValue( "@PKey", PKey );

                    try {
                        conn.Open();

                        // The reader is opened without using. Its lifetime ends at the explicit
                        // dispose after the connection blocks.
                        reader = cmd.ExecuteReader();
                        reader.Read();

                        if ( reader.HasRows ) {
                            int index = 0;

                            // Pre-increment from 0 makes column 1 the first field read.
                            queueTotalsData.AbandonedCalls = ReadValue<int>( reader, ++index );
                            // Group answer fields alternate between a narrowed sbyte value and a
                            // short count, so the two kinds of column interleave in the table.
                            queueTotalsData.AnsweredByGroup1 = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.AnsweredByGroup1Count = ReadValue<short>( reader, ++index );
                            queueTotalsData.AnsweredByGroup2 = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.AnsweredByGroup2Count = ReadValue<short>( reader, ++index );
                            queueTotalsData.AnsweredByGroup3 = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.AnsweredByGroup3Count = ReadValue<short>( reader, ++index );
                            queueTotalsData.AnsweredByGroup4 = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.AnsweredByGroup4Count = ReadValue<short>( reader, ++index );
                            queueTotalsData.AnsweredCalls = ReadValue<int>( reader, ++index );
                            queueTotalsData.AnsweredPercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.AverageTalkTime = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.AverageTimeToAbandon = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.AverageTimeToAnswer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.CurrentUnavailable = ReadValue<short>( reader, ++index );
                            queueTotalsData.DialOutOfQueueCalls = ReadValue<int>( reader, ++index );
                            queueTotalsData.InterFlowedCalls = ReadValue<int>( reader, ++index );
                            queueTotalsData.Last15MinutesAbandoned = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.Last15MinutesAnseredPerentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            // Last15MinutesAnswered is narrowed to sbyte, so a stored count above
                            // 127 throws OverflowException and ends the mapping.
                            queueTotalsData.Last15MinutesAnswered = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.Last15MinutesAvgTimeToAnswer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.Last15MinutesInterFlowed = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesOffered = ReadValue<short>( reader, ++index );
                            // The talk-time figures for the last 15 minutes and the last hour are
                            // stored as short counts, not as second-based TimeSpans.
                            queueTotalsData.Last15MinutesTalkTime = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesTimeToAnswer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.Last15MinutesTSF = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesUnavailable = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourAbandoned = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.LastHourAnsweredCalls = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourAnsweredPercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.LastHourAvgTimeToAnswer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.LastHourInterFlowed = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourOffered = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourTalkTime = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourTimeToAnswer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.LastHourTSF = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourUnavailable = ReadValue<short>( reader, ++index );
                            queueTotalsData.RequeudedCalls = ReadValue<int>( reader, ++index );
                            queueTotalsData.ServicePercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.TotalAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, ++index ) );
                            queueTotalsData.TotalMakeBusy = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.TotalOccupancy = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.TotalTalk = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.TotalUnavailable = ReadValue<short>( reader, ++index );
                            queueTotalsData.TotalWorktimer = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.TotalTTAns = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.TotalTTAbd = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.InternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.InternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.ExternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.ExternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.ServiceCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourInternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourInternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.LastHourExternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.LastHourExternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.LastHourServiceCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesInternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesInternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            queueTotalsData.Last15MinutesExternalACDCount = ReadValue<short>( reader, ++index );
                            queueTotalsData.Last15MinutesExternalACDDuration = ReadValue<TimeSpan>( reader, ++index );
                            // Last15MinutesServiceCount is the last column read, at index 63.
                            queueTotalsData.Last15MinutesServiceCount = ReadValue<short>( reader, ++index );
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Runs after the connection has already been closed and disposed. The null check
            // covers failures that occurred before ExecuteReader returned.
            if ( reader != null ) {
                reader.Dispose();
            }

            // When nothing was read, the fields stay at their defaults.
            return queueTotalsData;
        }

        /// <summary>
        /// Loads every queue-totals row flagged HasData into a list, mapping the same field order
        /// as the single-key overload but starting from the key in column 0.
        /// </summary>
        internal List<QueueTotalsData> ReadQueueTotals() {
            List<QueueTotalsData> queueTotalsItems = new List<QueueTotalsData>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_QueueTotals WHERE HasData=@HasData";

                    cmd.Parameters.AddWithValue( "@HasData", true );

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;

                                // Post-increment from 0 reads the key from column 0, so
                                // AbandonedCalls comes from column 1.
                                QueueTotalsData newQueueTotals = new QueueTotalsData( ReadValue<Guid>( reader, index++ ) );

                                newQueueTotals.AbandonedCalls = ReadValue<int>( reader, index++ );
                                newQueueTotals.AnsweredByGroup1 = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.AnsweredByGroup1Count = ReadValue<short>( reader, index++ );
                                newQueueTotals.AnsweredByGroup2 = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.AnsweredByGroup2Count = ReadValue<short>( reader, index++ );
                                newQueueTotals.AnsweredByGroup3 = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.AnsweredByGroup3Count = ReadValue<short>( reader, index++ );
                                newQueueTotals.AnsweredByGroup4 = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.AnsweredByGroup4Count = ReadValue<short>( reader, index++ );
                                newQueueTotals.AnsweredCalls = ReadValue<int>( reader, index++ );
                                newQueueTotals.AnsweredPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.AverageTalkTime = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.AverageTimeToAbandon = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.AverageTimeToAnswer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.CurrentUnavailable = ReadValue<short>( reader, index++ );
                                newQueueTotals.DialOutOfQueueCalls = ReadValue<int>( reader, index++ );
                                newQueueTotals.InterFlowedCalls = ReadValue<int>( reader, index++ );
                                newQueueTotals.Last15MinutesAbandoned = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.Last15MinutesAnseredPerentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.Last15MinutesAnswered = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.Last15MinutesAvgTimeToAnswer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.Last15MinutesInterFlowed = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesOffered = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesTalkTime = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesTimeToAnswer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.Last15MinutesTSF = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesUnavailable = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourAbandoned = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.LastHourAnsweredCalls = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourAnsweredPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.LastHourAvgTimeToAnswer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.LastHourInterFlowed = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourOffered = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourTalkTime = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourTimeToAnswer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.LastHourTSF = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourUnavailable = ReadValue<short>( reader, index++ );
                                // RequeudedCalls is an int column, unlike the short counts around
                                // it.
                                newQueueTotals.RequeudedCalls = ReadValue<int>( reader, index++ );
                                newQueueTotals.ServicePercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.TotalAbandonedPercentage = Convert.ToSByte( ReadValue<short>( reader, index++ ) );
                                newQueueTotals.TotalMakeBusy = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.TotalOccupancy = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.TotalTalk = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.TotalUnavailable = ReadValue<short>( reader, index++ );
                                newQueueTotals.TotalWorktimer = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.TotalTTAns = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.TotalTTAbd = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.InternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.InternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.ExternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.ExternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.ServiceCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourInternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourInternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.LastHourExternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.LastHourExternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.LastHourServiceCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesInternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesInternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                newQueueTotals.Last15MinutesExternalACDCount = ReadValue<short>( reader, index++ );
                                newQueueTotals.Last15MinutesExternalACDDuration = ReadValue<TimeSpan>( reader, index++ );
                                // After this read index is 64, matching the 64 columns expected in
                                // each totals row.
                                newQueueTotals.Last15MinutesServiceCount = ReadValue<short>( reader, index++ );

                                // Rows keep reader order. A failure keeps the rows added before
                                // it.
                                queueTotalsItems.Add( newQueueTotals );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns an empty list when nothing matched or the query failed before the first row.
            return queueTotalsItems;
        }
        #endregion

        /// <summary>
        /// Loads every saved visual-queue contact, unfiltered, as CallRecord instances keyed by the
        /// record id in column 0.
        /// </summary>
        internal Dictionary<string, BaseRecord> ReadVisualQueueSnapshot() {

            Dictionary<string, BaseRecord> queuedContacts = new Dictionary<string, BaseRecord>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_VisualQueueBaseRecord";

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;
                                // Column 0 is the record id and becomes both the dictionary key
                                // and the record's MiTAIGlobalId.
                                string RecordID = ReadValue<string>( reader, index++ );
                                // Column 1 is wrapped in a CallID to construct the record. Every
                                // record built here is a CallRecord, stored through its BaseRecord
                                // type.
                                BaseRecord record = new CallRecord( new CallID( ReadValue<string>( reader, index++ ) ) );

                                // The key and this property come from the same column. A NULL
                                // there gives a null key, which the Dictionary indexer rejects
                                // with ArgumentNullException, ending the read.
                                record.MiTAIGlobalId = RecordID;
                                // The state column must hold CallState's underlying integer type
                                // for the unboxing cast to succeed.
                                record.State = ReadValue<CallState>( reader, index++ );
                                // Priority needs a tinyint column to unbox as byte.
                                record.Priority = ReadValue<byte>( reader, index++ );
                                record.TimeOfferedToSystem = ReadValue<DateTime>( reader, index++ );
                                record.TimeOfferedToQueue = ReadValue<DateTime>( reader, index++ );
                                record.TimeAbandoned = ReadValue<DateTime>( reader, index++ );
                                record.LastCallbackTime = ReadValue<DateTime>( reader, index++ );
                                record.Queue = ReadValue<Guid>( reader, index++ );
                                record.LastCallbackEmployee = ReadValue<Guid>( reader, index++ );
                                record.TransferCount = ReadValue<int>( reader, index++ );
                                record.IsVWMAbandonCallback = ReadValue<bool>( reader, index++ );
                                record.Details = ReadValue<string>( reader, index++ );
                                // SubjectOrDINS is the last column, read without advancing index.
                                record.SubjectOrDINS = ReadValue<string>( reader, index );

                                // A repeated record id keeps the later row.
                                queuedContacts[ record.MiTAIGlobalId ] = record;
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns the contacts read before any failure.
            return queuedContacts;
        }

        /// <summary>
        /// Loads every visual-queue device row, unfiltered. Each tuple holds the device key, the
        /// base record key, the informed-state text and the device built from the remaining
        /// columns.
        /// </summary>
        internal List<Tuple<string, string, string, BaseDevice>> ReadVisualQueueBaseDevices() {

            List<Tuple<string, string, string, BaseDevice>> devices = new List<Tuple<string, string, string, BaseDevice>>();

            using ( SqlConnection conn = new SqlConnection( this.m_SQLConnnectionString ) ) {
                using ( SqlCommand cmd = conn.CreateCommand() ) {
                    cmd.CommandText = "SELECT * FROM tblData_VisualQueueBaseDevice";

                    try {
                        conn.Open();

                        using ( SqlDataReader reader = cmd.ExecuteReader() ) {
                            while ( reader.Read() ) {
                                int index = 0;
                                // The first two columns are kept as plain strings in the tuple,
                                // which relates each device to its contact record by key.
                                string deviceID = ReadValue<string>( reader, index++ ); // device map key
                                string baseContactKey = ReadValue<string>( reader, index++ ); // base record key
                                // The domain column must hold DeviceDomain's underlying integer
                                // type, and it decides which device class is built.
                                DeviceDomain domain = ReadValue<DeviceDomain>( reader, index++ );
                                BaseDevice device;

                                // Subclass choice: External builds an ExternalDevice, ANI builds
                                // an ANIDevice, and every other domain value, including the
                                // default of a NULL column, builds a plain BaseDevice.
                                if ( domain == DeviceDomain.External ) {
                                    device = new ExternalDevice();
                                } else if ( domain == DeviceDomain.ANI ) {
                                    device = new ANIDevice();
                                } else {
                                    device = new BaseDevice();
                                }

                                // The domain is set explicitly on the device after construction,
                                // whichever subclass was chosen.
                                device.DeviceDomain = domain;
                                device.Name = ReadValue<string>( reader, index++ );
                                device.DialedDigits = ReadValue<string>( reader, index++ );
                                device.AdvisoryMessage = ReadValue<string>( reader, index++ );
                                // A NULL column passes null into the CallReferenceID constructor.
                                device.CallReferenceID = new CallReferenceID( ReadValue<string>( reader, index++ ) );
                                // The last column is kept as raw text and placed in the tuple
                                // rather than parsed onto the device.
                                string informedStateBool = ReadValue<string>( reader, index );

                                // One tuple per row, in reader order. Duplicate device keys are
                                // not merged.
                                devices.Add( new Tuple<string, string, string, BaseDevice>( deviceID, baseContactKey, informedStateBool, device ) );
                            }
                        }
                    } catch ( Exception ex ) {
                        Logger.Log( jaltaRen.Framework.Common.Logging.Level.Error, ex.Message, ex.StackTrace );
                    } finally {
                        conn.Close();
                    }
                }
            }

            // Returns the devices read before any failure, or an empty list.
            return devices;

        }
    }
}
