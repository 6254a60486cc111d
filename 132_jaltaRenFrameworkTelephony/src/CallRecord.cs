using System;
using System.Collections.Generic;

namespace jaltaRen.Framework.Telephony
{
    /// <summary>
    /// Per-call variable store shared by the call flow. System values such as ANI are kept in the
    /// same dictionary as custom tags, under keys that start with "$". All access to the dictionary
    /// goes through m_dataLock.
    /// </summary>
    [Serializable]
    public class CallRecord : ICallRecord, ICallInfo
    {
        #region Properties

        public string ANI
        {
            get { return GetVariableData(SYSTEM_ANI); }
            set { SetVariableData(SYSTEM_ANI, value); }
        }

        public string DNIS
        {
            get { return GetVariableData(SYSTEM_DNIS); }
            set { SetVariableData(SYSTEM_DNIS, value); }
        }

        public string Redirection
        {
            get { return GetVariableData(SYSTEM_REDIRECT); }
            set { SetVariableData(SYSTEM_REDIRECT, value); }
        }

        public string CallerName
        {
            get { return GetVariableData(SYSTEM_CALLER_NAME); }
            set { SetVariableData(SYSTEM_CALLER_NAME, value); }
        }

        public string CallLanguage
        {
            get { return GetVariableData(SYSTEM_CALL_LANGUAGE); }
            set { SetVariableData(SYSTEM_CALL_LANGUAGE, value); }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Every system tag exists from the start, so reads return "" rather than missing values.
        /// The language defaults to "US ENGLISH".
        /// </summary>
        public CallRecord()
        {
            m_varData.Add(SYSTEM_ANI, string.Empty);
            m_varData.Add(SYSTEM_DNIS, string.Empty);
            m_varData.Add(SYSTEM_REDIRECT, string.Empty);
            m_varData.Add(SYSTEM_CALLER_NAME, string.Empty);
            m_varData.Add(SYSTEM_CALL_LANGUAGE, "US ENGLISH");
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Method used to retrieve variable data that matches the tag specified. This
        /// can be custom tags or system tags. If the tag is not found then an empty
        /// string is returned.
        /// </summary>
        /// <param name="tag">tag of varialbe to retrieve. This can be a system tag or
        /// a custom tag.</param>
        /// <returns>either the varialbe data or an empty string if the tag does not exsit.</returns>
        public string GetVariableData(string tag)
        {
            string strRet = string.Empty;
            lock (m_dataLock)
            {
                if (m_varData.ContainsKey(tag))
                {
                    strRet = m_varData[tag];
                }
            }

            return strRet;
        }

        /// <summary>
        /// Sets the data value based on the tag specified. This function must be
        /// called using a system tag. Setting a value that is null will create
        /// an empty string for the variable.
        /// </summary>
        /// <param name="tag">tag of variabe to set the variable data</param>
        /// <param name="data">variable data</param>
        public void SetVariableData(string tag, string data)
        {
            if (data == null)
            {
                data = string.Empty;
            }
            lock (m_dataLock)
            {
                m_varData[tag] = data;
            }
        }

        /// <summary>
        /// Updates all the variable information from another Call Record.
        /// Warning, this simply locks the object as it updates the information, 
        /// unpredictable behaviour or hangs can occur if this method is called a lot.
        /// </summary>
        /// <param name="callRecord"></param>
        public void UpdateVariableData(ICallRecord callRecord)
        {
            if (callRecord != null && callRecord is CallRecord)
            {
                CallRecord cr = (CallRecord)callRecord;
                // Takes a snapshot under the source's lock first, so the source's lock is not held
                // while this record's lock is taken.
                foreach (KeyValuePair<string, string> kvp in cr.GetKeyValuesForVariables())
                {
                    SetVariableData(kvp.Key, kvp.Value);
                }
            }
        }

        /// <summary>
        /// Updates all the variable data from the ICallinfo object found on telephony 
        /// events from the controllers. This way, CR can be punched with all the telephony information
        /// provided bu controllers.
        /// </summary>
        /// <param name="callinfo"></param>
        public void UpdateVariableData(ICallInfo callinfo)
        {
            if (callinfo != null)
            {
                if(!string.IsNullOrEmpty(callinfo.ANI))
                    SetVariableData(SYSTEM_ANI, callinfo.ANI);
                
                if(!string.IsNullOrEmpty(callinfo.DNIS))
                    SetVariableData(SYSTEM_DNIS, callinfo.DNIS);
                
                if(!string.IsNullOrEmpty(callinfo.Redirection))
                    SetVariableData(SYSTEM_REDIRECT, callinfo.Redirection);
                
                if (!string.IsNullOrEmpty(callinfo.CallerName))
                    SetVariableData(SYSTEM_CALLER_NAME, callinfo.CallerName);
            }
        }

        /// <summary>
        /// Clears all variable data currently stored. If the call record is reused between
        /// multiple call flows.
        /// </summary>
        public void ClearVariableData()
        {
            lock (m_dataLock)
            {
                m_varData.Clear();
            }
        }

        #endregion Public Methods

        #region Internal Methods
        /// <summary>
        /// Returns the list of keys and values stored in the callrecord.
        /// This can be used to update another call record if needed.
        /// </summary>
        /// <returns></returns>
        internal List<KeyValuePair<string, string>> GetKeyValuesForVariables()
        {
            // The copy lets callers loop over it without holding the lock.
            List<KeyValuePair<string, string>> listRet = new List<KeyValuePair<string, string>>();

            lock (m_dataLock)
            {
                foreach (string key in m_varData.Keys)
			    {
			         // GetVariableData takes the same lock again. This works because C# lock is
			         // re-entrant on the same thread.
			         listRet.Add(new KeyValuePair<string, string>(key, GetVariableData(key)));
			    }
            }

            return listRet;
        }
        #endregion Internal Methods

        #region Private Members
        /// <summary>
        /// Lock object to multi-thread the dictionary access variables
        /// </summary>
        private Object m_dataLock = new Object();

        /// <summary>
        /// Keys are compared with case.
        /// </summary>
        private Dictionary<string, string> m_varData = new Dictionary<string, string>();
        #endregion Private Members


        #region System Tags

        /// <summary>
        /// SYstem key variable
        /// </summary>
        public const string SYSTEM_ANI = "$ANI";

        /// <summary>
        /// System key variable
        /// </summary>
        public const string SYSTEM_DNIS = "$DNIS";

        /// <summary>
        /// System key variable
        /// </summary>
        public const string SYSTEM_REDIRECT = "$REDIRECTION";

        /// <summary>
        /// System key variable
        /// </summary>
        public const string SYSTEM_CALLER_NAME = "$CALLER_NAME";

        /// <summary>
        /// System key variable for the multi-language applications.
        /// </summary>
        public const string SYSTEM_CALL_LANGUAGE = "$LANGUAGE";
        #endregion System Tags
    }
}
