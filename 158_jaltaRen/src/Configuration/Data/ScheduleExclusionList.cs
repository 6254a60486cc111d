/*
 * Stores named calendar exclusion lists and the days each one excludes. Writes open the shared
 * connection if needed and begin a transaction. They run the list procedure first, then reuse one
 * command with two parameter objects for one procedure call per day, so the list row and its days
 * commit or roll back together. The connection is closed when a write ends, whether it succeeded
 * or not. Reads go through DataUtilities, and getStoredProc maps operation kinds to procedure
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Data;
using System.Collections;
using System.Data.Common;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Data
{
    public class ScheduleExclusionList:BaseDeviceData
    {


        public ScheduleExclusionList(string vstrConnString) : base(vstrConnString) { }


		/// <summary>
		/// Adds a Calendar Exlcusion List and all the associated days to the DB
		/// </summary>
		/// <param name="Name"></param>
		/// <param name="ExcludeDays"></param>
		/// <returns></returns>
		/// <remarks></remarks>
		public Guid AddNew(string Name,ArrayList ExcludeDays)
        {
			// Stays null until BeginTransaction succeeds, so a failure while opening the
			// connection skips the rollback.
			SqlTransaction t=default(SqlTransaction);
            SqlCommand cmd = new SqlCommand();
			// Set only after the commit; on failure the exception is rethrown, so any returned
			// value is the new key.
			Guid rPkey = System.Guid.Empty;

            try
            {
                // Opens the connection only when needed, but the finally block closes it anyway,
                // so it ends up closed even if it arrived open.
                if (_objCNN.State != ConnectionState.Open)
                {
					_objCNN.Open();
				}
				t = _objCNN.BeginTransaction();
                cmd.Connection = _objCNN;
                cmd.CommandText = getStoredProc(enuStoredProcName.AddNew);
                cmd.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 removes the time limit on each procedure call.
                cmd.CommandTimeout = 0;
				cmd.Transaction = t;
			
				// The key is created here so that the same value can be the foreign key of every
				// day row written in this transaction.
				System.Guid pkey=System.Guid.NewGuid();
                cmd.Parameters.Add("@Pkey", pkey);
                cmd.Parameters.Add("@name", Name);
                cmd.ExecuteNonQuery();
                
				cmd.CommandText = "proc_Config_Schedule_ExclusionDays_InsertUpdate";
                // Clear drops @Pkey and @name before the day parameters go onto the same command
                // and transaction.
                cmd.Parameters.Clear();
				
                SqlParameter paramDay = new SqlParameter();
                paramDay.ParameterName = "@day";
                paramDay.Direction = ParameterDirection.Input;
                paramDay.SqlDbType = SqlDbType.DateTime;

				SqlParameter paramFkList=new SqlParameter();
				paramFkList.ParameterName="@FKExclusionList";
                paramFkList.Direction = ParameterDirection.Input;
                paramFkList.SqlDbType = SqlDbType.UniqueIdentifier;
                paramFkList.Value = pkey;

				cmd.Parameters.Add(paramFkList);
                cmd.Parameters.Add(paramDay);
                
				// One insert runs per entry, and an empty list commits only the list row.
				// Convert.ToDateTime turns null into DateTime.MinValue and throws on values it
				// cannot convert, which rolls back everything, including the list row. The .Date
				// call drops the time of day, so a value at 14:30 is sent as midnight of that day.
				foreach (object d in ExcludeDays)
                {
					System.DateTime day=System.Convert.ToDateTime(d);
                    paramDay.Value = day.Date;
                    cmd.ExecuteNonQuery();
                }
                t.Commit();
				rPkey = pkey;
			}
            catch(Exception ex)
            {
                // Undoes the list row and any days already inserted before the exception is passed
                // on.
                if (t != null)
                {
                    t.Rollback();
                }
				throw ex;
            }
            finally
            {
                // cmd.Connection is the shared _objCNN, so this closes the instance's connection
                // for later calls too.
                if (cmd.Connection != null && cmd.Connection.State != ConnectionState.Closed)
				{
					cmd.Connection.Close();
				}
			}
            return rPkey;

        }

        /// <summary>
        /// Returns a DataTable object containing the excluded days for a particular schedule
        /// </summary>
        /// <param name="FKList"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public DataTable GetExcludedDaysForList(System.Guid FKList)
        {
		   // The list key is sent as @FKList, and the rows come back as a DataTable.
		   return DataUtilities.ExecuteSproc("proc_Config_Schedule_ExclusionDays_Get",ref _objCNN,new SqlParameter("@FKList",FKList));
        }

        /// <summary>
        /// Updates an exclusion list and removes and adds its child days in the DB.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pkey"></param>
        /// <param name="AddExcludeDays"></param>
        /// <param name="RemoveExcludeDays"></param>
        /// <remarks></remarks>
        public void Update(string name,System.Guid pkey,ArrayList AddExcludeDays, ArrayList RemoveExcludeDays)
        {
			SqlTransaction t=default(SqlTransaction);
			SqlCommand cmd=new SqlCommand();

            try
            {
                if (_objCNN.State != ConnectionState.Open)
                {
					_objCNN.Open();
				}
				t = _objCNN.BeginTransaction();
                cmd.Connection = _objCNN;
                // Update maps to the same insert-update procedure as AddNew, and here @Pkey
                // carries the caller's existing key.
                cmd.CommandText = getStoredProc(enuStoredProcName.Update);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
				cmd.Transaction = t;

				
                cmd.Parameters.Add("@Pkey", pkey);
                cmd.Parameters.Add("@name", name);
                cmd.ExecuteNonQuery();

				
				#region Remove and Add the Child Dates
				
                //Remove all the days in RemoveDays
                cmd.CommandText = "proc_Config_Schedule_ExclusionDays_Delete";
                // The name change and all day changes below share one transaction, so any failure
                // undoes all of them.
                cmd.Parameters.Clear();
				SqlParameter paramDay=new SqlParameter();
                paramDay.ParameterName = "@day";
                paramDay.Direction = ParameterDirection.Input;
                paramDay.SqlDbType = SqlDbType.DateTime;
                SqlParameter paramFkList=new SqlParameter();
                paramFkList.ParameterName = "@FKExclusionList";
                paramFkList.Direction = ParameterDirection.Input;
                paramFkList.SqlDbType = SqlDbType.UniqueIdentifier;
                paramFkList.Value = pkey;
                cmd.Parameters.Add(paramFkList);
				cmd.Parameters.Add(paramDay);
				
                // Removals run before additions, so a day listed in both is sent to the delete
                // procedure first and then to the insert procedure; each day is reduced to its
                // date.
                foreach (object e in RemoveExcludeDays)
                {
                    System.DateTime day = System.Convert.ToDateTime(e);
					paramDay.Value=day.Date;
                    cmd.ExecuteNonQuery();
                }

                cmd.CommandText = "proc_Config_Schedule_ExclusionDays_InsertUpdate";
                // The same two parameter objects are re-added after Clear, and paramFkList still
                // holds pkey.
                cmd.Parameters.Clear();
				paramDay.ParameterName="@day";
				paramDay.Direction=ParameterDirection.Input;
				paramDay.SqlDbType=SqlDbType.DateTime;
                paramFkList.ParameterName = "@FKExclusionList";
                paramFkList.Direction = ParameterDirection.Input;
                paramFkList.SqlDbType = SqlDbType.UniqueIdentifier;
                paramFkList.Value = pkey;
                cmd.Parameters.Add(paramFkList);
				cmd.Parameters.Add(paramDay);
                // Each added day is converted and stripped of its time as in AddNew; an empty list
                // adds nothing.
                foreach (object d in AddExcludeDays)
                {
                    System.DateTime day = System.Convert.ToDateTime(d);
                    paramDay.Value=day.Date;
                    cmd.ExecuteNonQuery();
                }

                t.Commit();
			}
            catch(Exception ex)
            {
                if (t != null)
                {
                    t.Rollback();
                }
                throw ex;
			}
            finally
            {
                if (cmd.Connection != null && cmd.Connection.State != ConnectionState.Closed)
				{
					cmd.Connection.Close();
				}
			}
            #endregion
		}

		/// <summary>
		/// AddNew and Update share one procedure, and getAll and getIndividual share another, so
		/// only three distinct names come back from the five cases.
		/// </summary>
		protected override string getStoredProc(enuStoredProcName vintStoredProc)
		{
			string sReturn = null;
			switch (vintStoredProc)
			{
				case enuStoredProcName.AddNew:
					sReturn = "proc_Config_Schedule_ExclusionList_InsertUpdate";
					break;
				case enuStoredProcName.Delete:
					sReturn = "proc_Config_Schedule_ExclusionList_Delete";
					break;
				case enuStoredProcName.getAll:
					sReturn = "proc_Config_Schedule_ExclusionList_Get";
					break;
				case enuStoredProcName.getIndividual:
					sReturn = "proc_Config_Schedule_ExclusionList_Get";
					break;
				case enuStoredProcName.Update:
					sReturn = "proc_Config_Schedule_ExclusionList_InsertUpdate";
					break;
			}
			
			return sReturn;
		}
    }
}
