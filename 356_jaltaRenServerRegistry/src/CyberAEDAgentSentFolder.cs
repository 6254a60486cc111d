/*
 * Exposes three retention settings under the CyberAED maintenance key: one general value and
 * separate chat and fax values. Each is read as a string and falls back to "30" when absent.
 */
using System;

namespace jaltaRen.Server.Registry
{
    public class CyberAEDAgentSentFolder : CyberAEDBase
    {
        /// <summary>
        /// This path lies under the CyberAED base key, not under ZENVAFEN.
        /// </summary>
        public const string S_AGENT_SENT_FOLDER = @"Maintenance\AgentSentFolder";
        public const string S_DELETE_OLDER_THAN = "DeleteOlderThan";
        public const string S_DELETE_CHAT_OLDER_THAN = "DeleteChatOlderThan";
        public const string S_DELETE_FAX_OLDER_THAN = "DeleteFaxOlderThan";

        /// <summary>
        /// Default number of days. It is converted to the string "30" and used as the GetValue
        /// fallback, so a missing value reads the same as an explicit "30".
        /// </summary>
        public const int I_DEFAULT_DELETE_DAYS = 30;

        public CyberAEDAgentSentFolder()
            : base(S_AGENT_SENT_FOLDER)
        {
        }

        /// <summary>
        /// The value is stored and returned as text and is not parsed into a day count here; the
        /// chat and fax properties below behave the same way.
        /// </summary>
        public string DeleteOlderThan
        {
            get
            {
                return Convert.ToString(GetValue(S_DELETE_OLDER_THAN, I_DEFAULT_DELETE_DAYS.ToString()));
            }
            set
            {
                SetValue(S_DELETE_OLDER_THAN, value);
            }
        }

        public string DeleteChatOlderThan
        {
            get
            {
                return Convert.ToString(GetValue(S_DELETE_CHAT_OLDER_THAN, I_DEFAULT_DELETE_DAYS.ToString()));
            }
            set
            {
                SetValue(S_DELETE_CHAT_OLDER_THAN, value);
            }
        }

        public string DeleteFaxOlderThan
        {
            get
            {
                return Convert.ToString(GetValue(S_DELETE_FAX_OLDER_THAN, I_DEFAULT_DELETE_DAYS.ToString()));
            }
            set
            {
                SetValue(S_DELETE_FAX_OLDER_THAN, value);
            }
        }
    }
}
