using System;
using System.Collections.Generic;

namespace jaltaRen.WinForms.SoftPhone
{
    /// <summary>
    /// Define a pre-announce rule.  The rule consists of 1 or more conditions
    /// that are evaluated when a call is received.  
    /// </summary>
    [Serializable]
    public class PreAnnounceRule : ICloneable
    {
        #region private member variables
        string m_strName;
        string m_strWavFile;
        bool m_bEnabled;
        Dictionary<string, IPreAnnounceCondition> m_conditions;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="PreAnnounceRule" /> class.
        /// </summary>
        public PreAnnounceRule()
        {
            m_strName = String.Empty;
            m_strWavFile = String.Empty;
            m_bEnabled = false;
            m_conditions = new Dictionary<string, IPreAnnounceCondition>();
        }

        //---------------------------------------------------------------------
        #region property methods
        //---------------------------------------------------------------------
        /// <summary>
        /// Indicates if the PreAnnounceRule is enabled or not.
        /// </summary>
        public bool Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        /// <summary>
        /// The wave file to play if <see cref="IPreAnnounceCondition"/>'s are satisfied.
        /// </summary>
        public string WaveFile
        {
            get { return m_strWavFile; }
            set { m_strWavFile = value; }
        }

        /// <summary>
        /// Get/Set the name of the <see cref="PreAnnounceRule"/>.
        /// </summary>
        public string Name 
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        /// <summary>
        /// Get the list of <see cref="IPreAnnounceCondition"/>'s that must be met in order
        /// to use the <see cref="WaveFile"/>.
        /// </summary>
        public Dictionary<string, IPreAnnounceCondition> Conditions { get { return m_conditions; } }
        #endregion

        /// <summary>
        /// Evaluate the <see cref="IPreAnnounceCondition"/>'s based on the <see cref="CallControl.Events.CallReceivedEvent"/> parameters.
        /// All of the conditions must be met in order to return true.  
        /// </summary>
        /// <param name="call"><see cref="CallControl.Events.CallReceivedEvent"/> information</param>
        /// <param name="receivedTime">time call was received</param>
        /// <returns>true - all of the conditions have been met.
        /// false - condition(s) failed.</returns>
        public bool Evaluate(CallControl.Events.CallReceivedEvent call, DateTime receivedTime)
        {
            bool bRetVal = true;
     
            // Only a NewCall cause can match; every other cause returns false before any
            // condition is looked at, so a rule never fires on pickups, transfers or similar ring
            // causes.
            if ((int)call.EventCause == (int)jaltaRen.CallControl.Events.CallReceivedCause.NewCall)
            {
                // An empty condition set leaves the result true, so an enabled rule with no
                // conditions matches every incoming call. The loop stops at the first condition
                // that fails.
                foreach (IPreAnnounceCondition condition in m_conditions.Values)
                {
                    bRetVal = condition.Evaluate(call, receivedTime);
                    if (!bRetVal) { break; }
                }
            }
            else
            { // not a regular ringing call
                bRetVal = false;
            }
            return bRetVal;
        }

        /// <summary>
        /// Clone the <see cref="PreAnnounceRule"/>.
        /// </summary>
        /// <returns>clone of this object.</returns>
        public Object Clone()
        {
            // Starting from a new instance gives the copy its own dictionary, so adding or
            // removing conditions on the clone leaves this rule untouched.
            PreAnnounceRule retVal = new PreAnnounceRule();
            retVal.m_strName = m_strName;
            retVal.m_strWavFile = m_strWavFile;
            retVal.m_bEnabled = m_bEnabled;
            foreach (var condition in m_conditions)
            {
                // Each condition is cloned under the same key. If a condition's Clone does not
                // return an IPreAnnounceCondition, the "as" cast stores null, and a later Evaluate
                // on the copy would throw on that entry.
                retVal.m_conditions.Add(condition.Key, condition.Value.Clone() as IPreAnnounceCondition);
            }

            return retVal;
        }
    }
}
