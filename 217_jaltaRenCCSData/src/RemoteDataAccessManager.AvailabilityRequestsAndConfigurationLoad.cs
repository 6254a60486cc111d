/*
 * Loads the scheduling configuration from SQL Server into the in-memory datasets held by
 * SchedulingData.Instance, and keeps employee availability requests in step between the database
 * and that cache. Each method opens its own SqlConnection from m_connectionString, builds its
 * command through createSQLCommand, and either runs a stored procedure or inline SQL. Loader
 * methods stream a reader into a typed DataTable with DataTable.Load and then call AcceptChanges,
 * so the cache holds the loaded rows as unchanged. LoadRemoteConfigurationData runs most of these
 * loaders in a fixed order between a loading event and a loaded event. The availability methods
 * edit cached rows with Delete followed by AcceptChanges, which removes the rows at once instead
 * of leaving them pending for a later save.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using soar = jaltaRen.Framework.ContactCenterManagement;
using System.Data.Common;
using jaltaRen.Common;
using jaltaRen.CCS.Common;


namespace jaltaRen.CCS.Data
{
	public static partial class RemoteDataAccessManager
	{
		#region Instance Members


        /// <summary>
        /// Writes one availability request row through two stored procedures. The first call
        /// carries every field, with a null IsApproved sent as false. When IsApproved is null, a
        /// second call clears it again, so the database ends up holding null instead of false.
        /// </summary>
        private static void UpdateEmployeeAvailabilityRequestRow( TimeEventData.tblEmployeeAvailabilityRequestRow row )
        {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open( );
                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    // Values are set by index below, so these five parameters must stay in this
                    // order: EmployeeID, IsApproved, EmployeeNotes, SupervisorNotes,
                    // SupervisorNotesViewed.
                    command.Parameters.Add( "@EmployeeID", SqlDbType.UniqueIdentifier );
                    command.Parameters.Add( "@IsApproved", SqlDbType.Bit );
                    command.Parameters.Add( "@EmployeeNotes", SqlDbType.VarChar );
                    command.Parameters.Add( "@SupervisorNotes", SqlDbType.VarChar );
                    command.Parameters.Add( "@SupervisorNotesViewed", SqlDbType.Bit );

                    command.Parameters[ 0 ].Value = row.EmployeeID;
                    // A Bit parameter cannot take the typed row's null, so null and false both go
                    // out as false here; the follow-up call further down restores the null case.
                    command.Parameters[ 1 ].Value = ! row.IsIsApprovedNull( ) && row.IsApproved;
                    // Null notes are sent as an empty string, so this procedure call never passes
                    // a database null for either notes column.
                    command.Parameters[ 2 ].Value = row.IsEmployeeNotesNull( ) ? string.Empty : row.EmployeeNotes;
                    command.Parameters[ 3 ].Value = row.IsSupervisorNotesNull( ) ? string.Empty : row.SupervisorNotes;
                    command.Parameters[ 4 ].Value = row.SupervisorNotesViewed;

                    command.CommandText = "proc_CCS_UpdateEmployeeAvailabilityRequest";

                    ExecuteNonQuery( command, 3 );

                    // Runs after the main update on the same open connection, so the update's
                    // false value is replaced with null.
                    if ( row.IsIsApprovedNull() )
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.CommandText = "proc_CCS_SetIsApprovedNullEmployeeAvailabilityRequest";
                        // The previous five parameters are removed because this procedure is given
                        // only @EmployeeID, added again as parameter 0.
                        command.Parameters.Clear( );
                        command.Parameters.Add( "@EmployeeID", SqlDbType.UniqueIdentifier );
                        command.Parameters[ 0 ].Value = row.EmployeeID;

                        ExecuteNonQuery( command, 3 );
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the database record for a row that was marked deleted in the typed dataset,
        /// keyed only by employee.
        /// </summary>
        private static void DeleteEmployeeAvailabilityRequestRow(TimeEventData.tblEmployeeAvailabilityRequestRow employeeAvailabilityRequestRow)
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = createSQLCommand(connection))
                {
                    command.CommandType = CommandType.StoredProcedure;

                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier);
                    // A deleted DataRow throws when its current values are read, so the key comes
                    // from the Original version, which still holds the value as it was before
                    // Delete was called.
                    command.Parameters[0].Value = (Guid)employeeAvailabilityRequestRow["EmployeeID", DataRowVersion.Original];

                    command.CommandText = "proc_CCS_DeleteEmployeeAvailabilityRequest";

                    ExecuteNonQuery(command, 3);
                }
            }
        }

        /// <summary>
        /// Replaces an employee's availability with their requested periods. Cached and stored
        /// availability are removed first. Then each cached request period is inserted into
        /// tblccs_employeeavailability, added to the cached availability table, and removed from
        /// the cached request periods.
        /// </summary>
        internal static void CompleteAvailabilityRequest(Guid employeeID)
        {
            // Delete the Employee Availability in the dataset.

            foreach (ConfigurationData.tblEmployeeAvailabilityRow availability in SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}'", employeeID.ToString())))
            {
                // Select returns an array, so deleting rows while looping over it does not disturb
                // the loop. Calling AcceptChanges on a deleted row removes it from the table
                // instead of keeping it as a pending deletion.
                availability.Delete();
                availability.AcceptChanges();
            }


            // Delete the Employee Availability in the database

            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                // The same command object is reused below for every insert. It keeps this
                // connection, and its CommandText and parameters are replaced on each pass.
                using (SqlCommand command = createSQLCommand("delete from tblccs_employeeavailability where employeeid = @EmployeeID", connection))
                {
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    // Old availability is removed before any insert, so the employee ends with
                    // only the request periods, or with nothing if the cache holds none.
                    ExecuteNonQuery(command, 3);

                    // move all the availability request records for the employee to 
                    // thier employee availability records.

                    foreach (DataRow row in SchedulingData.Instance.TimeEventData.tblEmployeeAvailabilityRequestPeriods.Select(string.Format("EmployeeID = '{0}'", employeeID.ToString())))
                    {
                        // Columns are read by position, so the cached request period table must
                        // keep the order employee, day of week, start, end, with those exact
                        // types, or these casts throw.
                        Guid empid = (Guid)row[0];
                        byte dayofweek = (byte)row[1];
                        TimeSpan startTime = (TimeSpan)row[2];
                        TimeSpan endTime = (TimeSpan)row[3];

                        // The insert has no column list, so the values must match the column order
                        // of tblccs_employeeavailability.
                        command.CommandText = "insert into tblccs_employeeavailability values(@EmpID, @DayOfWeek, @StartTime, @EndTime)";
                        // Clearing drops @EmployeeID from the delete or the previous pass before
                        // the four insert parameters are added.
                        command.Parameters.Clear();
                        command.Parameters.Add("@EmpID", SqlDbType.UniqueIdentifier).Value = empid;
                        command.Parameters.Add("@DayOfWeek", SqlDbType.TinyInt).Value = dayofweek;
                        // Times are stored as tick counts: a start of 09:00 is 9 × 36,000,000,000
                        // = 324,000,000,000 ticks.
                        command.Parameters.Add("@StartTime", SqlDbType.BigInt).Value = startTime.Ticks;
                        command.Parameters.Add("@EndTime", SqlDbType.BigInt).Value = endTime.Ticks;

                        ExecuteNonQuery(command, 3);

                        // ALSO UPDATE THE CACHE

                        ConfigurationData.tblEmployeeAvailabilityRow newrow = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.NewtblEmployeeAvailabilityRow();

                        // The cached row holds the TimeSpan values themselves, not ticks, in the
                        // same four-column order used for the insert.
                        newrow.ItemArray = new object[]
						{
							employeeID,
							dayofweek,
							startTime,
							endTime
						};

                        SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.AddtblEmployeeAvailabilityRow(newrow);

                        // Marks the new cache row as unchanged, so it is not treated as a pending
                        // insert on top of the one just executed.
                        newrow.AcceptChanges();
                        
                        // The request period leaves the cache once it has been copied into
                        // availability.
                        row.Delete();
                        row.AcceptChanges();
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds one employee's cached availability from the request periods stored in the
        /// database, without writing to the database. Cached availability and cached request
        /// periods for the employee are both removed first. Each stored request period is then
        /// added back as an availability row. The request period cache is not refilled here.
        /// </summary>
        internal static void EmployeeAvailabilityRequestSynchronize(Guid employeeID)
        {
            // Delete the Employee Availability in the dataset.

            foreach (ConfigurationData.tblEmployeeAvailabilityRow availability in SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Select(string.Format("EmployeeID = '{0}'", employeeID.ToString())))
            {
                availability.Delete();
                availability.AcceptChanges();
            }


            foreach (TimeEventData.tblEmployeeAvailabilityRequestPeriodsRow row in SchedulingData.Instance.TimeEventData.tblEmployeeAvailabilityRequestPeriods.Select(string.Format("EmployeeID = '{0}'", employeeID.ToString())))
            {
                // As above, Delete then AcceptChanges removes the row from the table outright.
                row.Delete();
                row.AcceptChanges();
            }


            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                // Only the three time columns are read; the employee ID for each new row comes
                // from the parameter.
                using (SqlCommand command = createSQLCommand("select dayofweek, starttimeofday, endtimeofday from tblccs_employeeavailabilityrequestperiods where employeeid = @EmployeeID", connection))
                {
                    command.Parameters.Add("@EmployeeID", SqlDbType.UniqueIdentifier).Value = employeeID;

                    using (SqlDataReader availabilityRequestPeriodReader = command.ExecuteReader())
                    {
                        // With no stored rows nothing is added, so the employee's cached
                        // availability stays empty after the removals above.
                        if ((availabilityRequestPeriodReader != null) && availabilityRequestPeriodReader.HasRows)
                        {
                            while (availabilityRequestPeriodReader.Read())
                            {
                                ConfigurationData.tblEmployeeAvailabilityRow newrow = SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.NewtblEmployeeAvailabilityRow();

                                // The day byte is cast to DayOfWeek, for example 1 becomes Monday,
                                // and each tick count is converted back, for example
                                // 324,000,000,000 ticks becomes 09:00.
                                newrow.ItemArray = new object[]
									{
										employeeID, 
										(DayOfWeek)availabilityRequestPeriodReader.GetByte( 0 ),
										TimeSpan.FromTicks( availabilityRequestPeriodReader.GetInt64( 1 ) ),
										TimeSpan.FromTicks( availabilityRequestPeriodReader.GetInt64( 2 ) ) 
									};

                                SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.AddtblEmployeeAvailabilityRow(newrow);

                                // Accepted at once so the cache does not treat the row as a
                                // pending insert.
                                newrow.AcceptChanges();
                            }

                            availabilityRequestPeriodReader.Close();
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Loads the configuration data from the database.
		/// </summary>
        public static void LoadRemoteConfigurationData()
        {
            // Signals listeners that a full load is starting; the loaded event below is raised
            // only after every loader returns without throwing.
            SchedulingData.Instance.FireConfigurationLoadingEvent();

            #region ConfigurationData

            // OverwriteChanges replaces both current and original values of matching cached rows,
            // so unsaved local edits to schedules are lost.
            LoadSchedulesTableData( LoadOption.OverwriteChanges );
            LoadSupervisorTableData();
            LoadEmployeeTableData();
            // Relation tables in this list come after the tables they join, for example schedule
            // employee relations after schedules and employees; keep new relation loaders after
            // their parent tables.
            LoadScheduldEmployeeRelationTableData();
            LoadShiftTypeTableData();
            LoadTimeOffTypeTableData();
            LoadBreakTypeTableData();
            LoadJobTypeTableData();
            LoadOvertimeTypeTableData();
            LoadEmployeeOvertimeTypeRelationTableData();
            LoadPreferenceTableData();
            LoadScheduleShiftTypeRelationTableData();
            LoadShiftTypeBreakTypeRelationTableData();
            LoadShiftTypeJobTypeRelationTableData();
            LoadEmployeeAvailabilityTableData();
            LoadSkillTypeTableData();
            LoadJobTypeTableData();
            // Comes after both the job type and skill type loads that it links.
            LoadJobTypeSkillTypeRelationDataTable();
            LoadEmployeeTimeOffTypeRelationTableData();
            LoadTimeOffOverrideTableData();
            LoadHolidayTableData();
            LoadBusinessHours();
            LoadEmployeeSchedulingProfiles();
            // Employee skill and shift type relations follow the employee, skill type and shift
            // type loads above.
            LoadEmployeeSkillTypeRelationTableData();
            LoadEmployeeShiftTypeRelationTableData();
            LoadEmployeePayrollTableData();
            LoadStateGroupTableData();
            // The adherence loads run last: reason codes, parameters and states before the
            // relation tables that link parameters to state groups, shift types, break types and
            // job types.
            LoadReasonCodes();
            LoadAdherenceParameters();
            LoadAdherenceState();
            LoadAdherenceParameterStateGroupRelation();
            LoadShiftTypeAdherenceParameterRelation();
            LoadBreakTypeAdherenceParameterRelation();
            LoadJobTypeAdherenceParameterRelation();

            #endregion

            // Tells listeners the configuration tables are filled and committed.
            SchedulingData.Instance.FireConfigurationLoadedEvent();
        }

        /// <summary>
        /// The only loader that takes the LoadOption from its caller. PreserveChanges keeps local
        /// edits as current values and updates only the originals; OverwriteChanges replaces both.
        /// </summary>
        public static void LoadSchedulesTableData( LoadOption loadOption )
        {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllFromtblCCS_Schedule";

                    using ( SqlDataReader reader = command.ExecuteReader( ) )
                    {
                        // DataTable.Load merges incoming rows into existing rows with the same
                        // primary key when the table has one; cached rows missing from the result
                        // are not removed.
                        SchedulingData.Instance.ConfigurationData.tblSchedule.Load( reader, loadOption );
                        reader.Close();
                    }
                }
            }
            // Commits the table after loading, so any local edits kept by PreserveChanges or
            // Upsert also become unchanged rows.
            SchedulingData.Instance.ConfigurationData.tblSchedule.AcceptChanges();

        }

        /// <summary>
        /// Fills the cached supervisor table from its stored procedure and commits it, following
        /// the same pattern as the schedule loader.
        /// </summary>
        public static void LoadSupervisorTableData()
        {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllSupervisors";

                    using ( SqlDataReader reader = command.ExecuteReader( ) )
                    {
                        SchedulingData.Instance.ConfigurationData.tblSupervisor.Load( reader, LoadOption.OverwriteChanges );
                        reader.Close();
                    }
                }
            }
            // AcceptChanges runs after the connection is closed, since it touches only the
            // in-memory table.
            SchedulingData.Instance.ConfigurationData.tblSupervisor.AcceptChanges();
        }

		/// <summary>
		/// Fills the cached employee table; incoming values replace both current and original
		/// values of matching rows.
		/// </summary>
		public static void LoadEmployeeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();
				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblConfig_Employee";
					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblEmployee.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblEmployee.AcceptChanges();
        }

        /// <summary>
        /// Fills the schedule to employee relation table, which LoadRemoteConfigurationData runs
        /// after both schedules and employees are loaded.
        /// </summary>
        public static void LoadScheduldEmployeeRelationTableData()
        {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllFromtblCCS_ScheduleEmployeeRelation";

                    using ( SqlDataReader reader = command.ExecuteReader() )
                    {
                        SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.Load( reader, LoadOption.OverwriteChanges );
                        reader.Close();
                    }
                }
            }
            SchedulingData.Instance.ConfigurationData.tblScheduleEmployeeRelation.AcceptChanges();
        }

		/// <summary>
		/// Fills the cached shift type table and commits it.
		/// </summary>
		public static void LoadShiftTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();
				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_ShiftType";
					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblShiftType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblShiftType.AcceptChanges();
		}

		/// <summary>
		/// Fills the cached time off type table and commits it.
		/// </summary>
		public static void LoadTimeOffTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();
				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_TimeOffType";
					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblTimeOffType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblTimeOffType.AcceptChanges();
		}

		/// <summary>
		/// Fills the cached break type table and commits it.
		/// </summary>
		public static void LoadBreakTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_BreakType";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblBreakType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblBreakType.AcceptChanges();
		}
		
		/// <summary>
		/// Fills the cached job type table and commits it; LoadRemoteConfigurationData calls it
		/// twice, and the second call overwrites matching rows with the same values again.
		/// </summary>
		public static void LoadJobTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_JobType";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblJobType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblJobType.AcceptChanges();
		}

		/// <summary>
		/// Fills the cached overtime type table and commits it.
		/// </summary>
		public static void LoadOvertimeTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_OvertimeType";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblOvertimeType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblOvertimeType.AcceptChanges();
		}

		/// <summary>
		/// Fills the employee to overtime type relation table and commits it.
		/// </summary>
		public static void LoadEmployeeOvertimeTypeRelationTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeeOvertimeTypeRelation";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
                        SchedulingData.Instance.ConfigurationData.tblEmployeeOvertimeTypeRelation.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
            SchedulingData.Instance.ConfigurationData.tblEmployeeOvertimeTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the schedule to shift type relation table and commits it.
		/// </summary>
		public static void LoadScheduleShiftTypeRelationTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_ScheduleShiftTypeRelation";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblScheduleShiftTypeRelation.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblScheduleShiftTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the shift type to break type relation table and commits it.
		/// </summary>
		public static void LoadShiftTypeBreakTypeRelationTableData()
		{
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllFromtblCCS_ShiftTypeBreakTypeRelation";

                    using ( SqlDataReader reader = command.ExecuteReader() )
                    {
                        SchedulingData.Instance.ConfigurationData.tblShiftTypeBreakTypeRelation.Load( reader, LoadOption.OverwriteChanges );
                        reader.Close();
                    }
                }
            }
            SchedulingData.Instance.ConfigurationData.tblShiftTypeBreakTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the shift type to job type relation table and commits it.
		/// </summary>
		public static void LoadShiftTypeJobTypeRelationTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_ShiftTypeJobTypeRelation";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
                        SchedulingData.Instance.ConfigurationData.tblShiftTypeJobTypeRelation.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblShiftTypeJobTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the cached employee availability table, the same table that
		/// CompleteAvailabilityRequest and EmployeeAvailabilityRequestSynchronize edit in place.
		/// </summary>
		public static void LoadEmployeeAvailabilityTableData()
		{
			using( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeeAvailability";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblEmployeeAvailability.AcceptChanges();	
		}

		/// <summary>
		/// Fills the cached skill type table and commits it.
		/// </summary>
		public static void LoadSkillTypeTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();
				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_SkillType";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblSkillType.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblSkillType.AcceptChanges();
		}

		/// <summary>
		/// Fills the job type to skill type relation table and commits it.
		/// </summary>
		public static void LoadJobTypeSkillTypeRelationDataTable()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_JobTypeSkillTypeRelation";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblJobTypeSkillTypeRelation.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblJobTypeSkillTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the employee to time off type relation table and commits it.
		/// </summary>
		public static void LoadEmployeeTimeOffTypeRelationTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeeTimeOffTypeRelation";
                    
					using( SqlDataReader reader = command.ExecuteReader() )
					{
                        SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
            SchedulingData.Instance.ConfigurationData.tblEmployeeTimeOffTypeRelation.AcceptChanges();
		}

		/// <summary>
		/// Fills the time off override table and commits it.
		/// </summary>
		public static void LoadTimeOffOverrideTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_TimeOffOverride";
                    
					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblTimeOffOverride.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			SchedulingData.Instance.ConfigurationData.tblTimeOffOverride.AcceptChanges();
		}

	    /// <summary>
	    /// Loads one queue's configuration into the ACD configuration dataset from a procedure that
	    /// returns several result sets. No AcceptChanges follows; with OverwriteChanges the loaded
	    /// rows already come in unchanged.
	    /// </summary>
	    public static void LoadQueueACDConfigurationData( Guid queueID )
	    {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetQueueInformation";

                    command.Parameters.Add( "@QueueID", SqlDbType.UniqueIdentifier ).Value = queueID;
                   

                    using( SqlDataReader reader = command.ExecuteReader() )
                    {
                        // After each Load the reader moves on to the next result set, so these six
                        // calls must follow the order in which the procedure returns its results:
                        // queue, agent groups, queue agent group members, employees, agents, agent
                        // group members.
                        SchedulingData.Instance.ACDConfigurationData.tblQueue.Load( reader, LoadOption.OverwriteChanges ); 
                        
                        SchedulingData.Instance.ACDConfigurationData.tblAgentGroup.Load( reader, LoadOption.OverwriteChanges ); 
                        SchedulingData.Instance.ACDConfigurationData.tblQueueAgentGroupMembers.Load( reader, LoadOption.OverwriteChanges ); 

                        SchedulingData.Instance.ACDConfigurationData.tblEmployee.Load( reader, LoadOption.OverwriteChanges );                         
                        SchedulingData.Instance.ACDConfigurationData.tblAgent.Load( reader, LoadOption.OverwriteChanges ); 
                        SchedulingData.Instance.ACDConfigurationData.tblAgentGroupMembers.Load( reader, LoadOption.OverwriteChanges );     

                        reader.Close();
                    }
                }
            }
	    }

        /// <summary>
        /// Loads a queue group's configuration in the same multi-result way, starting with the
        /// group and its member queues.
        /// </summary>
        public static void LoadQueueGroupACDConfigurationData( Guid queueGroupID )
        {
            using ( SqlConnection connection = new SqlConnection( m_connectionString ) )
            {
                connection.Open();

                using ( SqlCommand command = createSQLCommand( connection ) )
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetQueueGroupInformation";

                    command.Parameters.Add( "@QueueGroupID", SqlDbType.UniqueIdentifier ).Value = queueGroupID;


                    using ( SqlDataReader reader = command.ExecuteReader() )
                    {
                        // These eight Load calls must match the procedure's result order; adding
                        // or removing a result set shifts every later table.
                        SchedulingData.Instance.ACDConfigurationData.tblQueueGroup.Load( reader, LoadOption.OverwriteChanges );
                        SchedulingData.Instance.ACDConfigurationData.tblQueue.Load( reader, LoadOption.OverwriteChanges );
                        SchedulingData.Instance.ACDConfigurationData.tblQueueGroupMembers.Load( reader, LoadOption.OverwriteChanges );                        
                        SchedulingData.Instance.ACDConfigurationData.tblAgentGroup.Load( reader, LoadOption.OverwriteChanges );
                        SchedulingData.Instance.ACDConfigurationData.tblQueueAgentGroupMembers.Load( reader, LoadOption.OverwriteChanges );                        
                        SchedulingData.Instance.ACDConfigurationData.tblEmployee.Load( reader, LoadOption.OverwriteChanges );
                        SchedulingData.Instance.ACDConfigurationData.tblAgent.Load( reader, LoadOption.OverwriteChanges );
                        SchedulingData.Instance.ACDConfigurationData.tblAgentGroupMembers.Load( reader, LoadOption.OverwriteChanges );

                        reader.Close();
                    }
                }
            }
        }

		/// <summary>
		/// Fills the cached holiday table and commits it.
		/// </summary>
		public static void LoadHolidayTableData()
		{
			using ( SqlConnection connection = new SqlConnection(m_connectionString) )
			{
				connection.Open();

				using( SqlCommand command = createSQLCommand(connection) )
				{
					command.CommandType = CommandType.StoredProcedure;
					command.CommandText = "proc_CCS_GetAllFromtblCCS_Holiday";

					using( SqlDataReader reader = command.ExecuteReader() )
					{
						SchedulingData.Instance.ConfigurationData.tblHoliday.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
					}
				}
			}
			
			SchedulingData.Instance.ConfigurationData.tblHoliday.AcceptChanges();
        }

        /// <summary>
        /// Fills the schedule business hours table from the business hours procedure and commits
        /// it.
        /// </summary>
        public static void LoadBusinessHours()
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = createSQLCommand(connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllFromtblCCS_BusinessHours";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.Load(reader, LoadOption.OverwriteChanges);
                        reader.Close();
                    }
                }
            }

            SchedulingData.Instance.ConfigurationData.tblScheduleBusinessHours.AcceptChanges();
        }

		/// <summary>
		/// Fills the employee scheduling profile table and commits it; it is the last loader in
		/// this file.
		/// </summary>
		public static void LoadEmployeeSchedulingProfiles()
        {
            using (SqlConnection connection = new SqlConnection(m_connectionString))
            {
                connection.Open();

                using (SqlCommand command = createSQLCommand(connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_CCS_GetAllFromtblCCS_EmployeSchedulingProfile";

                    using (SqlDataReader reader = command.ExecuteReader())
                    {
						SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.Load(reader, LoadOption.OverwriteChanges);
                        reader.Close();
                    }
                }
            }

			SchedulingData.Instance.ConfigurationData.tblEmployeeSchedulingProfile.AcceptChanges();
        }
		#endregion
	}
}
