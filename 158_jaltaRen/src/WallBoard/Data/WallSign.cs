/*
 * Maps each wall sign operation to a named stored procedure and sends the parameters through
 * DataUtilities or, for list-based group changes, through its own SqlCommand. GetStoredProc
 * supplies names for add, delete, get-all, get-one and update. For the group operations it throws
 * NotImplementedException, so all four AddToGroup and RemoveFromGroup overloads throw at that
 * lookup. The list overloads open the shared connection, run one command per ID inside a
 * ReadCommitted transaction, roll back on the first failure and commit at the end.
 * UpdateSignFirmWare writes a sign's status figures to a separate procedure named directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using jaltaRen.Lookup;

namespace jaltaRen.WallBoard.Data
{
	public class WallSign : BaseData
	{

		#region Constructors

		public WallSign(string vConnString) : base(vConnString)
		{
		}

		#endregion

		#region Public Class Methods

		public DataTable GetAll(System.Guid SiteID)
		{
			return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.GetAll), ref _Cnn, new SqlParameter("@SiteID", SiteID));
		}

		/// <summary>
		/// The bool is sent as 1 or 0. System.Math.Abs keeps the value non-negative whatever Convert
		/// returns.
		/// </summary>
		public System.Guid AddNew(string sName, string sAddress, System.Guid iFKSignGroup, int iFKMemory, string sPortSettings, bool ResetSignNoRespondMidnight)
		{
			return DataUtilities.ExecuteSprocAddNew(GetStoredProc(SprocType.AddNew), _Cnn, new SqlParameter("@Name", sName), new SqlParameter("@Address", sAddress), new SqlParameter("@FKSignGroup", iFKSignGroup), new SqlParameter("@FKMemory", iFKMemory), new SqlParameter("@PortSettings", sPortSettings), new SqlParameter("@ResetSignNoRespondMidnight", System.Math.Abs(Convert.ToInt32(ResetSignNoRespondMidnight))));
		}
		public void Update(System.Guid iPKey, string sName, string sAddress, System.Guid iFKSignGroup, int iFKMemory, string sPortSettings, bool ResetSignNoRespondMidnight)
		{
			DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.Update), ref _Cnn, new SqlParameter("@PKey", iPKey), new SqlParameter("@Name", sName), new SqlParameter("@Address", sAddress), new SqlParameter("@FKSignGroup", iFKSignGroup), new SqlParameter("@FKMemory", iFKMemory), new SqlParameter("@PortSettings", sPortSettings), new SqlParameter("@ResetSignNoRespondMidnight", System.Math.Abs(Convert.ToInt32(ResetSignNoRespondMidnight))));
		}

		public void AddToGroup(System.Guid iSignID, System.Guid iSignGroupID)
		{
			DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.AddToGroup), ref _Cnn, new SqlParameter("@SignID", iSignID), new SqlParameter("@SignGroupID", iSignGroupID));
		}

		public void RemoveFromGroup(System.Guid iSignID, System.Guid iSignGroupID)
		{
			DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.RemoveFromGroup), ref _Cnn, new SqlParameter("@SignID", iSignID), new SqlParameter("@SignGroupID", iSignGroupID));
		}

		public void AddToGroup(System.Collections.ArrayList iSignIDs, System.Guid iSignGroupID)
		{
			System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand();
			// GetStoredProc throws NotImplementedException for AddToGroup, so the method leaves
			// here before the connection opens.
			string sProc = GetStoredProc(SprocType.AddToGroup);

			oCmd.CommandText = sProc;
			oCmd.Connection = _Cnn;
			oCmd.CommandType = System.Data.CommandType.StoredProcedure;

			// The connection opened here is closed by this method after a failed begin, a failed
			// command, a failed commit or a successful commit.
			_Cnn.Open();

			int iSignID;
			System.Data.SqlClient.SqlTransaction oTrans;
			try
			{
				oTrans = _Cnn.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_Cnn.Close();
				throw;
			}
			oCmd.Transaction = oTrans;
			// IDs run in list order, and an empty list still begins and commits a transaction with
			// no commands.
			for (iSignID = 0; iSignID <= iSignIDs.Count - 1; iSignID++)
			{
				// The command object is reused, so clearing its parameters keeps each call to
				// exactly one @SignID and one @SignGroupID.
				oCmd.Parameters.Clear();

				oCmd.Parameters.Add("@SignID", SqlDbType.UniqueIdentifier).Value = iSignIDs[iSignID];
				oCmd.Parameters.Add("@SignGroupID", SqlDbType.UniqueIdentifier).Value = iSignGroupID;

				try
				{
					oCmd.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					// The first failing ID rolls back every earlier call in the same transaction,
					// so the group change is all or nothing.
					oTrans.Rollback();
					if (_Cnn.State != ConnectionState.Closed)
						_Cnn.Close();
					throw ex;
				}
			}
			try
			{
				oTrans.Commit();
			}
			catch
			{
				_Cnn.Close();
				throw;
			}

			if (_Cnn.State != ConnectionState.Closed)
				_Cnn.Close();

			oTrans = null;
			oCmd = null;
		}

		/// <summary>
		/// Mirrors the list AddToGroup, with the same transaction, rollback and close steps, but
		/// uses the RemoveFromGroup procedure.
		/// </summary>
		public void RemoveFromGroup(System.Collections.ArrayList iSignID, System.Guid iSignGroupID)
		{
			System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand();
			// As in AddToGroup, GetStoredProc throws here, before the connection opens.
			string sProc = GetStoredProc(SprocType.RemoveFromGroup);

			oCmd.CommandText = sProc;
			oCmd.Connection = _Cnn;
			oCmd.CommandType = System.Data.CommandType.StoredProcedure;

			_Cnn.Open();

			int iGroupID;
			System.Data.SqlClient.SqlTransaction oTrans;
			try
			{
				oTrans = _Cnn.BeginTransaction(IsolationLevel.ReadCommitted);
			}
			catch
			{
				_Cnn.Close();
				throw;
			}
			oCmd.Transaction = oTrans;
			for (iGroupID = 0; iGroupID <= iSignID.Count - 1; iGroupID++)
			{
				oCmd.Parameters.Clear();

				oCmd.Parameters.Add("@SignID", SqlDbType.UniqueIdentifier).Value = iSignID[iGroupID];
				oCmd.Parameters.Add("@SignGroupID", SqlDbType.UniqueIdentifier).Value = iSignGroupID;

				try
				{
					oCmd.ExecuteNonQuery();
				}
				catch (Exception ex)
				{
					oTrans.Rollback();
					if (_Cnn.State != ConnectionState.Closed)
						_Cnn.Close();
					throw ex;
				}
			}
			try
			{
				oTrans.Commit();
			}
			catch
			{
				_Cnn.Close();
				throw;
			}

			if (_Cnn.State != ConnectionState.Closed)
				_Cnn.Close();

			oTrans = null;
			oCmd = null;
		}

		#endregion

		#region Protected Class Methods

		protected override string GetStoredProc(BaseData.SprocType eSprocType)
		{
			// The name starts as null, so Members and NonMembers, which have no case below, return
			// null.
			string sProc = default;

			switch (eSprocType)
			{
				case SprocType.AddNew:
					sProc = "legacy_proc_Config_WallBoard_AddNewWallSign";
					break;
				case SprocType.Delete:
					sProc = "legacy_proc_Config_WallBoard_DeleteWallSign";
					break;
				case SprocType.GetAll:
					sProc = "legacy_proc_Config_WallBoard_GetAllWallSign";
					break;
				case SprocType.GetIndividual:
					sProc = "legacy_proc_Config_WallBoard_GetIndividualWallSign";
					break;
				case SprocType.Update:
					sProc = "legacy_proc_Config_WallBoard_UpdateWallSign";
					break;
				case SprocType.AddToGroup:
					throw new NotImplementedException("proc_AddSignToSignGroup is not a supported stored procedure.");
				case SprocType.RemoveFromGroup:
					throw new NotImplementedException("proc_RemoveSignFromSignGroup is not a supported stored procedure.");
			}

			return sProc;
		}

		#endregion
		//Updates the sign firmware and stats
		public bool UpdateSignFirmWare(System.Guid SignKey, string SignType, int SignAddress, DateTime LastResponse, DateTime LastRequestDate, string FirmWareRelease, bool ClockIs24Format, bool SKREnabled, int TotalMemory, int FreeMemory, int IllegalCommandsToday, int CheckSumErrorsToday, int SerialBufferOverflowToday, int BitFramingErrorsToday, int BitParityErrorsToday, int CorruptedResponsesToday, int ResetDueToNoResponseToday, int DayOfWeek, int CurrentYear, int CurrentMonth, int CurrentDay, int CurrentHour, int CurrentMinute, int NumberOfActiveFiles, int MessagePkey, DateTime DateMsgLastChanged, DateTime DateMsgLastRefreshed, DateTime DateVarLastRefreshed, eWALLBOARD_MSGPLAYING_TYPES MsgPlayType, eWALLBOARD_RUNNING_STATE MsgRunningState, string VariablesForMessage)
		{
			// Sentinel inputs become database NULL: an empty VariablesForMessage (compared
			// case-insensitively), a MessagePkey of 0, and any of the three message and variable
			// dates equal to new DateTime(1900, 1, 1). For example, DateMsgLastRefreshed at
			// exactly that value sends NULL, while one second later is sent as is. LastResponse
			// and LastRequestDate get no such check. ClockIs24Format goes as 1 or 0, but
			// SKREnabled is passed as a bool.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_WallBoard_UpdateInsertWallSignStats", ref _Cnn, new SqlParameter("@VariablesForMessage", Interaction.IIf(Operators.CompareString(VariablesForMessage, string.Empty, true) == 0, DBNull.Value, VariablesForMessage)), new SqlParameter("@MessagePkey", Interaction.IIf(MessagePkey == 0, DBNull.Value, MessagePkey)), new SqlParameter("@DateMsgLastChanges", Interaction.IIf(DateTime.Compare(DateMsgLastChanged, new DateTime(1900, 1, 1)) == 0, DBNull.Value, DateMsgLastChanged)), new SqlParameter("@DateMsgLastRefreshed", Interaction.IIf(DateTime.Compare(DateMsgLastRefreshed, new DateTime(1900, 1, 1)) == 0, DBNull.Value, DateMsgLastRefreshed)), new SqlParameter("@DateVarLastRefreshed", Interaction.IIf(DateTime.Compare(DateVarLastRefreshed, new DateTime(1900, 1, 1)) == 0, DBNull.Value, DateVarLastRefreshed)), new SqlParameter("@MsgPlayType", MsgPlayType), new SqlParameter("@MsgRunningState", MsgRunningState), new SqlParameter("@SignKey", SignKey), new SqlParameter("@SignType", SignType), new SqlParameter("@SignAddress", SignAddress), new SqlParameter("@LastResponse", LastResponse), new SqlParameter("@FirmWareRelease", FirmWareRelease), new SqlParameter("@ClockIs24Format", System.Math.Abs(Convert.ToInt32(ClockIs24Format))), new SqlParameter("@SKREnabled", SKREnabled), new SqlParameter("@TotalMemory", TotalMemory), new SqlParameter("@FreeMemory", FreeMemory), new SqlParameter("@IllegalCommandsToday", IllegalCommandsToday), new SqlParameter("@CheckSumErrorsToday", CheckSumErrorsToday), new SqlParameter("@SerialBufferOverflowToday", SerialBufferOverflowToday), new SqlParameter("@BitFramingErrorsToday", BitFramingErrorsToday), new SqlParameter("@BitParityErrorsToday", BitParityErrorsToday), new SqlParameter("@CorruptedResponsesToday", CorruptedResponsesToday), new SqlParameter("@ResetDutToNoResponse", ResetDueToNoResponseToday), new SqlParameter("@DayOfWeek", DayOfWeek), new SqlParameter("@CurrentYear", CurrentYear), new SqlParameter("@CurrentMonth", CurrentMonth), new SqlParameter("@CurrentDay", CurrentDay), new SqlParameter("@CurrentHour", CurrentHour), new SqlParameter("@CurrentMinute", CurrentMinute), new SqlParameter("@NumberOfActiveFiles", NumberOfActiveFiles), new SqlParameter("@LastRequestDate", LastRequestDate));
			// The result is never assigned, so the method returns false whenever the procedure
			// call returns normally.
			bool UpdateSignFirmWareRet = default;
			return UpdateSignFirmWareRet;
		}
	}
}
