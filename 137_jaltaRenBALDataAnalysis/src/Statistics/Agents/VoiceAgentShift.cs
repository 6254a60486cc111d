using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Extension;
using System;

namespace jaltaRen.BAL.DataAnalysis.Statistics.Agents
{
    /// <summary>
    /// Shift for a voice agent whose extension is the agent's associated extension, and which can
    /// change for hotdesking agents.
    /// </summary>
    public class VoiceAgentShift : AgentShift
    {
        private Extn m_Extn = null;

        public override Extn Extn { get { return m_Extn; } }

        public override Extn AssocExtn
        {
            get
            {
                return AssocAgent != null ? AssocAgent.AssocExtn : null;
            }
        }

        public override bool IsDeviceValid
        {
            get
            {
                return AssocAgent != null && AssocAgent.AssocExtn != null;
            }
        }

        /// <summary>
        /// These throw if AssocExtn is null or is not a VoiceExtn; IsDeviceValid should be checked
        /// first.
        /// </summary>
        public override MKBCode MKBCode { get { return (AssocExtn as VoiceExtn).MKBCode; } }  // For Shift, the Current Status is MKB

        public override DNDCode DNDCode { get { return (AssocExtn as VoiceExtn).DNDCode; } }  // For Shift, the Current Status is DND

        public VoiceAgentShift(DateTime time, VoiceAgentShifts agentShifts) : base(time, agentShifts)
        {
            Shifts = agentShifts;
            // Throws if the agent from the base constructor is null.
            m_Extn = AssocAgent.AssocExtn;
        }

        #region Statistics
        public override bool CreditShift(DateTime time, bool forceCredit)
        {
            if ( base.CreditShift(time, forceCredit) )
            {
                // Normally, shift are always valid since the extn are always valid for voice. With media types where
                // this is not the case, a check to determine whether the device is still valid is required before any stat access
                if ( AssocAgent != null && AssocAgent.AssocExtn != null )
                {
                    // A placeholder extension (null, one with the agent's own ID, or "????") is
                    // replaced by the real associated extension once it is known.
                    if ( m_Extn == null || m_Extn.ID == AssocAgent.ID || m_Extn.ID == "????" )
                    {
                        m_Extn = AssocAgent.AssocExtn;
                    }
                }
                return true;
            }
            return false;
        }

        public void UpdateExtnByMiTAIEvt(jaltaRen.CallControl.Events.UserIDFeatureEvent evt)
        {
            // Only a hotdesking agent whose associated extension has the agent's own ID takes its
            // extension from the registration DN; an unknown DN leaves the current extension as it
            // is.
            if (evt != null && AssocAgent != null && this.AssocAgent.IsHotdesking && this.AssocAgent.AssocExtn != null && this.AssocAgent.ID == this.AssocAgent.AssocExtn.ID) // Only for the hotdesking agents
            {
                Extn extn = this.AssocAgent.DeviceManager.GetExtnAnyMediaServer(this.AssocAgent.MediaServer.ID, evt.RegistrationDN);
                if (extn != null)
                {
                    this.m_Extn = extn;
                }
            }
        }
        #endregion
    }
}
