/*
 * Runs on the server through the data portal to find the workflows that use one prompt: the
 * constructor stores the prompt ID, DataPortal_Execute reads callflow and subroutine IDs from the
 * usage view and loads each one by ID, and WorkflowPromptMemberList returns the result. The list
 * stays empty until the command has been executed.
 */
#region
using System;
using System.Collections.Generic;
using System.Data;
using jaltaRen.Framework.Common.Logging;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Util;
#endregion

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
	/// <summary>
	/// retrieves all workflows which the prompt is asscoicated
	/// </summary>
	[Serializable()]
	internal class WorkflowsAsscociatedToPrompt : CommandBase
	{
		/// <summary>
		/// Filled only by DataPortal_Execute, and never cleared, so each execution appends.
		/// </summary>
		readonly List<IWorkflowEntity> m_workflowsAssociated = new List<IWorkflowEntity>();

		readonly Guid promptId = Guid.Empty;

		#region Constructor
        internal WorkflowsAsscociatedToPrompt(Guid id)
		{
            promptId = id;
		}
		#endregion

		public List<IWorkflowEntity> WorkflowPromptMemberList
		{
			get
			{
				return m_workflowsAssociated;
			}
		}

		[ForceRunServerAttribute]
		protected override void DataPortal_Execute()
		{
			// open connection via DBConnectionManager
			var connectionString = DBConnectionManager.ConnectionString;
			
			using (var cn = new System.Data.SqlClient.SqlConnection(connectionString))
			{
				cn.Open();

				// create the command 
				using (var cmd = cn.CreateCommand())
				{
                    // Grouping by the pair removes repeated rows, but a callflow paired with two
                    // subroutines still comes back in two rows.
                    cmd.CommandText =
                        "select FKCallflow,FKSubroutine from tblConfig_VWM_PromptUsedInCallflows where FKPrompt = @promptId Group by FKCallflow,FKSubroutine";
                    cmd.Parameters.AddWithValue("@promptId", promptId.ToString());
					cmd.CommandType = CommandType.Text;

					// get a data  reader and execute
					using (System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader())
					{
						// load the data
						while (dr.Read())
						{
								
							// A row may carry a callflow, a subroutine, or both, and each non-null
							// column adds its own entry.
							if (dr["FKCallflow"] != System.DBNull.Value)
							{
                                m_workflowsAssociated.Add(Callflow.GetByID(new Guid(dr["FKCallflow"].ToString())));
                            }
							
							if (dr["FKSubroutine"] != System.DBNull.Value)
							{			 
                                m_workflowsAssociated.Add(Subroutine.GetByID(new Guid(dr["FKSubroutine"].ToString())));
                            }
							
						} // end data load
						
					} // end datareader
					
				} // end command
				
			} // close connection
					
		}
	}
}
