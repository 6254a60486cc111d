using System;
namespace jaltaRen.CCS.ClientRemoting.RemotingBusinessObjects
{
    [Serializable]
    public class ActivateDeactivateScheduleUpdate : DataUpdate
    {
        #region Members
        private Guid m_scheduleID;
        private bool m_isActivating;
        private bool m_overrideShiftsInOtherSchedules;
        private bool m_isConflict;
        #endregion

        #region cTor

        public ActivateDeactivateScheduleUpdate( Guid clientID, Guid scheduleID, bool isActivating ) :
            this( clientID, scheduleID, isActivating, false )
        {
        }

        public ActivateDeactivateScheduleUpdate( Guid clientID, Guid scheduleID, bool isActivating, bool overrideShiftsInOtherSchedules )
            : base( clientID, CCS.Common.DataUpdateType.ActivateDeactivateSchedule, null, null)
        {
            m_scheduleID = scheduleID;
            m_isActivating = isActivating;
            m_overrideShiftsInOtherSchedules = overrideShiftsInOtherSchedules;
            m_isConflict = false;
        }
        #endregion

        #region Properties
        public Guid ScheduleID
        {
            get
            {
                return m_scheduleID;
            }
        }

        public bool IsActivating
        {
            get
            {
                return m_isActivating;
            }
        }

        public bool OverrideShiftsInOtherSchedules
        {
            get
            {
                return m_overrideShiftsInOtherSchedules;
            }
        }

        public bool HasConflict
        {
            get
            {
                return m_isConflict;
            }
        }
        #endregion

        #region Methods
        public override void MarkConflicts( DataUpdate enqueuedUpdate )
        {
            if ( enqueuedUpdate is DataRowUpdate )
            {
                // have a schedule update
                DataRowOperation operation = (( DataRowUpdate )enqueuedUpdate).GetDataRowOperation( m_scheduleID );
                if ( operation != null && operation.DataOperationType == CCS.Common.DataOperationType.Modify )
                {
                    // this DataUpdate has a conflict.
                    m_isConflict = true;
                    // we do not need to worry about an ActivateDeactivateScheduleUpdate because
                    // that only triggers this kind of conflict because only one schedule can be
                    // active at a time
                }
            }
        }

        public override DataRowOperation[] GetParentOperations( DataRowOperation operation )
        {
            // ActivateDeactivateScheduleUpdate does not reference any parent rows, all rows in DataSetSchedulingServer
			// are independent of each other.
            return null;
        }
        #endregion
    }
}
