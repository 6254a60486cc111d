/*
 * Builds replay URLs for recorded calls, each signed with a lowercase hex MD5 digest of the call
 * ID, the recorder ID and a fixed salt. The constructor hooks two connection events. A login
 * success triggers a recorder ID request, and the response stores the ID and signals a wait
 * handle. CreateSecureReplayURL blocks for up to five seconds on that handle. It builds a URL only
 * once a response has arrived with a nonzero recorder ID, and throws otherwise.
 */
using log4net;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace BrariTo.RAI
{
    class RaiReplayURLBuilder
    {
        const string REPLAY_URL_SALT = "{REPLAY-URL-SALT-PLACEHOLDER}";

        static log4net.ILog logger = LogManager.GetLogger("BrariTo.RAI");

        /// <summary>
        /// Upper bound on how long CreateSecureReplayURL blocks waiting for the recorder ID
        /// response.
        /// </summary>
        static readonly TimeSpan GetRecorderIDTimeout = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Manual-reset, so once the first response sets it, every later wait returns at once;
        /// nothing shown resets it.
        /// </summary>
        private readonly ManualResetEvent recorderIDResponseRecieved;
        RaiConnection raiConn;

        /// <summary>
        /// Zero counts as unknown: CreateSecureReplayURL refuses to build a URL while it is zero,
        /// even after the event is set.
        /// </summary>
        int recorderID;

        public RaiReplayURLBuilder(RaiConnection connection)
        {
            raiConn = connection;
            recorderIDResponseRecieved = new ManualResetEvent(false);
            connection.LoginSuccess += new EventHandler<RaiLoginSuccessEventArgs>(OnLoginSuccess);
            connection.GetRecorderIdResponse += new EventHandler<RaiGetRecorderIdResponseArgs>(OnGetRecorderIdResponse);
        }

        public string CreateSecureReplayURL(uint callID)
        {
            string replayURL = String.Empty;

            // WaitOne returns false after five seconds with no response; a response carrying
            // recorder ID 0 also falls to the throw.
            if (recorderIDResponseRecieved.WaitOne(GetRecorderIDTimeout) && recorderID != 0)
            {
                replayURL = this.BuildReplayURL(callID);
                logger.InfoFormat("Replay URL generated for call {0}", callID);
            }
            else
            {
                throw new InvalidOperationException("Cannot create replay URL as unable to determine recorder ID");
            }

            return replayURL;
        }

        void OnLoginSuccess(object sender, RaiLoginSuccessEventArgs e)
        {
            raiConn.GetRecorderId();
        }

        void OnGetRecorderIdResponse(object sender, RaiGetRecorderIdResponseArgs e)
        {
            // The ID is written before Set, so a thread released from WaitOne reads the new value.
            recorderID = e.RecorderId;
            recorderIDResponseRecieved.Set();
        }

        string BuildReplayURL(uint callID)
        {
            string URL = "http://";
            URL += raiConn.RecorderIPAddress.ToString();
            URL += "/?id=extreplay";
            URL += "&call=" + callID;

            URL += "&digest=" + this.BuildDigest(callID);
            return URL;
        }

        string BuildDigest(uint callID)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                // Values are joined with no separator, e.g. call 42 and recorder 7 give "427"
                // followed by the salt.
                string hashStr = callID.ToString() + recorderID.ToString() + REPLAY_URL_SALT;
                byte[] bData = md5Hash.ComputeHash(UTF8Encoding.UTF8.GetBytes(hashStr));

                StringBuilder output = new StringBuilder();
                // Each byte becomes two lowercase hex digits, so the 16-byte MD5 hash yields a
                // 32-character string.
                for (int bIndex = 0; bIndex < bData.Length; ++bIndex)
                    output.Append(bData[bIndex].ToString("x2"));

                return output.ToString();
            }
        }
    }
}
