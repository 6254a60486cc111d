/*
 * Holds the Exchange settings of one employee, a back-office URL and a public folder name, and
 * moves them to and from the database through an EmployeeExchangeRole data object. FillRoleData
 * loads the first row, and AddRole keeps the returned key in _intID for later UpdateRole and
 * DeleteRole calls. A static helper checks whether a folder name is already taken.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace jaltaRen.Configuration.Business
{
    public class RoleExchangeEmployee : RoleEmployee
    {
        #region Declarations
        private jaltaRen.Configuration.Data.EmployeeExchangeRole _ExchangeData;
        /// <summary>
        /// "not set" holds only until FillRoleData runs; an empty table replaces it with null.
        /// </summary>
        private string _strBackOfficeURL = "not set";
        #endregion
        internal RoleExchangeEmployee(string vstrConnString)
        {
            _ConnString = vstrConnString;
            _ExchangeData = new jaltaRen.Configuration.Data.EmployeeExchangeRole(_ConnString);
        }
        #region Properties
        private string _strPublicFolderName;
        public string PublicFolderName
        {
            get
            {
                return _strPublicFolderName;
            }
            set
            {
                _strPublicFolderName = value;
            }
        }
        public string BackOfficeURL
        {
            get { return _strBackOfficeURL; }
            set { _strBackOfficeURL = value; }
        }
        #endregion
        internal override void FillRoleData(DataTable vData)
        {
            if (vData.Rows.Count > 0)
            {
                _intEmployeeID = (vData.Rows[0]["FKEmployee"] == null) ? new Guid() : (Guid)vData.Rows[0]["FKEmployee"];
                _intID = (vData.Rows[0]["PKey"] == null) ? new Guid() : (Guid)vData.Rows[0]["PKey"];
                _strBackOfficeURL = Conversions.ToString(vData.Rows[0]["BackOfficeURL"]);
                _strPublicFolderName = Conversions.ToString(vData.Rows[0]["EmployeePublicFolderName"]);
            }
            else
            {
                _intEmployeeID = new Guid();
                _intID = new Guid();
                _strBackOfficeURL = null;
                _strPublicFolderName = null;
            }
        }

        public override bool AddRole()
        {
            // Only the URL and the employee key are sent here; PublicFolderName is passed only by
            // UpdateRole.
            _intID = _ExchangeData.AddNew(_strBackOfficeURL, _intEmployeeID);
            return default;
        }

        public override bool UpdateRole()
        {
            // The argument order differs from AddNew: URL, folder name, role key, then employee
            // key.
            _ExchangeData.Update(_strBackOfficeURL, _strPublicFolderName, _intID, _intEmployeeID);
            return default;
        }

        public override bool DeleteRole()
        {
            _ExchangeData.Delete(_intID);
            return default;
        }
        public override void Dispose()
        {
            _ExchangeData.Dispose();
        }

        /// <summary>
        /// Builds its own data object on the given connection string, so it can be called without a
        /// loaded role. It returns true only when the data call returns exactly 1, so a result of 0
        /// or 2 gives false.
        /// </summary>
        public static bool PublicFolderNameInUse(Guid FKEmployeeID, string sFolderName, string sConnection)
        {
            jaltaRen.Configuration.Data.EmployeeExchangeRole exchangeData = new jaltaRen.Configuration.Data.EmployeeExchangeRole(sConnection);
            return (exchangeData.PublicFolderNameIsUse(FKEmployeeID, sFolderName) == 1);
        }
    }
}
