namespace Storage.Auditors.OpenMediaAuditor
{
    /// <summary>
    /// The OpenMediaAuditor as the service starter holds it: started and stopped with the service.
    /// </summary>
    public interface IOpenMediaAuditor : IAuditor
    {
    }
}
