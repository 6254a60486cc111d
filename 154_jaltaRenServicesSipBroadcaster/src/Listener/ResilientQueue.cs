using System;
using System.Linq;

namespace jaltaRen.Services.SipBroadcaster.Listener
{
    /// <summary>
    /// Class to hold resilience data retrieved from DB
    /// </summary>
    /// 
    internal class ResilientQueue
    {
        /// <summary>
        ///  Sip address of the target application.
        /// </summary>
        public string SipAddress { get; private set; }

        /// <summary>
        /// Line Uri of target from which POT Resilient call was placed to.
        /// </summary>
        public string LineUri { get; set; }

        /// <summary>
        /// Redirect address where the intended POT call application is not available.
        /// Used to connect to a Lync response group which finds answer points for an POT.
        /// </summary>
        public string UnavailableAnswerPoint { get; set; }

        /// <summary>
        /// Instantiates the ResilientQueue and sets the mandatory SipAddress value.
        /// </summary>
        /// <param name="sipAddress"></param>
        public ResilientQueue(string sipAddress)
        {
            // SipAddress can be set only here, so a queue's identity stays fixed while its line
            // URI and answer point may be filled in later.
            SipAddress = sipAddress;
        }
    }
}
