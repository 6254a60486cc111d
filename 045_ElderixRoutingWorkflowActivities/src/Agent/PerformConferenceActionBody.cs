using System.Activities;
using System.Activities.Expressions;
using System.Activities.Statements;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;

namespace Elderix.Routing.Workflow.Activities.Agent
{
    /// <summary>
    /// The agent canvas's conference branch (its XAML body is not in the tree): waits for a
    /// conference action and hands its member and action to HandlePerformConferenceActionActivity,
    /// until the canvas ends.
    /// </summary>
    public class PerformConferenceActionBody : Activity
    {
        public InArgument<IMediaRecord> MediaRecord { get; set; }

        public PerformConferenceActionBody()
        {
            this.Implementation = () =>
            {
                Variable<string> conferenceMember = new Variable<string>("ConferenceMember");
                Variable<ConferenceActionType> conferenceAction = new Variable<ConferenceActionType>("ConferenceAction");
                return new While
                {
                    Condition = true,
                    Variables = { conferenceMember, conferenceAction },
                    Body = new Sequence
                    {
                        Activities =
                        {
                            new WaitForPerformConferenceActionActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), ConferenceMember = conferenceMember, ConferenceAction = conferenceAction },
                            new HandlePerformConferenceActionActivity { MediaRecord = new ArgumentValue<IMediaRecord>("MediaRecord"), ConferenceMember = conferenceMember, ConferenceAction = conferenceAction },
                        }
                    }
                };
            };
        }
    }
}
