/*
 * Writes single configuration rows to SQL Server, one operation per call, each opening its own
 * connection from m_connectionString. The rows cover job types, schedule and shift relations,
 * business hours, state groups and adherence settings. Inserts go through SqlBulkCopy with a
 * one-row array, either a detached copy built from the typed row or the typed row itself. Updates
 * and deletes call stored procedures through the shared ExecuteNonQuery helper. Deletes read key
 * values from the row's Original version, so they must run while the changed DataSet rows are
 * still readable. Two internal query methods return IDs of time events tied to deleted types or
 * deleted schedule–employee relations.
 */
namespace jaltaRen.CCS.Data {
	public static partial class RemoteDataAccessManager {
		/// <summary>
		/// Copies the typed job-type row into a new seven-column untyped table and bulk-inserts
		/// that one row. The copy lets null columns be replaced before they reach the server, which
		/// handing the typed row over directly would not allow.
		/// </summary>
		private static void AddJobTypeRow(ConfigurationData.tblJobTypeRow jobRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_JobType");
					// Column names and order describe the row given to bulk copy. They must line
					// up with tblCCS_JobType, and each position must match the value at the same
					// position in the object array below.
					table.Columns.Add("JobTypeID", typeof(System.Guid));
					table.Columns.Add("DisplayName", typeof(string));
					table.Columns.Add("IsACD", typeof(bool));
					table.Columns.Add("StartFromShiftStart", typeof(long));
					table.Columns.Add("Duration", typeof(long));
					table.Columns.Add("Color", typeof(int));
					table.Columns.Add("IsFixed", typeof(bool));
					// Null flags and spans become defaults instead of DBNull: a missing IsACD
					// becomes 0, and a missing StartFromShiftStart or Duration becomes 0 ticks.
					// Spans are stored as ticks, so a 30-minute duration is written as
					// 18,000,000,000. Only Color keeps DBNull when absent, and the cast to object
					// lets both branches of that conditional share one type.
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						jobRow.JobTypeID,
						jobRow.DisplayName,
						jobRow.IsIsACDNull() ? 0 : jobRow.IsACD ? 1 : 0,
						jobRow.IsStartFromShiftStartNull() ? 0L : System.Convert.ToInt64(jobRow.StartFromShiftStart.Ticks),
						jobRow.IsDurationNull() ? 0L : System.Convert.ToInt64(jobRow.Duration.Ticks),
						jobRow.IsColorNull() ? System.DBNull.Value : (object)jobRow.Color,
						jobRow.IsFixed
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_JobType";
					// WriteToServer takes an array of rows, so wrapping the detached row in a
					// one-element array makes this a single-row insert.
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// Removes a job type through proc_CCS_DeleteJobType, keyed only on its ID.
		/// </summary>
		private static void DeleteJobTypeRow(ConfigurationData.tblJobTypeRow jobRow) {
			// Delete the job type
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteJobType";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier);
					// The Original version is read because a row marked Deleted throws when its
					// current values are accessed. Original still holds the key the database
					// knows.
					deleteCommand.Parameters["@JobTypeID"].Value = jobRow["JobTypeID", System.Data.DataRowVersion.Original];
					// Every write in this class passes 3 as the second argument of the shared
					// ExecuteNonQuery helper.
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// Sends the row's current values to proc_CCS_UpdateJobType. The seven parameters are
		/// declared here and then filled by index, so adding or reordering one means shifting every
		/// index below.
		/// </summary>
		private static void UpdateJobTypeRow(ConfigurationData.tblJobTypeRow jobRow) {
			// Modify the existing row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand updateCommand = createSQLCommand(conn)) {
					updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
					updateCommand.CommandText = "proc_CCS_UpdateJobType";
					updateCommand.Parameters.Add("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@DisplayName", System.Data.SqlDbType.Text);
					updateCommand.Parameters.Add("@IsACD", System.Data.SqlDbType.Bit);
					updateCommand.Parameters.Add("@StartFromShiftStart", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@Duration", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@Color", System.Data.SqlDbType.Int);
					updateCommand.Parameters.Add("@IsFixed", System.Data.SqlDbType.Bit);
					updateCommand.Parameters[0].Value = jobRow.JobTypeID;
					updateCommand.Parameters[1].Value = jobRow.DisplayName;
					// These follow the same null rules as AddJobTypeRow: null IsACD becomes 0,
					// null spans become 0 ticks and null Color becomes DBNull. An insert and a
					// later update of the same row therefore write matching values.
					updateCommand.Parameters[2].Value = jobRow.IsIsACDNull() ? 0 : jobRow.IsACD ? 1 : 0;
					// Ticks are already a long, so Convert.ToInt64 leaves the value unchanged. For
					// example, a one-hour start offset is sent as 36,000,000,000.
					updateCommand.Parameters[3].Value = jobRow.IsStartFromShiftStartNull() ? 0L : System.Convert.ToInt64(jobRow.StartFromShiftStart.Ticks);
					updateCommand.Parameters[4].Value = jobRow.IsDurationNull() ? 0L : System.Convert.ToInt64(jobRow.Duration.Ticks);
					updateCommand.Parameters[5].Value = jobRow.IsColorNull() ? System.DBNull.Value : (object)jobRow.Color;
					updateCommand.Parameters[6].Value = jobRow.IsFixed;
					ExecuteNonQuery(updateCommand, 3);
				}
			}
		}
		/// <summary>
		/// Unlike the job-type insert, the typed relation row goes straight to bulk copy. Its own
		/// table's columns and types are what reach tblCCS_ScheduleShiftTypeRelation, so a change
		/// to the typed table's columns changes what is written.
		/// </summary>
		private static void AddSchedShiftTypeRelationRow(ConfigurationData.tblScheduleShiftTypeRelationRow relRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_ScheduleShiftTypeRelation";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { relRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// The relation has a two-part key, so both ScheduleID and ShiftTypeID are read from the
		/// Original version and passed to the procedure.
		/// </summary>
		private static void DeleteSchedShiftTypeRelationRow(ConfigurationData.tblScheduleShiftTypeRelationRow relRow) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteSchedShiftTypeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ScheduleID"].Value = relRow["ScheduleID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ShiftTypeID"].Value = relRow["ShiftTypeID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// The typed row is bulk-copied as is, so its table's column layout must fit
		/// tblCCS_ShiftTypeBreakTypeRelation.
		/// </summary>
		private static void AddShiftTypeBreakTypeRelationRow(ConfigurationData.tblShiftTypeBreakTypeRelationRow relRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_ShiftTypeBreakTypeRelation";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { relRow });
					bulkRowInsert.Close();
				}
			}
		}
		/// <summary>
		/// Deletes one shift-type/break-type pair, using the original values of both IDs as the
		/// key.
		/// </summary>
		private static void DeleteShiftTypeBreakTypeRelationRow(ConfigurationData.tblShiftTypeBreakTypeRelationRow relRow) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteShiftTypeBreakTypeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ShiftTypeID"].Value = relRow["ShiftTypeID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@BreakTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@BreakTypeID"].Value = relRow["BreakTypeID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// As with the other relation inserts, the typed row itself is written, and no null
		/// handling happens here.
		/// </summary>
		private static void AddShiftTypeJobTypeRelationRow(ConfigurationData.tblShiftTypeJobTypeRelationRow relRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_ShiftTypeJobTypeRelation";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { relRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// Deletes one shift-type/job-type pair, using both original IDs.
		/// </summary>
		private static void DeleteShiftTypeJobTypeRelationRow(ConfigurationData.tblShiftTypeJobTypeRelationRow relRow) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteShiftTypeJobTypeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ShiftTypeID"].Value = relRow["ShiftTypeID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@JobTypeID"].Value = relRow["JobTypeID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}

