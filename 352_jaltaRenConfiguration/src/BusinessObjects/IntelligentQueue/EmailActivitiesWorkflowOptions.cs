/*
 * Holds the subject and body text for an email activity. Neither value is ever null.
 */
namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{   public class EmailActivitiesWorkflowOptions
    {
        /// <summary>
        /// Null or empty input is ignored and the prior value is kept, so an unset field stays an
        /// empty string.
        /// </summary>
        public string Subject { get { return mSubject; } set { if (!string.IsNullOrEmpty(value)) { mSubject = value; } } }
        private string mSubject = "";
        public string Body { get { return mBody; } set { if (!string.IsNullOrEmpty(value)) { mBody = value; } } }
        private string mBody = "";

        public EmailActivitiesWorkflowOptions(string mSubject, string mBody)
        {
            this.Body = mBody;
            this.Subject = mSubject;
        }
    }
}
