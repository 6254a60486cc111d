using System;
using System.Linq;

namespace Elderix.Routing.Common.SMSService
{
    [Serializable]
    public class SmsMessage : ISmsMessage
    {
        /// <summary>
        /// This holds the raw body as it was set. The Body getter changes it only on read.
        /// </summary>
        private string mBody=null;
        /// <summary>
        /// Guid of the message ID from the database.
        /// </summary>
        public string Id { get; set; }
        
        /// <summary>
        /// SMS message body
        /// </summary>
        public string Body
        {
            get 
            {
                // If there is a single line, the raw body is returned unchanged. Null stays null.
                string returnvalue = mBody;

                if (mBody != null)
                {
                    //The following chunck of code was added for the purpoe of extracting body out of mime encoded msg.
                    //Examining actual data coming back from the "aql server", it looks like "aql server" is sending double nested
                    //msg.  Deeper nested mime encoded msgs contain body, so only grabbing body of the second nested msg.
                    //Assume messag encoding of mBoday is always correct
                    string[] bodyWords = mBody.Split(new string[] { "\r\n" },
                        StringSplitOptions.RemoveEmptyEntries);
                    if (bodyWords.Length > 1)
                    {
                        returnvalue = bodyWords[1];
                    }
                }

                return returnvalue;
            }
            set { mBody = value; }
        }
        
        /// <summary>
        /// Sent datetime
        /// </summary>
        public DateTime? DateSent { get; set; }
        
        /// <summary>
        /// DN of the destination (AQL server)
        /// </summary>
        public string To { get; set; }
        
        /// <summary>
        /// DN of the message origin
        /// </summary>
        public string From { get; set; }

        /// <summary>
        /// A flag to indicate if the message has been read or not.
        /// Default is false
        /// </summary>
        public bool Read { get; set; }
        
        /// <summary>
        /// A flag to indicate if the message is outgoing or not.
        /// Default is false
        /// </summary>
        public bool Outgoing { get; set; }

        
        /// <summary>
        /// A string representing the from and to numbers
        /// </summary>
        /// <returns>[from dn]_[to dn]</returns>
        public string SmsNumbers 
        {
            // A null From or To shows up as an empty part, for example "_123".
            get { return string.Format("{0}_{1}", From, To); }
        }
        public SmsMessage() { }

        public SmsMessage(string to, string from, string body)
        {
            To = to;
            From = from;
            // This sets the raw body. Reading it back may return only the second line.
            Body = body;
        }

        public override string ToString()
        {
            return string.Format("From [{0}] To [{1}] DateSent [{2}] Body [{3}] Id [{4}]",
                From,
                To,
                DateSent.HasValue ? DateSent.Value.ToString() : string.Empty,
                Body, 
                Id);
        }

        /// <summary>
        /// The clone gets a new Id. It copies Body through the getter, so the copy stores the
        /// already extracted text, not the raw body.
        /// </summary>
        public SmsMessage Clone()
        {
            return new SmsMessage()
            {
                Id = Guid.NewGuid().ToString(),
                Body = this.Body,
                DateSent = this.DateSent,
                To = this.To,
                From = this.From,
                Read = this.Read,
                Outgoing = this.Outgoing
            };

        }

    }
}
