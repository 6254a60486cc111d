using System;
using System.Collections.Generic;
using jaltaRen.Interfaces;

namespace jaltaRen.Realtime
{
    /// <summary>
    /// Class that handles the data for Employee Adherence statedata object
    /// </summary>
    public class EmployeeAdherenceData : BaseStateData
    {
        /// <summary>
        /// The flags and identifiers start as false, Guid.Empty and 0. m_acdState and m_actualStart
        /// keep their type defaults, 0 and DateTime.MinValue.
        /// </summary>
        protected bool m_isInAdherence = false;
        protected int m_acdState;
        protected Guid m_makeBusyReasonCode = Guid.Empty;
        protected Guid m_timeEventID = Guid.Empty;
        protected Int32 m_timeEventType = 0;
        protected DateTime m_actualStart;

        #region Constructors and Destructors...
        /// <summary>
        /// The key becomes the record's identity within the EmployeeAdherence state-data type.
        /// </summary>
        public EmployeeAdherenceData(Guid pKey) : base(pKey, StateDataType.EmployeeAdherence) 
        { 
        }
        #endregion

        #region Public Methods...
        /// <summary>
        /// Property to get and set whether the employee is in adherence
        /// </summary>
        public bool IsInAdherence {
            get {
                return m_isInAdherence;
            }
            set {
                m_isInAdherence = value;
            }
        }

        /// <summary>
        /// Property to get and set the ACD state
        /// </summary>
        public int ACDState {
            get {
                return m_acdState;
            }
            set {
                m_acdState = value;
            }
        }

        /// <summary>
        /// Property to get and set the reason code of the out-of-adherence exception
        /// </summary>
        public Guid ReasonCode {
            get {
                return m_makeBusyReasonCode;
            }
            set {
                m_makeBusyReasonCode = value;
            }
        }

        /// <summary>
        /// Property to get and set the timeEvent ID of the out-of-adherence exception
        /// </summary>
        public Guid TimeEventID {
            get {
                return m_timeEventID;
            }
            set {
                m_timeEventID = value;
            }
        }

        /// <summary>
        /// Property to get and set the TimeEvent Type of the out-of-adherence exception
        /// </summary>
        public Int32 TimeEventType {
            get {
                return m_timeEventType;
            }
            set {
                m_timeEventType = value;
            }
        }

        /// <summary>
        /// Property to get and set the actual start time of the out-of-adherence exception
        /// </summary>
        public DateTime ActualStart {
            get {
                return m_actualStart;
            }
            set {
                m_actualStart = value;
            }
        }
        #endregion Public Methods

    } // End of EmployeeAdherenceData

    /// <summary>
    /// Class that handles the data in ActualEventAdherence
    /// </summary>
    public class ActualEventAdherenceData
    {
        /// <summary>
        /// A plain record that carries no key or state-data type. It travels inside a snapshot list
        /// or a single delta.
        /// </summary>
        protected Guid m_timeEventID;
        protected Int32 m_timeEventType = 0;
        protected DateTime m_actualStart;
        protected DateTime m_actualEnd;

        /// <summary>
        /// Property to get and set the timeEvent ID of the out-of-adherence exception
        /// </summary>
        public Guid TimeEventID {
            get {
                return m_timeEventID;
            }
            set {
                m_timeEventID = value;
            }
        }

        /// <summary>
        /// Property to get and set the TimeEvent Type of the out-of-adherence exception
        /// </summary>
        public Int32 TimeEventType {
            get {
                return m_timeEventType;
            }
            set {
                m_timeEventType = value;
            }
        }

        /// <summary>
        /// Property to get and set the actual start time of the out-of-adherence exception
        /// </summary>
        public DateTime ActualStart {
            get {
                return m_actualStart;
            }
            set {
                m_actualStart = value;
            }
        }

        /// <summary>
        /// Property to get and set the actual end time of the out-of-adherence exception
        /// </summary>
        public DateTime ActualEnd {
            get {
                return m_actualEnd;
            }
            set {
                m_actualEnd = value;
            }
        }

        #region Constructors and Destructors...
        public ActualEventAdherenceData() 
        { 
        }
        #endregion
    } // End of ActualEventAdherenceData

    /// <summary>
    /// Class that handles the ActualEventAdherenceSnapShot statedata object
    /// </summary>
    public class ActualEventAdherenceSnapShotData : BaseStateData
    {
        /// <summary>
        /// The list is stored as given, not copied. Changes the caller makes later are visible
        /// through this object, and a null list stays null.
        /// </summary>
        protected IList<ActualEventAdherenceData> m_actualEventList;

        public ActualEventAdherenceSnapShotData(Guid pKey, IList<ActualEventAdherenceData> actualEventList) : 
            base(pKey, StateDataType.ActualEventAdherenceSnapShot) 
        { 
            m_actualEventList = actualEventList;
        }
        public IList<ActualEventAdherenceData> ActualEventList {
            get {
                return m_actualEventList;
            }
            set {
                m_actualEventList = value;
            }
        }
    } // End of ActualEventAdherenceSnapShotData

