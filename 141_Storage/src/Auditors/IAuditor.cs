namespace Storage.Auditors
{
    /// <summary>
    /// Contract for background auditors that can be started and stopped.
    /// </summary>
    public interface IAuditor
    {
        void Start();
        void Stop();
    }
}
