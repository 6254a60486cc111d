/*
 * Employee is a business object that holds one employee's personal, contact, emergency-contact and
 * scheduling data and moves it between callers and the Data.Employee layer. A constructor picks
 * how it starts: empty, loaded by employee key, or loaded through a user-role key that also fills
 * the login details. FillMe copies the first row of a loaded table into the fields, and AddNew or
 * Update write every field back. After each save, the email contact used for message routing is
 * kept in step, and a person add or remove notice is queued and sent. Static helpers cover
 * deleting, listing supervisors, creating the admin account and a few lookups by connection
 * string.
 */
#region
using jaltaRen.Contact.Business;
using jaltaRen.Configuration.Data;
using jaltaRen.CCS6120Helper;
using jaltaRen.Lookup;
using Cnvrt = Microsoft.VisualBasic.CompilerServices.Conversions;

using System.Collections;
using System.Data;

#endregion

namespace jaltaRen.Configuration.Business {

    #region "Employee Class"

    public class Employee : BaseBelongsToGroup {

        #region " Class Level Variables "

        ///<summary>
        ///     This is simple the date the employee was hired, it is no connected to the org chart or jaltaRen.
        ///Created on 7/26/2004 6:54:27 PM
        ///</summary>
        private System.DateTime _DateHired;
        ///<summary>
        ///     This is simple the date the employee was was born, it is no connected to the org chart or jaltaRen.
        ///Created on 7/26/2004 6:54:40 PM
        ///</summary>
        private System.DateTime _birthDate;
        /// <summary>
        /// Same instance as the inherited _DataLayer, held with its concrete type so
        /// Employee-specific calls such as AddNew, Update and getEmployeeRole can be made; Dispose
        /// releases it through this field.
        /// </summary>
        private Data.Employee _EmployeeData;
        /// <summary>
        /// Never read from the database: FillMe resets it to false on every load, so it only
        /// carries a value a caller sets before AddNew or Update.
        /// </summary>
        private bool _blnIsRealTime;
        private string _strFirstName, _strLastName;
        private string _EmailAddress, _MiddleName, _Suffix;
        private System.Guid _Supervisor;
        private string _BusinessPhone, _FaxNumber, _PhoneNumber, _StreetAddress, _City, _Pager, _State, _PostalCode;
        private int _CountryID;
        private string _EmergName, _EmergPhone, _EmergRelation, _NickName;
        private bool _isSupervisor, _isScheduled, _isResiliant;
        /// <summary>
        /// Set true by the user-role constructor and by getEmployeeRole when a user role row comes
        /// back, and set false there when none does.
        /// </summary>
        private bool _blnUserRoleExists = false;
        private bool _blnExchangeRoleExists = false;
        private System.DateTime _ActiveFrom;
        /// <summary>
        /// A struct filled only by the user-role constructor; after the other constructors it keeps
        /// default values, with null strings and empty Guids.
        /// </summary>
        private UserRole _UserProps;

        #endregion

        #region " Properties "

        public string NickName {
            get { return _NickName; }
            set { _NickName = value; }
        }

        public System.DateTime DateHired {
            get { return _DateHired; }
            set { _DateHired = value; }
        }

        public System.DateTime BirthDate {
            get { return _birthDate; }
            set { _birthDate = value; }
        }

        public bool IsScheduled {
            get { return _isScheduled; }
            set { _isScheduled = value; }
        }

        public bool IsSupervisor {
            get { return _isSupervisor; }
            set { _isSupervisor = value; }
        }

        public string EmergencyRelation {
            get { return _EmergRelation; }
            set { _EmergRelation = value; }
        }

        public string EmergencyPhone {
            get { return _EmergPhone; }
            set { _EmergPhone = value; }
        }

        public string EmergencyName {
            get { return _EmergName; }
            set { _EmergName = value; }
        }

        public int CountryID {
            get { return _CountryID; }
            set { _CountryID = value; }
        }