    /// <summary>
    /// Class that handles the ActualEventAdherenceDelta statedata object
    /// </summary>
    public class ActualEventAdherenceDeltaData : BaseStateData
    {
        protected AdherenceRecordsOperation m_operation;
        protected ActualEventAdherenceData m_actualEventRecord;

        /// <summary>
        /// Carries one record together with the operation to apply to it. The operation type alone
        /// determines how the record is used.
        /// </summary>
        public ActualEventAdherenceDeltaData(Guid pKey, AdherenceRecordsOperation operation, ActualEventAdherenceData actualEventRecord) : 
            base(pKey, StateDataType.ActualEventAdherenceDelta) 
        { 
            m_operation = operation;
            m_actualEventRecord = actualEventRecord;
        }
        public AdherenceRecordsOperation Operation {
            get {
                return m_operation;
            }
            set {
                m_operation = value;
            }
        }
        public ActualEventAdherenceData ActualEventRecord {
            get {
                return m_actualEventRecord;
            }
            set {
                m_actualEventRecord = value;
            }
        }
    } // End of ActualEventAdherenceDeltaData

    /// <summary>
    /// Class that handles the data in OutOfAdherence
    /// </summary>
    public class OutOfAdherenceData
    {
        protected Guid m_timeEventID;
        protected Int32 m_timeEventType = 0;
        protected DateTime m_start;
        /// <summary>
        /// End starts as DateTime.MinValue, which is the same as the default. A MinValue end
        /// therefore means no end has been set.
        /// </summary>
        protected DateTime m_end = DateTime.MinValue;
        protected Int32 m_acdState;
        /// <summary>
        /// Empty means no reason code has been assigned.
        /// </summary>
        protected Guid m_makeBusyReasonCode = Guid.Empty;

        /// <summary>
        /// Property to get and set the timeEvent ID of the out-of-adherence exception
        /// </summary>
        public Guid TimeEventID {
            get {
                return m_timeEventID;
            }
            set {
                m_timeEventID = value;
            }
        }

        /// <summary>
        /// Property to get and set the TimeEvent Type of the out-of-adherence exception
        /// </summary>
        public Int32 TimeEventType {
            get {
                return m_timeEventType;
            }
            set {
                m_timeEventType = value;
            }
        }

        /// <summary>
        /// Property to get and set the start time of the out-of-adherence exception
        /// </summary>
        public DateTime Start {
            get {
                return m_start;
            }
            set {
                m_start = value;
            }
        }

        /// <summary>
        /// Property to get and set the end time of the out-of-adherence exception
        /// </summary>
        public DateTime End {
            get {
                return m_end;
            }
            set {
                m_end = value;
            }
        }

        /// <summary>
        /// Property to get and set the ACD state
        /// </summary>
        public int ACDState {
            get {
                return m_acdState;
            }
            set {
                m_acdState = value;
            }
        }

        /// <summary>
        /// Property to get and set the reason code of the out-of-adherence exception
        /// </summary>
        public Guid ReasonCode {
            get {
                return m_makeBusyReasonCode;
            }
            set {
                m_makeBusyReasonCode = value;
            }
        }

        #region Constructors and Destructors...
        public OutOfAdherenceData() 
        { 
        }
        #endregion
    } // End of OutOfAdherenceData

    /// <summary>
    /// Class that handles the OutOfAdherenceSnapShot statedata object
    /// </summary>
    public class OutOfAdherenceSnapShotData : BaseStateData
    {
        protected IList<OutOfAdherenceData> m_outOfAdherenceList;

        public OutOfAdherenceSnapShotData(Guid pKey, IList<OutOfAdherenceData> outOfAdherenceList) : 
            base(pKey, StateDataType.OutOfAdherenceSnapShot) 
        { 
            m_outOfAdherenceList = outOfAdherenceList;
        }
        public IList<OutOfAdherenceData> OutOfAdherenceList {
            get {
                return m_outOfAdherenceList;
            }
            set {
                m_outOfAdherenceList = value;
            }
        }
    } // End of OutOfAdherenceSnapShotData

    /// <summary>
    /// Class that handles the OutOfAdherenceDelta statedata object
    /// </summary>
    public class OutOfAdherenceDeltaData : BaseStateData
    {
        /// <summary>
        /// The snapshot and delta use the same element type. Only the state-data type and the
        /// property name (Delta) tell them apart.
        /// </summary>
        protected IList<OutOfAdherenceData> m_outOfAdherenceList;

        public OutOfAdherenceDeltaData(Guid pKey, IList<OutOfAdherenceData> outOfAdherenceList) : 
            base(pKey, StateDataType.OutOfAdherenceDelta) 
        { 
            // The list is stored by reference, the same way as in the snapshot class.
            m_outOfAdherenceList = outOfAdherenceList;
        }
        public IList<OutOfAdherenceData> Delta {
            get {
                return m_outOfAdherenceList;
            }
            set {
                m_outOfAdherenceList = value;
            }
        }
    } // End of OutOfAdherenceDeltaData
} // End of namespace
