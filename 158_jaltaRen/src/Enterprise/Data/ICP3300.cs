/*
 * Saves and updates 3300 ICP node configuration through stored procedures, and builds on Node so
 * that Node's shared list and delete paths also work for it. AddNew and Update each build one
 * SqlParameter per argument and pass the list to DataUtilities, which runs the procedure on the
 * inherited _CNN connection. AddNew returns the Guid that DataUtilities reports for the new row.
 * The GetStoredProc override makes the inherited getAll run the Voice3300 procedure instead of the
 * generic node list.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Enterprise.Data
{
	/// <summary>
	/// Extends Node. Its AddNew and Update take different argument lists, so they sit beside Node's
	/// versions as overloads rather than replacing them.
	/// </summary>
	public class ICP3300 : Node
	{
		public ICP3300(string connectionString) : base(connectionString)
		{
		}

		/// <summary>
		/// Most flags go through System.Math.Abs(flag ? -1 : 0), which gives 1 for true and 0 for
		/// false. sClusterID must not be null, because its Length is read; an empty string is sent
		/// as DBNull. TrafficConnectivityString becomes DBNull when Operators.CompareString finds
		/// it equal to the empty string, which that comparison also reports for null.
		/// </summary>
		public Guid AddNew(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bIgnoreACDRTSeqErrors, bool bFileAllACDStreamRedundantEvents, Guid FKNode, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool CalcRingState, string TrafficConnectivityString, bool HasACDHotDesking)
		{
			return DataUtilities.ExecuteSprocAddNew("proc_AddVoice3300ICPMiTAI", _CNN, 
																											new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled) ? -1 : 0)), new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled) ? -1 : 0)), new SqlParameter("@DoCreditNonAnsOutboundCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls) ? -1 : 0)), new SqlParameter("@SMDRComportSettings", sSMDRComportSettings), new SqlParameter("@ClusterID", (sClusterID.Length == 0) ? DBNull.Value : (object)sClusterID), new SqlParameter("@IgnoreACDRTSeqErrors", System.Math.Abs((bIgnoreACDRTSeqErrors) ? -1 : 0)), new SqlParameter("@FileAllACDStreamRedundantEvents", bFileAllACDStreamRedundantEvents), new SqlParameter("@FKNode", FKNode), new SqlParameter("@ACDComportSettings", sACDComportSettings), new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled) ? -1 : 0)), new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode) ? -1 : 0)), new SqlParameter("@SimStartTime", SimStartTime), new SqlParameter("@SimEndTime", SimEndTime), new SqlParameter("@PBXDays", PBXDays), new SqlParameter("@SimMultiplier", SimMultiplier), new SqlParameter("@CalcRingState", System.Math.Abs((CalcRingState) ? -1 : 0)), new SqlParameter("@TrafficComportSettings", Operators.CompareString(TrafficConnectivityString, string.Empty, true) == 0 ? DBNull.Value : (object)TrafficConnectivityString), new SqlParameter("@HasACDHotDesking", System.Math.Abs((HasACDHotDesking) ? -1 : 0)));
		}

		public void Update(bool bIsSMDRTraceEnabled, bool bIs24HourEnabled, bool bDoCreditNonAnsOutboundCalls, string sSMDRComportSettings, string sACDComportSettings, string sClusterID, bool bIgnoreACDRTSeqErrors, bool bFileAllACDStreamRedundantEvents, Guid FKNode, bool bIsMDREnabled, bool RunInSimulationMode, int SimStartTime, int SimEndTime, int PBXDays, int SimMultiplier, bool CalcRingState, string TrafficConnectivityString, bool HasACDHotDesking)
		{
			DataUtilities.ExecuteSprocNoReturn("proc_UpdateVoice3300", ref _CNN, new SqlParameter("@BaseNodeID", FKNode), new SqlParameter("@IsSMDRTraceEnabled", System.Math.Abs((bIsSMDRTraceEnabled) ? -1 : 0)), new SqlParameter("@Is24HourEnabled", System.Math.Abs((bIs24HourEnabled) ? -1 : 0)), new SqlParameter("@DoCreditNonAnsOutboutnCalls", System.Math.Abs((bDoCreditNonAnsOutboundCalls) ? -1 : 0)), new SqlParameter("@SMDRComportSettings", sSMDRComportSettings), new SqlParameter("@ClusterID", (sClusterID.Length == 0) ? DBNull.Value : (object)sClusterID), new SqlParameter("@IgnoreACDRTSeqErrors", bIgnoreACDRTSeqErrors), new SqlParameter("@FileAllACDStreamRedundantEvents", bFileAllACDStreamRedundantEvents), new SqlParameter("@ACDComportSettings", sACDComportSettings), new SqlParameter("@IsMDREnabled", System.Math.Abs((bIsMDREnabled) ? -1 : 0)), new SqlParameter("@RunInSimulationMode", System.Math.Abs((RunInSimulationMode) ? -1 : 0)), new SqlParameter("@SimStartTime", SimStartTime), new SqlParameter("@SimEndTime", SimEndTime), new SqlParameter("@PBXDays", PBXDays), new SqlParameter("@SimMultiplier", SimMultiplier), new SqlParameter("@CalcRingState", System.Math.Abs((CalcRingState) ? -1 : 0)), new SqlParameter("@TrafficComportSettings", Operators.CompareString(TrafficConnectivityString, string.Empty, true) == 0 ? DBNull.Value : (object)TrafficConnectivityString), new SqlParameter("@HasACDHotDesking", System.Math.Abs((HasACDHotDesking) ? -1 : 0)));
		}

		/// <summary>
		/// Maps an operation to the procedure name that the inherited Node methods run. getAll
		/// becomes proc_getAllVoice3300, deletion reuses proc_DeleteNode, and any value not listed,
		/// such as getDetail, leaves the result null.
		/// </summary>
		protected override string GetStoredProc(StoredProcTypes eStoredProc)
		{
			string GetStoredProc = default;
			StoredProcTypes switchExpr = eStoredProc;
			switch (switchExpr)
			{
				case StoredProcTypes.getAll:
					GetStoredProc = "proc_getAllVoice3300";
					break;
				case StoredProcTypes.Delete:
					GetStoredProc = "proc_DeleteNode";
					break;
				case StoredProcTypes.getIndividual:
					GetStoredProc = "proc_getIndividualVoice3300";
					break;
			}
			return GetStoredProc;
		}
	}
}
