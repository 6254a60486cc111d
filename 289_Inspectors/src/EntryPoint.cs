/*
 * Starts the desktop program and hands control to the splash form. It sets up detailed logging to
 * the user's log directory and starts watching the settings configuration. It then loads the
 * persisted login settings and overlays any address, user name or encrypted password given on the
 * command line. The merged values are kept in LoginSettings, a static shared by the whole program.
 * Application.Run then blocks until the splash form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.Login;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Security;
using jaltaRen.Framework.Common.Utils;

namespace Inspectors
{
    public class EntryPoint
    {
        #region public properties
        internal static PersistedLoginSettings LoginSettings { get; set; }
        #endregion

        [STAThread]
        private static void Main(string[] aArgs)
        {
            Logger.Detailed.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Info);
            Inspectors.Properties.Settings.Default.WatchConfiguration();
            // Parse args
            IDictionary<string, string> argsDictionary = CommandLineUtil.ParseArgs(aArgs);
            // TryGetValue leaves the variable null when the key is absent, so the ?? below keeps
            // the loaded value; for example, passing only username keeps the saved address and
            // password.
            argsDictionary.TryGetValue("address", out var address);
            argsDictionary.TryGetValue("username", out var username);
            argsDictionary.TryGetValue("encryptedpassword", out var encryptedPassword);

            // Load our settings
            LoginSettings = PersistedLoginSettings.Load();

            // Overwrite any command-line specified settings
            LoginSettings.EnterpriseAddress = address ?? LoginSettings.EnterpriseAddress;
            LoginSettings.UserName = username ?? LoginSettings.UserName;
            // The password is replaced only when encryptedpassword is passed, and it is decrypted
            // before it is stored, so the settings hold plain text in memory.
            LoginSettings.Password = (encryptedPassword != null)
                ? SecurityUtils.Decrypt(encryptedPassword)
                : LoginSettings.Password;

            // Run
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Because the splash form is the main form of this loop, closing it ends the process.
            Application.Run(new SplashForm());
        }
    }
}
