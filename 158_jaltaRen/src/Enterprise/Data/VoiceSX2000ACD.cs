/*
 * Four Node subclasses store the settings of different node kinds in SQL Server through stored
 * procedures, and each one overrides GetStoredProc to name the procedures for its getAll, Delete
 * and getIndividual requests. The three voice classes hand their SqlParameter lists to the
 * DataUtilities helpers: ExecuteSprocAddNew returns a Guid, and ExecuteSprocNoReturn takes the
 * inherited _CNN by ref. Before sending, they turn every bool into the Int32 1 or 0 and turn some
 * empty strings into DBNull. WallSignService builds its own SqlCommand on the shared _CNN, opens
 * it and closes it again in finally, and reads the new key from an output parameter. All four
 * classes send Delete to the same proc_DeleteNode.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.VisualBasic;
using System.Net.Sockets;

namespace jaltaRen.Enterprise.Data
{
    /// <summary>
    /// Node kind that has both SMDR and ACD comport settings, plus a cluster ID, ACD stream
    /// options, simulation timing, redundancy with an IP, ring-state calculation, and traffic and
    /// VT100 connection strings.
    /// </summary>
    public class VoiceSX2000ACD : Node
    {
        /// <summary>
        /// The connection string goes straight to the Node constructor and nothing else is set
        /// here, so the _CNN used by the methods below comes from the base class.
        /// </summary>
        public VoiceSX2000ACD(string connectionString)
            : base(connectionString)
        {

        }       

        /// <summary>
        /// Inserts a row through proc_AddVoiceSX2000ACD and returns the Guid that
        /// ExecuteSprocAddNew produces. sClusterID and RedundantIP are read with .Length, so they
        /// must not be null, and an empty value is stored as NULL. TrafficConnectivityString and
        /// VT100ConnectionString go through string.IsNullOrEmpty, so either null or empty becomes
        /// NULL. sSMDRComportSettings and sACDComportSettings are passed exactly as given.
        /// </summary>
        public Guid AddNew(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled,
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings,
             string sClusterID, bool bIgnoreACDRTSeqErrors, bool bFileAllACDStreamRedundantEvents,
            Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays,
            Int32 SimMultiplier, bool IsRedundant, string RedundantIP,bool CalcRingState,string TrafficConnectivityString,string VT100ConnectionString)
        {
            // Each bool becomes 1 when true and 0 when false, and Math.Abs leaves 0 or 1
            // unchanged, so the procedure receives an Int32. For example, bIsMDREnabled = false
            // sends @IsMDREnabled = 0. Stored procedure parameters bind by name, so spellings such
            // as @IsRedundencyEnabled must stay as written.
            return DataUtilities.ExecuteSprocAddNew("proc_AddVoiceSX2000ACD", _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled == true ? 1 : 0))),
                new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new SqlParameter("@ACDComportSettings", sACDComportSettings),
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@IgnoreACDRTSeqErrors",System.Math.Abs((bIgnoreACDRTSeqErrors == true ?1:0))),
                new SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs((bFileAllACDStreamRedundantEvents == true ? 1 : 0))),
                new SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),                
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@IsRedundencyEnabled", System.Math.Abs((IsRedundant == true ? 1 : 0))),
                new SqlParameter("@RedundantIP", (RedundantIP.Length == 0 ? DBNull.Value : (object)RedundantIP)),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@VT100Connection", (string.IsNullOrEmpty(VT100ConnectionString) ? DBNull.Value : (object)VT100ConnectionString))
            );        
        }

        public void Update(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled, 
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings, 
            string sClusterID, bool bIgnoreACDRTSeqErrors, bool bFileAllACDStreamRedundantEvents, 
            Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays, 
            Int32 SimMultiplier, bool IsRedundant, string RedundantIP, bool CalcRingState, string TrafficConnectivityString, string VT100ConnectivityString)
        {
            // The VT100 string goes out under @VT100Connection here, the same name AddNew uses.
            DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoiceSX2000ACD", ref _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled == true ? 1 : 0))), 
                new SqlParameter("@Is24HourEnabled",System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls",System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings",sSMDRComportSettings),
                new SqlParameter("@ACDComportSettings",sACDComportSettings), 
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@IgnoreACDRTSeqErrors", System.Math.Abs((bIgnoreACDRTSeqErrors == true ? 1 : 0))),
                new SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs((bFileAllACDStreamRedundantEvents == true ? 1 : 0))),
                new SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@IsRedundencyEnabled", System.Math.Abs((IsRedundant == true ? 1 : 0))),
                new SqlParameter("@RedundantIP", (RedundantIP.Length == 0 ? DBNull.Value : (object)RedundantIP)),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@VT100Connection", (string.IsNullOrEmpty(VT100ConnectivityString) ? DBNull.Value : (object)VT100ConnectivityString))
            );        
        }


        /// <summary>
        /// Gives the procedure name for each operation kind. getAll and getIndividual have their
        /// own SX2000ACD procedures, and any StoredProcTypes value other than the three listed
        /// returns null.
        /// </summary>
        protected override string GetStoredProc(StoredProcTypes eStoredProc)
        {
            switch (eStoredProc)
            {
                case (StoredProcTypes.getAll):
                    return "proc_getAllVoiceSX2000ACD";
                case (StoredProcTypes.Delete):
                    // Delete uses the shared proc_DeleteNode, the same name every class in this
                    // namespace returns.
                    return "proc_DeleteNode";
                case (StoredProcTypes.getIndividual):
                    return "proc_getIndividualSX2000ACD";
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Like VoiceSX2000ACD, but without ACD comport settings, IgnoreACDRTSeqErrors or
    /// FileAllACDStreamRedundantEvents, so its AddNew and Update take seventeen values instead of
    /// twenty.
    /// </summary>
    public class VoiceSX2000UCD : Node
    {
        /// <summary>
        /// Only forwards the connection string to Node.
        /// </summary>
        public VoiceSX2000UCD(string connectionString)
            : base(connectionString)
        {

        }

        /// <summary>
        /// Inserts through proc_AddVoiceSX2000UCD and returns the Guid from ExecuteSprocAddNew.
        /// sClusterID and RedundantIP must be non-null because .Length is read, and empty becomes
        /// NULL. The traffic and VT100 strings accept null or empty, and both become NULL.
        /// </summary>
        public Guid AddNew(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled,
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings,
             string sClusterID, Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays,
            Int32 SimMultiplier, bool IsRedundant, string RedundantIP, bool CalcRingState, string TrafficConnectivityString,string VT100Settings)
        {
            // The bools become Int32 1 or 0 in the same way as the ACD class, and the VT100 value
            // is sent as @VT100Connection.
            return DataUtilities.ExecuteSprocAddNew("proc_AddVoiceSX2000UCD", _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled == true ? 1 : 0))),
                new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@IsRedundencyEnabled", System.Math.Abs((IsRedundant == true ? 1 : 0))),
                new SqlParameter("@RedundantIP", (RedundantIP.Length == 0 ? DBNull.Value : (object)RedundantIP)),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@VT100Connection", (string.IsNullOrEmpty(VT100Settings) ? DBNull.Value : (object)VT100Settings))
            );
        }

        /// <summary>
        /// Takes the same seventeen values, in the same order, as this class's AddNew, and applies
        /// the same conversions before calling proc_UpdateVoiceSX2000UCD.
        /// </summary>
        public void Update(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled,
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings,
            string sClusterID, Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays,
            Int32 SimMultiplier, bool IsRedundant, string RedundantIP, bool CalcRingState, string TrafficConnectivityString,string VT100Settings)
        {
            // The last parameter here is named @VT100Settings, while this class's AddNew sends the
            // same value as @VT100Connection. Each name must match the parameter of the procedure
            // it is sent to.
            DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoiceSX2000UCD", ref _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled == true ? 1 : 0))),
                new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@IsRedundencyEnabled", System.Math.Abs((IsRedundant == true ? 1 : 0))),
                new SqlParameter("@RedundantIP", (RedundantIP.Length == 0 ? DBNull.Value : (object)RedundantIP)),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@VT100Settings",(string.IsNullOrEmpty(VT100Settings) ? DBNull.Value : (object)VT100Settings))
            );
        }


        /// <summary>
        /// Maps operation kinds to the SX2000UCD procedure names, and anything other than getAll,
        /// Delete and getIndividual gives null.
        /// </summary>
        protected override string GetStoredProc(StoredProcTypes eStoredProc)
        {
            switch (eStoredProc)
            {
                case (StoredProcTypes.getAll):
                    return "proc_getAllSX2000UCD";
                case (StoredProcTypes.Delete):
                    return "proc_DeleteNode";
                case (StoredProcTypes.getIndividual):
                    return "proc_getIndividualSX2000UCD";
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Node kind with SMDR and ACD comport settings but no redundancy flag or RedundantIP. It adds
    /// an Is24HourClockFormat flag that is sent separately from Is24HourEnabled.
    /// </summary>
    public class VoiceSX200RT : Node
    {
        /// <summary>
        /// Only forwards the connection string to Node.
        /// </summary>
        public VoiceSX200RT(string connectionString)
            : base(connectionString)
        {

        }

        /// <summary>
        /// Inserts through proc_AddVoiceSX200RT and returns the Guid from ExecuteSprocAddNew. The
        /// parameter order differs from the SX2000 classes: sClusterID comes after the traffic
        /// string, and the file-redundant-events flag comes before the ignore-sequence-errors flag,
        /// so positional callers must follow this order. sClusterID must be non-null because
        /// .Length is read, and empty becomes NULL.
        /// </summary>
        public Guid AddNew(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled,
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings,
            bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrosAsRecordErros,
             Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays, 
            Int32 SimMultiplier, bool CalcRingState, string TrafficConnectivityString,string sClusterID,Boolean Is24HourClockFormat)
        {
            // Both clock flags become separate Int32 values. For example, bIs24HourEnabled = true
            // with Is24HourClockFormat = false sends @Is24HourEnabled = 1 and @Is24HourClockFormat
            // = 0.
            return DataUtilities.ExecuteSprocAddNew("proc_AddVoiceSX200RT", _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled == true ? 1 : 0))),
                new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings", sSMDRComportSettings),
                new SqlParameter("@ACDComportSettings", sACDComportSettings),
                new SqlParameter("@FileAllACDStreamRedundantEvents", System.Math.Abs((bFileAllACDStreamRedundantEvents == true ? 1 : 0))),
                new SqlParameter("@IgnoreACDRTSeqErrosAsRecordErros", System.Math.Abs((bIgnoreACDRTSeqErrosAsRecordErros == true ? 1 : 0))),
                new SqlParameter("@BaseNodeKey", iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@Is24HourClockFormat",System.Math.Abs(Is24HourClockFormat == true ? 1 : 0))
            );
        }

        /// <summary>
        /// Mirrors AddNew in parameter order and conversions, and sends the values to
        /// proc_UpdateVoiceSX200RT without returning anything.
        /// </summary>
        public void Update(bool bIsSMDRTraceEnabled, bool bIsMDREnabled, bool bIs24HourEnabled,
            bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings,
            bool bFileAllACDStreamRedundantEvents, bool bIgnoreACDRTSeqErrosAsRecordErros,
            Guid iBaseNodeKey, bool RunInSimulationMode, Int32 SimStartTime, Int32 SimEndTime, Int32 PBXDays, 
            Int32 SimMultiplier, bool CalcRingState, string TrafficConnectivityString,string sClusterID, Boolean bIs24HourClockFormat)
        {
            // The same eighteen parameter names go out as in AddNew, including
            // @IgnoreACDRTSeqErrosAsRecordErros spelled as written.
            DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoiceSX200RT", ref _CNN,
                new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled == true ? 1 : 0))),
                new SqlParameter("@IsMDREnabled",System.Math.Abs((bIsMDREnabled == true ? 1 : 0))),
                new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled == true ? 1 : 0))),
                new SqlParameter("@DoCreditNonAnsOutboundCalls",System.Math.Abs((bDoCreditNonAnsOutboundCalls == true ? 1 : 0))),
                new SqlParameter("@SMDRComportSettings",sSMDRComportSettings),
                new SqlParameter("@ACDComportSettings",sACDComportSettings),
                new SqlParameter("@FileAllACDStreamRedundantEvents",System.Math.Abs((bFileAllACDStreamRedundantEvents == true ? 1 : 0))),
                new SqlParameter("@IgnoreACDRTSeqErrosAsRecordErros",System.Math.Abs((bIgnoreACDRTSeqErrosAsRecordErros == true ? 1 : 0))),
                new SqlParameter("@BaseNodeKey",iBaseNodeKey),
                new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode == true ? 1 : 0))),
                new SqlParameter("@SimStartTime", SimStartTime),
                new SqlParameter("@SimEndTime", SimEndTime),
                new SqlParameter("@PBXDays", PBXDays),
                new SqlParameter("@SimMultiplier", SimMultiplier),
                new SqlParameter("@CalcRingState", System.Math.Abs(CalcRingState == true ? 1 : 0)),
                new SqlParameter("@TrafficComportSettings", (string.IsNullOrEmpty(TrafficConnectivityString) ? DBNull.Value : (object)TrafficConnectivityString)),
                new SqlParameter("@ClusterID", (sClusterID.Length == 0 ? DBNull.Value : (object)sClusterID)),
                new SqlParameter("@Is24HourClockFormat",System.Math.Abs(bIs24HourClockFormat == true ? 1 : 0))
                );
        }


        /// <summary>
        /// Maps operation kinds to the SX200RT procedure names, and any other value gives null.
        /// </summary>
        protected override string GetStoredProc(StoredProcTypes eStoredProc)
        {
            switch (eStoredProc)
            {
                case (StoredProcTypes.getAll):
                    return "proc_getAllSX200RT";
                case (StoredProcTypes.Delete):
                    return "proc_DeleteNode";
                case (StoredProcTypes.getIndividual):
                    return "proc_getIndividualSX200RT";
                default:
                    return null;
            }
        }

    }

    /// <summary>
    /// Node kind holding two refresh intervals in seconds and a base node key. Unlike the voice
    /// classes, its AddNew and Update build a SqlCommand directly on _CNN and open and close that
    /// connection themselves.
    /// </summary>
    public class WallSignService : Node
    {
        /// <summary>
        /// Only forwards the connection string to Node.
        /// </summary>
        public WallSignService(string connectionString)
            : base(connectionString)
        {

        }

        public Guid AddNew(Int32 iRefreshCurrentMessageEveryXXSecs, Int32 iRefreshVariablesEveryXXSeconds, Guid iBaseNodeKey)
        {
            // @AutoNumber is declared as an Output UniqueIdentifier, so SqlClient fills its Value
            // after ExecuteNonQuery. That is why it is kept in a local variable rather than only
            // added to the command.
            SqlParameter autoNumberParam = new SqlParameter("@AutoNumber", SqlDbType.UniqueIdentifier);
            autoNumberParam.Direction = ParameterDirection.Output;
            // The command shares the inherited _CNN, so cmd.Connection below is that same
            // connection object.
            SqlCommand cmd = new SqlCommand("proc_AddWallSignService", _CNN);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add(autoNumberParam);
            cmd.Parameters.Add("@RefreshCurrentMessageEveryXXSecs", SqlDbType.Int).Value = iRefreshCurrentMessageEveryXXSecs;
            cmd.Parameters.Add("@RefreshVariablesEveryXXSeconds", SqlDbType.Int).Value = iRefreshVariablesEveryXXSeconds;
            cmd.Parameters.Add("@BaseNodeKey", SqlDbType.UniqueIdentifier).Value = iBaseNodeKey;
            try
            {
                // Opening the shared connection here requires it to be closed beforehand, because
                // SqlConnection.Open throws InvalidOperationException on a connection that is
                // already open. Such an exception goes to the catch below and is rethrown to the
                // caller.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Pass exception to caller
                throw ex;
            }
            finally
            {
                // finally runs on success and on failure, so _CNN is always left closed after this
                // method. The State check skips Close when the connection never opened.
                if (_CNN.State != ConnectionState.Closed)
                {
                    _CNN.Close();
                }
                // This only clears the local reference to the command, while autoNumberParam is
                // still held and is read below after the connection has closed.
                cmd = null;
            }
            // If the output parameter came back with no value, the method returns Guid.Empty
            // instead of casting.
            if (autoNumberParam.Value == null)
            {
                return Guid.Empty;
            }
            // After a normal run, the procedure's output is unboxed straight to Guid.
            return (Guid)autoNumberParam.Value;
        }

        public void Update(Int32 iRefreshCurrentMessageEveryXXSecs, Int32 iRefreshVariablesEveryXXSeconds, Guid iBaseNodeKey)
        {
            SqlCommand cmd = new SqlCommand("proc_UpdateWallSignService", _CNN);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("@RefreshCurrentMessageEveryXXSecs", SqlDbType.Int).Value = iRefreshCurrentMessageEveryXXSecs;
            cmd.Parameters.Add("@RefreshVariablesEveryXXSeconds", SqlDbType.Int).Value = iRefreshVariablesEveryXXSeconds;
            cmd.Parameters.Add("@BaseNodeKey", SqlDbType.UniqueIdentifier).Value = iBaseNodeKey;
            try
            {
                // The same precondition as AddNew applies: _CNN must be closed when this is
                // reached, or Open throws and the exception is rethrown.
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                // Returning from inside try still runs the finally block, so the connection is
                // closed before control leaves the method.
                return;
            }
            catch (Exception ex)
            {
                // Pass exception to caller
                throw ex;
            }
            finally
            {
                // Closes _CNN whether ExecuteNonQuery succeeded or threw, so the next call can
                // open it again.
                if (_CNN.State != ConnectionState.Closed)
                {
                    _CNN.Close();
                }
                cmd = null;
            }
        }

        /// <summary>
        /// Maps operation kinds to the WallSignService procedure names, and any other
        /// StoredProcTypes value returns null.
        /// </summary>
        protected override string GetStoredProc(StoredProcTypes eStoredProc)
        {
            switch (eStoredProc)
            {
                case (StoredProcTypes.getAll):
                    return "proc_getAllWallSignService";
                case (StoredProcTypes.Delete):
                    return "proc_DeleteNode";
                case (StoredProcTypes.getIndividual):
                    return "proc_getIndividualWallSignService";
                default:
                    return null;
            }
        }     

    }
}
