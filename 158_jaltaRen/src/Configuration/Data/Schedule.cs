/*
 * Saves weekly schedules and reads them back through stored procedures. Each schedule holds a
 * description, a start and end integer per weekday, an enabled flag per weekday, and an optional
 * exclusion-days list key. AddNew and Update both call the same insert-update procedure with
 * identical day inputs and differ in @Pkey, which is DBNull for AddNew and the existing key for
 * Update. A saved schedule can then be attached to every queue, and GetSchedule reads one back
 * through its own connection without an instance.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Instances share the base class connection field _objCNN, which every method except
	/// GetSchedule passes to DataUtilities.
	/// </summary>
	public class Schedule : BaseDeviceData
	{

		//new, parameterized constructor
		public Schedule(string vstrConnString) : base(vstrConnString) {}

        /// <summary>
        /// Parameter names used by both AddNew and Update, so the two calls stay aligned with the
        /// same procedure signature.
        /// </summary>
        private const string SPROC_PARAM_MONST = "@MonSt";
        private const string SPROC_PARAM_MONEND = "@MonEnd";
        private const string SPROC_PARAM_TUEST = "@TueSt";
        private const string SPROC_PARAM_TUEEND = "@TueEnd";
        private const string SPROC_PARAM_WEDST = "@WedSt";
        private const string SPROC_PARAM_WEDEND = "@WedEnd";
        private const string SPROC_PARAM_THUST = "@ThuSt";
        private const string SPROC_PARAM_THUEND = "@ThuEnd";
        private const string SPROC_PARAM_FRIST = "@FriSt";
        private const string SPROC_PARAM_FRIEND = "@FriEnd";
        private const string SPROC_PARAM_SATST = "@SatSt";
        private const string SPROC_PARAM_SATEND = "@SatEnd";
        private const string SPROC_PARAM_SUNST = "@SunSt";
        private const string SPROC_PARAM_SUNEND = "@SunEnd";
        private const string SPROC_PARAM_DESCRIPTION = "@Description";
        

		public System.Guid AddNew(string vstrDescription, int vintMonSt, int vintMonEnd, int vintTueSt, int vintTueEnd, int vintWedSt, int vintWedEnd, int vintThuSt, int vintThuEnd, int vintFriSt, int vintFriEnd, int vintSatSt, int vintSatEnd, int vintSunSt, int vintSunEnd, bool bIsMonEnabled, bool bIsTueEnabled, bool bIsWedEnabled, bool bIsThuEnabled, bool bIsFriEnabled, bool bIsSatEnabled, bool bIsSunEnabled,Guid FKExclusionDaysList)
		{

            // Each flag is sent as 1 or 0: Convert.ToInt32 maps true to 1 and false to 0, and
            // Math.Abs leaves both unchanged. An all-zero FKExclusionDaysList is swapped for
            // DBNull so the procedure gets SQL NULL instead of a key. IIf evaluates both branches
            // and returns an object, which GetObjectValue hands to the parameter.
            return DataUtilities.ExecuteSprocAddNew("proc_Config_Schedule_InsertUpdate", _objCNN, new SqlParameter[] {
                    new SqlParameter("@Pkey", System.DBNull.Value),
                    new SqlParameter(SPROC_PARAM_DESCRIPTION, vstrDescription),
                    new SqlParameter(SPROC_PARAM_MONST, vintMonSt),
						 new SqlParameter(SPROC_PARAM_MONEND, vintMonEnd),
						 new SqlParameter(SPROC_PARAM_TUEST, vintTueSt),
						 new SqlParameter(SPROC_PARAM_TUEEND, vintTueEnd),
						 new SqlParameter(SPROC_PARAM_WEDST, vintWedSt),
						 new SqlParameter(SPROC_PARAM_WEDEND, vintWedEnd),
						 new SqlParameter(SPROC_PARAM_THUST, vintThuSt),
						 new SqlParameter(SPROC_PARAM_THUEND, vintThuEnd),
						 new SqlParameter(SPROC_PARAM_FRIST, vintFriSt),
						 new SqlParameter(SPROC_PARAM_FRIEND, vintFriEnd),
						 new SqlParameter(SPROC_PARAM_SATST, vintSatSt),
						 new SqlParameter(SPROC_PARAM_SATEND, vintSatEnd),
						 new SqlParameter(SPROC_PARAM_SUNST, vintSunSt),
						 new SqlParameter(SPROC_PARAM_SUNEND, vintSunEnd),
						 new SqlParameter("@IsMonEnabled", System.Math.Abs(System.Convert.ToInt32(bIsMonEnabled))),
						 new SqlParameter("@IsTueEnabled", System.Math.Abs(System.Convert.ToInt32(bIsTueEnabled))),
						 new SqlParameter("@IsWedEnabled", System.Math.Abs(System.Convert.ToInt32(bIsWedEnabled))),
						 new SqlParameter("@Isthuenabled", System.Math.Abs(System.Convert.ToInt32(bIsThuEnabled))),
						 new SqlParameter("@Isfrienabled", System.Math.Abs(System.Convert.ToInt32(bIsFriEnabled))),
						 new SqlParameter("@Issatenabled", System.Math.Abs(System.Convert.ToInt32(bIsSatEnabled))),
						 new SqlParameter("@IsSunenabled", System.Math.Abs(System.Convert.ToInt32(bIsSunEnabled))),
                         new SqlParameter("@FKExclusionDaysList", RuntimeHelpers.GetObjectValue(Interaction.IIf(FKExclusionDaysList.Equals(System.Guid.Empty), System.DBNull.Value, FKExclusionDaysList)))});

		}

        public void Update(Guid vintID, string vstrDescription, int vintMonSt, int vintMonEnd, int vintTueSt, int vintTueEnd, int vintWedSt, int vintWedEnd, int vintThuSt, int vintThuEnd, int vintFriSt, int vintFriEnd, int vintSatSt, int vintSatEnd, int vintSunSt, int vintSunEnd, bool bIsMonEnabled, bool bIsTueEnabled, bool bIsWedEnabled, bool bIsThuEnabled, bool bIsFriEnabled, bool bIsSatEnabled, bool bIsSunEnabled, Guid FKExclusionDaysList)
        {
            // Output parameter of type UniqueIdentifier named @AutoNumber, sent alongside the
            // inputs; the method returns nothing.
            SqlParameter sqlPGuidReturn = new SqlParameter();
            sqlPGuidReturn.Direction = ParameterDirection.Output;
            sqlPGuidReturn.SqlDbType = SqlDbType.UniqueIdentifier;
            sqlPGuidReturn.ParameterName = "@AutoNumber";

            // Flags and the exclusion list key are converted exactly as in AddNew, so Guid.Empty
            // again becomes SQL NULL.
            DataUtilities.ExecuteSprocNoReturn("proc_Config_Schedule_InsertUpdate", ref _objCNN, new SqlParameter[] {
                    sqlPGuidReturn,
                    new SqlParameter("@Pkey", vintID),
                    new SqlParameter(SPROC_PARAM_DESCRIPTION, vstrDescription),
                    new SqlParameter(SPROC_PARAM_MONST, vintMonSt),
						 new SqlParameter(SPROC_PARAM_MONEND, vintMonEnd),
						 new SqlParameter(SPROC_PARAM_TUEST, vintTueSt),
						 new SqlParameter(SPROC_PARAM_TUEEND, vintTueEnd),
						 new SqlParameter(SPROC_PARAM_WEDST, vintWedSt),
						 new SqlParameter(SPROC_PARAM_WEDEND, vintWedEnd),
						 new SqlParameter(SPROC_PARAM_THUST, vintThuSt),
						 new SqlParameter(SPROC_PARAM_THUEND, vintThuEnd),
						 new SqlParameter(SPROC_PARAM_FRIST, vintFriSt),
						 new SqlParameter(SPROC_PARAM_FRIEND, vintFriEnd),
						 new SqlParameter(SPROC_PARAM_SATST, vintSatSt),
						 new SqlParameter(SPROC_PARAM_SATEND, vintSatEnd),
						 new SqlParameter(SPROC_PARAM_SUNST, vintSunSt),
						 new SqlParameter(SPROC_PARAM_SUNEND, vintSunEnd),
                         new SqlParameter("@IsMonEnabled", System.Math.Abs(System.Convert.ToInt32(bIsMonEnabled))),
						 new SqlParameter("@IsTueEnabled", System.Math.Abs(System.Convert.ToInt32(bIsTueEnabled))),
						 new SqlParameter("@IsWedEnabled", System.Math.Abs(System.Convert.ToInt32(bIsWedEnabled))),
						 new SqlParameter("@Isthuenabled", System.Math.Abs(System.Convert.ToInt32(bIsThuEnabled))),
						 new SqlParameter("@Isfrienabled", System.Math.Abs(System.Convert.ToInt32(bIsFriEnabled))),
						 new SqlParameter("@Issatenabled", System.Math.Abs(System.Convert.ToInt32(bIsSatEnabled))),
						 new SqlParameter("@IsSunenabled", System.Math.Abs(System.Convert.ToInt32(bIsSunEnabled))),
                        new SqlParameter("@FKExclusionDaysList", RuntimeHelpers.GetObjectValue(Interaction.IIf(FKExclusionDaysList.Equals(System.Guid.Empty), System.DBNull.Value, FKExclusionDaysList)))});
        }
        
        /// <summary>
        /// This function adds the selected schedule to all the queues currently in the db.
        /// </summary>
        /// <param name="vintSchedID">the pkey of the new schedule</param>
        /// <remarks></remarks>
        public void AddToAllQueues(System.Guid vintSchedID)
        {
            // Only the schedule key is sent, as @SchedID, and nothing is returned or checked
            // afterwards.
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_AddScheduleToAllQueues", ref _objCNN, new SqlParameter[] { new SqlParameter("@SchedID", vintSchedID) });
        }
        
		/// <summary>
		/// Retrieves the appropriate stored procedure
		/// </summary>
		/// <param name="vintStoredProc"></param>
		/// <remarks>This function retrieves the stored procedure that will be invoked by the function that
		///  calls it.
		///  </remarks>
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			// AddNew and Update have no case and return null; the public AddNew and Update methods
			// name their procedure directly.
			string sReturn = null;
			switch (vintStoredProc)
			{
				case enuStoredProcName.Delete:
					sReturn = "legacy_proc_Config_DeleteSchedule";
					break;
				case enuStoredProcName.getAll:
					sReturn = "legacy_proc_Config_GetAllSchedules";
					break;
				case enuStoredProcName.getIndividual:
					sReturn = "legacy_proc_Config_GetIndividualSchedule";
					break;
			}
			
			return sReturn;
		}

        /// <summary>
        /// This shared fucntion is for returning a schedule DataTable object for use in SLAs
        /// so that the Business layer does not need to use the Data layer once an object has been persisted.
        /// </summary>
        /// <param name="sConnString">The DB Connection</param>
        /// <param name="iScheduleID">The pkey of the schedule to return.</param>
        /// <returns>Returns a DataTbale containing the info from a SLA Schedule. </returns>
        /// <remarks></remarks>
		public static DataTable GetSchedule(string sConnString, System.Guid iScheduleID)
		{
			// The same procedure getStoredProc maps to getIndividual, named here because a static
			// method has no instance to call it on.
			string sproc = "legacy_proc_Config_GetIndividualSchedule";
			// A fresh connection is built from the given string on each call, so callers need no
			// Schedule instance; it is handed to ExecuteSproc by reference.
			SqlConnection cnn = new SqlConnection(sConnString);

			return DataUtilities.ExecuteSproc(sproc, ref cnn, new SqlParameter("@ID", iScheduleID));
		}
	}
}
