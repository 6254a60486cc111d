/*
 * Loads configuration tables from SQL Server into the shared
 * SchedulingData.Instance.ConfigurationData dataset, and writes single schedule, shift type, break
 * type and scheduling profile rows back to the server. Every method opens its own connection from
 * m_connectionString, builds its command through createSQLCommand or its bulk copier through
 * getNewSQLBulkCopy, and disposes them before it returns. Load methods fill one typed table with
 * LoadOption.OverwriteChanges and then call AcceptChanges. Write methods either call a stored
 * procedure through ExecuteNonQuery(comm, 3) or push one row with SqlBulkCopy. TimeSpan values
 * travel as tick counts in BigInt columns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.CCS.Common;
using jaltaRen.Framework.Common;

namespace jaltaRen.CCS.Data
{
	public static partial class RemoteDataAccessManager
	{
		#region <========= LOAD METHODS =========================================================================================================>
		/// <summary>
		/// Fills tblEmployeeSkillTypeRelation from its stored procedure. With OverwriteChanges, a
		/// returned row whose primary key matches a local row replaces that row's current and
		/// original values, so unsaved local edits to it are lost. Local rows the procedure does
		/// not return stay in the table.
		/// </summary>
		public static void LoadEmployeeSkillTypeRelationTableData()
		{
			// Each call gets its own connection, which is disposed when this block ends, even if
			// the load throws.
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeeSkillTypeRelation";
					// DataTable.Load reads the whole result set from the reader before returning.
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblEmployeeSkillTypeRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			// AcceptChanges runs after the connection is released. It commits any local edits
			// still pending on rows the procedure did not return, and removes rows marked Deleted,
			// so nothing in this table is left reported as changed.
			SchedulingData.Instance.ConfigurationData.tblEmployeeSkillTypeRelation.AcceptChanges();

		}

		/// <summary>
		/// Same pattern as LoadEmployeeSkillTypeRelationTableData, applied to
		/// tblEmployeeShiftTypeRelation.
		/// </summary>
		public static void LoadEmployeeShiftTypeRelationTableData()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeeShiftTypeRelation";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblEmployeeShiftTypeRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}


			SchedulingData.Instance.ConfigurationData.tblEmployeeShiftTypeRelation.AcceptChanges();
		}


		/// <summary>
		/// Same pattern, applied to tblEmployeePayroll.
		/// </summary>
		public static void LoadEmployeePayrollTableData()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeePayroll";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblEmployeePayroll.AcceptChanges();
		}

		/// <summary>
		/// Same pattern, applied to tblStateGroup through the SA procedure.
		/// </summary>
		private static void LoadStateGroupTableData()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_StateGroup";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblStateGroup.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblStateGroup.AcceptChanges();
		}

		/// <summary>
		/// Merges two server tables into one local tblReasonCode. Make-busy codes are loaded first
		/// and flagged, then DND codes are loaded into the same table. The order matters: the
		/// flagging loop runs between the two loads, so rows added by the DND load are not flagged
		/// by it.
		/// </summary>
		private static void LoadReasonCodes()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblConfig_MakeBusyReasonCode";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblReasonCode.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}

			// Sets IsMKB on every row present at this point. That includes rows that were already
			// in the table before this call, not only the rows just loaded.
			foreach (DataRow dr in SchedulingData.Instance.ConfigurationData.tblReasonCode.Rows)
			{
				(dr as ConfigurationData.tblReasonCodeRow).IsMKB = true;
			}

			// Commits the IsMKB edits so these rows are not reported as Modified.
			SchedulingData.Instance.ConfigurationData.tblReasonCode.AcceptChanges();

			// The second load opens a fresh connection. Rows whose key matches a make-busy row are
			// overwritten by the DND values.
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblConfig_DNDReasonCode";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblReasonCode.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			// Commits the merged table so it holds both sets of codes in the Unchanged state.
			SchedulingData.Instance.ConfigurationData.tblReasonCode.AcceptChanges();
		}

		/// <summary>
		/// Same load pattern, applied to tblAdherenceParameter.
		/// </summary>
		private static void LoadAdherenceParameters()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_AdherenceParameter";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblAdherenceParameter.AcceptChanges();
		}

		/// <summary>
		/// Removes adherence states on the server before loading them. A state is deleted if its
		/// non-null ReasonCode is found in neither reason code table. For example, a state with
		/// ReasonCode 7 is deleted when no DND or make-busy row has pkey 7. States with a null
		/// ReasonCode are always kept.
		/// </summary>
		private static void LoadAdherenceState()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.Text;
					// The NOT IN subqueries are evaluated on the server, against the current
					// contents of both reason code tables.
					comm.CommandText = "delete from tblCCS_SA_AdherenceState where ReasonCode is not null and ReasonCode not in (select pkey from tblConfig_DNDReasonCode) and ReasonCode not in (select pkey from tblConfig_MakeBusyReasonCode)";
					ExecuteNonQuery(comm, 3);

				}
			}
			// The delete has already executed on its own connection, so the procedure's result set
			// no longer contains the removed states.
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_AdherenceState";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						// Loads the states that remain. A row removed on the server but still held
						// locally is not dropped by this load.
						SchedulingData.Instance.ConfigurationData.tblAdherenceState.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblAdherenceState.AcceptChanges();
		}

		/// <summary>
		/// Same load pattern, applied to tblAdherenceParameterStateGroupRelation.
		/// </summary>
		private static void LoadAdherenceParameterStateGroupRelation()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_AdherenceParameterStateGroupRelation";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblAdherenceParameterStateGroupRelation.AcceptChanges();
		}

		/// <summary>
		/// Same load pattern, applied to tblShiftTypeAdherenceParameterRelation.
		/// </summary>
		private static void LoadShiftTypeAdherenceParameterRelation()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_ShiftTypeAdherenceParameterRelation";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblShiftTypeAdherenceParameterRelation.AcceptChanges();
		}


		/// <summary>
		/// Same load pattern, applied to tblBreakTypeAdherenceParameterRelation.
		/// </summary>
		private static void LoadBreakTypeAdherenceParameterRelation()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_BreakTypeAdherenceParameterRelation";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblBreakTypeAdherenceParameterRelation.AcceptChanges();
		}

		/// <summary>
		/// Same load pattern, applied to tblJobTypeAdherenceParameterRelation.
		/// </summary>
		private static void LoadJobTypeAdherenceParameterRelation()
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_JobTypeAdherenceParameterRelation";
					using (SqlDataReader dr = comm.ExecuteReader())
					{
						SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.Load(dr, LoadOption.OverwriteChanges);
						dr.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblJobTypeAdherenceParameterRelation.AcceptChanges();
		}

		#endregion
  
		#region <========= UPDATE METHODS =========================================================================================================>
		/// <summary>
		/// Sends all twelve profile fields to proc_CCS_UpdateEmployeeSchedulingProfile. Parameters
		/// are filled by index, so each Add call and its matching index assignment below must stay
		/// in the same order. If the server reports that the row was deleted, the employee is
		/// removed locally instead of raising an error.
		/// </summary>
		private static void UpdateEmployeeSchedulingProfileRow(ConfigurationData.tblEmployeeSchedulingProfileRow profileRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_UpdateEmployeeSchedulingProfile";
					comm.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@HiredDate", SqlDbType.DateTime);
					comm.Parameters.Add("@SchedulingPriorityNumber", SqlDbType.Int);
					comm.Parameters.Add("@IsFixedCarryOverDate", SqlDbType.Bit);
					comm.Parameters.Add("@FixedCarryOverDate", SqlDbType.DateTime);
					comm.Parameters.Add("@MinimumTimeBetweenShifts", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumDailyWorkTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumDailyWorkTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumWeeklyWorkTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumWeeklyWorkTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumMontlyWorkTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumMontlyWorkTime", SqlDbType.BigInt);
					// Null columns become DBNull. The (object) cast gives both ternary branches a
					// common type.
					comm.Parameters[0].Value = profileRow.EmployeeID;
					comm.Parameters[1].Value = profileRow.IsHiredDateNull() ? DBNull.Value : (object)profileRow.HiredDate;
					comm.Parameters[2].Value = profileRow.IsSchedulingPriorityNumberNull() ? DBNull.Value : (object)profileRow.SchedulingPriorityNumber;
					// IsFixedCarryOverDate is passed without a null check, unlike the date it
					// controls.
					comm.Parameters[3].Value = profileRow.IsFixedCarryOverDate;
					comm.Parameters[4].Value = profileRow.IsFixedCarryOverDateNull() ? DBNull.Value : (object)profileRow.FixedCarryOverDate;
					// Work-time limits are sent as TimeSpan.Ticks. For example, 8 hours is sent as
					// 288,000,000,000, since one tick is 100 nanoseconds.
					comm.Parameters[5].Value = profileRow.IsMinimumTimeBetweenShiftsNull() ? DBNull.Value : (object)profileRow.MinimumTimeBetweenShifts.Ticks;
					comm.Parameters[6].Value = profileRow.IsMinimumDailyWorkTimeNull() ? DBNull.Value : (object)profileRow.MinimumDailyWorkTime.Ticks;
					comm.Parameters[7].Value = profileRow.IsMaximumDailyWorkTimeNull() ? DBNull.Value : (object)profileRow.MaximumDailyWorkTime.Ticks;
					comm.Parameters[8].Value = profileRow.IsMinimumWeeklyWorkTimeNull() ? DBNull.Value : (object)profileRow.MinimumWeeklyWorkTime.Ticks;
					comm.Parameters[9].Value = profileRow.IsMaximumWeeklyWorkTimeNull() ? DBNull.Value : (object)profileRow.MaximumWeeklyWorkTime.Ticks;
					comm.Parameters[10].Value = profileRow.IsMinimumMonthlyWorkTimeNull() ? DBNull.Value : (object)profileRow.MinimumMonthlyWorkTime.Ticks;
					comm.Parameters[11].Value = profileRow.IsMaximumMonthlyWorkTimeNull() ? DBNull.Value : (object)profileRow.MaximumMonthlyWorkTime.Ticks;
					try
					{
						ExecuteNonQuery(comm, 3);
					}
					catch (Exception ex)
					{
						// Only an exception whose message contains "UpdateDeletedRow" is handled
						// here; every other exception is rethrown. Handling it unloads the
						// employee's time event data and then deletes the parent employee row
						// locally.
						if (ex.Message.Contains("UpdateDeletedRow"))
						{
							SchedulingData.Instance.UnloadEmployeeTimeeventData(new Guid[] { profileRow.EmployeeID });
							ConfigurationData.tblEmployeeRow empRow = profileRow.tblEmployeeRow;
							// If constraints are off, they are switched on for the delete so the
							// dataset's constraint rules apply to the employee row and its related
							// rows. The flag records that this code changed the setting, so only
							// then is it switched back afterwards.
							bool enforceConstraints = false;
							if (!empRow.Table.DataSet.EnforceConstraints)
							{
								empRow.Table.DataSet.EnforceConstraints = true;
								enforceConstraints = true;
							}
							empRow.Delete();
							// AcceptChanges on a row marked Deleted removes it from its table, so
							// the local deletion is never reported as a pending change.
							empRow.AcceptChanges();
							if (enforceConstraints)
							{
								empRow.Table.DataSet.EnforceConstraints = false;
							}

						}
						else
						{
							throw ex;
						}
					}
				}
			}
		}

		/// <summary>
		/// Inserts one schedule row with SqlBulkCopy. Every column of the local tblSchedule is
		/// mapped by name to the same-named column of tblCCS_Schedule, so each local column must
		/// exist on the server under that exact name, or WriteToServer fails. Because the mapping
		/// is by name, column order does not matter here.
		/// </summary>
		private static void AddScheduleRow(ConfigurationData.tblScheduleRow scheduleRow)
		{

			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(conn))
				{
					bulkCopy.DestinationTableName = "tblCCS_Schedule";
					foreach (DataColumn col in SchedulingData.Instance.ConfigurationData.tblSchedule.Columns)
					{
						bulkCopy.ColumnMappings.Add(col.ColumnName, col.ColumnName);
					}
					// Copies the row's current values. The local row's RowState is not changed.
					bulkCopy.WriteToServer(new DataRow[] { scheduleRow });
					bulkCopy.Close();
				}
			}
		}

		/// <summary>
		/// Updates a schedule through proc_CCS_UpdateSchedule. The null handling differs per
		/// column. A null DisplayName is sent as an empty string, not DBNull. A null
		/// FirstDayOfScheduleWeek is sent as byte 0. Null queue and queue group IDs are sent as
		/// DBNull. AnnualStartDate and IsActive are read without null checks.
		/// </summary>
		private static void UpdateScheduleRow(ConfigurationData.tblScheduleRow schedRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_UpdateSchedule";
					comm.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@DisplayName", SqlDbType.NVarChar);
					comm.Parameters.Add("@QueueID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@QueueGroupID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@FirstDayOfScheduleWeek", SqlDbType.TinyInt);
					comm.Parameters.Add("@IsActive", SqlDbType.Bit);
					comm.Parameters.Add("@AnnualStartDate", SqlDbType.DateTime);
					comm.Parameters[0].Value = schedRow.ScheduleID;
					comm.Parameters[1].Value = schedRow.IsDisplayNameNull() ? string.Empty : schedRow.DisplayName;
					comm.Parameters[2].Value = schedRow.IsQueueIDNull() ? DBNull.Value : (object)schedRow.QueueID;
					comm.Parameters[3].Value = schedRow.IsQueueGroupIDNull() ? DBNull.Value : (object)schedRow.QueueGroupID;
					comm.Parameters[4].Value = schedRow.IsFirstDayOfScheduleWeekNull() ? new byte() : (object)schedRow.FirstDayOfScheduleWeek;
					comm.Parameters[5].Value = schedRow.IsActive;
					comm.Parameters[6].Value = schedRow.AnnualStartDate;
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		/// <summary>
		/// Reads ScheduleID from the Original version, so this method works on a row already marked
		/// Deleted, whose current values can no longer be read.
		/// </summary>
		private static void DeleteScheduleRow(ConfigurationData.tblScheduleRow scheduleRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandText = "proc_CCS_DeleteSchedule";
					comm.CommandType = CommandType.StoredProcedure;
					comm.Parameters.Add("@ScheduleID", SqlDbType.UniqueIdentifier);
					comm.Parameters["@ScheduleID"].Value = scheduleRow["ScheduleID", DataRowVersion.Original];
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		/// <summary>
		/// Inserts one shift type through a one-row scratch table. No column mappings are added, so
		/// SqlBulkCopy matches columns by position. The nine columns must therefore stay in the
		/// same order as the columns of tblCCS_ShiftType.
		/// </summary>
		private static void AddShiftTypeRow(ConfigurationData.tblShiftTypeRow shiftRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(conn))
				{
					DataTable dummy = new DataTable("tblCCS_ShiftType") { Columns = { { "ShiftTypeID", typeof(Guid) }, { "DisplayName", typeof(string) }, { "MinimumDuration", typeof(long) }, { "TypicalDuration", typeof(long) }, { "MaximumDuration", typeof(long) }, { "MinimumStartTime", typeof(long) }, { "MaximumStartTime", typeof(long) }, { "Color", typeof(int) }, { "IsFixed", typeof(bool) } } };
					// Durations and start times are stored as ticks. Nullable minimum duration,
					// maximum duration and maximum start time are sent as 0 rather than DBNull,
					// and a null Color is sent as DBNull. For example, a 30-minute minimum
					// duration becomes 18,000,000,000. TypicalDuration and MinimumStartTime are
					// read without null checks.
					DataRow row = dummy.Rows.Add(new object[] { shiftRow.ShiftTypeID,
						shiftRow.DisplayName,
						shiftRow.IsMinimumDurationNull() ? 0 : Convert.ToInt64(shiftRow.MinimumDuration.Ticks),
						Convert.ToInt64(shiftRow.TypicalDuration.Ticks),
						shiftRow.IsMaximumDurationNull() ? 0 : Convert.ToInt64(shiftRow.MaximumDuration.Ticks),
						Convert.ToInt64(shiftRow.MinimumStartTime.Ticks),
						shiftRow.IsMaximumStartTimeNull() ? 0 : Convert.ToInt64(shiftRow.MaximumStartTime.Ticks),
						shiftRow.IsColorNull() ? DBNull.Value : (object)shiftRow.Color,
						shiftRow.IsFixed});
					// The destination name is set on the copier; the scratch table's own name is
					// not used by WriteToServer.
					bulkCopy.DestinationTableName = "tblCCS_ShiftType";
					bulkCopy.WriteToServer(new DataRow[] { row });
					bulkCopy.Close();
				}
			}
		}

		/// <summary>
		/// Updates a shift type with the same tick conversions and null-to-0 rules as
		/// AddShiftTypeRow, so a row stores the same values whichever method last wrote it.
		/// Parameters are filled by index, in the order they were added.
		/// </summary>
		private static void UpdateShiftTypeRow(ConfigurationData.tblShiftTypeRow shiftRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_UpdateShiftType";
					comm.Parameters.Add("@ShiftTypeID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@DisplayName", SqlDbType.Text);
					comm.Parameters.Add("@MinimumDuration", SqlDbType.BigInt);
					comm.Parameters.Add("@TypicalDuration", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumDuration", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumStartTime", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumStartTime", SqlDbType.BigInt);
					comm.Parameters.Add("@Color", SqlDbType.Int);
					comm.Parameters.Add("@IsFixed", SqlDbType.Bit);
					comm.Parameters[0].Value = shiftRow.ShiftTypeID;
					comm.Parameters[1].Value = shiftRow.DisplayName;
					comm.Parameters[2].Value = shiftRow.IsMinimumDurationNull() ? 0 : Convert.ToInt64(shiftRow.MinimumDuration.Ticks);
					comm.Parameters[3].Value = Convert.ToInt64(shiftRow.TypicalDuration.Ticks);
					comm.Parameters[4].Value = shiftRow.IsMaximumDurationNull() ? 0 : Convert.ToInt64(shiftRow.MaximumDuration.Ticks);
					comm.Parameters[5].Value = Convert.ToInt64(shiftRow.MinimumStartTime.Ticks);
					comm.Parameters[6].Value = shiftRow.IsMaximumStartTimeNull() ? 0 : Convert.ToInt64(shiftRow.MaximumStartTime.Ticks);
					comm.Parameters[7].Value = shiftRow.IsColorNull() ? DBNull.Value : (object)shiftRow.Color;
					comm.Parameters[8].Value = shiftRow.IsFixed;
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		/// <summary>
		/// Reads ShiftTypeID from the Original version, so the method works for rows already marked
		/// Deleted.
		/// </summary>
		private static void DeleteShiftTypeRow(ConfigurationData.tblShiftTypeRow shiftRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandText = "proc_CCS_DeleteShiftType";
					comm.CommandType = CommandType.StoredProcedure;
					comm.Parameters.Add("@ShiftTypeID", SqlDbType.UniqueIdentifier);
					comm.Parameters["@ShiftTypeID"].Value = shiftRow["ShiftTypeID", DataRowVersion.Original];
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		/// <summary>
		/// Inserts one break type through a one-row scratch table, with columns matched by position
		/// as in AddShiftTypeRow. The ten columns must stay in the server table's column order.
		/// Null durations and offsets are sent as 0 ticks, and a null Color as DBNull.
		/// </summary>
		private static void AddBreakTypeRow(ConfigurationData.tblBreakTypeRow breakRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlBulkCopy bulkCopy = getNewSQLBulkCopy(conn))
				{
					DataTable dummy = new DataTable("tblCCS_BreakType") { Columns = { { "BreakTypeID", typeof(Guid) }, { "DisplayName", typeof(string) }, { "Duration", typeof(long) }, { "IsPaid", typeof(bool) }, { "TimeWorkedToQualify", typeof(long) }, { "MinimumStartFromShiftStart", typeof(long) }, { "MaximumEndFromShiftStart", typeof(long) }, { "MinimumTimeBeforeEndOfShift", typeof(long) }, { "Color", typeof(int) }, { "IsFixed", typeof(bool) } } };
					// IsPaid is supplied as 1 or 0, and a null IsPaid is treated as 0.
					DataRow row = dummy.Rows.Add(new object[] { breakRow.BreakTypeID
                    , breakRow.DisplayName
                    , breakRow.IsDurationNull() ? 0 : Convert.ToInt64(breakRow.Duration.Ticks)
                    , breakRow.IsIsPaidNull() ? 0 : breakRow.IsPaid ? 1 : 0
                    , breakRow.IsTimeWorkedToQualifyNull() ? 0 : Convert.ToInt64(breakRow.TimeWorkedToQualify.Ticks)
                    , breakRow.IsMinimumStartFromShiftStartNull() ? 0 : Convert.ToInt64(breakRow.MinimumStartFromShiftStart.Ticks)
                    , breakRow.IsMaximumEndFromShiftStartNull() ? 0 : Convert.ToInt64(breakRow.MaximumEndFromShiftStart.Ticks)
                    , breakRow.IsMinimumTimeBeforeEndOfShiftNull() ? 0 : Convert.ToInt64(breakRow.MinimumTimeBeforeEndOfShift.Ticks)
                    , breakRow.IsColorNull() ? DBNull.Value : (object)breakRow.Color
                    , breakRow.IsFixed });
					bulkCopy.DestinationTableName = "tblCCS_BreakType";
					bulkCopy.WriteToServer(new DataRow[] { row });
					bulkCopy.Close();
				}
			}
		}

		/// <summary>
		/// Reads BreakTypeID from the Original version, so the method works for rows already marked
		/// Deleted.
		/// </summary>
		private static void DeleteBreakTypeRow(ConfigurationData.tblBreakTypeRow breakRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandText = "proc_CCS_DeleteBreakType";
					comm.CommandType = CommandType.StoredProcedure;
					comm.Parameters.Add("@BreakTypeID", SqlDbType.UniqueIdentifier);
					comm.Parameters["@BreakTypeID"].Value = breakRow["BreakTypeID", DataRowVersion.Original];
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		/// <summary>
		/// Updates a break type with the same conversions as AddBreakTypeRow. A null IsPaid becomes
		/// 0 for the Bit parameter, and every null duration or offset becomes 0 ticks. Parameters
		/// are filled by index, so the Add order fixes what each index means.
		/// </summary>
		private static void UpdateBreakTypeRow(ConfigurationData.tblBreakTypeRow breakRow)
		{
			using (SqlConnection conn = new SqlConnection(m_connectionString))
			{
				conn.Open();
				using (SqlCommand comm = createSQLCommand(conn))
				{
					comm.CommandType = CommandType.StoredProcedure;
					comm.CommandText = "proc_CCS_UpdateBreakType";
					comm.Parameters.Add("@BreakTypeID", SqlDbType.UniqueIdentifier);
					comm.Parameters.Add("@DisplayName", SqlDbType.Text);
					comm.Parameters.Add("@Duration", SqlDbType.BigInt);
					comm.Parameters.Add("@IsPaid", SqlDbType.Bit);
					comm.Parameters.Add("@TimeWorkedToQualify", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumStartFromShiftStart", SqlDbType.BigInt);
					comm.Parameters.Add("@MaximumEndFromShiftStart", SqlDbType.BigInt);
					comm.Parameters.Add("@MinimumTimeBeforeEndOfShift", SqlDbType.BigInt);
					comm.Parameters.Add("@Color", SqlDbType.Int);
					comm.Parameters.Add("@IsFixed", SqlDbType.Bit);
					comm.Parameters[0].Value = breakRow.BreakTypeID;
					comm.Parameters[1].Value = breakRow.DisplayName;
					comm.Parameters[2].Value = breakRow.IsDurationNull() ? 0 : Convert.ToInt64(breakRow.Duration.Ticks);
					// The nested ternary yields an int of 1 or 0, which the Bit parameter sends as
					// a bit.
					comm.Parameters[3].Value = breakRow.IsIsPaidNull() ? 0 : breakRow.IsPaid ? 1 : 0;
					comm.Parameters[4].Value = breakRow.IsTimeWorkedToQualifyNull() ? 0 : Convert.ToInt64(breakRow.TimeWorkedToQualify.Ticks);
					comm.Parameters[5].Value = breakRow.IsMinimumStartFromShiftStartNull() ? 0 : Convert.ToInt64(breakRow.MinimumStartFromShiftStart.Ticks);
					comm.Parameters[6].Value = breakRow.IsMaximumEndFromShiftStartNull() ? 0 : Convert.ToInt64(breakRow.MaximumEndFromShiftStart.Ticks);
					comm.Parameters[7].Value = breakRow.IsMinimumTimeBeforeEndOfShiftNull() ? 0 : Convert.ToInt64(breakRow.MinimumTimeBeforeEndOfShift.Ticks);
					comm.Parameters[8].Value = breakRow.IsColorNull() ? DBNull.Value : (object)breakRow.Color;
					comm.Parameters[9].Value = breakRow.IsFixed;
					ExecuteNonQuery(comm, 3);
				}
			}
		}

		#endregion
	}
}
