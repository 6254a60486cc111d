#region

using System;
using System.Collections;
using System.Data;
using jaltaRen.Configuration.Data;

#endregion

namespace jaltaRen.Configuration.Business
{
    /// <summary>
    /// Named group of employees. Membership changes are passed straight to the data layer.
    /// </summary>
    public class EmployeeGroup : BaseGroupDeviceBusiness, IIsMemberBusiness
    {
        #region " class level variable "

        private Data.EmployeeGroup _EmployeeGroupData;
        #endregion

        #region " Constructors "

        //Class constructor to set the connection string
        public EmployeeGroup(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _EmployeeGroupData = new Data.EmployeeGroup(_ConnString);
            _DataLayer = _EmployeeGroupData;
        }

        //Class constructor to set the individual object
        public EmployeeGroup(System.Guid vintEmployeeGroupID, string vstrConnString)
        {
            _ConnString = vstrConnString;
            _EmployeeGroupData = new Data.EmployeeGroup(_ConnString);
            _DataLayer = _EmployeeGroupData;
            getIndividual(vintEmployeeGroupID);
        }

        #endregion

        #region " Public Subs "

        //Subroutine to generate a new save for this class
        public override void AddNew()
        {
            //add the new record
            _intID = _EmployeeGroupData.AddNew(_strName, _strReporting);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }

        //Subroutine to generate a new save for this class
        public void AddNew(string vstrName, string vstrReporting)
        {
            //add the new record
            _intID = _EmployeeGroupData.AddNew(vstrName, vstrReporting);
            // The fields are set only after the insert returns. If the insert throws, this object
            // keeps its old name.
            _strName = vstrName;
            _strReporting = vstrReporting;
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }
        //Subroutine to auto add employees to an employee group
        public void AutoAddEmployees()
        {
            // Uses the PKey of the current group, so the group must be loaded or saved before this
            // call.
            _EmployeeGroupData.AutoAddEmployees(PKey);
        }
        //Subroutine to auto remove employees from an employee group
        public void AutoRemoveEmployees()
        {
            _EmployeeGroupData.AutoRemoveEmployees(PKey);
        }
        //Subroutine to generate an update for this class
        public override void Update()
        {
            //preform the update of this object
            _EmployeeGroupData.Update(_intID, _strName, _strReporting);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
        }

        //Subroutine to populate this class
        protected override void FillMe(System.Data.DataTable vData)
        {
            // Unlike Employee, an empty result clears the object back to an unloaded state, with
            // ID Guid.Empty and null name and reporting.
            if ((vData.Rows.Count > 0))
            {
                //update the last updated date for the application
                _dtLastModified = Convert.ToDateTime(vData.Rows[0]["Last_Modified"]);
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                _strName = Convert.ToString(vData.Rows[0]["Name"]);
                _strReporting = Convert.ToString(vData.Rows[0]["Reporting"]);
            }
            else
            {
                _dtLastModified = DateTime.MinValue;
                _intID = System.Guid.Empty;
                _strName = null;
                _strReporting = null;
            }
        }

        #endregion

        #region " Finalize "

        //Subroutine to terminate this class
        public override void Dispose()
        {
            //clean up the data layer
            _DataLayer = null;
            _EmployeeGroupData.Dispose();
        }
        #endregion

        #region "Group Maint Member Related Code"
        //Public methods for group maint
        public DataTable getMembersOf()
        {
            return _EmployeeGroupData.getMembersOf(_intID);
        }

        public DataTable getNonMembersOf()
        {
            return _EmployeeGroupData.getNonMembersOf(_intID);
        }

        public void AddToGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            _EmployeeGroupData.AddToGroup(vintDeviceID, vintGroupID);
        }

        /// <summary>
        /// The ArrayList overloads pass the whole list to the data layer in one call.
        /// </summary>
        public void AddToGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            _EmployeeGroupData.AddToGroup(vintDeviceID, vintGroupID);
        }

        public void RemoveFromGroup(ArrayList vintDeviceID, Guid vintGroupID)
        {
            _EmployeeGroupData.RemoveFromGroup(vintDeviceID, vintGroupID);
        }

        public void RemoveFromGroup(Guid vintDeviceID, Guid vintGroupID)
        {
            _EmployeeGroupData.RemoveFromGroup(vintDeviceID, vintGroupID);
        }

        #endregion
    }
}
