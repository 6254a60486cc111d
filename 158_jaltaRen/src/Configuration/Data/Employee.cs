/*
 * Reads and writes employee records, and the lists tied to an employee, through stored procedures
 * on the inherited connection _objCNN. getStoredProc maps the generic and group-membership
 * operations to procedure names. AddNew and Update build one parameter per field, turn empty
 * values into database NULL, and treat a positive return code as a duplicate reporting value. The
 * other methods query agents, roles, extensions and account codes by employee or site and return
 * DataTables. getEmployeeRole alone builds its own SqlCommand and uses the inherited _objDA field
 * as a temporary adapter.
 */
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using jaltaRen.Lookup;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


using System;
namespace jaltaRen.Configuration.Data
{
    public class Employee : BaseBelongsToGroupData
    {
        /// <summary>
        /// Parameter names shared by AddNew and Update, so both calls bind the same procedure
        /// arguments.
        /// </summary>
        private const string SPROC_PARAM_FIRST_NAME = "@FirstName";
        private const string SPROC_PARAM_LAST_NAME = "@LastName";
        private const string SPROC_PARAM_IS_REALTIME = "@IsRealTime";
        private const string SPROC_PARAM_ACTIVE_FROM = "@ActiveFrom";
        /// <summary>
        /// Code passed to PFDataException, together with the reporting string, when AddNew or
        /// Update receives a return code above 0.
        /// </summary>
        private const int DUP_REPORTING = 8;

        public Employee(string vstrConnString)
            : base(vstrConnString)
        {
        }

        /// <summary>
        /// Seven operations are mapped, four of them for group membership: getMembersOf,
        /// getNonMembersOf, AddToGroup and RemoveFromGroup. AddNew and Update are not mapped. Any
        /// unmapped value throws an Exception naming the value and this type.
        /// </summary>
        protected override string getStoredProc(enuStoredProcName vintStoredProc)
        {
            string Result;
            switch (vintStoredProc)
            {
                case enuStoredProcName.Delete:
                    {
                        Result = "legacy_proc_Config_DeleteEmployee";
                        break;
                    }

                case enuStoredProcName.getAll:
                    {
                        Result = "legacy_proc_Config_getAllEmployees";
                        break;
                    }

                case enuStoredProcName.getIndividual:
                    {
                        Result = "legacy_proc_Config_getIndividualEmployee";
                        break;
                    }

                case enuStoredProcName.getMembersOf:
                    {
                        Result = "legacy_proc_Config_getGroupsEmployeeIn";
                        break;
                    }

                case enuStoredProcName.getNonMembersOf:
                    {
                        Result = "legacy_proc_Config_getGroupsEmployeeNotIn";
                        break;
                    }

                case enuStoredProcName.AddToGroup:
                    {
                        Result = "legacy_proc_Config_AddEmployeeToEmployeeGroup";
                        break;
                    }

                case enuStoredProcName.RemoveFromGroup:
                    {
                        Result = "legacy_proc_Config_RemoveEmployeeFromEmployeeGroup";
                        break;
                    }

                default:
                    throw new Exception("Stored Procedure: " + vintStoredProc + " not defined for " + GetType() + ".");
            }

            return Result;
        }


        /// <summary>
        /// Creates an employee with only a name, reporting number, start date and real-time flag
        /// (the quick setup's form); every other detail is left empty, hired on the start date.
        /// </summary>
        public Guid AddNew(string vstrFirstName, string vstrLastName, string vstrReporting, DateTime vdtActiveFrom, bool vblnIsRealTime)
        {
            // Passes 22 trailing arguments. Most are the long overload's empty markers
            // (string.Empty, Guid.Empty, 0, DateTime.MinValue), which it converts to NULL. The
            // exceptions are EmailAddress, which is sent as an empty string, the two flags, which
            // go as 0, and DateHired, which receives vdtActiveFrom instead of a marker.
            return AddNew(vstrFirstName, vstrLastName, vstrReporting, vdtActiveFrom, vblnIsRealTime, string.Empty, string.Empty, string.Empty, Guid.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, string.Empty, string.Empty, string.Empty, false, false, vdtActiveFrom, DateTime.MinValue, string.Empty, false);
        }