        public string PostalCode {
            get { return _PostalCode; }
            set { _PostalCode = value; }
        }

        public string State {
            get { return _State; }
            set { _State = value; }
        }

        public string Pager {
            get { return _Pager; }
            set { _Pager = value; }
        }

        public string City {
            get { return _City; }
            set { _City = value; }
        }

        public string StreetAddress {
            get { return _StreetAddress; }
            set { _StreetAddress = value; }
        }

        public string PhoneNumber {
            get { return _PhoneNumber; }
            set { _PhoneNumber = value; }
        }

        public string FaxNumber {
            get { return _FaxNumber; }
            set { _FaxNumber = value; }
        }

        public string BusinessPhone {
            get { return _BusinessPhone; }
            set { _BusinessPhone = value; }
        }

        public System.Guid SupervisorID {
            get { return _Supervisor; }
            set { _Supervisor = value; }
        }

        public string Suffix {
            get { return _Suffix; }
            set { _Suffix = value; }
        }

        public string MiddleName {
            get { return _MiddleName; }
            set { _MiddleName = value; }
        }

        /// <summary>
        /// Has no setter and hands back a copy of the struct, so changing the returned value does
        /// not change this employee.
        /// </summary>
        public UserRole UserProperties {
            get { return _UserProps; }
        }

        public string EmailAddress {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }

        /// <summary>
        /// Sent to AddNew and Update as the active date and reloaded by FillMe from the Active_Date
        /// column.
        /// </summary>
        public System.DateTime ActiveFrom {
            get {
                return _ActiveFrom;
            }
            set {
                _ActiveFrom = value;
            }
        }

        /// <summary>
        /// Read-only, and stays false until getEmployeeRole is called for the exchange role and
        /// finds a row.
        /// </summary>
        public bool ExchangeRoleExists {
            get { return _blnExchangeRoleExists; }
        }

        public bool UserRoleExists {
            get { return _blnUserRoleExists; }
        }

        public bool IsRealTime {
            get { return _blnIsRealTime; }
            set { _blnIsRealTime = value; }
        }

        public string FirstName {
            get { return _strFirstName; }
            set { _strFirstName = value; }
        }
        public string LastName {
            get { return _strLastName; }
            set { _strLastName = value; }
        }

        public bool IsResiliant {
            get { return _isResiliant; }
            set { _isResiliant = value; }
        }
        #endregion

        #region " Constructors "

        //Class constructor to set the connection string
        public Employee(string vstrConnString) {
            // A parameterless DateTime is DateTime.MinValue, the same value FillMe uses when the
            // hire or birth date column is null.
            _DateHired = new System.DateTime();
            _birthDate = new System.DateTime();

            _blnIsRealTime = false;
            // Text fields start as empty strings rather than null, so the Length checks in AddNew
            // and Update work on a fresh object.
            _strFirstName = "";
            _strLastName = "";

            _EmailAddress = "";
            _MiddleName = "";
            _Suffix = "";
            _Supervisor = System.Guid.Empty;
            _BusinessPhone = string.Empty;
            _FaxNumber = string.Empty;
            _PhoneNumber = string.Empty;
            _StreetAddress = string.Empty;
            _City = string.Empty;
            _Pager = string.Empty;
            _State = string.Empty;
            _PostalCode = string.Empty;
            _CountryID = 0;
            _EmergName = string.Empty;
            _EmergPhone = string.Empty;
            _EmergRelation = string.Empty;
            _NickName = string.Empty;
            _isSupervisor = false;
            _isScheduled = false;
            _isResiliant = false;

            // The connection string and data layer are set before anything else touches the
            // database, because the data layer is built from this string.
            _ConnString = vstrConnString;
            _EmployeeData = new Data.Employee(_ConnString);
            _DataLayer = _EmployeeData;
        }

