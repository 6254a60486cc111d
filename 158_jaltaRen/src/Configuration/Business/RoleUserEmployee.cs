/*
 * Represents an employee's user login, with credentials, security role, real-time site, and print
 * and mail preferences, and passes these between a DataTable row and the EmployeeUserRole data
 * object. FillRoleData loads or clears the protected fields, and the properties expose them.
 * AddRole, UpdateRole and DeleteRole send the fields to the data object, and their overloads take
 * every value as arguments and copy them back into the fields. A static helper checks that a login
 * name is unique for an employee, using its own short-lived data object.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using jaltaRen.Configuration.Data;
using System.Data;

namespace jaltaRen.Configuration.Business
{

	public class RoleUserEmployee : RoleEmployee
	{
		protected EmployeeUserRole _UserData;
		protected string _strLoginUserName;
		protected string _strPassword;
		protected DateTime _dtCreated;
		protected DateTime _dtLastLogin;
		protected Guid _intRealTimeSite;
		protected Guid _intSecurityRole;
		protected string _MailServer;
		protected string _PreferredPrinter;
		protected bool _PrintLocal;
		protected bool _UseEmpEmailForReportDistribution;

		internal RoleUserEmployee(string vstrConnString)
		{
			_ConnString = vstrConnString;
			_UserData = new EmployeeUserRole(_ConnString);
		}

		/// <summary>
		/// Exposed as text though stored as a bool: the getter gives "True" or "False", and the
		/// setter goes through Conversions.ToBoolean, which also accepts numeric text such as "0"
		/// and throws for other strings.
		/// </summary>
		public string UseEmpEmailForReportDistribution
		{
			get { return Conversions.ToString(_UseEmpEmailForReportDistribution); }
			set { _UseEmpEmailForReportDistribution = Conversions.ToBoolean(value); }
		}

		public string PreferredPrinter
		{
			get { return _PreferredPrinter; }
			set { _PreferredPrinter = value; }
		}

		public bool PrintLocal
		{
			get { return _PrintLocal; }
			set { _PrintLocal = value; }
		}

		public string MailServer
		{
			get { return _MailServer; }
			set { _MailServer = value; }
		}

		public Guid SecurityRole
		{
			get { return _intSecurityRole; }
			set { _intSecurityRole = value; }
		}

		public Guid RealTimeSite
		{
			get { return _intRealTimeSite; }
			set { _intRealTimeSite = value; }
		}

		/// <summary>
		/// LastLogin and DateCreated have no setters; they change only through FillRoleData and,
		/// for DateCreated, AddRole.
		/// </summary>
		public DateTime LastLogin
		{
			get { return _dtLastLogin; }
		}

		public DateTime DateCreated
		{
			get { return _dtCreated; }
		}

		public string LoginUserName
		{
			get { return _strLoginUserName; }
			set { _strLoginUserName = value; }
		}

		public string Password
		{
			get { return _strPassword; }
			set { _strPassword = value; }
		}

		internal override void FillRoleData(DataTable vData)
		{
			if (vData.Rows.Count > 0)
			{
				_dtCreated = Conversions.ToDate(vData.Rows[0]["Created"]);
				_dtLastLogin = Conversions.ToDate(vData.Rows[0]["LastLogin"]);
				_strLoginUserName = Conversions.ToString(vData.Rows[0]["LoginUserName"]);
				_strPassword = Conversions.ToString(vData.Rows[0]["Password"]);
				// AttributePkey, FKEmployee and FKSecurityRole are cast directly, so a DBNull in
				// any of them throws InvalidCastException; only FKRealTimeSite is mapped to
				// Guid.Empty.
				_intID = (Guid)vData.Rows[0]["AttributePkey"];
				_intEmployeeID = (Guid)vData.Rows[0]["FKEmployee"];
				_intRealTimeSite = (Guid)Interaction.IIf(vData.Rows[0]["FKRealTimeSite"] == DBNull.Value, System.Guid.Empty, vData.Rows[0]["FKRealTimeSite"]);
				_intSecurityRole = (Guid)vData.Rows[0]["FKSecurityRole"];
				// A null MailServer becomes an empty string, but a null PreferredPrinter becomes
				// null, so callers must handle both forms.
				_MailServer = Conversions.ToString(Interaction.IIf(vData.Rows[0]["MailServer"] == DBNull.Value, string.Empty, vData.Rows[0]["MailServer"]));
				_PreferredPrinter = Conversions.ToString(Interaction.IIf(vData.Rows[0]["PreferredPrinter"] == DBNull.Value, null, vData.Rows[0]["PreferredPrinter"]));
				_PrintLocal = Conversions.ToBoolean(vData.Rows[0]["PrintLocally"]);
				_UseEmpEmailForReportDistribution = Conversions.ToBoolean(vData.Rows[0]["UseEmpEmailForReportDistribution"]);
			}
			else
			{
				// An empty table clears the fields so a reused object holds no earlier user.
				_dtCreated = DateTime.MinValue;
				_dtLastLogin = DateTime.MinValue;
				_strLoginUserName = null;
				_strPassword = null;
				_intID = System.Guid.Empty;
				_intEmployeeID = System.Guid.Empty;
				_intRealTimeSite = System.Guid.Empty;
				_intSecurityRole = System.Guid.Empty;
				_MailServer = string.Empty;
				_PreferredPrinter = null;
				_PrintLocal = false;
				_UseEmpEmailForReportDistribution = false;
			}
		}

		public override bool DeleteRole()
		{
			// Deletes by the login record key (_intID), which FillRoleData reads from the
			// AttributePkey column.
			_UserData.Delete(_intID);
			return false;
		}

		public override bool AddRole()
		{
			_intID = _UserData.AddNew(_strLoginUserName, _strPassword, _intRealTimeSite, _intSecurityRole, _intEmployeeID, _MailServer, _PreferredPrinter, _PrintLocal, _UseEmpEmailForReportDistribution);
			// DateCreated is set from the local clock rather than read back from the database, and
			// LastLogin is left unchanged.
			_dtCreated = DateTime.Now;
			return false;
		}

		public bool AddRole(string vstrLoginUserName, string vstrPassword, Guid vintRealTimeSite, Guid vintSecurityRole, Guid vintEmployeeID, string vMailServer, string vPreferredPrinter, bool vPrintLocal, bool vUseEmpEmailForReportDistribution)
		{
			// The fields are assigned only after AddNew returns, so a failed insert leaves the
			// object as it was.
			_intID = _UserData.AddNew(vstrLoginUserName, vstrPassword, vintRealTimeSite, vintSecurityRole, vintEmployeeID, vMailServer, vPreferredPrinter, vPrintLocal, vUseEmpEmailForReportDistribution);
			_dtCreated = DateTime.Now;
			_intEmployeeID = vintEmployeeID;
			_intRealTimeSite = vintRealTimeSite;
			_intSecurityRole = vintSecurityRole;
			_strLoginUserName = vstrLoginUserName;
			_strPassword = vstrPassword;
			_MailServer = vMailServer;
			_PreferredPrinter = vPreferredPrinter;
			_PrintLocal = vPrintLocal;
			_UseEmpEmailForReportDistribution = vUseEmpEmailForReportDistribution;
			return false;
		}

		public override bool UpdateRole()
		{
			_UserData.Update(_intID, _strLoginUserName, _strPassword, _intRealTimeSite, _intSecurityRole, _intEmployeeID, _MailServer, _PreferredPrinter, _PrintLocal, _UseEmpEmailForReportDistribution);
			return false;
		}

		public bool UpdateRole(Guid vintUserRoleID, string vstrLoginUserName, string vstrPassword, Guid vintRealTimeSite, Guid vintSecurityRole, Guid vintEmployeeID, string vMailServer, string vPreferredPrinter, bool vPrintLocal, bool vUseEmpEmailForReportDistribution)
		{
			// The passed record ID is used only for this call and _intID is not changed, so a
			// later parameterless UpdateRole still targets the earlier record.
			_UserData.Update(vintUserRoleID, vstrLoginUserName, vstrPassword, vintRealTimeSite, vintSecurityRole, vintEmployeeID, vMailServer, vPreferredPrinter, vPrintLocal, vUseEmpEmailForReportDistribution);
			_intEmployeeID = vintEmployeeID;
			_intRealTimeSite = vintRealTimeSite;
			_intSecurityRole = vintSecurityRole;
			_strLoginUserName = vstrLoginUserName;
			_strPassword = vstrPassword;
			_MailServer = vMailServer;
			_PreferredPrinter = vPreferredPrinter;
			_PrintLocal = vPrintLocal;
			_UseEmpEmailForReportDistribution = vUseEmpEmailForReportDistribution;
			return false;
		}

		public override void Dispose()
		{
			_UserData.Dispose();
		}
        public static bool ValidateUserNameUnique(Guid EmployeePkey, string UserName, string ConnStr)
        {
            // The finally block disposes the temporary data object whether the check returns or
            // throws.
            EmployeeUserRole UserData = new EmployeeUserRole(ConnStr);
            try
            {
                return UserData.ValidateUserIsNameUnique(UserName, EmployeePkey);
            }
            finally
            {
                UserData.Dispose();
            }
        }

    }

}
