/*
 * Console entry point that makes an account an administrator employee in the configuration
 * database and reports the outcome as a process exit code. Main logs in and asks
 * GetEmployeeCreationData for account details that depend on the enterprise authentication type.
 * It then either builds a new employee through CreateEmployee or resets an existing one through
 * EnforceDefaultLoginAndCreds; both paths end in SaveEmployee, which hashes and persists the
 * password. Two static fields carry state between steps: the silent flag suppresses dialogs, and
 * the plain password captured before hashing is shown in the final message.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Csla;
using jaltaRen.BAL.Settings;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.ActiveDirectory;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using jaltaRen.Security;

namespace InstantAdmin
{
    public class Program
    {
        /// <summary>
        /// Set from the command line in Main. While it is true, ShowMessageBox only logs and never
        /// opens a dialog.
        /// </summary>
        static bool mIsRunningSilent = false;
        /// <summary>
        /// Holds the password as it was before SaveEmployee replaced it with a hash, so
        /// ShowCreatedAdminMessage can display it. It stays empty until a save has happened.
        /// </summary>
        static string mUnhashedPassword = string.Empty;

        /// <summary>
        /// Result of GetEmployeeCreationData. Employee is the existing database record, or null
        /// when none matched; in that case the other fields are used to create one.
        /// </summary>
        class EmployeeCreationData
        {
            public Employee Employee;
            public string UserName;
            public string Password;
            public string FirstName;
            public string LastName;
            public string SecurityIdentifier;
            public string EmailAddress;
        }

        /// <summary>
        /// Returns an InstantAdminReturnCode as the exit code. SetAdmin (0) means an employee was
        /// created or updated, and SilentModeSkipUpdate means silent mode left an existing employee
        /// untouched. A ConditionViolationException supplies its own code, and any other failure
        /// gives UnknownError (-1).
        /// </summary>
        static int Main(string[] args)
        {
            // Enables TLS 1.0 through 1.3 for outgoing connections before the login and web
            // service calls below.
            System.Net.ServicePointManager.SecurityProtocol =
                   System.Net.SecurityProtocolType.Tls |
                   System.Net.SecurityProtocolType.Tls11 |
                   System.Net.SecurityProtocolType.Tls12 |
                   System.Net.SecurityProtocolType.Tls13;

            // Logging is set up first so that every later step is written to the log directory,
            // including failures during login.
            Logger.Detailed.SetupStandardLogging(Common.LogsDir, Level.Debug);
            Logger.Log(Level.Info, "Running with arguments: {0}", string.Join(" ", args));
            ProxyHelper.SetProxyTransport(ProxyTransport.Webservice);
            InstantAdminReturnCode result = InstantAdminReturnCode.SetAdmin;

            try
            {
                // Read before any step that can show a dialog, since the catch blocks below also
                // go through ShowMessageBox.
                mIsRunningSilent = args.Contains("/silent");
                Authentication.Instance.LoginProcess(jaltaRen.BAL.Settings.Common.EnterpriseIPAddress);
                EmployeeCreationData employeeData = GetEmployeeCreationData(args);

                // A null Employee means no record matched the account, so a new administrator is
                // created. An existing employee is reset only when not running silent.
                if (employeeData.Employee == null)
                {
                    Logger.Log(Level.Info, "Employee for account {0} not found.  Attempting to create new administrator.", employeeData.UserName);
                    Employee newCreatedEmployee = CreateEmployee(employeeData.FirstName, employeeData.LastName, employeeData.SecurityIdentifier, employeeData.UserName, employeeData.Password, employeeData.EmailAddress);
                    Logger.Log(Level.Info, "Successfully created administrator.");
                    ShowCreatedAdminMessage(newCreatedEmployee, "Created administrator");
                }
                else if (!mIsRunningSilent)
                {
                    Logger.Log(Level.Info, "Employee for account {0} was found.  Updating its' security settings.", employeeData.UserName);
                    EnforceDefaultLoginAndCreds(employeeData.Employee, employeeData.UserName, employeeData.Password);
                    ShowCreatedAdminMessage(employeeData.Employee, "Updated administrator");
                }
                else
                {
                    Logger.Log(Level.Info, "Skipping user update because of silent mode");
                    result = InstantAdminReturnCode.SilentModeSkipUpdate;
                }

                // Runs after the create path, the update path and the silent skip alike. It
                // catches its own errors, so it never changes the exit code.
                DeleteDeprecatedAdministrator();
            }
            catch (PrincipalOperationException aPrincipleException)
            {
                // A PrincipalOperationException is reported with guidance about the Administrators
                // group and mapped to UnknownError.
                ShowMessageBox("Unable to enumerate the Administrators group.",
                    "An error was encountered while attempting to enumerate the Administrators group on this machine.  Either you are in a workgroup and have domain accounts in the administrators group or the Administrators account contains a SID for an active directory account that no longer exists.  For both of these situations you must disassociate these accounts from the Administrators group and launch InstantAdmin.exe again.",
                    MessageBoxIcon.Error);
                Logger.Log(Level.Error, aPrincipleException);
                result = InstantAdminReturnCode.UnknownError;
            }
            catch(ConditionViolationException aConditionEx)
            {
                ShowMessageBox("Failed to make an administrator", "Condition Violation Exception caught while attempting to create default administrator.  See InstantAdmin log for more details.", MessageBoxIcon.Error);
                Logger.Log(Level.Error, aConditionEx);
                // Keeps the specific code chosen where the condition was detected, such as
                // BadUserNameOrPassword.
                result = aConditionEx.ReturnCode;
            }
            catch(Exception aEx)
            {
                ShowMessageBox("Failed to make an administrator", "An Unexpected Exception caught while attempting to create default administrator.  See InstantAdmin log for more details.", MessageBoxIcon.Error);
                Logger.Log(Level.Error, aEx);
                // Everything else becomes UnknownError, including MissingObjectException and the
                // InvalidOperationException thrown when no site exists.
                result = InstantAdminReturnCode.UnknownError;
            }

            //Wait for the log to flush all logs to disk before this application closes.
            Logger.Detailed.WaitUntilFinishedProcessing();

            return (int)result;
        }

        /// <summary>
        /// Get the current active windows user name,
        /// if args exist, it will be username and password.
        /// In this case, use them to check if credentials are valid,
        /// and user is Administrator of this machine.
        /// otherwise, will use the current active windows user
        /// </summary>
        /// <param name="args">arguments from the command line</param>
        /// <returns>the user name that will be turn into administrator</returns>
        static string GetWindowsUserName(IList<string> args)
        {
            string userName;
            // With two or more non-silent arguments the first two are the username and
            // password, so "/silent" may appear in any position.
            var nonSilentArgs = args.Where(arg => !Regex.IsMatch(arg, Regex.Escape("/silent"))).ToList();
            // Credentials given on the command line are checked against Windows and must belong to
            // an administrator of this machine. Each failure throws with its own return code.
            if (nonSilentArgs.Count >= 2)
            {
                userName = NTAccountManager.NormalizeUserName(nonSilentArgs[0]);
                if (!NTAccountManager.AreCredentialsValid(userName, nonSilentArgs[1]))
                {
                    throw new ConditionViolationException(InstantAdminReturnCode.BadUserNameOrPassword, "Unable to validate credentials");
                }

                if (!NTAccountManager.IsUserAdmin(userName))
                {
                    throw new ConditionViolationException(InstantAdminReturnCode.UserIsNotAnAdministrator, "The current user is not an administrator on this machine.");
                }
            }
            else
            {
                // With fewer than two non-silent arguments, the signed-in user is used, and that
                // user must already be an administrator.
                userName = NTAccountManager.GetCurrentUser();
                if (!NTAccountManager.IsCurrentUserAdmin())
                {
                    throw new ConditionViolationException(InstantAdminReturnCode.UserIsNotAnAdministrator, "The current user is not an administrator on this machine.");
                }
            }

            // Only the account part is returned, so CORP\bob becomes bob. GetActiveDirectoryUser
            // then searches for that as the SAM account name.
            if (!userName.Contains("\\"))
            {
                return userName;
            }

            return userName.Split('\\')[1];
        }

        /// <summary>
        /// Expects exactly three arguments in total. The first argument that is not /silent must be
        /// cloudlink, compared ignoring case, and the admin username must come right after it.
        /// </summary>
        static string GetCloudLinkAdminAccountUserName(IList<string> args)
        {
            // The count is taken before /silent is filtered out.
            if (args.Count != 3)
            {
                throw new ConditionViolationException(InstantAdminReturnCode.UnknownError, $"Invalid number of input arguments, expecting 3 arguments but got {args.Count}.");
            }

            var nonSilentArgs = args.Where(arg => !Regex.IsMatch(arg, Regex.Escape("/silent"))).ToList();
            if (!nonSilentArgs[0].EqualsIgnoreCase("cloudlink"))
            {
                throw new ConditionViolationException(InstantAdminReturnCode.UnknownError, $"Expecting 'cloudlink' in position 2 in the argument list but can't find it.");
            }

            var userName = nonSilentArgs[1];
            // An empty username is reported as BadUserNameOrPassword rather than UnknownError.
            if (userName.IsNullOrEmpty())
            {
                throw new ConditionViolationException(InstantAdminReturnCode.BadUserNameOrPassword, $"CloudLink admin account username is null or empty.");
            }

            Logger.Log(Level.Info, "CloudLink admin account username from the argument list is [{0}].", userName);
            return userName;
        }

        /// <summary>
        /// Builds account details for the enterprise authentication type. The Windows branch uses
        /// the directory account and matches existing employees by security identifier, while the
        /// DraleLio and CloudLink branches match by username. For any other type every field stays
        /// null.
        /// </summary>
        static EmployeeCreationData GetEmployeeCreationData(IList<string> args)
        {
            Logger.Log(Level.Info, "Attempting to fetch employee creation data.");
            var employeeData = new EmployeeCreationData();
            if (Enterprise.Get().AuthenticationType == AuthenticationType.Windows)
            {
                Logger.Log(Level.Info, "Windows Authentication detected.  Attempting to fetch current active directory account.");
                var userName = GetWindowsUserName(args);
                var aadUser = GetActiveDirectoryUser(userName);
                if (aadUser == null)
                {
                    throw new ConditionViolationException(InstantAdminReturnCode.UserNotFoundInActiveDirectory, String.Format("Unable to find user {0} in active directory", userName));
                }
                // The stored username is qualified with the parent domain, so user bob in domain
                // CORP is saved as CORP\bob.
                employeeData.UserName = String.Format("{0}\\{1}", aadUser.ParentDomain, aadUser.UserName);
                // Directory accounts get a fresh random password, which appears once in the final
                // message.
                employeeData.Password = CreateRandomPassword();
                employeeData.FirstName = aadUser.FirstName;
                employeeData.LastName = aadUser.LastName;
                employeeData.SecurityIdentifier = aadUser.SecurityIdentifier;
                employeeData.EmailAddress = String.Empty;
                employeeData.Employee = new EmployeeCollection().Where(Employee.Properties.AssociatedIdentity, aadUser.SecurityIdentifier).Load().FirstOrDefault();
            }
            else if (Enterprise.Get().AuthenticationType == AuthenticationType.DraleLio)
            {
                Logger.Log(Level.Info, "ZENVAFEN Authentication detected.  Attempting to fetch default admin account");
                employeeData.FirstName = "admin";
                employeeData.LastName = "admin";
                employeeData.UserName = "_admin";
                // Fixed default credentials. DeleteDeprecatedAdministrator removes an employee
                // with this same username when Windows authentication is active.
                employeeData.Password = "_password";
                employeeData.EmailAddress = string.Empty;
                employeeData.Employee = new EmployeeCollection().Where(jaltaRen.Configuration.BusinessObjects.Employee.Properties.Username, employeeData.UserName).Load().FirstOrDefault();
            }
            else if (Enterprise.Get().AuthenticationType == AuthenticationType.CloudLink)
            {
                // The arguments are validated before anything is logged, so a bad command line
                // throws a ConditionViolationException here.
                var cloudLinkAdminUserName = GetCloudLinkAdminAccountUserName(args); 
                Logger.Log(Level.Info, "CloudLink Authentication detected.  Attempting to fetch default CloudLink admin account");
                employeeData.FirstName = "admin";
                employeeData.LastName = "admin";
                employeeData.UserName = cloudLinkAdminUserName;
                employeeData.Password = CreateRandomPassword();
                // The CloudLink username also serves as the email address.
                employeeData.EmailAddress = cloudLinkAdminUserName;
                employeeData.Employee = new EmployeeCollection().Where(jaltaRen.Configuration.BusinessObjects.Employee.Properties.Username, employeeData.UserName).Load().FirstOrDefault();
            }

            return employeeData;
        }

        /// <summary>
        /// 24 random bytes from the cryptographic generator encode to exactly 32 Base64 characters
        /// with no padding, since 24 is divisible by 3.
        /// </summary>
        static string CreateRandomPassword()
        {
            var bytes = new byte[24];
            using (var generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(bytes);
            }
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Searches the current domain by SAM account name and converts the matching entry through
        /// ActiveDirectoryUtil. Any exception is logged and turned into a null result, including
        /// the one that follows when FindOne returns null for no match. GetEmployeeCreationData
        /// reports that null as UserNotFoundInActiveDirectory.
        /// </summary>
        static ActiveDirectoryUser GetActiveDirectoryUser(String userName)
        {
            try
            {
                using (DirectorySearcher searcher = new DirectorySearcher())
                {
                    // The name is escaped so that characters such as * or ( match literally
                    // instead of changing the filter.
                    searcher.Filter = String.Format("(SAMAccountName={0})", EscapeLdapFilterValue(userName));
                    using (var user = searcher.FindOne().GetDirectoryEntry())
                    {
                        return ActiveDirectoryUtil.FindUsersUnder(user.Path)[0];
                    }
                }
            }
            catch (Exception aEx)
            {
                Logger.Log(aEx);
            }
            return null;
        }

        /// <summary>
        /// Replaces each character with special meaning in LDAP filters by a backslash and its
        /// two-digit hex code, so a*b becomes a\2ab. Other characters are copied unchanged, and
        /// null or empty input is returned as is.
        /// </summary>
        static string EscapeLdapFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            var builder = new System.Text.StringBuilder();
            foreach (char character in value)
            {
                switch (character)
                {
                    case '\\': builder.Append(@"\5c"); break;
                    case '*': builder.Append(@"\2a"); break;
                    case '(': builder.Append(@"\28"); break;
                    case ')': builder.Append(@"\29"); break;
                    case '\0': builder.Append(@"\00"); break;
                    default: builder.Append(character); break;
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Reads mUnhashedPassword, so it must run after SaveEmployee has stored the plain password
        /// for this employee.
        /// </summary>
        static void ShowCreatedAdminMessage(Employee employee, string header)
        {
            ShowMessageBox(header, string.Format("Username:  {0}{2}Password:  {1}", employee.Username, mUnhashedPassword, Environment.NewLine), MessageBoxIcon.Information);
        }

        static void ShowMessageBox(string header, string message, MessageBoxIcon messageBoxIcon)
        {
            // Every message is logged, with Information mapped to Info and any other icon to
            // Error. The logged copy has its password masked, while the dialog shows the full
            // text.
            Logger.Log(messageBoxIcon == MessageBoxIcon.Information ? Level.Info : Level.Error, RemovePassword(message));
            if (!mIsRunningSilent)
            {
                MessageBox.Show(message, header, MessageBoxButtons.OK, messageBoxIcon);
            }
        }

        /// <summary>
        /// Keeps the Password: label and replaces everything after it up to the next newline, so
        /// Password:  abc becomes Password:********.
        /// </summary>
        static string RemovePassword(string message)
        {
            return Regex.Replace(message, @"(Password:)[^\n]*", "$1********");
        }

        /// <summary>
        /// Fills a new employee with placeholder names when they are empty, the configured language
        /// and the first site found. It then hands the employee to EnforceDefaultLoginAndCreds,
        /// which assigns the admin role and saves. Throws InvalidOperationException when the
        /// database has no site.
        /// </summary>
        static Employee CreateEmployee(string firstName, string lastName, string securityIdentifier, String userName, String password, string emailAddress = "")
        {
            Employee employee = Employee.New(Guid.NewGuid());
            employee.FirstName = string.IsNullOrEmpty(firstName) ? "firstname" : firstName;
            employee.LastName = string.IsNullOrEmpty(lastName) ? "lastname" : lastName; 

            employee.Language = (Languages)jaltaRen.BAL.Settings.Common.Language;
            employee.EmailAddress = emailAddress;
            employee.AssociatedIdentity = securityIdentifier;
            var site = SiteCollection.GetAll().FirstOrDefault();

            if (site == null)
            {
                throw new InvalidOperationException("Unable to create an employee login because the database has no sites configured."); 
            }

            ((Entity<Employee>)employee).SiteRefId = ((Entity<Sites>)site).ID;
            // The reporting value is derived from the login name and made unique by
            // GetFreeReporting.
            employee.Reporting = GetFreeReporting(userName);

            Logger.Log(Level.Info, "Creating employee {0} {1} with language {2}", employee.FirstName, employee.LastName, employee.Language);
 
            EnforceDefaultLoginAndCreds(employee, userName, password);
            return employee;
        }

        /// <summary>
        /// Resets login state so the account can sign in at once: the given password, zero failed
        /// attempts and no forced change. Serves both new and existing employees and always ends by
        /// saving.
        /// </summary>
        static void EnforceDefaultLoginAndCreds(Employee employee, String userName, String password)
        {
            employee.Username = userName;
            employee.Password = password;
            employee.FailedLoginAttemptCount = 0;
            employee.ForceChangePassword = false;
            MakeEmployeeAnAdministrator(employee);
            // SaveEmployee must run last because it replaces the plain password with its hash.
            SaveEmployee(employee);
        }
        /// <summary>
        /// Grants the Enterprise supervisor license even when the role check returns early. A
        /// current role that is already a system role is kept. Otherwise the system role whose
        /// RoleType is 1 is assigned, and MissingObjectException is thrown if there is none.
        /// </summary>
        static void MakeEmployeeAnAdministrator(Employee employee)
        {
            employee.SupervisorLicense = EmployeeSupervisorLicenseType.Enterprise;
            var roles = new SecurityRoleCollection().Where(SecurityRole.Properties.IsSystem, true).Load();
            if (roles.Any(aRole => employee.SecurityRoleRefId == aRole.ID))
            {
                Logger.Log(Level.Info, "Employee with reporting {0} already has an administrator security role.", employee.Reporting);
                return;
            }

            var agentRole = roles.FirstOrDefault(role => role.RoleType == 1);
            if (agentRole == null)
            {
                throw new MissingObjectException("Unable to find enterprise admin security role");
            }

            employee.SecurityRoleRefId = agentRole.ID;
        }

        static void SaveEmployee(Employee employee)
        {
            // Broken validation rules are only logged; the save still goes ahead.
            employee.Validate();
            if (!employee.IsValid)
            {
                var builder = new System.Text.StringBuilder();
                builder.AppendLine("Employee has the following broken rules:  ");
                employee.BrokenRulesCollection.ForEach(aRule => builder.AppendLine(String.Format("{0}: {1}", aRule.Severity, aRule.Description)));
                Logger.Log(Level.Error, builder.ToString());
            }

            // The plain password is kept for ShowCreatedAdminMessage before Password is
            // overwritten with a hash computed from the employee ID and that password.
            mUnhashedPassword = employee.Password;
            employee.Password = Employee.CreateHash(employee.ID, employee.Password);

            // DataPortal.Update persists the employee, inserting or updating according to its
            // state.
            DataPortal.Update(employee);
        }

		/// <summary>
		/// Generates a reporting (employee username) based on a given name.
		/// Appends counter with combination of name to avoid collision.
		/// </summary>
		/// <param name="name">A name to generate a reporting from</param>
		/// <returns>A reporting that no existing employee uses</returns>
		static string GetFreeReporting(string name)
		{
			string reporting = name;
			// All employees are loaded once and searched in memory for each candidate.
			var allEmployees = EmployeeCollection.GetAll();

			// The counter is appended to the growing string, not to the original name. If bob and
			// bob1 are taken, the tries are bob, bob1, then bob12.
			var counter = 0;
			while (allEmployees.Find(employee => employee.Reporting == reporting) != null)
			{
				counter++;

				reporting += counter.ToString();
			}

			return reporting;
		}

        /// <summary>
        /// Under Windows authentication only, deletes the employee whose username is _admin, the
        /// same username the DraleLio branch uses. Failures are logged and not rethrown.
        /// </summary>
        static void DeleteDeprecatedAdministrator()
        {
            try
            {
                if (Enterprise.Get().AuthenticationType == AuthenticationType.Windows)
                {
                    var user = new EmployeeCollection().Where(Employee.Properties.Username, "_admin").Load().FirstOrDefault();
                    if (user != null)
                    {
                        Logger.Log(Level.Info, "Removing the default Basic Authentication administrator - Name: {0} - Username: {1}.", user.Name, user.Username);
                        user.Delete();
                    }
                    else
                    {
                        Logger.Log(Level.Info, "No default Basic Authentication administrator user found. Skipping.");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "An error occurred Removing the default Basic Authentication administrator - {0}", ex);
            }
        }
    }

    /// <summary>
    /// These values become the process exit code. UnknownError is -1 and the rest count up from 0,
    /// so SetAdmin is 0 and BadUserNameOrPassword is 4.
    /// </summary>
    public enum InstantAdminReturnCode
    {
        UnknownError = -1,
        SetAdmin,
        SilentModeSkipUpdate,
        UserIsNotAnAdministrator,
        UserNotFoundInActiveDirectory,
        BadUserNameOrPassword
    }
}