        //Class constructor to set the individual object
        public Employee(System.Guid vintEmployeeID, string vstrConnString) {
            _DateHired = new System.DateTime();
            _birthDate = new System.DateTime();

            _blnIsRealTime = false;
            _strFirstName = "";
            _strLastName = "";

            _EmailAddress = "";
            _MiddleName = "";
            _Suffix = "";
            _Supervisor = System.Guid.Empty;
            _BusinessPhone = string.Empty;
            _FaxNumber = string.Empty;
            _PhoneNumber = string.Empty;
            _StreetAddress = string.Empty;
            _City = string.Empty;
            _Pager = string.Empty;
            _State = string.Empty;
            _PostalCode = string.Empty;
            _CountryID = 0;
            _EmergName = string.Empty;
            _EmergPhone = string.Empty;
            _EmergRelation = string.Empty;
            _NickName = string.Empty;
            _isSupervisor = false;
            _isScheduled = false;
            _isResiliant = false;

            // The data layer fields are assigned before getIndividual runs, so the object is ready
            // before the load starts.
            _ConnString = vstrConnString;
            _EmployeeData = new Data.Employee(_ConnString);
            _DataLayer = _EmployeeData;

            // The key passed in is the employee key; the third constructor reaches the employee
            // through a user-role key instead.
            getIndividual(vintEmployeeID);
        }

        //Class constructor to set the individual object associated with a userrolepkey
        public Employee(string vstrConnString, System.Guid vintUserRolePkey) {
            _DateHired = new System.DateTime();
            _birthDate = new System.DateTime();

            _blnIsRealTime = false;
            _strFirstName = "";
            _strLastName = "";

            _EmailAddress = "";
            _MiddleName = "";
            _Suffix = "";
            _Supervisor = System.Guid.Empty;
            _BusinessPhone = string.Empty;
            _FaxNumber = string.Empty;
            _PhoneNumber = string.Empty;
            _StreetAddress = string.Empty;
            _City = string.Empty;
            _Pager = string.Empty;
            _State = string.Empty;
            _PostalCode = string.Empty;
            _CountryID = 0;
            _EmergName = string.Empty;
            _EmergPhone = string.Empty;
            _EmergRelation = string.Empty;
            _NickName = string.Empty;
            _isSupervisor = false;
            _isScheduled = false;
            _isResiliant = false;

            _ConnString = vstrConnString;
            _EmployeeData = new Data.Employee(_ConnString);
            _DataLayer = _EmployeeData;

            // Looks up the user-role row first, because the employee key is only known after
            // FillRoleData has read it from that row.
            Data.EmployeeUserRole objUserRoleData = new Data.EmployeeUserRole(_ConnString);
            Business.RoleUserEmployee objUserRole = new Business.RoleUserEmployee(_ConnString);
            System.Data.DataTable returnData = objUserRoleData.getIndividualUserRoleByUserRoleID(vintUserRolePkey);
            objUserRole.FillRoleData(returnData);
            // A ref local aliases the _UserProps field itself; a plain local would copy the
            // struct, and the four assignments below would then be lost.
            ref UserRole _with1 = ref _UserProps;
            _with1.Password = objUserRole.Password;
            _with1.RealTimeSite = objUserRole.RealTimeSite;
            _with1.SecurityRole = objUserRole.SecurityRole;
            // PreferredPrinter and PrintLocal are not copied here, so they keep their default
            // values.
            _with1.LogInUserName = objUserRole.LoginUserName;

            //preload the employee with the properties associated with the user id passed in.
            getIndividual(objUserRole.EmployeeID);
            // Set after getIndividual, so the flag reports that the role row that supplied the
            // employee key was found.
            _blnUserRoleExists = true;
        }

        #endregion

