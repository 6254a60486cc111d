/*
 * Saves the Mitai-based role of a queue. AddNew and Update send fixed stored procedures the queue
 * id, an optional schedule, the outside-schedule, sync and real-time flags, an optional queue
 * control plan and control schedule, the queue-control switch and a redirect destination.
 * getStoredProc resolves only the read of one role's attributes and throws for delete and list.
 * The static GetValidateAffectedQueue runs a validation procedure on its own connection, built
 * from a connection string, and returns the procedure's integer result.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Data
{
	/// <summary>
	/// Role CRUD operations
	/// </summary>
	public class QueueMitaiRole :BaseDeviceData
	{

		#region  Constants/Enumerations  

		/// <summary>
		/// Parameter names shared by AddNew and Update, so both calls send the same names for these
		/// three values.
		/// </summary>
		private const string SPROC_PARAM_QUEUEID = "@QueueID";
		private const string SPROC_PARAM_SCHEDULEID = "@ScheduleID";
		private const string SPROC_PARAM_AVAILOUTSIDESCHED = "@AvailOutsideSched";

		#endregion

		/// <summary>
		/// Passes the connection string to the base class. The _objCNN connection used by the write
		/// methods is not declared in this class.
		/// </summary>
		public QueueMitaiRole(string vstrConnString) : base(vstrConnString)
		{
		}


		/// <summary>
		/// Adds a new queue role to a queue in the Call Management system directory.
		/// </summary>
		/// <remarks>Stored Procedure: legacy_proc_Config_AddQueueMitaiRole</remarks>

		public Guid AddNew(Guid vintQueueID,
               Guid vintScheduleID,
               bool vblnAvailOutsideSched, bool vQueueSync, bool RealTimeDuringBusinessHoursOnly,
                Guid FKQueueControlPlan, Guid FKQueueControlSchedule, bool EnableQueueControl, string RedirectDestination)
		{

			// Returns the new role's Guid from ExecuteSprocAddNew. The queue id is sent as given,
			// while an empty schedule, control plan or control schedule Guid becomes DBNull.Value.
			// For example, FKQueueControlPlan = Guid.Empty sends @FKQueueControlPlan as NULL.
			// Three flags go out as 1 or 0 through Convert.ToInt32, and vQueueSync is sent as a
			// bool. RedirectDestination is passed as given.
			return DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddQueueMitaiRole", _objCNN,
                        new SqlParameter(SPROC_PARAM_QUEUEID, vintQueueID),
                        new SqlParameter(SPROC_PARAM_SCHEDULEID,
                                        Interaction.IIf(vintScheduleID.Equals(Guid.Empty), DBNull.Value, vintScheduleID)),
                        new SqlParameter(SPROC_PARAM_AVAILOUTSIDESCHED, Convert.ToInt32(vblnAvailOutsideSched)),
                        new SqlParameter("@QueueSync", vQueueSync),
                        new SqlParameter("@RealTimeDuringBusinessHoursOnly", Convert.ToInt32(RealTimeDuringBusinessHoursOnly)),
                        new SqlParameter("@FKQueueControlPlan",
                                        Interaction.IIf(FKQueueControlPlan.Equals(Guid.Empty), DBNull.Value, FKQueueControlPlan)),
                        new SqlParameter("@FKQueueControlSchedule",
                                        Interaction.IIf(FKQueueControlSchedule.Equals(Guid.Empty), DBNull.Value, FKQueueControlSchedule)),
                        new SqlParameter("@EnableQueueControl", Convert.ToInt32(EnableQueueControl)),
                        new SqlParameter("@RedirectDestination", RedirectDestination));
		}


		/// <summary>
		/// Updates an existing queue role to a queue in the Call Management system directory.
		/// </summary>
		/// <remarks>Stored Procedure: legacy_proc_Config_UpdateQueueMitaiRole</remarks>
		public void Update(Guid vintID, Guid vintQueueID, Guid vintScheduleID, bool vblnAvailOutsideSched, bool vQueueSync,
                    bool RealTimeDuringBusinessHoursOnly,
                    Guid FKQueueControlPlan, Guid FKQueueControlSchedule, bool EnableQueueControl, string RedirectDestination)
		{

			// Rewrites the role keyed by @ID with the same value mapping as AddNew and returns
			// nothing. Here the control schedule and the enable switch are sent under the names
			// @FKQueueControlschedule and @EnableQueueControlPlan.
			DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateQueueMitaiRole", ref _objCNN,
                        new SqlParameter("@ID", vintID),
                        new SqlParameter(SPROC_PARAM_QUEUEID, vintQueueID),
                        new SqlParameter(SPROC_PARAM_SCHEDULEID,
                                        Interaction.IIf(vintScheduleID.Equals(Guid.Empty), DBNull.Value, vintScheduleID)),
                        new SqlParameter(SPROC_PARAM_AVAILOUTSIDESCHED, Convert.ToInt32(vblnAvailOutsideSched)),
                        new SqlParameter("@QueueSync", vQueueSync),
                        new SqlParameter("@RealTimeDuringBusinessHoursOnly", Convert.ToInt32(RealTimeDuringBusinessHoursOnly)),
                        new SqlParameter("@FKQueueControlPlan",
                                        Interaction.IIf(FKQueueControlPlan.Equals(Guid.Empty), DBNull.Value, FKQueueControlPlan)),
                        new SqlParameter("@FKQueueControlschedule",
                                        Interaction.IIf(FKQueueControlSchedule.Equals(Guid.Empty), DBNull.Value, FKQueueControlSchedule)),
                        new SqlParameter("@EnableQueueControlPlan", Convert.ToInt32(EnableQueueControl)),
                        new SqlParameter("@RedirectDestination", RedirectDestination));
		}



        /// <summary>
        /// Gives the stored procedure name given the stored procedure enumeration.
        /// </summary>
        /// <returns>Stored Procedure Name</returns>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {

            // Remains null for every operation that neither throws nor is getIndividual, including
            // AddNew and Update, which use literal procedure names instead.
            string strStoredProcName = default;

            switch (vintStoredProc)
            {
                // Delete and getAll throw NotImplementedException, so no procedure name is ever
                // produced for them.
                case enuStoredProcName.Delete:
                        throw new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code.");
                case enuStoredProcName.getAll:
                        throw new NotImplementedException("The requested role action will be handled by database triggers, not directly callable via code.");
                case enuStoredProcName.getIndividual:
                    strStoredProcName = "legacy_proc_Config_getIndividualQueueMitaiAttributes";
                    break;
            }

            return strStoredProcName;

        }



        /// <summary>
        /// Passes no connection string to the base class, unlike the other constructor.
        /// GetValidateAffectedQueue is static and needs no instance at all.
        /// </summary>
        public QueueMitaiRole()
        {
        }

        /// <summary>
        /// Builds a new SqlConnection from connStr instead of using _objCNN. It sends the plan key
        /// and the queue being applied, then returns the procedure's integer return value
        /// unchanged. What each returned value means is decided by the procedure, not here.
        /// </summary>
        public static int GetValidateAffectedQueue(string connStr, Guid PlanPkey, Guid CurrentQueue)
        {
            return DataUtilities.ExecuteSprocWithReturnValue("legacy_proc_Config_ValidateQueueAffected",
                    new SqlConnection(connStr),
                      new SqlParameter("@PlanKey", PlanPkey), new SqlParameter("@CurrentQueueBeingApplied", CurrentQueue));
        }
    }
}
