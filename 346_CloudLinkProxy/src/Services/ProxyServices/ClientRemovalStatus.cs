namespace CloudLinkProxy.Services.ProxyServices
{
    /// <summary>
    /// The client removal steps done so far, as ClientRemovalService.GetCurrentStatus copies them.
    /// </summary>
    public class ClientRemovalStatus
    {
        public bool QueuesClosed { get; set; }

        public bool ServicesStopped { get; set; }

        public bool ChatsEnded { get; set; }

        public bool SubscriptionsDeleted { get; set; }

        public bool ClientSecretDeleted { get; set; }

        public bool AlarmsStopped { get; set; }

        public bool ProcessComplete { get; set; }

        public bool ProcessFailed { get; set; }

        public string ErrorMessage { get; set; }

        public string SuccessMessage { get; set; }
    }
}
