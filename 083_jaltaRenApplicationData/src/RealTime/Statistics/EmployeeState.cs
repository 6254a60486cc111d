/*
 * Tracks the live state of one employee for the realtime statistics: name and reporting text, the
 * current state and when it was entered, several Guid references, unavailable notes, the day's
 * first login and last logout times, and per-media counts of ACD conversations handled today. Each
 * setter routes through the base class's SetPropertyValue with a lambda naming the property.
 * DurationInState has no backing field; it is computed by GetDurationInState each time it is read.
 * Equality and hashing use only EmployeeId.
 */
using jaltaRen.Framework.Common.PropertyServices;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public class EmployeeState : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Identity key for Equals and GetHashCode; it defaults to Guid.Empty, so instances whose
        /// id was never set all compare equal to one another.
        /// </summary>
        private Guid mEmployeeId;
        public Guid EmployeeId
        {
            get { return mEmployeeId; }
            set { base.SetPropertyValue(ref mEmployeeId, value, () => EmployeeId); }
        }

        private string mEmployeeFirstName;
        public string EmployeeFirstName
        {
            get { return mEmployeeFirstName; }
            set { base.SetPropertyValue(ref mEmployeeFirstName, value, () => EmployeeFirstName); }
        }

        private string mEmployeeLastName;
        public string EmployeeLastName
        {
            get { return mEmployeeLastName; }
            set { base.SetPropertyValue(ref mEmployeeLastName, value, () => EmployeeLastName); }
        }

        private string mEmployeeReporting;
        public string EmployeeReporting
        {
            get { return mEmployeeReporting; }
            set { base.SetPropertyValue(ref mEmployeeReporting, value, () => EmployeeReporting); }
        }

        private CurrentState mCurrentState;
        public CurrentState CurrentState
        {
            get { return mCurrentState; }
            set { base.SetPropertyValue(ref mCurrentState, value, () => CurrentState); }
        }

        /// <summary>
        /// Defaults to DateTime.MinValue until assigned; the CurrentState setter does not touch it,
        /// so changing state leaves this time unchanged unless it is set as well.
        /// </summary>
        private DateTime mEnteredStateOn;
        public DateTime EnteredStateOn
        {
            get { return mEnteredStateOn; }
            set { base.SetPropertyValue(ref mEnteredStateOn, value, () => EnteredStateOn); }
        }

        /// <summary>Time spent in the current state so far (the monitor names it in its change notices).</summary>
        public TimeSpan DurationInState => this.GetDurationInState();

        private Guid mTimeMediaServerId;
        public Guid TimeMediaServerId
        {
            get { return mTimeMediaServerId; }
            set { base.SetPropertyValue(ref mTimeMediaServerId, value, () => TimeMediaServerId); }
        }

        private Guid mMakeBusyId;
        public Guid MakeBusyId
        {
            get { return mMakeBusyId; }
            set { base.SetPropertyValue(ref mMakeBusyId, value, () => MakeBusyId); }
        }

        private Guid mDoNotDisturbId;
        public Guid DoNotDisturbId
        {
            get { return mDoNotDisturbId; }
            set { base.SetPropertyValue(ref mDoNotDisturbId, value, () => DoNotDisturbId); }
        }

        private string mUnavailableNotes;
        public string UnavailableNotes
        {
            get { return mUnavailableNotes; }
            set { base.SetPropertyValue(ref mUnavailableNotes, value, () => UnavailableNotes); }
        }

        /// <summary>
        /// Like the logout time below, this is DateTime.MinValue until it is assigned.
        /// </summary>
        private DateTime mFirstAgentLoginTimeToday;
        public DateTime FirstAgentLoginTimeToday
        {
            get { return mFirstAgentLoginTimeToday; }
            set { base.SetPropertyValue(ref mFirstAgentLoginTimeToday, value, () => FirstAgentLoginTimeToday); }
        }

        private DateTime mLastAgentLogoutTimeToday;
        public DateTime LastAgentLogoutTimeToday
        {
            get { return mLastAgentLogoutTimeToday; }
            set { base.SetPropertyValue(ref mLastAgentLogoutTimeToday, value, () => LastAgentLogoutTimeToday); }
        }

        /// <summary>
        /// The five per-media counters (chat, email, open media, SMS, voice) are independent ints,
        /// and no total is kept here, so a sum across media has to add all five; the setters accept
        /// any value, negatives included.
        /// </summary>
        private int mAcdChatConversationsToday;
        public int AcdChatConversationsToday
        {
            get { return mAcdChatConversationsToday; }
            set { base.SetPropertyValue(ref mAcdChatConversationsToday, value, () => AcdChatConversationsToday); }
        }

        private int mAcdEmailConversationsToday;
        public int AcdEmailConversationsToday
        {
            get { return mAcdEmailConversationsToday; }
            set { base.SetPropertyValue(ref mAcdEmailConversationsToday, value, () => AcdEmailConversationsToday); }
        }

        private int mAcdOpenMediaConversationsToday;
        public int AcdOpenMediaConversationsToday
        {
            get { return mAcdOpenMediaConversationsToday; }
            set { base.SetPropertyValue(ref mAcdOpenMediaConversationsToday, value, () => AcdOpenMediaConversationsToday); }
        }

        private int mAcdSmsConversationsToday;
        public int AcdSmsConversationsToday
        {
            get { return mAcdSmsConversationsToday; }
            set { base.SetPropertyValue(ref mAcdSmsConversationsToday, value, () => AcdSmsConversationsToday); }
        }

        private int mAcdVoiceConversationsToday;
        public int AcdVoiceConversationsToday
        {
            get { return mAcdVoiceConversationsToday; }
            set { base.SetPropertyValue(ref mAcdVoiceConversationsToday, value, () => AcdVoiceConversationsToday); }
        }

        /// <summary>
        /// Matches any EmployeeState with the same EmployeeId; the static object.Equals boxes both
        /// Guids and defers to Guid.Equals, which gives the same result as comparing them with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            var temp = obj as EmployeeState;
            return temp != null &&
                   Equals(EmployeeId, temp.EmployeeId);
        }

        /// <summary>
        /// Reads the backing field directly, which gives the same value as hashing EmployeeId, so
        /// it agrees with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return mEmployeeId.GetHashCode();
        }

    }
}