        /// <summary>
        /// All parameters go into one ExecuteSprocAddNew call on _objCNN, with the Int ReturnValue
        /// parameter passed as its own argument. The Guid it returns reaches the caller only when
        /// that return code is 0 or lower.
        /// </summary>
        public Guid AddNew(string vstrFirstName, string vstrLastName, string vstrReporting, DateTime vdtActiveFrom, bool vblnIsRealTime, string EmailAddress, string MiddleName, string Suffix, Guid Supervisor, string BusinessPhone, string FaxNumber, string PhoneNumber, string StreetAddress, string City, string Pager, string State, string PostalCode, int CountryID, string EmergName, string EmergPhone, string EmergRelation, bool IsSupervisor, bool IsScheduled, DateTime DateHired, DateTime BirthDate, string NickName, bool vbIsResiliant)
        {
            var sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            // Empty strings, Guid.Empty, DateTime.MinValue and CountryID 0 are sent as DBNull, so
            // the database stores NULL rather than a sentinel value. EmailAddress and FirstName
            // are sent as given. Flags go as 0 or 1; System.Math.Abs(-1) is 1. NickName is compared
            // without regard to case, which only matters for the empty check. Because Length and
            // Equals are called on them, a null string throws NullReferenceException instead of
            // becoming NULL.
            var newID = DataUtilities.ExecuteSprocAddNew("legacy_proc_Config_AddEmployee", _objCNN, sparamReturn, new SqlParameter(SPROC_PARAM_FIRST_NAME, vstrFirstName), new SqlParameter(SPROC_PARAM_LAST_NAME, RuntimeHelpers.GetObjectValue(Interaction.IIf(vstrLastName.Length == 0, DBNull.Value, vstrLastName))), new SqlParameter("@Reporting", vstrReporting), new SqlParameter(SPROC_PARAM_IS_REALTIME, System.Math.Abs(-(vblnIsRealTime ? 1 : 0))), new SqlParameter(SPROC_PARAM_ACTIVE_FROM, vdtActiveFrom), new SqlParameter("@EmailAddress", EmailAddress), new SqlParameter("@MiddleName", RuntimeHelpers.GetObjectValue(Interaction.IIf(MiddleName.Equals(string.Empty), DBNull.Value, MiddleName))), new SqlParameter("@Suffix", RuntimeHelpers.GetObjectValue(Interaction.IIf(Suffix.Equals(string.Empty), DBNull.Value, Suffix))), new SqlParameter("@Supervisor", RuntimeHelpers.GetObjectValue(Interaction.IIf(Supervisor.Equals(Guid.Empty), DBNull.Value, Supervisor))), new SqlParameter("@BusinessPhone", RuntimeHelpers.GetObjectValue(Interaction.IIf(BusinessPhone.Length == 0, DBNull.Value, BusinessPhone))), new SqlParameter("@FaxNumber", RuntimeHelpers.GetObjectValue(Interaction.IIf(FaxNumber.Length == 0, DBNull.Value, FaxNumber))), new SqlParameter("@PhoneNumber", RuntimeHelpers.GetObjectValue(Interaction.IIf(PhoneNumber.Length == 0, DBNull.Value, PhoneNumber))), new SqlParameter("@StreetAddress", RuntimeHelpers.GetObjectValue(Interaction.IIf(StreetAddress.Length == 0, DBNull.Value, StreetAddress))), new SqlParameter("@City", RuntimeHelpers.GetObjectValue(Interaction.IIf(City.Length == 0, DBNull.Value, City))), new SqlParameter("@Pager", RuntimeHelpers.GetObjectValue(Interaction.IIf(Pager.Length == 0, DBNull.Value, Pager))), new SqlParameter("@State", RuntimeHelpers.GetObjectValue(Interaction.IIf(State.Length == 0, DBNull.Value, State))), new SqlParameter("@PostalCode", RuntimeHelpers.GetObjectValue(Interaction.IIf(PostalCode.Length == 0, DBNull.Value, PostalCode))), new SqlParameter("@CountryID", RuntimeHelpers.GetObjectValue(Interaction.IIf(CountryID == 0, DBNull.Value, CountryID))), new SqlParameter("@EmergencyName", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergName.Length == 0, DBNull.Value, EmergName))), new SqlParameter("@EmergencyPhone", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergPhone.Length == 0, DBNull.Value, EmergPhone))), new SqlParameter("@EmergencyRelation", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergRelation.Length == 0, DBNull.Value, EmergRelation))), new SqlParameter("@IsSupervisor", System.Math.Abs(-(IsSupervisor ? 1 : 0))), new SqlParameter("@IsScheduled", System.Math.Abs(-(IsScheduled ? 1 : 0))), new SqlParameter("@DateHired", RuntimeHelpers.GetObjectValue(Interaction.IIf(DateHired.Equals(DateTime.MinValue), DBNull.Value, DateHired))), new SqlParameter("@BirthDate", RuntimeHelpers.GetObjectValue(Interaction.IIf(BirthDate.Equals(DateTime.MinValue), DBNull.Value, BirthDate))), new SqlParameter("@NickName", RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(NickName, string.Empty, true) == 0, DBNull.Value, NickName))));
            // A code such as 1 throws PFDataException with DUP_REPORTING and vstrReporting after
            // the procedure has run, so the caller gets no id.
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }

            return newID;
            
        }

        public void Update(Guid vintID, string vstrFirstName, string vstrLastName, string vstrReporting, DateTime vdtActiveFrom, bool vbitIsRealTime, string EmailAddress, string MiddleName, string Suffix, Guid Supervisor, string BusinessPhone, string FaxNumber, string PhoneNumber, string StreetAddress, string City, string Pager, string State, string PostalCode, int CountryID, string EmergName, string EmergPhone, string EmergRelation, bool IsSuperVisor, bool IsScheduled, DateTime DateHired, DateTime BirthDate, string NickName, bool vbIsResiliant)
        { 
            SqlParameter sparamReturn = new SqlParameter();
            sparamReturn.Direction = ParameterDirection.ReturnValue;
            sparamReturn.SqlDbType = SqlDbType.Int;
            DataUtilities.ExecuteSprocNoReturn("legacy_proc_Config_UpdateEmployee", ref _objCNN, new SqlParameter(SPROC_PARAM_FIRST_NAME, vstrFirstName), new SqlParameter(SPROC_PARAM_LAST_NAME, RuntimeHelpers.GetObjectValue(Interaction.IIf(vstrLastName.Length == 0, DBNull.Value, vstrLastName))), new SqlParameter("@Reporting", vstrReporting), new SqlParameter(SPROC_PARAM_IS_REALTIME, System.Math.Abs(-(vbitIsRealTime ? 1 : 0))), new SqlParameter(SPROC_PARAM_ACTIVE_FROM, vdtActiveFrom), new SqlParameter("@ID", vintID), new SqlParameter("@EmailAddress", EmailAddress), new SqlParameter("@MiddleName", RuntimeHelpers.GetObjectValue(Interaction.IIf(MiddleName.Equals(string.Empty), DBNull.Value, MiddleName))), new SqlParameter("@Suffix", RuntimeHelpers.GetObjectValue(Interaction.IIf(Suffix.Equals(string.Empty), DBNull.Value, Suffix))), new SqlParameter("@Supervisor", RuntimeHelpers.GetObjectValue(Interaction.IIf(Supervisor.Equals(Guid.Empty), DBNull.Value, Supervisor))), new SqlParameter("@BusinessPhone", RuntimeHelpers.GetObjectValue(Interaction.IIf(BusinessPhone.Length == 0, DBNull.Value, BusinessPhone))), new SqlParameter("@FaxNumber", RuntimeHelpers.GetObjectValue(Interaction.IIf(FaxNumber.Length == 0, DBNull.Value, FaxNumber))), new SqlParameter("@PhoneNumber", RuntimeHelpers.GetObjectValue(Interaction.IIf(PhoneNumber.Length == 0, DBNull.Value, PhoneNumber))), new SqlParameter("@StreetAddress", RuntimeHelpers.GetObjectValue(Interaction.IIf(StreetAddress.Length == 0, DBNull.Value, StreetAddress))), new SqlParameter("@City", RuntimeHelpers.GetObjectValue(Interaction.IIf(City.Length == 0, DBNull.Value, City))), new SqlParameter("@Pager", RuntimeHelpers.GetObjectValue(Interaction.IIf(Pager.Length == 0, DBNull.Value, Pager))), new SqlParameter("@State", RuntimeHelpers.GetObjectValue(Interaction.IIf(State.Length == 0, DBNull.Value, State))), new SqlParameter("@PostalCode", RuntimeHelpers.GetObjectValue(Interaction.IIf(PostalCode.Length == 0, DBNull.Value, PostalCode))), new SqlParameter("@CountryID", RuntimeHelpers.GetObjectValue(Interaction.IIf(CountryID == 0, DBNull.Value, CountryID))), new SqlParameter("@EmergencyName", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergName.Length == 0, DBNull.Value, EmergName))), new SqlParameter("@EmergencyPhone", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergPhone.Length == 0, DBNull.Value, EmergPhone))), new SqlParameter("@EmergencyRelation", RuntimeHelpers.GetObjectValue(Interaction.IIf(EmergRelation.Length == 0, DBNull.Value, EmergRelation))), new SqlParameter("@IsSupervisor", System.Math.Abs(-(IsSuperVisor ? 1 : 0))), new SqlParameter("@IsScheduled", System.Math.Abs(-(IsScheduled ? 1 : 0))), new SqlParameter("@DateHired", RuntimeHelpers.GetObjectValue(Interaction.IIf(DateHired.Equals(DateTime.MinValue), DBNull.Value, DateHired))), new SqlParameter("@BirthDate", RuntimeHelpers.GetObjectValue(Interaction.IIf(BirthDate.Equals(DateTime.MinValue), DBNull.Value, BirthDate))), new SqlParameter("@NickName", RuntimeHelpers.GetObjectValue(Interaction.IIf(Operators.CompareString(NickName, string.Empty, true) == 0, DBNull.Value, NickName))), sparamReturn);
            // The return code is read after the call; any value above 0 throws PFDataException
            // with the reporting string.
            if (Operators.ConditionalCompareObjectGreater(sparamReturn.Value, 0, true))
            {
                throw new PFDataException(DUP_REPORTING, new[] { vstrReporting });
            }
        }

        public DataTable getEmployeeAgents(Guid vintEmployeeID, Guid SiteKey)
        {
            SqlParameter siteParam = new SqlParameter();
            siteParam.ParameterName = "@SiteID";
            siteParam.SqlDbType = SqlDbType.UniqueIdentifier;
            // Guid.Empty means no site was chosen and is sent as NULL; any other Guid is sent
            // unchanged.
            if (SiteKey.Equals(Guid.Empty))
            {
                siteParam.Value = DBNull.Value;
            }
            else
            {
                siteParam.Value = SiteKey;
            }

            return DataUtilities.ExecuteSproc("legacy_proc_Config_getEmployeeAgents", ref _objCNN, new SqlParameter("@ID", vintEmployeeID), siteParam);
        }

        public DataTable getEmployeeAgentsWithMediaServers(Guid vintEmployeeID, Guid SiteKey)
        {
            SqlParameter siteParam = new SqlParameter();
            siteParam.ParameterName = "@SiteID";
            siteParam.SqlDbType = SqlDbType.UniqueIdentifier;
            if (SiteKey.Equals(Guid.Empty))
            {
                siteParam.Value = DBNull.Value;
            }
            else
            {
                siteParam.Value = SiteKey;
            }

            return DataUtilities.ExecuteSproc("legacy_proc_Config_getEmployeeAgentsWithMediaServers", ref _objCNN, new SqlParameter("@ID", vintEmployeeID), siteParam);
        }

        /// <summary>
        /// Unlike the agent queries, vSiteKey is bound directly. Guid.Empty is therefore sent as an
        /// all-zero Guid rather than NULL, and the parameter type is inferred from the value.
        /// </summary>
        public DataTable getEmployeeNonAgents(Guid vSiteKey )
        {

            return DataUtilities.ExecuteSproc("legacy_proc_Config_getEmployeeNonAgents", ref _objCNN, new SqlParameter("@SiteID", vSiteKey));
        }

        public DataTable getEmployeeNonAgentsWithMediaServers(Guid vSiteKey)
        {

            return DataUtilities.ExecuteSproc("legacy_proc_Config_getEmployeeNonAgentsWithMediaServers", ref _objCNN, new SqlParameter("@SiteID",  vSiteKey));
        }

        /// <summary>
        /// Chooses the procedure by role: enuExchange and enuUser each have one. enu6120 throws
        /// NotImplementedException before any command is built.
        /// </summary>
        public DataTable getEmployeeRole(EmployeeRoles venuRole, Guid vintEmployeeID)
        {
            DataTable Result;
            string sprocName = default;
            switch (venuRole)
            {
                case EmployeeRoles.enuExchange:
                    {
                        sprocName = "legacy_proc_Config_getEmployeeExchangeAttributes";
                        break;
                    }

                case EmployeeRoles.enuUser:
                    {
                        sprocName = "legacy_proc_Config_getEmployeeUserAttributes";
                        break;
                    }

                case EmployeeRoles.enu6120:
                    {
                        throw new NotImplementedException("Cannot retrieve 6120 employee attributes from this class, use the proper role class");
                    }
            }

            // Builds the command itself instead of calling DataUtilities. @ID is typed
            // UniqueIdentifier, and the rows are filled through a new SqlDataAdapter kept in the
            // inherited _objDA field.
            var objCommand = new SqlCommand();
            var objData = new DataTable();
            objCommand.Connection = _objCNN;
            objCommand.CommandText = sprocName;
            objCommand.CommandType = CommandType.StoredProcedure;
            objCommand.Parameters.Add("@ID", System.Data.SqlDbType.UniqueIdentifier).Value = vintEmployeeID;
            _objDA = new SqlDataAdapter();
            _objDA.SelectCommand = objCommand;
            _ = _objDA.Fill(objData);
            // Drops the local command reference and sets the shared _objDA field back to null once
            // Fill has returned.
            objCommand = null;
            _objDA = null;
            // An empty result is reported as null, not as an empty DataTable, so callers must
            // check for null before reading rows.
            if (objData.Rows.Count > 0)
            {
                Result = objData;
            }
            else
            {
                Result = null;
            }

            return Result;
        }
        public void CreateDefaultAdminAccount( int language)
        {
            DataUtilities.ExecuteSprocNoReturn("proc_Config_Employee_CreateAdminAccount", ref _objCNN, new SqlParameter("@Language", language));
         }

        public DataTable getEmployeeExtensions(Guid empPkey)
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_GetEmployeeExtensions", ref _objCNN, new SqlParameter("@FKEmployee", empPkey));
        }
        public DataTable getEmployeeNonExtensions(Guid empPkey)
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_GetEmployeeNonExtensions", ref _objCNN, new SqlParameter("@FKEmployee", empPkey));
        }
        public DataTable getEmployeeAccountCodes(Guid empPkey)
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_GetEmployeeAccountCodes", ref _objCNN, new SqlParameter("@FKEmployee", empPkey));
        }
        public DataTable getEmployeeNonAccountCodes(Guid empPkey)
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_GetEmployeeNonAccountCodes", ref _objCNN, new SqlParameter("@FKEmployee", empPkey));
        }

        /// <summary>
        /// Runs the procedure with no parameters for every employee at once, and returns
        /// ExecuteSproc's result typed only as object.
        /// </summary>
        public object SetAssociatedDeviceNamesToEmployeeNameForAllEmployees()
        {
            return DataUtilities.ExecuteSproc("legacy_proc_Config_SetAllEmployeeAssociatedDevicesToEmployeeNames", ref _objCNN);
        }
    }
}