		/// <summary>
		/// Deletes one schedule–employee pair. ScheduleEmployeeRelDeletesGetShiftIDs below queries
		/// IDs for the same kind of pair.
		/// </summary>
		private static void DeleteScheduleEmployeeRelationRow(ConfigurationData.tblScheduleEmployeeRelationRow relRow) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteScheduleEmployeeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ScheduleID"].Value = relRow["ScheduleID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@EmployeeID"].Value = relRow["EmployeeID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}

		/// <summary>
		/// Business-hour offsets are TimeSpans stored as ticks, so an offset of 9 hours becomes
		/// 324,000,000,000. Neither offset is null-checked, so both must be set on the typed row
		/// before this is called.
		/// </summary>
		private static void AddScheduleBusinessHoursRow(ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_BusinessHours");
					table.Columns.Add("ScheduleID", typeof(System.Guid));
					table.Columns.Add("StartOffset", typeof(long));
					table.Columns.Add("EndOffset", typeof(long));
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						businessHoursRow.ScheduleID,
						 businessHoursRow.StartOffset.Ticks,
						 businessHoursRow.EndOffSet.Ticks
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_BusinessHours";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// A business-hours row is identified by its schedule plus its start offset, so one
		/// schedule can have several rows. EndOffset is not part of the key sent here.
		/// </summary>
		private static void DeleteScheduleBusinessHoursRow(ConfigurationData.tblScheduleBusinessHoursRow businessHoursRow) {
			// Delete the business hours row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteScheduleBusinessHoursRow";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@ScheduleID"].Value = businessHoursRow["ScheduleID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@StartOffset", System.Data.SqlDbType.BigInt);
					// The Original value comes back as object and must be unboxed to TimeSpan
					// before Ticks can be read. It is then sent as BigInt, the same encoding the
					// insert used.
					deleteCommand.Parameters["@StartOffset"].Value = System.Convert.ToInt64(((System.TimeSpan)businessHoursRow["StartOffset", System.Data.DataRowVersion.Original]).Ticks);
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}

		/// <summary>
		/// Writes the current ScheduleID and the StartOffset and EndOffSet tick counts to
		/// proc_CCS_UpdateBusinessHours. The three parameters are filled by index.
		/// </summary>
		private static void UpdatetblScheduleBusinessHoursRow(ConfigurationData.tblScheduleBusinessHoursRow row) {
			// Modify the existing row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand updateCommand = createSQLCommand(conn)) {
					updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
					updateCommand.CommandText = "proc_CCS_UpdateBusinessHours";

					updateCommand.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@StartOffset", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@EndOffset", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters[0].Value = row.ScheduleID;
					updateCommand.Parameters[1].Value = row.StartOffset.Ticks;
					updateCommand.Parameters[2].Value = row.EndOffSet.Ticks;
					ExecuteNonQuery(updateCommand, 3);
				}
			}
		}
		/// <summary>
		/// Asks the database which time-event IDs belong to the given deleted type IDs, and returns
		/// them as two arrays. Index 0 holds IDs from the procedure's first result set (collected
		/// in dltTO), and index 1 holds those from the second (collected in dltBreak). All four
		/// arrays must be non-null, because each one's Length is read.
		/// </summary>
		internal static System.Guid[][] ConfigChangesGetDeletedTimeEventIDs(System.Guid[] deletedTimeoffTypes, System.Guid[] deletedShiftTypes, System.Guid[] deletedBreakTypes, System.Guid[] deletedJobTypes) {
			System.Collections.Generic.List<System.Guid> dltTO = new System.Collections.Generic.List<System.Guid>();
			System.Collections.Generic.List<System.Guid> dltBreak = new System.Collections.Generic.List<System.Guid>();
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
					deleteCommand.CommandText = "proc_CCS_ConfigChangesGetDeletedTimeEventIDs";

					// Each type list is sent as one comma-separated string in a VarChar(8000)
					// parameter. At 36 characters per GUID plus a separating comma, 216 IDs fill
					// that declared length.
					deleteCommand.Parameters.Add("@TimeoffTypeIDs", System.Data.SqlDbType.VarChar, 8000);
					deleteCommand.Parameters.Add("@ShiftTypeIDs", System.Data.SqlDbType.VarChar, 8000);
					deleteCommand.Parameters.Add("@BreakTypeIDs", System.Data.SqlDbType.VarChar, 8000);
					deleteCommand.Parameters.Add("@JobTypeIDs", System.Data.SqlDbType.VarChar, 8000);
					// The join pattern appends the first ID, then puts a comma before every later
					// one. Two IDs give "id1,id2", and an empty array gives an empty string, never
					// a trailing comma.
					System.Text.StringBuilder toIDs = new System.Text.StringBuilder();
					if (deletedTimeoffTypes.Length > 0) {
						toIDs.Append(deletedTimeoffTypes[0]);
						for (int i = 1; i < deletedTimeoffTypes.Length; i++) {
							toIDs.Append(",").Append(deletedTimeoffTypes[i]);
						}
					}
					// The shift-type, break-type and job-type lists below are built the same way.
					System.Text.StringBuilder shiftIDs = new System.Text.StringBuilder();
					if (deletedShiftTypes.Length > 0) {
						shiftIDs.Append(deletedShiftTypes[0]);
						for (int i = 1; i < deletedShiftTypes.Length; i++) {
							shiftIDs.Append(",").Append(deletedShiftTypes[i]);
						}
					}
					System.Text.StringBuilder breakIDs = new System.Text.StringBuilder();
					if (deletedBreakTypes.Length > 0) {
						breakIDs.Append(deletedBreakTypes[0]);
						for (int i = 1; i < deletedBreakTypes.Length; i++) {
							breakIDs.Append(",").Append(deletedBreakTypes[i]);
						}
					}
					System.Text.StringBuilder jobIDs = new System.Text.StringBuilder();
					if (deletedJobTypes.Length > 0) {
						jobIDs.Append(deletedJobTypes[0]);
						for (int i = 1; i < deletedJobTypes.Length; i++) {
							jobIDs.Append(",").Append(deletedJobTypes[i]);
						}
					}

					// The procedure runs once per key of
					// SchedulingData.Instance.LoadedDateTimeSpans, and rows from every run are
					// appended to the same two lists. If no keys are loaded, nothing is queried
					// and both returned arrays are empty.
					foreach (System.DateTime dt in SchedulingData.Instance.LoadedDateTimeSpans.Keys) {
						deleteCommand.Parameters[0].Value = toIDs.ToString();
						deleteCommand.Parameters[1].Value = shiftIDs.ToString();
						deleteCommand.Parameters[2].Value = breakIDs.ToString();
						deleteCommand.Parameters[3].Value = jobIDs.ToString();
						// The command and its parameters are reused across passes, and only the
						// values are reassigned before each ExecuteReader.
						using (System.Data.SqlClient.SqlDataReader reader = deleteCommand.ExecuteReader()) {
							while (reader.Read()) {
								dltTO.Add(reader.GetGuid(0));
							}
							// NextResult moves to the second result set. The reads assume the
							// procedure returns both sets, each with a GUID in its first column.
							reader.NextResult();
							while (reader.Read()) {
								dltBreak.Add(reader.GetGuid(0));
							}
							reader.Close();
						}
					}
				}
			}
			return new System.Guid[][] { dltTO.ToArray(), dltBreak.ToArray() };
		}
		/// <summary>
		/// Runs proc_CCS_DeletedSchedEmpRelGetDeletedTimeEventIDs once per deleted
		/// schedule–employee pair and concatenates the GUIDs from the first column of every result.
		/// An empty input array returns an empty array without executing anything.
		/// </summary>
		internal static System.Guid[] ScheduleEmployeeRelDeletesGetShiftIDs(System.Guid[][] deletedSchedEmpRels) {
			System.Collections.Generic.List<System.Guid> shiftIDs = new System.Collections.Generic.List<System.Guid>();
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;
					deleteCommand.CommandText = "proc_CCS_DeletedSchedEmpRelGetDeletedTimeEventIDs";

					deleteCommand.Parameters.Add("@ScheduleID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters.Add("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier);
					// Each inner array holds the schedule ID at index 0 and the employee ID at
					// index 1, and a shorter one throws IndexOutOfRangeException. The two
					// parameters are declared once and only their values change between calls.
					foreach (System.Guid[] ids in deletedSchedEmpRels) {
						deleteCommand.Parameters[0].Value = ids[0];
						deleteCommand.Parameters[1].Value = ids[1];
						using (System.Data.SqlClient.SqlDataReader reader = deleteCommand.ExecuteReader()) {
							while (reader.Read()) {
								shiftIDs.Add(reader.GetGuid(0));
							}
							reader.Close();
						}
					}
				}
			}
			return shiftIDs.ToArray();
		}
		/// <summary>
		/// The key has three parts, with DayOfWeek sent as TinyInt. An employee can hold the same
		/// shift type on several days, and each day's row is deleted separately.
		/// </summary>
		private static void DeleteEmployeeShiftTypeRelationRow(ConfigurationData.tblEmployeeShiftTypeRelationRow row) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteEmployeeShiftTypeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@EmployeeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters.Add("@ShiftTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters.Add("@DayOfWeek", System.Data.SqlDbType.TinyInt);
					deleteCommand.Parameters["@EmployeeID"].Value = row["EmployeeID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters["@ShiftTypeID"].Value = row["ShiftTypeID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters["@DayOfWeek"].Value = row["DayOfWeek", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}

		/// <summary>
		/// Deletes one job-type/skill-type pair, using the original values of both IDs.
		/// </summary>
		private static void DeleteJobTypeSkillTypeRelationRow(ConfigurationData.tblJobTypeSkillTypeRelationRow relRow) {
			// Delete the row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_DeleteJobTypeSkillTypeRelation";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@JobTypeID"].Value = relRow["JobTypeID", System.Data.DataRowVersion.Original];
					deleteCommand.Parameters.Add("@SkillTypeID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters["@SkillTypeID"].Value = relRow["SkillTypeID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}

		/// <summary>
		/// Sends both IDs and SkillLevel from the row's current values, in that order by index. No
		/// null check is made, so SkillLevel must be set.
		/// </summary>
		private static void UpdateJobTypeSkillTypeRelationRow(ConfigurationData.tblJobTypeSkillTypeRelationRow relRow) {
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand updateCommand = createSQLCommand(conn)) {
					updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
					updateCommand.CommandText = "proc_CCS_UpdateJobTypeSkillTypeRelation";
					updateCommand.Parameters.Add("@JobTypeID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@SkillTypeID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@SkillLevel", System.Data.SqlDbType.Int);
					updateCommand.Parameters[0].Value = relRow.JobTypeID;
					updateCommand.Parameters[1].Value = relRow.SkillTypeID;
					updateCommand.Parameters[2].Value = relRow.SkillLevel;
					ExecuteNonQuery(updateCommand, 3);
				}
			}
		}

		/// <summary>
		/// Bulk-inserts a two-column detached copy of the state group, holding its ID and
		/// DisplayName.
		/// </summary>
		private static void AddStateGroupRow(ConfigurationData.tblStateGroupRow stateGroupRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_SA_StateGroup");
					table.Columns.Add("StateGroupID", typeof(System.Guid));
					table.Columns.Add("DisplayName", typeof(string));
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						stateGroupRow.StateGroupID,
						stateGroupRow.DisplayName
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_SA_StateGroup";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}
			}
		}
		/// <summary>
		/// DisplayName is declared here as VarChar with a size of 50, unlike the job-type update,
		/// which sends its DisplayName as Text.
		/// </summary>
		private static void UpdateStateGroupRow(ConfigurationData.tblStateGroupRow stateGroupRow) {
			// Modify the existing row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand updateCommand = createSQLCommand(conn)) {
					updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
					updateCommand.CommandText = "proc_CCS_SA_UpdateStateGroup";
					updateCommand.Parameters.Add("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@DisplayName", System.Data.SqlDbType.VarChar, 50);
					updateCommand.Parameters[0].Value = stateGroupRow.StateGroupID;
					updateCommand.Parameters[1].Value = stateGroupRow.DisplayName;
					ExecuteNonQuery(updateCommand, 3);
				}
			}
		}
		/// <summary>
		/// Deletes a state group by its original ID; the only parameter is filled by index 0.
		/// </summary>
		private static void DeleteStateGroupRow(ConfigurationData.tblStateGroupRow stateGroupRow) {
			// Delete the state group
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_SA_DeleteStateGroup";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@StateGroupID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters[0].Value = stateGroupRow["StateGroupID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// The four adherence tolerances are TimeSpans stored as ticks, so a BeforeStart of 5
		/// minutes is written as 3,000,000,000. None of them is null-checked.
		/// </summary>
		private static void AddAdherenceParameterRow(ConfigurationData.tblAdherenceParameterRow adherenceParameterRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_SA_AdherenceParameter");
					table.Columns.Add("AdherenceParameterID", typeof(System.Guid));
					table.Columns.Add("BeforeStart", typeof(long));
					table.Columns.Add("AfterStart", typeof(long));
					table.Columns.Add("BeforeEnd", typeof(long));
					table.Columns.Add("AfterEnd", typeof(long));
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						adherenceParameterRow.AdherenceParameterID,
						adherenceParameterRow.BeforeStart.Ticks,
						adherenceParameterRow.AfterStart.Ticks,
						adherenceParameterRow.BeforeEnd.Ticks,
						adherenceParameterRow.AfterEnd.Ticks
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_SA_AdherenceParameter";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// Writes the current ID and the four tick counts. The parameter indexes 0–4 follow the
		/// declaration order above.
		/// </summary>
		private static void UpdateAdherenceParameterRow(ConfigurationData.tblAdherenceParameterRow adherenceParameterRow) {
			// Modify the existing row
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand updateCommand = createSQLCommand(conn)) {
					updateCommand.CommandType = System.Data.CommandType.StoredProcedure;
					updateCommand.CommandText = "proc_CCS_SA_UpdateAdherenceParameter";
					updateCommand.Parameters.Add("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier);
					updateCommand.Parameters.Add("@BeforeStart", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@AfterStart", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@BeforeEnd", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters.Add("@AfterEnd", System.Data.SqlDbType.BigInt);
					updateCommand.Parameters[0].Value = adherenceParameterRow.AdherenceParameterID;
					updateCommand.Parameters[1].Value = adherenceParameterRow.BeforeStart.Ticks;
					updateCommand.Parameters[2].Value = adherenceParameterRow.AfterStart.Ticks;
					updateCommand.Parameters[3].Value = adherenceParameterRow.BeforeEnd.Ticks;
					updateCommand.Parameters[4].Value = adherenceParameterRow.AfterEnd.Ticks;
					ExecuteNonQuery(updateCommand, 3);
				}
			}
		}
		/// <summary>
		/// Deletes an adherence parameter by its original ID.
		/// </summary>
		private static void DeleteAdherenceParameterRow(ConfigurationData.tblAdherenceParameterRow adherenceParameterRow) {
			// Delete the adherence parameter
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_SA_DeleteAdherenceParameter";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@AdherenceParameterID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters[0].Value = adherenceParameterRow["AdherenceParameterID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// ACDEvent is stored as short and is always copied. ReasonCode, AdherenceParameterID and
		/// StateGroupID become DBNull when unset, so a state can be inserted without a reason,
		/// parameter or group.
		/// </summary>
		private static void AddAdherenceStateRow(ConfigurationData.tblAdherenceStateRow adherenceStateRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_SA_AdherenceState");
					table.Columns.Add("AdherenceStateID", typeof(System.Guid));
					table.Columns.Add("ACDEvent", typeof(short));
					table.Columns.Add("ReasonCode", typeof(System.Guid));
					table.Columns.Add("AdherenceParameterID", typeof(System.Guid));
					table.Columns.Add("StateGroupID", typeof(System.Guid));
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						adherenceStateRow.AdherenceStateID,
						adherenceStateRow.ACDEvent,
						adherenceStateRow.IsReasonCodeNull() ? System.DBNull.Value : (object)adherenceStateRow.ReasonCode,
						adherenceStateRow.IsAdherenceParameterIDNull() ? System.DBNull.Value : (object)adherenceStateRow.AdherenceParameterID,
						adherenceStateRow.IsStateGroupIDNull() ? System.DBNull.Value : (object)adherenceStateRow.StateGroupID
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_SA_AdherenceState";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}

			}
		}
		/// <summary>
		/// Deletes an adherence state by its original ID.
		/// </summary>
		private static void DeleteAdherenceStateRow(ConfigurationData.tblAdherenceStateRow adherenceStateRow) {
			// Delete the adherence state
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlCommand deleteCommand = createSQLCommand(conn)) {
					deleteCommand.CommandText = "proc_CCS_SA_DeleteAdherenceState";
					deleteCommand.CommandType = System.Data.CommandType.StoredProcedure;

					deleteCommand.Parameters.Add("@AdherenceStateID", System.Data.SqlDbType.UniqueIdentifier);
					deleteCommand.Parameters[0].Value = adherenceStateRow["AdherenceStateID", System.Data.DataRowVersion.Original];
					ExecuteNonQuery(deleteCommand, 3);
				}
			}
		}
		/// <summary>
		/// Copies only the two IDs into a detached row, so each call adds one parameter/group pair
		/// to the relation table.
		/// </summary>
		private static void AddAdherenceParameterStateGroupRelationRow(ConfigurationData.tblAdherenceParameterStateGroupRelationRow adherenceParameterStateGroupRelationRow) {
			// Add a new row to the table.
			using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(m_connectionString)) {
				conn.Open();
				using (System.Data.SqlClient.SqlBulkCopy bulkRowInsert = getNewSQLBulkCopy(conn)) {
					// Create the detached row to insert.
					System.Data.DataTable table = new System.Data.DataTable("tblCCS_SA_AdherenceParameterStateGroupRelation");
					table.Columns.Add("AdherenceParameterID", typeof(System.Guid));
					table.Columns.Add("StateGroupID", typeof(System.Guid));
					System.Data.DataRow detachedRow = table.Rows.Add(new object[] {
						adherenceParameterStateGroupRelationRow.AdherenceParameterID,
						adherenceParameterStateGroupRelationRow.StateGroupID
					});

					// Do the actual insert.
					bulkRowInsert.DestinationTableName = "tblCCS_SA_AdherenceParameterStateGroupRelation";
					bulkRowInsert.WriteToServer(new System.Data.DataRow[] { detachedRow });
					bulkRowInsert.Close();
				}
			}
		}
	}
}
