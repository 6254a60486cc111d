/*
 * Immutable result of a queue condition test, carrying a status, a message and details that are
 * fixed at construction.
 */
namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public partial class QueueConditionTestResult : ITestResult
    {
        private readonly ResultStatus mStatus;
        private readonly string mMessage;
        private readonly string mDetails;

        public QueueConditionTestResult(ResultStatus status, string message, string details)
        {
            mStatus = status;
            mMessage = message;
            mDetails = details;
        }

        /// <summary>A result without errors passes; warnings alone do not fail it.</summary>
        public bool IsSuccessful
        {
            // ResultStatus is tested as a bit mask: any status that shares a bit with Errors
            // fails, whatever other bits it also has.
            get { return (mStatus & ResultStatus.Errors) == 0; }
        }

        public string Message()
        {
            return mMessage;
        }

        public string Details()
        {
            return mDetails;
        }
    }
}
