using System;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace jaltaRen.Framework.ContactCenterManagement.Diagnostics
{
    /// <summary>
    /// The customer experience program: whether this machine takes part (and anonymously), kept in
    /// a configuration file beside the other program data, and the error reports and acceptance
    /// notice that it mails when it does. The mail goes through the SMTP server and to the address
    /// that the appSettings "ErrorReportingSmtpServer" and "ErrorReportingAddress" name; without
    /// them nothing is sent.
    /// </summary>
    public static class ApplicationErrorReportingAndFeedback
    {
        private const string cAuthorized = "Authorized";
        private const string cAnonymous = "Anonymous";
        private static readonly object mLock = new object();

        public static string ConfigurationFile
        {
            get
            {
                string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "jaltaRen");
                return Path.Combine(folder, "CustomerExperience.config");
            }
        }

        public static bool IsEitherCustomerExperienceProgramOptionChosen()
        {
            return ReadSetting(cAuthorized) != null;
        }

        public static bool IsCustomerExperienceProgramAuthorized()
        {
            return ReadSetting(cAuthorized) == bool.TrueString;
        }

        public static bool IsAnonymousReportingEnabled()
        {
            return ReadSetting(cAnonymous) == bool.TrueString;
        }

        public static bool IsAutoSendErrorReportingEnabled()
        {
            return IsCustomerExperienceProgramAuthorized();
        }

        public static void SetCustomerExperienceProgramAuthorization(bool authorized)
        {
            WriteSetting(cAuthorized, authorized);
        }

        public static void UpdateCustomerExperienceConfigurationFile(bool anonymous)
        {
            WriteSetting(cAnonymous, anonymous);
        }

        public static Task<bool> SendCustomerExperienceProgramAcceptance(string content)
        {
            return SendAsync("Customer experience program accepted", content);
        }

        public static Task<bool> BuildAndSendErrorReport(Exception exception, string comment = "")
        {
            if (!IsAutoSendErrorReportingEnabled())
                return Task.FromResult(false);
            return SendAsync("Error report: " + AppDomain.CurrentDomain.FriendlyName, BuildErrorReport(exception, comment, IsAnonymousReportingEnabled()));
        }

        public static string BuildErrorReport(Exception exception, string comment, bool anonymous)
        {
            var report = new StringBuilder();
            report.AppendLine("Application: " + AppDomain.CurrentDomain.FriendlyName);
            report.AppendLine("Time (UTC): " + DateTime.UtcNow.ToString("o"));
            report.AppendLine("OS: " + Environment.OSVersion);
            if (!anonymous)
            {
                report.AppendLine("Machine: " + Environment.MachineName);
                report.AppendLine("User: " + Environment.UserName);
            }
            if (!string.IsNullOrEmpty(comment))
                report.AppendLine("Comment: " + comment);
            report.AppendLine();
            report.AppendLine(exception == null ? "(no exception)" : exception.ToString());
            return report.ToString();
        }

        private static Task<bool> SendAsync(string subject, string body)
        {
            string server = ConfigurationManager.AppSettings["ErrorReportingSmtpServer"];
            string address = ConfigurationManager.AppSettings["ErrorReportingAddress"];
            if (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(address))
                return Task.FromResult(false);
            return Task.Run(() =>
            {
                try
                {
                    using (var client = new SmtpClient(server))
                    using (var message = new MailMessage(address, address, subject, body))
                        client.Send(message);
                    return true;
                }
                catch (SmtpException)
                {
                    return false;
                }
            });
        }

        private static string ReadSetting(string name)
        {
            lock (mLock)
            {
                if (!File.Exists(ConfigurationFile))
                    return null;
                XElement setting = XDocument.Load(ConfigurationFile).Root.Element(name);
                return setting == null ? null : setting.Value;
            }
        }

        private static void WriteSetting(string name, bool value)
        {
            lock (mLock)
            {
                XDocument document = File.Exists(ConfigurationFile) ? XDocument.Load(ConfigurationFile) : new XDocument(new XElement("CustomerExperience"));
                document.Root.SetElementValue(name, value.ToString());
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigurationFile));
                document.Save(ConfigurationFile);
            }
        }
    }
}
