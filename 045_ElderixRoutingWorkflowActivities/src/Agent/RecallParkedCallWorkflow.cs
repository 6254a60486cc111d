using System;
using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// The agent canvas's recall branch (its XAML body is not in the tree): waits for a recall of
    /// the parked call and hands the recalling employee to HandleRecallParkedCallActivity, until the
    /// canvas ends.
    /// </summary>
    public class RecallParkedCallWorkflow : Activity
    {
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        public RecallParkedCallWorkflow()
        {
            this.Implementation = () =>
            {
                Variable<Guid> employeeGuid = new Variable<Guid>("EmployeeGuid");
                return new While
                {
                    Condition = true,
                    Variables = { employeeGuid },
                    Body = new Sequence
                    {
                        Activities =
                        {
                            new WaitForRecallParkedCallActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), EmployeeGuid = employeeGuid },
                            new HandleRecallParkedCallActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), EmployeeGuid = employeeGuid },
                        }
                    }
                };
            };
        }
    }
}
