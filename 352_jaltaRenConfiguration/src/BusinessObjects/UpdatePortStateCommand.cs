using System;
using Csla;
using System.Data.SqlClient;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class UpdatePortStateCommand : CommandBase
    {
        public UpdatePortStateCommand(global::Elderix.Routing.Workflow.Common.Telephony.PortState state, string reporting = null)
        {
            this.State = state;
            this.Reporting = reporting;
        }

        public global::Elderix.Routing.Workflow.Common.Telephony.PortState State { get; set; }
        public string Reporting { get; set; }
        protected override void DataPortal_Execute()
        {
            using (var connection = new SqlConnection(DBConnectionManager.ConnectionString))
            {
                connection.Open();
                using (var cmd = connection.CreateCommand())
                {
                    // Only null means every listed type; an empty string is not null and takes the
                    // reporting branch.
                    if (this.Reporting == null)
                    {
                        // Updates every row whose extension type key is in the fixed list in the
                        // SQL. The state enum is cast to int and written into the SQL text.
                        cmd.CommandText = string.Format("update tblconfig_extension set portstate = {0} where fkextensiontype in (6, 7, 8, 11,12)", (int)State);
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "[{0}] - Updating all VWM ports in system to {1} mode.", this, State);
                    }
                    else
                    {
                        // Only the reporting value is passed as a parameter; the state is again
                        // formatted into the text as an int.
                        cmd.CommandText = string.Format("update tblconfig_extension set portstate = {0} where Reporting = @reporting", (int)State);
                        cmd.Parameters.AddWithValue("@reporting", this.Reporting);
                        jaltaRen.Framework.Common.Logging.Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "[{0}] - Updating VWM extension {1} to {2} mode.", this, this.Reporting, State);
                    }                    
                    // Runs the update through ExecuteScalar; the returned value is ignored.
                    cmd.ExecuteScalar();
                }
            }
        }
    }
}
