namespace jaltaRen.MCC.Server.Common
{
    /// <summary>
    /// Limits of the message store's readers.
    /// </summary>
    public static class MailRoot
    {
        /// <summary>
        /// How many failed reads of the index a reader retries before it gives up.
        /// </summary>
        public const int MAX_RETRY_COUNT = 3;
    }
}
