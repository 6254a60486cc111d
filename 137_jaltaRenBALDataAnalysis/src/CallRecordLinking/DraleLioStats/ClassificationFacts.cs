/*
 * Holds one account or classification code record for an interaction, tied to a queue and a
 * device. Both constructors reset every field through Init, then set the interaction key and a new
 * ClassificationID. DispatchDraleLioEvent fills the code, time keys and call ID from an event. The
 * classification flag lives in a private field and is read and set only through its two methods.
 */
using System;
using Elderix.DraleLio.Reporting;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.Interfaces;

namespace jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats
{
    public class ClassificationFacts : IClassificationFacts, IFacts
    {
        /// <summary>
        /// Changed only through SetIsClassificationCode; Init resets it to false.
        /// </summary>
        private bool mIsClassificationCode;

        /// <summary>
        /// This constructor leaves AccountCode as an empty string rather than "-1", so
        /// DispatchDraleLioEvent never fills in a code for it.
        /// </summary>
        public ClassificationFacts(Guid interactionID)
        {
            Init();
            InteractionKey = interactionID;
            ClassificationID = Guid.NewGuid();
        }
        /// <summary>
        /// Passing "-1" as code lets the first later event supply the real account code.
        /// </summary>
        public ClassificationFacts(Guid interactionID, string code, string queueID, int queueNodeID, string deviceID, int deviceNodeID)
        {
            Init();
            InteractionKey = interactionID;
            ClassificationID = Guid.NewGuid();
            AccountCode = code;
            QueueID = queueID;
            QueueNodeID = queueNodeID;
            DeviceID = deviceID;
            DeviceNodeID = deviceNodeID;

        }
        public virtual void DispatchDraleLioEvent(IDralelioRawReportingEvent dralelioEvt)
        {
            // The account code is only replaced while it still holds the placeholder value "-1";
            // an already filled account code is not overwritten by a later event.
            if (dralelioEvt != null)
            {
                // For example, "-1" followed by events with Code "1234" and then "5678" leaves
                // "1234".
                if (AccountCode == "-1" && AccountCode != dralelioEvt.Code)
                {
                    AccountCode = dralelioEvt.Code;                    
                }
                // The date and time keys come from CodeSetTime, while the timestamp below takes
                // EventTime. Every non-null event overwrites all four fields, so the last event
                // wins.
                DateKey = ElderixCreditingHelper.CalculateDateKey(dralelioEvt.CodeSetTime);
                TimeKey = ElderixCreditingHelper.CalculateTimeKey(dralelioEvt.CodeSetTime);
                CodeEnteredTimeStamp = dralelioEvt.EventTime;
                GlobalCallID = dralelioEvt.GlobalCallID;
            }
        }
        public bool IsClassificationCode()
        { 
            return mIsClassificationCode;
        }
        public void SetIsClassificationCode(bool isClassCode)
        {
            mIsClassificationCode = isClassCode;
        }
        /// <summary>
        /// Puts every field in its empty state. The constructors call it first and then overwrite
        /// selected fields, ClassificationID included.
        /// </summary>
        protected void Init()
        {
            GlobalCallID = string.Empty;
            InteractionKey = Guid.Empty;
            QueueID = string.Empty;
            ClassificationID = Guid.Empty;
            AccountCode = string.Empty;
            DeviceNodeID = 0;
            DeviceID = string.Empty;
            QueueNodeID = 0;
            CodeEnteredTimeStamp = DateTime.MinValue;
            DateKey = 0;
            TimeKey = 0;
            mIsClassificationCode = false;
        }
        #region IClassificationFacts Members

        /// <summary>
        /// All properties have protected setters, so only this class and its subclasses can change
        /// them after construction.
        /// </summary>
        public Guid InteractionKey
        {
            get;
            protected set;
        }

        public string GlobalCallID
        {
            get;
            protected set;
        }

        public string QueueID
        {
            get;
            protected set;
        }

        public Guid ClassificationID
        {
            get;
            protected set;
        }

        public string AccountCode
        {
            get;
            protected set;
        }

        public int DeviceNodeID
        {
            get;
            protected set;
        }

        public string DeviceID
        {
            get;
            protected set;
        }

        public int QueueNodeID
        {
            get;
            protected set;
        }

        public DateTime CodeEnteredTimeStamp
        {
            get;
            protected set;
        }

        public int DateKey
        {
            get;
            protected set;
        }

        public int TimeKey
        {
            get;
            protected set;
        }

        #endregion
    }
}
