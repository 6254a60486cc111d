/*
 * Keeps a process-wide cache of adherence settings and of scheduled employees, filled from SQL
 * Server stored procedures, and uses it to decide whether an agent's ACD state and make-busy
 * reason code match what an event type allows. DBConnectionString must be set before any load
 * runs, because each load opens a new connection with it. InAdherence and its helpers read only
 * the in-memory DataSet, so they see database changes only after the next load.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace jaltaRen.BAL.DataAnalysis.Adherence
{
	public static class AdherenceData
	{
		/// <summary>
		/// Null until loadScheduledEmployees first runs; each reload assigns a new list instead of
		/// changing the old one.
		/// </summary>
		private static List<Guid> m_scheduledEmployees;
		private static AdherenceDataSet m_adherenceDataSet;
		private static string m_connectionString;

		/// <summary>
		/// The DataSet is created once here; loads clear and refill its tables but never replace
		/// it.
		/// </summary>
		static AdherenceData()
		{
			m_adherenceDataSet = new AdherenceDataSet();
		}

		internal static SqlConnection GetNewOpenSqlConnection()
		{
			// The caller owns the open connection and must dispose it; both loaders do this with
			// using.
			SqlConnection conn = new SqlConnection(m_connectionString);
			conn.Open();
			return conn;
		}

		// Get an event type's possible ACD States (represented as enums),
		// used to map the calculated meld based on the agent states
		internal static List<AgentStates> GetEventsACDStates(Guid eventTypeID)
		{

			var ACDStates = new List<AgentStates>();

			AdherenceDataSet.tblEventTypesRow row;

			// An unknown event type ID gives an empty list rather than an error.
			row = m_adherenceDataSet.tblEventTypes.FindByEventTypeID(eventTypeID);

			if (row != null)
			{
				// States are reached through the event type's parameter row, so event types that
				// share a parameter also share its states.
				foreach (AdherenceDataSet.tblAdherenceStatesRow stateRow in row.tblAdherenceParameterRow.GettblAdherenceStatesRows()) 
				{
					if(!ACDStates.Contains((AgentStates)stateRow.ACDEvent))
					{
						ACDStates.Add((AgentStates)stateRow.ACDEvent);
					}
				}
			}

			// Sorting by enum value makes the order independent of row order; duplicates were
			// already dropped by the Contains check.
			ACDStates.Sort(delegate (AgentStates a, AgentStates b) 
			{
				if (a > b) return 1;
				if (a < b) return -1;
				return 0;
			});
			
			return ACDStates;
		}

		// Get an event type's possible Make Busy Reason Codes, denoted by a guid, 
		// used to map the calculated meld based on the associated reason code
		internal static List<Guid> GetEventReasonCodes(Guid eventTypeID)
		{
			var reasonCodes = new List<Guid>();

			AdherenceDataSet.tblEventTypesRow row;

			row = m_adherenceDataSet.tblEventTypes.FindByEventTypeID(eventTypeID);

			if (row != null)
			{
				foreach (AdherenceDataSet.tblAdherenceStatesRow stateRow in row.tblAdherenceParameterRow.GettblAdherenceStatesRows()) 
				{
					// Reason codes come only from states with ACDEvent 11 or 9; a null reason code
					// becomes Guid.Empty.
					if (stateRow.ACDEvent == 11 || stateRow.ACDEvent == 9) {
						var reasonCode = stateRow.IsReasonCodeNull() ? Guid.Empty : stateRow.ReasonCode;

						// For 11, an empty code is logged and skipped; for 9 it is kept, so
						// Guid.Empty can appear once in the list.
						if (stateRow.ACDEvent == 11 && reasonCode == Guid.Empty) {
							Logger.Log(Level.Warning, "Adherence Engine detected that a MKB had no reason code");
						} else if (!reasonCodes.Contains(reasonCode)) {
							reasonCodes.Add(reasonCode);
						}
					}
				}
			}

			return reasonCodes;
		}

		// Get the value in/out adherence of the meld based on the agent's state, event type's states and reason codes
		internal static bool InAdherence(AgentStates agentState, Guid makeBusyReasonCode, Guid eventTypeID)
		{
			var eventStates = GetEventsACDStates(eventTypeID);

			bool inAdherence = true;

			// An event type with no configured states counts every agent state as in adherence.
			if (eventStates.Count > 0)
			{
				inAdherence = eventStates.Contains(agentState);
				// For MakeBusy, the reason code alone decides the result and overrides the state
				// check. If MakeBusy is not among the event's states but the agent's reason code
				// is listed, the agent is still in adherence.
				if(agentState == AgentStates.MakeBusy)
				{
					// Calculate if the agent is in or out of adherence by reviewing the agent's
					// reason code against the event's list of reason codes
					inAdherence = GetEventReasonCodes(eventTypeID).Contains(makeBusyReasonCode);
				}
			}
			return inAdherence;
		}

		internal static void LoadAdherenceDataAndScheduledEmployees()
		{
			loadAdherenceData();
			loadScheduledEmployees();
		}

		internal static void LoadAdherenceData()
		{
			loadAdherenceData();
		}

		internal static void LoadScheduledEmployees()
		{
			loadScheduledEmployees();
		}

		internal static List<Guid> ScheduledEmployees
		{
			get
			{
				return m_scheduledEmployees;
			}
		}

		public static AdherenceDataSet AdherenceDataSet
		{
			get
			{
				return m_adherenceDataSet;
			}
		}


		internal static string DBConnectionString
		{
			set
			{
				m_connectionString = value;
			}
			get
			{
				return m_connectionString;
			}	
		}

		private static void loadAdherenceData()
		{
			using (SqlConnection conn = GetNewOpenSqlConnection())
			{
				try
				{
					// The parameter table is cleared last and loaded first, because event types
					// and states both refer to parameter rows.
					AdherenceDataSet.tblEventTypes.Clear();
					AdherenceDataSet.tblAdherenceStates.Clear();
					AdherenceDataSet.tblAdherenceParameter.Clear();

					SqlCommand cmdLoadAdherenceParam = conn.CreateCommand();
					cmdLoadAdherenceParam.CommandType = CommandType.StoredProcedure;
					cmdLoadAdherenceParam.CommandText = "proc_CCS_SA_GetAllFromtblCCS_SA_AdherenceParameter";
					using (SqlDataReader reader = cmdLoadAdherenceParam.ExecuteReader())
					{
						AdherenceDataSet.tblAdherenceParameter.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
						AdherenceDataSet.tblAdherenceParameter.AcceptChanges();
					}

					SqlCommand cmdLoadEventTypes = conn.CreateCommand();
					cmdLoadEventTypes.CommandType = CommandType.StoredProcedure;
					cmdLoadEventTypes.CommandText = "proc_CCS_SA_GetEventTypes";
					using (SqlDataReader reader = cmdLoadEventTypes.ExecuteReader())
					{
						AdherenceDataSet.tblEventTypes.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
						AdherenceDataSet.tblEventTypes.AcceptChanges();
					}

					SqlCommand cmdGetStates = conn.CreateCommand();
					cmdGetStates.CommandType = CommandType.StoredProcedure;
					cmdGetStates.CommandText = "proc_CCS_SA_GetAllAdherenceAndGroupAdherenceStates";
					using (SqlDataReader reader = cmdGetStates.ExecuteReader())
					{
						AdherenceDataSet.tblAdherenceStates.Load(reader, LoadOption.OverwriteChanges);
						reader.Close();
						AdherenceDataSet.tblAdherenceStates.AcceptChanges();
					}
				}
				catch	(ConstraintException exConstraintException)
				{
					// Lists each errored row by table name, primary-key values and row error, then
					// rethrows with the original exception as the inner exception.
					var strErrorMessages = String.Empty;
					foreach (DataTable table in AdherenceDataSet.Tables)
					{
						foreach (var row in table.GetErrors())
						{
							strErrorMessages += table.TableName + " : ";
							foreach (var col in table.PrimaryKey)
							{
								strErrorMessages += row[col]?.ToString() + " ";
							}
							strErrorMessages += ": " + row.RowError + "\n";
						}
					}

					throw new Exception("Constraint violation." + Environment.NewLine + strErrorMessages, exConstraintException);
				}
			}
		}

		private static void loadScheduledEmployees()
		{
			using (SqlConnection conn = GetNewOpenSqlConnection())
			{
				// The list is filled locally and assigned only after the reader finishes, so a
				// failed read leaves the previous list in place.
				List<Guid> list = new List<Guid>();

				SqlCommand loadScheduledEmployeeCmd = conn.CreateCommand();
				loadScheduledEmployeeCmd.CommandType = CommandType.StoredProcedure;
				loadScheduledEmployeeCmd.CommandText = "proc_CCS_SA_GetAllScheduledEmployees";
				using (SqlDataReader dr = loadScheduledEmployeeCmd.ExecuteReader())
				{
					while(dr.Read())
					{
						// Each row gives one Guid, read from its first column.
						list.Add(dr.GetGuid(0));
					}
					dr.Close();
				}
				m_scheduledEmployees = list;
			}
		}
	}
}
