/*
 * Declares the variable-compare decision activity, which runs exactly like the digit-pattern
 * decision it derives from because its Execute only forwards to the base. What sets it apart is
 * its attribute metadata. The attributes bind its own toolbox item, icon, designer and validator.
 * They also limit it to Professional-licensed Voice, Stateful, Response and Outbound workflows.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.Runtime;
using System.Workflow.ComponentModel;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Workflow.Activities.Branch;
using jaltaRen.Ivr.Workflow.Activities.Conditions;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Telephony.Decisions;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.Drawing.Drawing2D;

namespace jaltaRen.Ivr.Workflow.Activities
{
    #region Activity

    [ToolboxItem(typeof(ActivityDecisionVariableCompareToolboxItem))]
    [ToolboxBitmap(typeof(ActivityDecisionVariableCompare), "Resources.VariableCompare32x32.png")]
    [Designer(typeof(ActivityDecisionVariableCompareDesigner))]
    [ActivityValidator(typeof(ActivityDecisionVariableCompareValidator))]
    [ActivityToolboxName("ActivityDecisionVariableCompare")]
    [WorkflowSupported((EnterpriseVWMLicense.Professional), 
        new WorkflowType[] {  WorkflowType.Voice, 
                              WorkflowType.Stateful, 
                              WorkflowType.Response, 
                              WorkflowType.Outbound } )]
    public class ActivityDecisionVariableCompare : ActivityDecisionDigitPattern
    {
        #region Constructor

        // Parameterless, so the toolbox item can create it with an object initializer.
        public ActivityDecisionVariableCompare()
        {
        }

        #endregion

        #region Methods

        // Overriding only to forward keeps the digit-pattern execution unchanged, so branch
        // selection and the returned status come entirely from the base.
        protected override ActivityExecutionStatus Execute(ActivityExecutionContext executionContext)
        {
            return base.Execute(executionContext);
        }

        #endregion
    }
    #endregion
}
