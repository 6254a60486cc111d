namespace Storage.Auditors.EmailAuditor
{
    /// <summary>
    /// The EmailAuditor as the service starter holds it: started and stopped with the service.
    /// </summary>
    public interface IEmailAuditor : IAuditor
    {
    }
}
