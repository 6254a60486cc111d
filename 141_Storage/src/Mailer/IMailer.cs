namespace Storage.Mailer
{
    /// <summary>
    /// Contract for a mailer component with start and stop operations.
    /// </summary>
    public interface IMailer
    {
        void Start();
        void Stop();
    }
}
