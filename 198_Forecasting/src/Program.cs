/*
 * Starts the application by enabling TLS 1.0 to 1.3, setting up logging and settings watching, and
 * overlaying command-line login values on the persisted login settings. It then runs the splash
 * form's message loop.
 */
namespace Forecasting
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Windows.Forms;

    using jaltaRen.BAL.Settings;
    using jaltaRen.Configuration.BusinessObjects.Login;
    using jaltaRen.Framework.Common.Configuration;
    using jaltaRen.Framework.Common.Logging;
    using jaltaRen.Framework.Common.Security;
    using jaltaRen.Framework.Common.Utils;

    /// <summary>
    /// Main program
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        /// <param name="aArgs">The arguments.</param>
        [STAThread]
        private static void Main(string[] aArgs)
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls
                                                   | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12
                                                   | SecurityProtocolType.Tls13;
            Logger.Detailed.SetupStandardLogging(Logger.DetailedLogger.GetUserPersonalLogDirectory(), Level.Detailed);

            Properties.Settings.Default.WatchConfiguration();

            // TryGetValue leaves each variable null when its key is absent.
            IDictionary<string, string> cmdArgs = aArgs.ParseArgs();
            string address;
            cmdArgs.TryGetValue("address", out address);

            string username;
            cmdArgs.TryGetValue("username", out username);

            string passwordEncrypted;
            cmdArgs.TryGetValue("encryptedpassword", out passwordEncrypted);

            PersistedLoginSettings settings = PersistedLoginSettings.Load();
            // A stored value is replaced only when its argument was given; with only username
            // passed, address and password keep their loaded values.
            settings.EnterpriseAddress = address ?? settings.EnterpriseAddress;
            settings.UserName = username ?? settings.UserName;
            // The password argument arrives encrypted and is decrypted before it is stored.
            settings.Password = passwordEncrypted != null ? SecurityUtils.Decrypt(passwordEncrypted) : settings.Password;

            // Both calls must precede creating the first form.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SplashForm());
        }
    }
}
