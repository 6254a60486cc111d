/*
 * Saves queue control plans through stored procedures. AddNew and Update turn their arguments into
 * named SQL parameters and pass them, with the inherited connection, to DataUtilities.
 * getStoredProc turns an operation enum into the procedure name that both write methods look up. A
 * plan holds a monitored queue, an affected queue and DN, open and close delays, three decision
 * slots (enabled flag, variable, operator and value each), two logical values and a name. An empty
 * Guid and a null or empty DN string are sent as database NULL instead of as values.
 */
using System;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using jaltaRen.Configuration.Data;

namespace jaltaRen.Configuration.Data
{
    public class QueueControlPlan : BaseDeviceData
    {
        /// <summary>
        /// Holds no state of its own. The connection string goes to the base class, and _objCNN,
        /// used by both write methods, is not declared in this class.
        /// </summary>
        public QueueControlPlan(string ConnStr) : base(ConnStr) { }

        /// <summary>
        /// Inserts a plan and returns the Guid that DataUtilities.ExecuteSprocAddNew yields for it.
        /// The integer decision codes are passed through without any range check here. All three
        /// decisions take an enabled flag, variable, operator and value, but only
        /// Decision1LogicalValue and Decision2LogicalValue exist.
        /// </summary>
        public Guid AddNew(
           Guid QueueToMonitor, Guid QueueToAffect, string DNToAffect, int XXSecToDelayOpen, int XXSecToDelayClose,
            bool Decision1Enabled, bool Decision2Enabled, bool Decision3Enabled,
            int Decision1VariableToEvaluate, int Decision2VariableToEvaluate, int Decision3VariableToEvaluate,
            int Decision1Operator, int Decision2Operator, int Decision3Operator,
            int Decision1Value, int Decision2Value, int Decision3Value,
            int Decision1LogicalValue, int Decision2LogicalValue, string name)
        {
            // Interaction.IIf returns object and evaluates both branches before choosing, so a
            // Guid.Empty queue or a null or empty DNToAffect is sent as DBNull.Value. For example,
            // QueueToAffect = Guid.Empty sends @QueueToAffect as NULL. Convert.ToInt32 sends each
            // decision flag as 1 for true and 0 for false.
            return DataUtilities.ExecuteSprocAddNew(getStoredProc(enuStoredProcName.AddNew), _objCNN,
                    new SqlParameter("@QueueToMonitor", Interaction.IIf(QueueToMonitor.Equals(Guid.Empty), DBNull.Value, QueueToMonitor)), new SqlParameter("@QueueToAffect", Interaction.IIf(QueueToAffect.Equals(Guid.Empty), DBNull.Value, QueueToAffect)), new SqlParameter("@DNToAffect", Interaction.IIf(string.IsNullOrEmpty(DNToAffect), DBNull.Value, DNToAffect)), new SqlParameter("@XXSecToDelayOpen", XXSecToDelayOpen), new SqlParameter("@XXSecToDelayClose", XXSecToDelayClose), 
            new SqlParameter("@Decision1Enabled", Convert.ToInt32(Decision1Enabled)), new SqlParameter("@Decision2Enabled", Convert.ToInt32(Decision2Enabled)), new SqlParameter("@Decision3Enabled", Convert.ToInt32(Decision3Enabled)),
            new SqlParameter("@Decision1VariableToEvaluate", Decision1VariableToEvaluate), new SqlParameter("@Decision2VariableToEvaluate", Decision2VariableToEvaluate), new SqlParameter("@Decision3VariableToEvaluate", Decision3VariableToEvaluate),
             new SqlParameter("@Decision1Operator", Decision1Operator), new SqlParameter("@Decision2Operator", Decision2Operator), new SqlParameter("@Decision3Operator", Decision3Operator),
              new SqlParameter("@Decision1Value", Decision1Value), new SqlParameter("@Decision2Value", Decision2Value), new SqlParameter("@Decision3Value", Decision3Value),
               new SqlParameter("@Decision1LogicalValue", Decision1LogicalValue), new SqlParameter("@Decision2LogicalValue", Decision2LogicalValue),
               new SqlParameter("@name", name));
        }


