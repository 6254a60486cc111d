/*
 * Tracks one callback request as a list of attempts and a status, with an attempt count computed
 * from the list.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    [DataContract]
    public class CallbackRequest
    {
        #region Constructor
        public CallbackRequest() 
        {
            // Gives new instances an empty, non-null list, which UnsuccessfulAttempts relies on.
            this.Requests = new ObservableCollection<CallbackAttempt>();
        }
        #endregion

        #region Properties

        [DataMember]
        public ObservableCollection<CallbackAttempt> Requests
        {
            get;
            set;
        }

        [DataMember]
        public CallbackRequestStatus Status
        {
            get;
            set;
        }

        /// <summary>
        /// Both branches equal Requests.Count, so 3 attempts give 3 and none give 0; it is not a
        /// DataMember and is never serialized.
        /// </summary>
        public int UnsuccessfulAttempts
        {
            get
            {
                if (this.Requests.Count > 0)
                    return this.Requests.Count;
                else
                    return 0;
            }
            private set { }
        }

        #endregion   
    }
}
