using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Ivr.Common.Messages;
using jaltaRen.Ivr.Common;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Common.Performance;
using jaltaRen.Ivr.Workflow.Activities;
using jaltaRen.Ivr.Workflow.Activities.Branch;


namespace jaltaRen.Ivr.Workflow.Activities.Decisions.Branch
{
    /// <summary> 
    /// Success branch of the DB decision activity 
    /// </summary>
    public class ActivityBranchDBSuccess : ActivityBranchSuccessBase
    {
        #region Fields

        private ActivityDecisionDB m_actDB;

        #endregion

        #region Constructors

        public ActivityBranchDBSuccess() : this(string.Empty, string.Empty, string.Empty) { }
        public ActivityBranchDBSuccess(string type, string name, string description) : base(type, name, description) { }

        #endregion

        #region Methods
    
        /// <summary>
        /// Sets the DB activity. 
        /// </summary>
        /// <param name="actDB">The act DB.</param>
        public void SetDBActivity(ActivityDecisionDB actDB)
        {
            m_actDB = actDB;
        }

        #endregion

        /// <summary>
        /// Executes the branch
        /// </summary>  
        /// <param Name = "executionContext">Context</param> 
        /// <returns>Execution Status</returns> 
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            // Cleared on each run so a finished loop does not re-run the parent by default.
            ReExecuteParent = false;
     
            ActivityExecutionStatus status =  base.Execute(executionContext);

            return status;
        }
   
        protected override void OnSequenceComplete(ActivityExecutionContext executionContext)
        {
            // Loops over DB rows: if no goto ran (a goto from the branch's steps marks it
            // ReExecuteParent) and IncrementIndex moves to another row, the parent runs again with
            // this branch; m_actDB must be set through SetDBActivity first.
            if (!ReExecuteParent && m_actDB.IncrementIndex())
            {
                ReExecuteParent = true;
                ReExecuteActivity = this;
            }
            base.OnSequenceComplete(executionContext);
        }

    }
}
