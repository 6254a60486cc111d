/*
 * Holds a serializable collection of TimeOff entities, built empty or from a data reader, and
 * filters it by the time-off types an employee has. Quick setup runs as a command through the CSLA
 * data portal.
 */
using System;
using System.Linq;
using System.Data;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Commands.QuickSetup;
using jaltaRen.Configuration.BusinessObjects.Messages;
using jaltaRen.Configuration.BusinessObjects.QuickSetup;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    [Serializable]
    public class TimeOffCollection : EntityCollection<TimeOffCollection, jaltaRen.Configuration.BusinessObjects.CCS.TimeOff>
    {
        public TimeOffCollection()
            : base()
        { 
        
        }

        private TimeOffCollection(IDataReader aDataReader)
            : base(aDataReader)
        {

        }

        /// <summary>
        /// Reader-based construction is reachable only through this internal factory, since that
        /// constructor is private.
        /// </summary>
        internal static TimeOffCollection Get(IDataReader aDataReader)
        {
            return new TimeOffCollection(aDataReader);
        }

        /// <summary>
        /// Creates the numbered time-off types of qsInfo (286 TimeOffQuickSetupPage); any other
        /// info type is passed to the command as null.
        /// </summary>
        public static QuickSetUpResponse QuickSetUp(IQuickSetupInfo qsInfo)
        {
            // Runs the command through the data portal and returns the response held in its
            // Result.
            return DataPortal.Execute(new QuickSetupTimeOffCommand(qsInfo as QuickSetupInfoTimeOff)).Result;
        }

        public TimeOffCollection Where(Employee employee, Boolean aReturnMembers)
        {
            // Collects the TimeOffTypeID of each time-off record loaded for the employee. These
            // are matched against TimeOff IDs below, so an employee with no records yields an
            // empty list.
            var _TimeOffs = 
                new jaltaRen.Configuration.BusinessObjects.CCS.EmployeeTimeOffCollection()
                .Where(employee)
                .Load()
                .Select( aTimeOff =>  aTimeOff.TimeOffTypeID)
                .ToList();

            // True keeps the time-off types the employee has, and false keeps those the employee
            // lacks.
            if (aReturnMembers)
            {
                return this.WhereIn<Guid>(TimeOff.Properties.ID,  _TimeOffs ) as TimeOffCollection;
            }
            else 
            {
                return this.WhereNotIn<Guid>(TimeOff.Properties.ID,  _TimeOffs ) as TimeOffCollection;
            }
        }

        protected override String TableName
        {
            get { return Entity<TimeOff>.TableName; }
        }

    }
}
