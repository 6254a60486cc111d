using System;
using System.Collections.Generic;

namespace jaltaRen.CallControl.Events
{
    public abstract class BaseRecord
    {
        #region Constructor

        protected BaseRecord()
        {
            // Both constructors run initialize first, so a derived constructor may overwrite Queue
            // afterwards.
            initialize();
        }
        protected BaseRecord(CallID callID)
        {
            initialize();
            // ID has a private setter, so it can only be set here at construction time.
            ID = callID;
        }
        #endregion

        #region Properties

        public RecordType Type { get; protected set;}
        /// <summary>
        /// A private setter means the ID cannot be changed after construction; Clone methods must
        /// pass it to the constructor.
        /// </summary>
        public CallID ID { get;private set; }
        public CallState State { get;set; }

        public byte Priority { get;set; }
        public DateTime TimeOfferedToSystem { get;	set;							}
        public DateTime TimeOfferedToQueue { get;	set;							}
        public DateTime TimeAbandoned {get;set;}

        public DateTime LastCallbackTime { get; set; }
        
        public BaseDevice CallerInfo { get; set; }
        public BaseDevice ForwardInfo { get; set; }
        /// <summary>
        /// Forward destination number
        /// </summary>
        public BaseDevice ForwardDestination { get; set; }
        public Guid Queue { get; set; }

        public Guid LastCallbackEmployee { get; set; }
        public int TransferCount { get; set; }

        public bool IsVWMAbandonCallback { get; set; }

        /// <summary>
        /// Role Specific Data such as DNIS/DINS
        /// </summary>
        public string Details { get; set; }
        /// <summary>
        /// Used in ExecuteCommand of Transfer Developer Command. TransferCount. HandOff
        /// </summary>
        public string MiTAIGlobalId { get; set; }

        /// <summary>
        /// Used in SSCAAConversationEvent to construct and publish DINS/DNIS DB requests.
        /// </summary>
        public string SubjectOrDINS { get; set; }

        /// <summary>
        /// Used for NA HPiQ rollout to identify HPiQ Records
        /// </summary>
        public bool IsHPiQRecord { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Compares CallIDs
        /// </summary>
        /// <param name="obj">object to be compared against</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Records compare equal when their CallID references are equal under CallID's own ==
            // operator, regardless of record type, so a CallRecord and an MCCRecord with the same
            // ID can be equal.
            if (obj is BaseRecord && obj != null)
            {
                return this.ID == (obj as BaseRecord).ID;
            }
            // Any non-record argument, including null, returns false.
            return false;
        }

        /// <summary>
        /// Returns CallID hash code
        /// </summary>
        public override int GetHashCode()
        {
            // Throws when ID is null, for example on a record built with the parameterless
            // constructor.
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            // Placeholders are numbered out of order, so keep each index matched to its argument
            // when adding fields. Abnd is blank while TimeAbandoned is still DateTime.MinValue.
            return string.Format("ID:[{0}] RefID:[{1}] Calling #:[{2}] Caller:[{3}] State:[{4}] Priority:[{5}] SysOff:[{6}] QOff:[{7}] Abnd:[{12}] Xfer:[{8}] FwddSrc:[{9}] FwdDest:[{10}] Queue:[{11}] MiTAIGlobalId:[{13}] IsHPiQRecord:[{14}] CallDetails:[{15}]",
                ID == null ? "Null" : this.ID.ID,
                (CallerInfo!=null && CallerInfo.CallReferenceID!=null)? CallerInfo.CallReferenceID.ID : "Null",
                (CallerInfo != null && CallerInfo.Dn != null) ? CallerInfo.Dn : "Null",
                (CallerInfo != null && CallerInfo.Name != null) ? CallerInfo.Name : "Null",
                State,
                Priority,
                TimeOfferedToSystem.TimeOfDay,
                TimeOfferedToQueue.TimeOfDay,
                TransferCount,
                ForwardInfo != null && ForwardInfo.Dn != null? ForwardInfo.Dn : "",
                ForwardDestination != null && ForwardDestination.Dn != null ? ForwardDestination.Dn : "",
                Queue,
                TimeAbandoned == DateTime.MinValue ? String.Empty : TimeAbandoned.TimeOfDay.ToString(),
                MiTAIGlobalId == null ? "" : MiTAIGlobalId,
                IsHPiQRecord,
                Details == null ? "" : Details
                );
        }

        /// <summary>
        /// Attempts to merge the CallRecord with this Call Record
        /// </summary>
        /// <param name="value">CallRecord to be merged with, called record contains the new information.</param>
        public void Merge( BaseRecord value )
        {
            // Only TransferCount is merged, by adding the two counts: 2 merged with 1 gives 3.
            // Every other field of value is ignored.
            this.TransferCount += value.TransferCount;
        }

        #endregion

        #region Private Methods

        private void initialize()
        {
            // Guid.Empty stands for no queue and no callback employee.
            Queue = Guid.Empty;
            LastCallbackEmployee = Guid.Empty;
        }

        #endregion

        
    }

}
