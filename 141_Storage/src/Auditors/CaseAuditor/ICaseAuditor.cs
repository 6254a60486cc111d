namespace Storage.Auditors.CaseAuditor
{
    /// <summary>
    /// The CaseAuditor as the service starter holds it: started and stopped with the service.
    /// </summary>
    public interface ICaseAuditor : IAuditor
    {
    }
}