        #region " Public Subs "
        //Subroutine to generate a new save for this class
        public override void AddNew() {
            //add the new record
            _intID = _EmployeeData.AddNew(_strFirstName, _strLastName, _strReporting, _ActiveFrom, _blnIsRealTime, _EmailAddress, _MiddleName, _Suffix, _Supervisor, _BusinessPhone, _FaxNumber, _PhoneNumber, _StreetAddress, _City, _Pager, _State, _PostalCode, _CountryID, _EmergName, _EmergPhone, _EmergRelation, _isSupervisor, _isScheduled, _DateHired, _birthDate, _NickName, _isResiliant);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
            //add the contact for the message routing
            EMailContact objEMail = new EMailContact(_ConnString);
            // An empty address skips creating the routing contact, and the employee record is
            // still saved.
            if ((EmailAddress.Length > 0))
                objEMail.AddNew(EmailAddress, FirstName, LastName, System.Guid.Empty, _intID);

            // Every AddNew sends a notice: an add for a scheduled employee and a remove otherwise,
            // so an unscheduled employee is never left listed.
            if (_isScheduled) {
                //notify 6120
                PersonelChanges objChanges = new PersonelChanges();
                objChanges.PersonChange(_intID, Notify6120.Action.add);
                objChanges.SendToMSMQ();
            } else {
                //notify 6120
                PersonelChanges objChanges = new PersonelChanges();
                objChanges.PersonChange(_intID, Notify6120.Action.remove);
                objChanges.SendToMSMQ();
            }
        }

        //Subroutine to generate an update for this class
        public override void Update() {
            //preform the update of this object
            _EmployeeData.Update(_intID, _strFirstName, _strLastName, _strReporting, _ActiveFrom, _blnIsRealTime, _EmailAddress, _MiddleName, _Suffix, _Supervisor, _BusinessPhone, _FaxNumber, _PhoneNumber, _StreetAddress, _City, _Pager, _State, _PostalCode, _CountryID, _EmergName, _EmergPhone, _EmergRelation, _isSupervisor, _isScheduled, _DateHired, _birthDate, _NickName, _isResiliant);
            //update the last updated date for the application
            _dtLastModified = System.DateTime.Now;
            //update the contact for the message routing
            if ((_EmailAddress.Length > 0)) {
                // Builds the contact from the employee key so ContactExists tells whether to
                // update it in place or create a new one.
                EMailContact objEMail = new EMailContact(_ConnString, _intID);
                // ContactExists goes through the Visual Basic conversion to a Boolean before the
                // test.
                if(Cnvrt.ToBoolean(objEMail.ContactExists)) {
                    objEMail.FirstName = FirstName;
                    objEMail.LastName = LastName;
                    objEMail.RecipientAddress = EmailAddress;
                    objEMail.Update();
                }
                else
                    objEMail.AddNew(EmailAddress, FirstName, LastName, System.Guid.Empty, _intID);

            }

            // Mirrors AddNew: each update re-sends the scheduling state, so clearing IsScheduled
            // sends a remove for this key.
            if (_isScheduled) {
                //notify 6120
                PersonelChanges objChanges = new PersonelChanges();
                objChanges.PersonChange(_intID, Notify6120.Action.add);
                objChanges.SendToMSMQ();
            } else {
                //notify 6120
                PersonelChanges objChanges = new PersonelChanges();
                objChanges.PersonChange(_intID, Notify6120.Action.remove);
                objChanges.SendToMSMQ();
            }
        }

        //Subroutine to populate this class
        protected override void FillMe(System.Data.DataTable vData) {
            // Only the first row is read; an empty table leaves every field as it was.
            if ((vData.Rows.Count > 0)) {
                _blnIsRealTime = false;
                // Last_Modified, PKey, FirstName, Reporting and Active_Date are converted without
                // a DBNull check, so a load needs these columns to hold values.
                _dtLastModified = Cnvrt.ToDate(vData.Rows[0]["Last_Modified"]);
                _intID = (System.Guid)vData.Rows[0]["PKey"];
                // The display name is first name, a space, then last name, for example "Ann" and
                // "Lee" give "Ann Lee".
                _strName = Cnvrt.ToString(vData.Rows[0]["FirstName"] + " " + vData.Rows[0]["LastName"]);
                _strFirstName = Cnvrt.ToString(vData.Rows[0]["FirstName"]);
                // A null last name becomes an empty string; the outer ToString then passes the
                // same string through.
                _strLastName = Cnvrt.ToString(Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["LastName"]) ? string.Empty : vData.Rows[0]["LastName"]));