        /// <summary>
        /// Rewrites the plan identified by pkey with the same fields as AddNew, listed in the same
        /// order after the key. Nothing is returned to the caller.
        /// </summary>
        public void Update(
                    Guid pkey,
           Guid QueueToMonitor, Guid QueueToAffect, string DNToAffect, int XXSecToDelayOpen, int XXSecToDelayClose,
            bool Decision1Enabled, bool Decision2Enabled, bool Decision3Enabled,
            int Decision1VariableToEvaluate, int Decision2VariableToEvaluate, int Decision3VariableToEvaluate,
            int Decision1Operator, int Decision2Operator, int Decision3Operator,
            int Decision1Value, int Decision2Value, int Decision3Value,
            int Decision1LogicalValue, int Decision2LogicalValue, string name)
        {
            // Uses the same empty-to-NULL mapping as AddNew for both queues and the DN. The
            // decision flags are given to SqlParameter as bool values here, and the key is sent as
            // @Pkey together with @name.
            DataUtilities.ExecuteSprocNoReturn(getStoredProc(enuStoredProcName.Update), ref _objCNN,
                    new SqlParameter("@QueueToMonitor", Interaction.IIf(QueueToMonitor.Equals(Guid.Empty), DBNull.Value, QueueToMonitor)), new SqlParameter("@QueueToAffect", Interaction.IIf(QueueToAffect.Equals(Guid.Empty), DBNull.Value, QueueToAffect)), new SqlParameter("@DNToAffect", Interaction.IIf(string.IsNullOrEmpty(DNToAffect), DBNull.Value, DNToAffect)), new SqlParameter("@XXSecToDelayOpen", XXSecToDelayOpen), new SqlParameter("@XXSecToDelayClose", XXSecToDelayClose),
            new SqlParameter("@Decision1Enabled", Decision1Enabled), new SqlParameter("@Decision2Enabled", Decision2Enabled), new SqlParameter("@Decision3Enabled", Decision3Enabled),
            new SqlParameter("@Decision1VariableToEvaluate", Decision1VariableToEvaluate), new SqlParameter("@Decision2VariableToEvaluate", Decision2VariableToEvaluate), new SqlParameter("@Decision3VariableToEvaluate", Decision3VariableToEvaluate),
             new SqlParameter("@Decision1Operator", Decision1Operator), new SqlParameter("@Decision2Operator", Decision2Operator), new SqlParameter("@Decision3Operator", Decision3Operator),
              new SqlParameter("@Decision1Value", Decision1Value), new SqlParameter("@Decision2Value", Decision2Value), new SqlParameter("@Decision3Value", Decision3Value),
               new SqlParameter("@Decision1LogicalValue", Decision1LogicalValue), new SqlParameter("@Decision2LogicalValue", Decision2LogicalValue),
                new SqlParameter("@Pkey", pkey), new SqlParameter("@name", name));
        }


        /// <summary>
        /// Maps each of the five listed operations to a procedure name. Any other enum value
        /// matches no case, and the method returns null because result starts at the string
        /// default.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            string result = default;
            enuStoredProcName enuVar = vintStoredProc;
            switch (enuVar)
            {
                case enuStoredProcName.AddNew:
                    {
                        result = "legacy_proc_Config_AddQueueControlPlan";
                        break;
                    }

                case enuStoredProcName.Delete:
                    {
                        result = "legacy_proc_Config_DeleteQueueControlPlan";
                        break;
                    }

                case enuStoredProcName.getAll:
                    {
                        result = "legacy_proc_Config_GetAllQueueControlPlans";
                        break;
                    }

                case enuStoredProcName.getIndividual:
                    {
                        result = "legacy_proc_Config_GetIndividualQueueControlPlan";
                        break;
                    }

                case enuStoredProcName.Update:
                    {
                        result = "legacy_proc_Config_UpdateQueueControlPlan";
                        break;
                    }
            }

            return result;
        }
    }
}
