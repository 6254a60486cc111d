namespace Elderix.Routing.Workflow.Activities.Execution
{
    /// <summary>
    /// The kind of web service an ExecuteProcessWebService calls (the setup dialog's names in capitals).
    /// </summary>
    public enum WebServiceType
    {
        Soap,
        Rest
    }

    /// <summary>
    /// The HTTP method of a REST call.
    /// </summary>
    public enum HttpActionType
    {
        Get,
        Post,
        Put,
    }

    /// <summary>
    /// What an ExecuteProcessCrm does with the CRM record.
    /// </summary>
    public enum CRMOperation
    {
        Read,
        InsertUpdate,
        Delete
    }
}
