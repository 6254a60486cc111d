// Stand-in for WF4's System.Activities under Mono (see the .csproj): the workflow engine is not
// rebuilt. It holds the types that the program's classes keep in a field or derive from (WorkflowEntity's
// list of activity validation errors; TrackingParticipant.cs), so that their classes load; no member is called.
namespace System.Activities.Validation
{
    public class ValidationError
    {
    }
}
