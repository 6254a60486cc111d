namespace jaltaRen.Services.EnterpriseServer.MCC
{
    /// <summary>
    /// The piece of OriginatedCommand that holds Handle(). The constructor keeps nothing of the
    /// OriginatedMessage, so there is nothing to act on: the message is counted as processed, as the
    /// other commands count theirs.
    /// </summary>
    public partial class OriginatedCommand
    {
        public override void Handle()
        {
            ServiceBusCounters.ServiceBusMessagesProcessed++;
        }
    }
}
