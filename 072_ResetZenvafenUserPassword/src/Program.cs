/*
 * Resets one employee's password from the command line and gives the new password to the operator.
 * Main sets transport protocols and logging, logs in, and stops unless the enterprise
 * authentication type is DraleLio. It then reads the single username argument, requires a
 * local-administrator Windows user, loads the employee, and saves a hash of a random password with
 * failed attempts zeroed. The plain password reaches the final message box only through the static
 * field.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common.Logging;
using static jaltaRen.Framework.Common.Security.SecurityUtils;
using jaltaRen.Security;

namespace ResetZenvafenUserPassword
{
    public class Program
    {
        /// <summary>
        /// Holds the plain generated password for the final message; it stays empty when no
        /// employee is found.
        /// </summary>
        private static string mUnhashedPassword = String.Empty;
        private const string messageBoxHeader = "Reset ZENVAFEN user password";

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 |
                    System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
                Logger.Detailed.SetupStandardLogging(Common.LogsDir, Level.Debug);
                Logger.Log(Level.Information, "Running with arguments: {0}", String.Join(" ", args));
                Authentication.Instance.LoginProcess(Common.EnterpriseIPAddress);

                // Any other authentication type ends the run before arguments are read.
                if (LookUpManager.Enterprise.AuthenticationType != jaltaRen.Common.AuthenticationType.DraleLio)
                {
                    string logMsg = "Can't execute this application while running Windows or CloudLink authentication.";
                    Logger.Log(Level.Information, logMsg);
                    ShowMessageBox(messageBoxHeader, logMsg, MessageBoxIcon.Error);
                    return;
                }

                // A wrong argument count throws MissingArgumentException and a non-admin user
                // throws a plain Exception, so the lookup and reset never run.
                string targetZenvafenUser = GetTargetEmployee(args);
                string windowsUserName = GetWindowsUserName();

                // FirstOrDefault gives null when no username matches, and takes the first match if
                // several do.
                Employee targetEmployee = new EmployeeCollection().Where(Employee.Properties.Username, targetZenvafenUser).Load().FirstOrDefault<Employee>();
                if (targetEmployee == null)
                {
                    string msg = String.Format("Unable to find ZENVAFEN user [{0}]", targetZenvafenUser);
                    Logger.Log(Level.Warning, msg);
                    ShowMessageBox(messageBoxHeader, msg, MessageBoxIcon.Error);
                }
                else
                {
                    // The plain text is kept for the clipboard and the message; only its hash is
                    // stored.
                    mUnhashedPassword = PasswordGenerator.GenerateRandomPassword(8, true, true, true, true);
                    Clipboard.SetData(DataFormats.Text, mUnhashedPassword);
                    targetEmployee.Password = Employee.CreateHash(targetEmployee.ID, mUnhashedPassword);
                    targetEmployee.FailedLoginAttemptCount = 0; // reset 'failed login attempts' count
                    // Logging and the success message run only if this save returns without
                    // throwing.
                    Csla.DataPortal.Update(targetEmployee);

                    Logger.Log(Level.Information, "ZENVAFEN user [{0}] password is being reset by [{1}].", targetZenvafenUser, windowsUserName);
                    ShowResetdAdminPasswordMessage(targetEmployee, messageBoxHeader);
                }
            }
            catch (MissingArgumentException exception)
            {
                Logger.Log(Level.Warning, exception.Message);
                ShowMessageBox(messageBoxHeader, exception.Message, MessageBoxIcon.Error);
            }
            catch (Exception exception)
            {
                Logger.Log(Level.Warning, exception.Message);
                ShowMessageBox(messageBoxHeader, exception.Message, MessageBoxIcon.Error);
            }
        }	

        private static string GetWindowsUserName()
        {
            string unameWithDomain = NTAccountManager.GetCurrentUser();
            // Keeps the segment after the backslash, e.g. CORP\op becomes op; a name without a
            // backslash is kept whole.
            string uname = unameWithDomain.Contains("\\") ? unameWithDomain.Split('\\')[1] : unameWithDomain;

            if (!NTAccountManager.IsCurrentUserAdmin())
            {
                throw new Exception(string.Format("The current Windows user [{0}] is not an administrator on this machine and is not allowed to reset password.", uname));
            }
            return uname;
        }

        private static string GetTargetEmployee(IList<string> args)
        {
            // Zero or two or more arguments throw; exactly one is taken as the username.
            if (args.Count == 1)
            {
                return args[0];
            }
            else
            {
                throw new MissingArgumentException("Invalid number of argument. Only one argument (employee username) is allowed.");
            }   
        }

        private static void ShowMessageBox(string header, string message, MessageBoxIcon messageBoxIcon)
        {
            // Only the Information icon logs at Information; every other icon logs at Warning.
            Logger.Log(messageBoxIcon == MessageBoxIcon.Information ? Level.Information : Level.Warning, message);
            MessageBox.Show(message, header, MessageBoxButtons.OK, messageBoxIcon, MessageBoxDefaultButton.Button1);
        }

        private static void ShowResetdAdminPasswordMessage(Employee employee, string header)
        {
            // The username and password go on separate lines via Environment.NewLine.
            string message = string.Format("Password is reset and copied to clipboard." +
                "{0}" +
                "Username:  {1}" +
                "{2}" +
                "Password:  {3}",
                Environment.NewLine, employee.Username, Environment.NewLine, mUnhashedPassword);

            Logger.Log(Level.Information, "Password is reset and copied to clipboard for [{0}].", employee.Username);
            MessageBox.Show(message, header, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }
    }
}
