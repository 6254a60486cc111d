/*
 * Reads and writes wall sign plan records by calling stored procedures through DataUtilities. Each
 * public method gets its procedure name from GetStoredProc and uses the _Cnn connection inherited
 * from BaseData. GetAll fetches the rows for one site as a DataTable, AddNew inserts a plan and
 * returns the Guid produced by ExecuteSprocAddNew, and Update rewrites a plan identified by PKey.
 * AddNew and Update build the same list of parameters, apart from @PKey, so a change to one list
 * usually belongs in the other.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.WallBoard.Data
{
	/// <summary>
	/// Wall sign plan data access with no fields of its own. The connection and the GetStoredProc
	/// contract come from BaseData, and every call below goes through DataUtilities with the
	/// inherited _Cnn field.
	/// </summary>
	public class WallSignPlan : BaseData
	{
	
		/// <summary>
		/// Hands the connection string straight to BaseData. Nothing else is prepared here, so how
		/// and when the connection is built depends on the base constructor.
		/// </summary>
		public WallSignPlan(string vConnectionString) : base(vConnectionString)
		{
		}
		
		public DataTable  GetAll(Guid SiteID)
		{
			// _Cnn is passed by ref, so if DataUtilities assigns a new connection to that
			// argument, the change lands in the shared field and later calls on this object use
			// it.
			return DataUtilities.ExecuteSproc(GetStoredProc(SprocType.GetAll), ref _Cnn, new SqlParameter("@SiteID", SiteID));
		}

		public Guid AddNew(string Name,
						bool Decision1Active,
						Guid FKDecision1Variable,
						int FKDecision1Evaluation,
						int Decision1EvaluateTo,
						Guid FKDecision1MessageToPlay,
						bool Decision1BeepAtEnd,
						bool Decision2Active,
						Guid FKDecision2Variable,
						int FKDecision2Evaluation,
						int Decision2EvaluateTo,
						Guid FKDecision2MessageToPlay,
						bool Decision2BeepAtEnd,
						bool Decision3Active,
						Guid FKDecision3Variable,
						int FKDecision3Evaluation,
						int Decision3EvaluateTo,
						Guid FKDecision3MessageToPlay,
						bool Decision3BeepAtEnd,
						bool Decision4Active,
						Guid FKDecision4Variable,
						int FKDecision4Evaluation,
						int Decision4EvaluateTo,
						Guid FKDecision4MessageToPlay,
						bool Decision4BeepAtEnd,
						Guid FKElseMessage,
						bool ElseMessageBeep,
						Guid FKSite,
						Guid FKOutsideHoursMessage,
						Guid FKBusinessHours,
						Guid FKSignGroup,
						bool ScheduledMessage1Active,
						bool ScheduledMessage2Active,
						bool ScheduledMessage3Active,
						Guid ScheduledMessage1Pkey,
						Guid ScheduledMessage2Pkey,
						Guid ScheduledMessage3Pkey,
						Guid ScheduledMessgage1SchedulePkey,
						Guid ScheduledMessage2SchedulePkey,
						Guid ScheduledMessage3SchedulePkey,
						bool AppllyBusHoursToSitePlans)
		{
	  	// Each optional Guid key goes through IIf, so Guid.Empty becomes DBNull.Value (SQL NULL)
	  	// and any other Guid is passed as a boxed value. An evaluation code of 0 also becomes
	  	// NULL, but thresholds are always sent as plain ints, so a threshold of 0 is stored as 0.
	  	// Booleans are sent as 0 or 1: Convert.ToInt32(true) is 1 and Math.Abs leaves it as 1.
	  	// FKSignGroup has no empty check, so it is sent even when it is Guid.Empty. Unlike GetAll
	  	// and Update, _Cnn is passed by value here.
	  	return DataUtilities.ExecuteSprocAddNew(GetStoredProc(SprocType.AddNew), _Cnn,
							new SqlParameter("@Name", Name),
							 new SqlParameter("@Decision1Active", System.Math.Abs(Convert.ToInt32(Decision1Active))),
							 new SqlParameter("@FKDecision1Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision1Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision1Variable)),
							 new SqlParameter("@FKDecision1Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision1Evaluation == 0, DBNull.Value, FKDecision1Evaluation)),
							 new SqlParameter("@Decision1Threshold", Decision1EvaluateTo),
							 new SqlParameter("@FKDecision1Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision1MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision1MessageToPlay)),
							 new SqlParameter("@Decision1Beep", System.Math.Abs(Convert.ToInt32(Decision1BeepAtEnd))),
							 new SqlParameter("@Decision2Active", System.Math.Abs(Convert.ToInt32(Decision2Active))),
							 new SqlParameter("@FKDecision2Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision2Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision2Variable)),
							 new SqlParameter("@FKDecision2Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision2Evaluation == 0, DBNull.Value, FKDecision2Evaluation)),
							 new SqlParameter("@Decision2Threshold", Decision2EvaluateTo),
							 new SqlParameter("@FKDecision2Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision2MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision2MessageToPlay)),
							 new SqlParameter("@Decision2Beep", System.Math.Abs(Convert.ToInt32(Decision2BeepAtEnd))),
							 new SqlParameter("@Decision3Active", System.Math.Abs(Convert.ToInt32(Decision3Active))),
							 new SqlParameter("@FKDecision3Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision3Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision3Variable)),
							 new SqlParameter("@FKDecision3Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision3Evaluation == 0, DBNull.Value, FKDecision3Evaluation)),
							 new SqlParameter("@Decision3Threshold", Decision3EvaluateTo),
							 new SqlParameter("@FKDecision3Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision3MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision3MessageToPlay)),
							 new SqlParameter("@Decision3Beep", System.Math.Abs(Convert.ToInt32(Decision3BeepAtEnd))),
							 new SqlParameter("@Decision4Active", System.Math.Abs(Convert.ToInt32(Decision4Active))),
							 new SqlParameter("@FKDecision4Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision4Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision4Variable)),
							 new SqlParameter("@FKDecision4Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision4Evaluation == 0, DBNull.Value, FKDecision4Evaluation)),
							 new SqlParameter("@Decision4Threshold", Decision4EvaluateTo),
							 new SqlParameter("@FKDecision4Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision4MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision4MessageToPlay)),
							 new SqlParameter("@Decision4Beep", System.Math.Abs(Convert.ToInt32(Decision4BeepAtEnd))),
							 new SqlParameter("@FKElseMessage", Microsoft.VisualBasic.Interaction.IIf(FKElseMessage.Equals(System.Guid.Empty), DBNull.Value, FKElseMessage)),
							 new SqlParameter("@ElseMessageBeep", System.Math.Abs(Convert.ToInt32(ElseMessageBeep))),
							 new SqlParameter("@FKSite", Microsoft.VisualBasic.Interaction.IIf(FKSite.Equals(System.Guid.Empty), DBNull.Value, FKSite)),
							 new SqlParameter("@FKOutsideHoursMessage", Microsoft.VisualBasic.Interaction.IIf(FKOutsideHoursMessage.Equals(System.Guid.Empty), DBNull.Value, FKOutsideHoursMessage)),
							 new SqlParameter("@FKBusinessHours", Microsoft.VisualBasic.Interaction.IIf(FKBusinessHours.Equals(System.Guid.Empty), DBNull.Value, FKBusinessHours)),
							 new SqlParameter("@FKSignGroup", FKSignGroup),
							 new SqlParameter("@ScheduledMessage1Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage1Active))),
							 new SqlParameter("@ScheduledMessage2Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage2Active))),
							 new SqlParameter("@ScheduledMessage3Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage3Active))),
							 new SqlParameter("@FKScheduledMessage1Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage1Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage1Pkey)),
							 new SqlParameter("@FKScheduledMessage2Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage2Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage2Pkey)),
							 new SqlParameter("@FKScheduledMessage3Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage3Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage3Pkey)),
							 new SqlParameter("@FKScheduledMessage1Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessgage1SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessgage1SchedulePkey)),
							 new SqlParameter("@FKScheduledMessage2Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage2SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage2SchedulePkey)),
							 new SqlParameter("@FKScheduledMessage3Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage3SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage3SchedulePkey)),
							 new SqlParameter("@ApplyBusHoursToSitePlan", System.Math.Abs(Convert.ToInt32(AppllyBusHoursToSitePlans))));
		}

		/// <summary>
		/// Takes the same arguments as AddNew plus PKey, the key of the row to overwrite. Every
		/// column is sent on each call, so a caller wanting to change one field must supply the
		/// current values of all the others, including the empty keys and false flags that clear
		/// links.
		/// </summary>
		public void Update(Guid PKey,
							string Name,
							bool Decision1Active,
							Guid FKDecision1Variable,
							int FKDecision1Evaluation,
							int Decision1EvaluateTo,
							Guid FKDecision1MessageToPlay,
							bool Decision1BeepAtEnd,
							bool Decision2Active,
							Guid FKDecision2Variable,
							int FKDecision2Evaluation,
							int Decision2EvaluateTo,
							Guid FKDecision2MessageToPlay,
							bool Decision2BeepAtEnd,
							bool Decision3Active,
							Guid FKDecision3Variable,
							int FKDecision3Evaluation,
							int Decision3EvaluateTo,
							Guid FKDecision3MessageToPlay,
							bool Decision3BeepAtEnd,
							bool Decision4Active,
							Guid FKDecision4Variable,
							int FKDecision4Evaluation,
							int Decision4EvaluateTo,
							Guid FKDecision4MessageToPlay,
							bool Decision4BeepAtEnd,
							Guid FKElseMessage,
							bool ElseMessageBeep,
							Guid FKSite,
							Guid FKOutsideHoursMessage,
							Guid FKBusinessHours,
							Guid FKSignGroup,
							bool ScheduledMessage1Active,
							bool ScheduledMessage2Active,
							bool ScheduledMessage3Active,
							Guid ScheduledMessage1Pkey,
							Guid ScheduledMessage2Pkey,
							Guid ScheduledMessage3Pkey,
							Guid ScheduledMessgage1SchedulePkey,
							Guid ScheduledMessage2SchedulePkey,
							Guid ScheduledMessage3SchedulePkey,
							bool AppllyBusHoursToSitePlans)
		{

			// Same conversions as AddNew: empty Guids and zero evaluation codes become NULL, and
			// booleans become 0 or 1. @PKey and @FKSignGroup are passed without an empty check.
			// Nothing is returned, so the caller cannot tell from this method whether a row
			// matched PKey. Errors raised by the procedure surface from ExecuteSprocNoReturn,
			// whatever it does with them. _Cnn goes by ref, as in GetAll.
			DataUtilities.ExecuteSprocNoReturn(GetStoredProc(SprocType.Update), ref _Cnn, 
								new SqlParameter("@PKey", PKey),
							 new SqlParameter("@Name", Name),
							 new SqlParameter("@Decision1Active", System.Math.Abs(Convert.ToInt32(Decision1Active))),
							 new SqlParameter("@FKDecision1Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision1Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision1Variable)),
							 new SqlParameter("@FKDecision1Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision1Evaluation == 0, DBNull.Value, FKDecision1Evaluation)),
							 new SqlParameter("@Decision1Threshold", Decision1EvaluateTo),
							 new SqlParameter("@FKDecision1Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision1MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision1MessageToPlay)),
							 new SqlParameter("@Decision1Beep", System.Math.Abs(Convert.ToInt32(Decision1BeepAtEnd))),
							 new SqlParameter("@Decision2Active", System.Math.Abs(Convert.ToInt32(Decision2Active))),
							 new SqlParameter("@FKDecision2Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision2Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision2Variable)),
							 new SqlParameter("@FKDecision2Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision2Evaluation == 0, DBNull.Value, FKDecision2Evaluation)),
							 new SqlParameter("@Decision2Threshold", Decision2EvaluateTo),
							 new SqlParameter("@FKDecision2Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision2MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision2MessageToPlay)),
							 new SqlParameter("@Decision2Beep", System.Math.Abs(Convert.ToInt32(Decision2BeepAtEnd))),
							 new SqlParameter("@Decision3Active", System.Math.Abs(Convert.ToInt32(Decision3Active))),
							 new SqlParameter("@FKDecision3Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision3Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision3Variable)),
							 new SqlParameter("@FKDecision3Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision3Evaluation == 0, DBNull.Value, FKDecision3Evaluation)),
							 new SqlParameter("@Decision3Threshold", Decision3EvaluateTo),
							 new SqlParameter("@FKDecision3Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision3MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision3MessageToPlay)),
							 new SqlParameter("@Decision3Beep", System.Math.Abs(Convert.ToInt32(Decision3BeepAtEnd))),
							 new SqlParameter("@Decision4Active", System.Math.Abs(Convert.ToInt32(Decision4Active))),
							 new SqlParameter("@FKDecision4Variable", Microsoft.VisualBasic.Interaction.IIf(FKDecision4Variable.Equals(System.Guid.Empty), DBNull.Value, FKDecision4Variable)),
							 new SqlParameter("@FKDecision4Evaluation", Microsoft.VisualBasic.Interaction.IIf(FKDecision4Evaluation == 0, DBNull.Value, FKDecision4Evaluation)),
							 new SqlParameter("@Decision4Threshold", Decision4EvaluateTo),
							 new SqlParameter("@FKDecision4Message", Microsoft.VisualBasic.Interaction.IIf(FKDecision4MessageToPlay.Equals(System.Guid.Empty), DBNull.Value, FKDecision4MessageToPlay)),
							 new SqlParameter("@Decision4Beep", System.Math.Abs(Convert.ToInt32(Decision4BeepAtEnd))),
							 new SqlParameter("@FKElseMessage", Microsoft.VisualBasic.Interaction.IIf(FKElseMessage.Equals(System.Guid.Empty), DBNull.Value, FKElseMessage)),
							 new SqlParameter("@ElseMessageBeep", System.Math.Abs(Convert.ToInt32(ElseMessageBeep))),
							 new SqlParameter("@FKSite", Microsoft.VisualBasic.Interaction.IIf(FKSite.Equals(System.Guid.Empty), DBNull.Value, FKSite)),
							 new SqlParameter("@FKOutsideHoursMessage", Microsoft.VisualBasic.Interaction.IIf(FKOutsideHoursMessage.Equals(System.Guid.Empty), DBNull.Value, FKOutsideHoursMessage)),
							 new SqlParameter("@FKBusinessHours", Microsoft.VisualBasic.Interaction.IIf(FKBusinessHours.Equals(System.Guid.Empty), DBNull.Value, FKBusinessHours)),
							 new SqlParameter("@FKSignGroup", FKSignGroup),
							 new SqlParameter("@ScheduledMessage1Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage1Active))),
							 new SqlParameter("@ScheduledMessage2Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage2Active))),
							 new SqlParameter("@ScheduledMessage3Active", System.Math.Abs(Convert.ToInt32(ScheduledMessage3Active))),
							 new SqlParameter("@FKScheduledMessage1Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage1Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage1Pkey)),
							 new SqlParameter("@FKScheduledMessage2Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage2Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage2Pkey)),
							 new SqlParameter("@FKScheduledMessage3Pkey", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage3Pkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage3Pkey)),
							 new SqlParameter("@FKScheduledMessage1Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessgage1SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessgage1SchedulePkey)),
							 new SqlParameter("@FKScheduledMessage2Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage2SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage2SchedulePkey)),
							 new SqlParameter("@FKScheduledMessage3Schedule", Microsoft.VisualBasic.Interaction.IIf(ScheduledMessage3SchedulePkey.Equals(System.Guid.Empty), DBNull.Value, ScheduledMessage3SchedulePkey)),
								new SqlParameter("@ApplyBusHoursToSitePlan", System.Math.Abs(Convert.ToInt32(AppllyBusHoursToSitePlans))));
		}

		/// <summary>
		/// Maps each operation to its procedure name for this entity. The public methods use the
		/// AddNew, GetAll and Update cases directly. The Delete and GetIndividual names are also
		/// mapped here. Because it overrides a BaseData method, the base class can resolve these
		/// names through it as well.
		/// </summary>
		protected override string GetStoredProc(SprocType eSprocType)
		{
			// default(string) is null. Any SprocType value without a case below comes back as null
			// rather than throwing, so a new enum member needs its own case here.
			string rtnString = default(string);
			// A plain value switch with no default branch: one case per supported operation, and
			// each case only sets the name before breaking out.
			switch (eSprocType) {
				// Insert procedure used by AddNew. Its parameter list must match the one built in
				// AddNew, name for name.
				case SprocType.AddNew:
					rtnString = "legacy_proc_Config_WallBoard_AddNewWallSignDecisionTree";
					break;
				// Delete procedure.
				case SprocType.Delete:
					rtnString = "legacy_proc_Config_WallBoard_DeleteWallSignDecisionTree";
					break;
				// Read procedure used by GetAll. It takes @SiteID.
				case SprocType.GetAll:
					rtnString = "legacy_proc_Config_WallBoard_GetAllWallSignDecisionTree";
					break;
				// Procedure for fetching a single plan.
				case SprocType.GetIndividual:
					rtnString = "legacy_proc_Config_WallBoard_GetIndividualWallSignDecisionTree";
					break;
				// Update procedure used by Update. It takes @PKey plus the same named parameters
				// as the insert procedure.
				case SprocType.Update:
					rtnString = "legacy_proc_Config_WallBoard_UpdateWallSignDecisionTree";
					break;
			}
			// Returns the chosen name, or null when no case matched. DataUtilities receives that
			// value as the procedure to run.
			return rtnString;
		}

	}
}
