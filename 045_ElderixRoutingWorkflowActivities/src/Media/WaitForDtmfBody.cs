using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using Elderix.Routing.Workflow.Common.Media;

namespace Elderix.Routing.Workflow.Activities.Media
{
    /// <summary>
    /// The media canvas's touch-tone branch (its XAML body is not in the tree): while the call is
    /// queued it waits for digits and hands each string to HandleDtmfActivity, until the canvas ends.
    /// </summary>
    public class WaitForDtmfBody : Activity
    {
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        public WaitForDtmfBody()
        {
            this.Implementation = () =>
            {
                Variable<string> dtmf = new Variable<string>("Dtmf");
                return new While
                {
                    Condition = true,
                    Variables = { dtmf },
                    Body = new Sequence
                    {
                        Activities =
                        {
                            new WaitForDtmfActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), Dtmf = dtmf },
                            new HandleDtmfActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), Dtmf = dtmf },
                        }
                    }
                };
            };
        }
    }
}