                _strReporting = Cnvrt.ToString(vData.Rows[0]["Reporting"]);
                _ActiveFrom = Cnvrt.ToDate(vData.Rows[0]["Active_Date"]);

                _EmailAddress = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["EmailAddress"]) ? string.Empty : vData.Rows[0]["EmailAddress"]);
                _MiddleName = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["MiddleName"]) ? string.Empty : vData.Rows[0]["MiddleName"]);
                _Suffix = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["Suffix"]) ? string.Empty : vData.Rows[0]["Suffix"]);
                // The cast to Guid needs a Guid value in the column; a null supervisor becomes
                // Guid.Empty, the same value the constructors use for no supervisor.
                _Supervisor = (System.Guid)(System.Convert.IsDBNull(vData.Rows[0]["FKSupervisor"]) ? System.Guid.Empty : vData.Rows[0]["FKSupervisor"]);
                _BusinessPhone = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["BUSPHONE"]) ? string.Empty : vData.Rows[0]["BUSPHONE"]);
                // The null test and the value both use FAXNUMBER.
                _FaxNumber = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["FAXNUMBER"]) ? string.Empty : vData.Rows[0]["FAXNUMBER"]);
                // The HOMEPHONE column fills PhoneNumber, while BUSPHONE fills BusinessPhone
                // above.
                _PhoneNumber = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["HOMEPHONE"]) ? string.Empty : vData.Rows[0]["HOMEPHONE"]);
                _StreetAddress = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["STREETADDRESS"]) ? string.Empty : vData.Rows[0]["STREETADDRESS"]);
                _City = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["CITY"]) ? string.Empty : vData.Rows[0]["CITY"]);
                _Pager = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["PAGERNUMBER"]) ? string.Empty : vData.Rows[0]["PAGERNUMBER"]);
                _State = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["STATE"]) ? string.Empty : vData.Rows[0]["STATE"]);
                _PostalCode = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["ZIP"]) ? string.Empty : vData.Rows[0]["ZIP"]);
                // A null country becomes 0, matching the constructors' starting value.
                _CountryID = Cnvrt.ToInteger(System.Convert.IsDBNull(vData.Rows[0]["COUNTRY"]) ? 0 : vData.Rows[0]["COUNTRY"]);
                _EmergName = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["ECNAME"]) ? string.Empty : vData.Rows[0]["ECNAME"]);
                _EmergPhone = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["ECPHONE"]) ? string.Empty : vData.Rows[0]["ECPHONE"]);
                _EmergRelation = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["ECRELATION"]) ? string.Empty : vData.Rows[0]["ECRELATION"]);
                // Null flags load as false, so a missing IsScheduled makes the next Update send a
                // remove notice.
                _isSupervisor = Cnvrt.ToBoolean(System.Convert.IsDBNull(vData.Rows[0]["IsSupervisor"]) ? false : vData.Rows[0]["IsSupervisor"]);
                _isScheduled = Cnvrt.ToBoolean(System.Convert.IsDBNull(vData.Rows[0]["IsScheduled"]) ? false : vData.Rows[0]["IsScheduled"]);
                // Null dates load as DateTime.MinValue, which equals the default set in the
                // constructors.
                _birthDate = Cnvrt.ToDate(System.Convert.IsDBNull(vData.Rows[0]["BIRTHDAYDT"]) ? System.DateTime.MinValue : vData.Rows[0]["BIRTHDAYDT"]);
                _DateHired = Cnvrt.ToDate(System.Convert.IsDBNull(vData.Rows[0]["HIREDDT"]) ? System.DateTime.MinValue : vData.Rows[0]["HIREDDT"]);
                _NickName = Cnvrt.ToString(System.Convert.IsDBNull(vData.Rows[0]["NickName"]) ? string.Empty : vData.Rows[0]["NickName"]);
            }
        }

        #endregion

        #region " Finalize "

        //Subroutine to terminate this class
        public override void Dispose() {
            //clean up the data layer
            _DataLayer = null;
            // _DataLayer is cleared first, and the data layer is still reachable through
            // _EmployeeData, so it is still disposed.
            _EmployeeData.Dispose();
        }

        #endregion

        #region " Shared Methods "

        //Function to delete record chosen from the employee maint page
        public static void Delete(System.Guid intID, string connstr)
        {
            try
            {
                // The data layer is disposed in the finally block even when Delete throws.
                Data.Employee objEmployee = new Data.Employee(connstr);
                try
                {
                    objEmployee.Delete(intID);
                }
                finally
                {
                    objEmployee.Dispose();
                }
                //notify 6120
                PersonelChanges objChanges = new PersonelChanges();
                // The remove notice is only reached after the delete has succeeded; if it throws,
                // the exception goes to the catch and no notice is sent.
                objChanges.PersonChange(intID, Notify6120.Action.remove);
                objChanges.SendToMSMQ();
            }

            #region " Shared Methods Error Handling "

            catch (System.Exception ex) {
                // Every exception from the delete or the notice is thrown on to the caller.
                throw ex;
            }

            #endregion
        }

        #endregion

        #region " Public Functions "
        /// <summary>
        /// Returns the role object for this employee's key; a role with no stored row comes back
        /// empty except for its employee key.
        /// </summary>
        public RoleEmployee getEmployeeRole(jaltaRen.Lookup.EmployeeRoles venuRole) {
            RoleEmployee objRole = null;
            // The query runs before the switch, so it also runs for TransactionRole, which then
            // throws.
            System.Data.DataTable returnData = _EmployeeData.getEmployeeRole(venuRole, _intID);

            switch (venuRole) {
                case jaltaRen.Lookup.EmployeeRoles.enuUser:
                    objRole = new RoleUserEmployee(_ConnString);
                    // A null table means the role row does not exist; the flag is cleared and the
                    // new object gets the employee key so it can later be saved for this employee.
                    if ((returnData == null)) {
                        _blnUserRoleExists = false;
                        objRole.setEmployeeID = _intID;
                        return objRole;
                    }
                    _blnUserRoleExists = true;
                    // FillRoleData copies the found row into the role object, and the object is
                    // returned after the switch.
                    objRole.FillRoleData(returnData);
                    break;
                case jaltaRen.Lookup.EmployeeRoles.enuExchange:
                    objRole = new RoleExchangeEmployee(_ConnString);
                    if ((returnData == null)) {
                        _blnExchangeRoleExists = false;
                        objRole.setEmployeeID = _intID;
                        return objRole;
                    }
                    _blnExchangeRoleExists = true;
                    objRole.FillRoleData(returnData);
                    break;
                case jaltaRen.Lookup.EmployeeRoles.TransactionRole:
                    // TransactionRole is rejected with an exception.
                    throw new System.Exception("Role not supported.");
            }

            // An enum value with no case here leaves objRole null, so null is returned.
            return objRole;
        }

        /// <summary>
        /// Returns -1 when no row matches the user name, otherwise the PKey of the first row
        /// converted to an int.
        /// </summary>
        public static int GetUserIDByUserName(string userName, string ConnString) {
            System.Data.DataTable dt = DataUtilities.GetUserByUserName(userName, ConnString);
            if ((dt.Rows.Count == 0))
                return -1;
            else
                return Cnvrt.ToInteger(dt.Rows[0]["PKey"]);
        }


        #endregion
        #region " Shared Delete Functions "

        //Subroutine to delete a list of records
        public static void DeleteList(System.Collections.ArrayList intIDs, string connstr)
        {
            // All keys are deleted in a single data-layer call, and the finally block disposes the
            // data layer even if that call throws.
            Data.Employee objEmployee = new Data.Employee(connstr);
            try
            {
                objEmployee.Delete(intIDs);
            }
            finally
            {
                objEmployee.Dispose();
            }
            //notify 6120
            PersonelChanges objChanges = new PersonelChanges();
            // One remove notice is queued per deleted key, then all of them go out in a single
            // SendToMSMQ call; an empty list queues nothing before the send.
            for (int i = 0; i <= (intIDs.Count - 1); i++)
            {
                // Every item in the list must be a Guid or this cast throws.
                objChanges.PersonChange((System.Guid)intIDs[i], Notify6120.Action.remove);
            }
            objChanges.SendToMSMQ();
        }

        #endregion
        #region " Shared Query Methods "

        ///<summary>
        /// Gets all the supervisors in the database.
        ///</summary>
        public static System.Data.DataView GetAllSupervisors(string ConnStr)
        {
            Data.Employee objEmp = new Data.Employee(ConnStr);
            // Loads every employee and filters the view, not the table, so the returned view holds
            // only supervisors while its table still holds all rows.
            System.Data.DataTable tblEmp = objEmp.getAll();
            // The filter matches rows whose IsSupervisor column equals 1.
            tblEmp.DefaultView.RowFilter = "IsSupervisor = 1";
            return tblEmp.DefaultView;
        }

        ///<summary>
        /// Creates the admin account.
        ///</summary>
        public static void CreateAdminAccount(string ConnStr, int language)
        {
            // The language argument goes straight to the data layer, which is disposed whether or
            // not the creation succeeds.
            Data.Employee objEmp = new Data.Employee(ConnStr);
            try
            {
                objEmp.CreateDefaultAdminAccount(language);
            }
            finally
            {
                objEmp.Dispose();
            }
        }

        ///<summary>
        /// Sets the associated device names to employee name for all employees.
        ///</summary>
        public static void SetAssociatedDeviceNamesToEmployeeNameForAllEmployees(string ConnStr)
        {
            // One data-layer call handles all employees; the finally block disposes the layer even
            // on failure.
            Data.Employee objEmp = new Data.Employee(ConnStr);
            try
            {
                objEmp.SetAssociatedDeviceNamesToEmployeeNameForAllEmployees();
            }
            finally
            {
                objEmp.Dispose();
            }
        }

        ///<summary>
        /// Tests to see if the medias selected are on the same cluster.
        ///</summary>
        public static bool SelectedMediasOnSameCluster(string pKeys, string ConnString)
        {
            // Any returned row means true; only an empty result gives false.
            if (DataUtilities.SelectedMediasOnSameCluster(pKeys, ConnString).Rows.Count == 0)
                return false;
            else
                return true;
        }

        #endregion
        #region "Custom Types"

        ///<summary>
        ///     This is used to generate the required information for establishing a user in the system
        ///Created on 7/22/2004 1:41:44 PM
        ///</summary>
        public struct UserRole {
            ///<summary>
            ///     This login is associated with this user, and is unqiue amoung all users.
            ///Created on 7/22/2004 1:42:20 PM
            ///</summary>
            public string LogInUserName;
            ///<summary>
            ///     This is the users password for accessing the system.
            ///Created on 7/22/2004 1:42:56 PM
            ///</summary>
            public string Password;
            ///<summary>
            ///     This is the real-time site the user will log into when starting jaltaRen.
            ///Created on 7/22/2004 1:43:25 PM
            ///</summary>
            public System.Guid RealTimeSite;
            ///<summary>
            ///     This is the security role the user will be associated with.
            ///Created on 7/22/2004 1:43:56 PM
            ///</summary>
            public System.Guid SecurityRole;
            ///<summary>
            ///     This is the preferred printer the user will be able to print to.
            ///Created on 7/22/2004 1:44:14 PM
            ///</summary>
            public string PreferredPrinter;
            ///<summary>
            ///     This indicates whether this users PDF's will only print locally or not.
            ///Created on 7/22/2004 1:44:37 PM
            ///</summary>
            public bool PrintLocal;
        }

        #endregion
    }

    #endregion
}
