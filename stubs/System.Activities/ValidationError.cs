// Stand-in for WF4's System.Activities under Mono (see the .csproj): the workflow engine is not
// rebuilt. It holds the one type that business objects keep in a field (WorkflowEntity's list of
// activity validation errors), so that their classes load; no member is called.
namespace System.Activities.Validation
{
    public class ValidationError
    {
    }
}
