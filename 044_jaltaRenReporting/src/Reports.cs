/*
 * Runs one reporting pass. It loads the reports the current identity must handle, renders each
 * report that is still Pending from its RDL definition into the FlexReports folder, and then mails
 * or prints the resulting file, saving the report's states after each stage. ProcessReports drives
 * the loop: GenerateReport renders the report and returns whether distribution should follow, and
 * DistributeReport acts on the mail and print states through MailReport and PrintReport. For each
 * report the thread culture is switched to the report's language and then set back to the culture
 * name captured before. A count of failed renders kept across reports triggers a service restart
 * request, and CleanUp runs once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.Contacts;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Settings;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Reporting.Counters;
using jaltaRen.Reporting.Rendering;
using jaltaRen.Reporting.Translation;
using Rebex.Mail;
using Rebex.Mime;
using Rebex.Mime.Headers;
using jaltaRen.Configuration.BusinessObjects;
using SMTPServer = jaltaRen.Configuration.BusinessObjects.SMTPServer;

namespace jaltaRen.Reporting
{
    /// <summary>
    /// This class handles reports.
    /// </summary>
    internal class Reports
    {
        /// <summary>
        /// Performance counters for ReportCounters. Every update goes through IncrementCounter,
        /// which swallows counter errors so they cannot interrupt report processing.
        /// </summary>
        private readonly CounterHelper<ReportCounters> mCounterHelper = PerformanceHelper.CreateCounterHelper<ReportCounters>();
        /// <summary>
        /// Replaced with a fresh list at the start of each ProcessReports call. RestoreStarted
        /// empties it. It is null when GetReportList failed before any list was loaded.
        /// </summary>
        private ReportCollection mReportsToRun;
        /// <summary>
        /// Raised by the Win32Exception catch and the generic catch in GenerateReport.
        /// ProcessReports compares it with RestartOnXFailedReports after each report, and nothing
        /// in this class lowers it again.
        /// </summary>
        private int mFailedCreation;

        /// <summary>
        /// Returns null when the first query throws, because reportCollection is only assigned
        /// inside the try. If the pending-distribution query throws after the service list loaded,
        /// that first list is still returned without the pending reports. Callers must therefore
        /// handle both null and a partial list.
        /// </summary>
        private static ReportCollection GetReportList()
        {
            ReportCollection reportCollection = null;
            // Stays empty when the first query throws, so the log call below then writes an empty
            // message at Verbose level.
            string strReportList = string.Empty;

            try
            {
                // The service identity gets every report queued for the process plus those
                // awaiting distribution. Any other identity gets only the reports requested by its
                // own employee ID.
                if (Authentication.Instance.IsProcessIdentity)
                {
                    reportCollection = new ReportCollection().GetReportsToRunForProcess();
                    strReportList = string.Format("Reports.GetReportList There are {0} report(s) to be handled by the service.", reportCollection.Count);
                    ReportCollection pendingReports = new ReportCollection().GetReportsPendingDistribution();
                    // Pending-distribution reports join the same list so one pass both renders and
                    // distributes. GenerateReport skips rendering for them because their State is
                    // no longer Pending.
                    reportCollection.AddRange(pendingReports);
                    // Both counts go into one message so a pass is summarised by a single log
                    // entry.
                    strReportList = strReportList + ", " + string.Format("Reports.GetReportsList: There are {0} report(s) pending distribution.", pendingReports.Count);
                }
                else
                {
                    // Assumes that a non-process identity is a UserIdentity. Any other identity
                    // type throws InvalidCastException here, which the catch below logs before
                    // null is returned.
                    reportCollection = new ReportCollection().GetReportsToRunForUser(((UserIdentity)Authentication.Instance.CurrentIdentity).EmployeeID);
                    strReportList = string.Format("Reports.GetReportList There are {0} report(s) to be distributed to a local printer.", reportCollection.Count);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Reports.GetReportList  Unable to retrieve the collection of reports to be handled by the service.  Error was: {0}", e.ToString()));
            }
            // A pass with nothing to do logs at Verbose so it stays out of normal logs. A pass
            // with work logs at Minimal.
            Logger.Log((reportCollection == null || reportCollection.Count == 0) ? Level.Verbose : Level.Minimal, strReportList);
            return reportCollection;
        }        
        
        /// <summary>
        /// Event handler for the start of a restore. It empties the current run list. The null
        /// check covers a restore that begins before ProcessReports has ever loaded a list.
        /// </summary>
        public void RestoreStarted(object sender, RestoreStartedEventArgs e)
        {
            Logger.Log(Level.Verbose, "Reports.RestoreStarted Restore started. Clear the list of reports to run.");
            if(mReportsToRun != null)
            {
                mReportsToRun.Clear();
            }
        }

        /// <summary>
        /// Process the list of report requests. For each call the render and distribute methods.
        /// </summary>
        /// <returns></returns>
        public int ProcessReports()
        {
            // Reloaded on every call, so reports saved as complete in an earlier pass drop out and
            // reports still pending distribution come back.
            mReportsToRun = GetReportList();
            // Both values are Stopwatch timestamps in ticks. Their difference is the raw tick
            // count added to AverageTimePerReport. For example, a start of 1,000,000 and an end of
            // 1,250,000 adds 250,000.
            long elapsed = 0;
            long total = 0;
            if (mReportsToRun != null)
            {
                foreach (Report report in mReportsToRun)
                {
                    elapsed = Stopwatch.GetTimestamp();
                    // The culture is captured before switching so it can be put back after this
                    // report. Number and date formatting in the mail subject and body then follows
                    // each report's own language.
                    string currentCulture = Thread.CurrentThread.CurrentCulture.Name;
                    // SetLanguage rethrows when the culture cannot be created. The exception
                    // leaves ProcessReports, so the remaining reports and CleanUp are not reached
                    // in that pass.
                    SetLanguage(jaltaRen.Lookup.Utility.getLanguageCodeForID(report.Language));

                    // Distribution runs only when GenerateReport returns true. That means a new
                    // successful render, or a report whose State was already past Pending.
                    // No-data, invalid-device and failed reports get their mail and print states
                    // set inside GenerateReport instead.
                    if (GenerateReport(report))
                    {
                        DistributeReport(report);
                    }

                    // Restores the culture captured above before timing and the restart check, so
                    // the next report starts from the same culture.
                    SetLanguage(currentCulture);

                    total = Stopwatch.GetTimestamp();

                    IncrementCounter(ReportCounters.AverageTimePerReport, (total - elapsed));

                    // Checked after every report. Because the counter is not reset here, once the
                    // threshold is reached each later report in the same pass sends another
                    // restart request.
                    if (mFailedCreation >= Properties.Settings.Default.RestartOnXFailedReports)
                    {
                        Logger.Log(Level.Error, string.Format("The service has failed to create reports {0} times. Requesting service restart via ServiceMonitor.", mFailedCreation));
                        // The restart is requested from the separate service monitor, using the
                        // service name from ReportHelper, rather than performed by this process.
                        ServiceMonitorClient client = new ServiceMonitorClient();
                        client.RestartService(ReportHelper.ServiceName());
                    }
                }
            }

            // Runs once per pass after the loop, even when no list could be loaded.
            CleanUp();

            // Always returns 0. Failures show up only in report states, counters and logs.
            return 0;
        }

        /// <summary>
        /// Only AverageTimePerReport uses the duration, adding it with IncrementBy. Every other
        /// counter goes up by exactly one, and callers pass -1, which is ignored. Counter
        /// exceptions are logged at Debug and swallowed.
        /// </summary>
        private void IncrementCounter(ReportCounters counter, long duration)
        {
            //Increment the appropriate counter - increments failure counts by 1
            try
            {
                if (counter == ReportCounters.AverageTimePerReport)
                {
                    mCounterHelper.IncrementBy(counter, duration);
                }
                else
                {
                    mCounterHelper.Increment(counter);
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Debug, string.Format("Report.IncrementCounter An exception was thrown accessing the performance counter. " + e.ToString()));
            }
        }

        /// <summary>
        /// Find excel printouts from any time period that indicate printing is complete and delete the associated excel files 
        /// </summary>
        private static void CleanUp()
        {
            // Selects PDF reports with State Complete, a PrintState in the list below, and a
            // FlatRequestDate of today or yesterday. For each one it deletes the .xls file that
            // shares the PDF's name. Any failure is logged and swallowed, so cleanup never stops
            // the pass.
            try
            {
                // We handle to/from by giving sql the states that indicate printing is no longer required
                List<States> printStates = new List<States>() {States.NotAuthorized, States.Complete, States.NoData, States.Failed, States.DataLimitExceeded};

                // We handle to/from by using an IN list based on ordinal position of today and yesterday
                List<DateTime> datesInList = new List<DateTime>();
                // Both dates are taken at midnight because FlatRequestDate holds a date with no
                // time part. That is also why GenerateReport rebuilds it at 00:00 when it drifts.
                datesInList.Add(DateTime.Now.AddDays(-1).Date);
                datesInList.Add(DateTime.Now.Date);

                // Need a report type of PDF, with a report state of completed
                // The print state must be a value that indicates printing is complete
                // The request date must be today or yesterday
                foreach (Report report in new ReportCollection().Where(Report.Properties.OutputType, (int)jaltaRen.RDL.Render.RenderType.PDF).Where(Report.Properties.State, States.Complete).WhereIn(Report.Properties.PrintState, printStates).WhereIn(Report.Properties.FlatRequestDate, datesInList).Load())
                {
                    // The Excel name comes from the stored PDF name. For example, "Summary-01.pdf"
                    // becomes "Summary-01.xls" under ReportingDir\FlexReports. Only the .xls file
                    // is removed and the PDF stays.
                    string fullPath = Path.Combine(jaltaRen.BAL.Settings.Common.ReportingDir, "FlexReports", report.GeneratedReport.Replace(".pdf", ".xls"));
                    if(File.Exists(fullPath))
                    {
                        Logger.Log(Level.Minimal, string.Format("Report.CleanUp() Deleting xls file {0}. Report was requested as PDF. Printing is complete or not required.", fullPath));
                        File.Delete(fullPath);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Reports.CleanUp(): An error occurred while retrieving the list of files or while cleaning up xls files that were used to print PDF reports. Please make sure the SQL Server service is running. The error was: {0}", e.InnerException));
            }
        }
        /// <summary>
        /// Distribute a report via email, print or remote print
        /// </summary>
        /// <param name="currentReport">The report containing distribution settings</param>
        private void DistributeReport(Report currentReport)
        {
            // The early return also skips Save, so mail and print states stay Pending and the
            // report comes back in the next pending-distribution list.
            if (Properties.Settings.Default.DisableDistribution)
            {
                Logger.Log(Level.Debug, string.Format("Report.DistributeReport The DisableDistribution option in the config file is set to false.  Distribution will be ignored."));
                return;
            }

            // Only states still Pending are acted on. States already Success, Failed or NoData are
            // left as they are.
            if (currentReport.MailState == States.Pending || currentReport.PrintState == States.Pending)
            {
                // GeneratedReport holds only a file name (GenerateReport strips any directory), so
                // the path is rebuilt from the reporting directory here.
                string fullfilename = Path.Combine(jaltaRen.BAL.Settings.Common.ReportingDir, "FlexReports", currentReport.GeneratedReport);
                if (!File.Exists(fullfilename))
                {
                    // The system message records the missing file under code REP0021.
                    new ZenvafenSystemMessage("REP0021", string.Format("An attempt to locate the report {0} before distribution failed. Either the report was never created or it has since been deleted.  Check the reporting log to see if the file was saved to the server.", fullfilename), Level.Error);
                    if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                    {
                        Logger.Log(Level.Verbose, string.Format("Could not locate report {0}.  This report was intended for distribution as part of schedule: {1}", fullfilename, currentReport.ScheduleName));
                    }
                    // A missing file turns only the Pending states into Failed. The mail and print
                    // blocks below check for Pending, so they are then skipped.
                    currentReport.MailState = currentReport.MailState == States.Pending ? States.Failed : currentReport.MailState;
                    currentReport.PrintState = currentReport.PrintState == States.Pending ? States.Failed : currentReport.PrintState;
                    IncrementCounter(ReportCounters.FailedDistributionToday, -1);
                }

                // Mail it if its supposed to. Request can be mail only.
                if (currentReport.MailState == States.Pending)
                {
                    try
                    {
                        // MailReport turns almost every failure into a
                        // ReportingFailedMailingException, so most mail failures reach the catch
                        // below. A false return happens only when SendMail itself reports failure.
                        if (MailReport(currentReport, fullfilename))
                        {
                            currentReport.MailState = States.Complete;
                            IncrementCounter(ReportCounters.ReportsMailedToday, -1);
                        }
                        else
                        {
                            currentReport.MailState = States.Failed;
                            IncrementCounter(ReportCounters.FailedMailToday, -1);
                            Logger.Log(Level.Debug, "Report.DistributeReport Failed to email report.");
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception path counts a failed distribution as well as a failed
                        // mail. A plain false return above counts only the failed mail.
                        currentReport.MailState = States.Failed;
                        Logger.Log(Level.Error, string.Format("Report.DistributeReport Unknown error occurred. {0}", e));
                        if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                        {
                            Logger.Log(Level.Verbose, string.Format("Report.DistributeReport: An unknown error occurred distributing report {0}.  This report was intended for distribution as part of schedule: {1}", fullfilename, currentReport.ScheduleName));
                        }
                        IncrementCounter(ReportCounters.FailedDistributionToday, -1);
                        IncrementCounter(ReportCounters.FailedMailToday, -1);
                    }
                }
                // Print it if its supposed to. Request can be print only
                if (currentReport.PrintState == States.Pending)
                {
                    try
                    {
                        // Under the service identity, printing goes to the report's preferred
                        // printer through PrintReport. Under a user identity, the file is printed
                        // to that machine's default printer.
                        if (Authentication.Instance.IsProcessIdentity)
                        {
                            // If user requested service printing - all access is via authentication
                            // We do not process remote print requests - clients must poll the service
                            if (currentReport.PrintLocally == false)
                            {
                                // PrintReport turns a false result into an exception, so a failed
                                // print is normally recorded by the catch block below rather than
                                // by the else branch.
                                if (PrintReport(currentReport))
                                {
                                    currentReport.PrintState = States.Complete;
                                    IncrementCounter(ReportCounters.ReportsPrintedToday, -1);
                                }
                                else
                                {
                                    currentReport.PrintState = States.Failed;
                                    IncrementCounter(ReportCounters.FailedPrintToday, -1);
                                }
                            }
                            else
                            {
                                // PrintState is left Pending here, so the report keeps appearing
                                // as pending distribution until something else sets its print
                                // state. Only a debug system message is logged.
                                new ZenvafenSystemMessage("REP0010", GetZENVAFENErrorMsg("REP0010", currentReport.UserName), Level.Debug).Log();
                            }
                        }
                        else
                        {
                            // Success is assumed once PrintLocal returns. Only an exception from
                            // it marks the print as Failed.
                            ReportHelper.PrintLocal(Authentication.Instance.ServerAddress, fullfilename);
                            currentReport.PrintState = States.Complete;
                            Logger.Log(Level.Minimal, string.Format("Engine.DistributeReport Print report {0} to the default printer", fullfilename));
                            if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                            {
                                Logger.Log(Level.Verbose, string.Format("Report {0} was printed as part of schedule: {1}", fullfilename, currentReport.ScheduleName));
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.Error, string.Format("Engine.DistributeReport Failed to print check log file printer messages. {0}", e.ToString()));
                        if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                        {
                            Logger.Log(Level.Verbose, string.Format("Enginge.DistributeReport:  Failed to print report {0}.  This report was intended for printing as part of schedule: {1}", fullfilename, currentReport.ScheduleName));
                        }
                        currentReport.PrintState = States.Failed;
                        IncrementCounter(ReportCounters.FailedDistributionToday, -1);
                        IncrementCounter(ReportCounters.FailedPrintToday, -1);
                    }
                }
            }

            //Save the report object back to the database.
            currentReport.Save();
        }

        /// <summary>
        /// Build a mail to list, starting with group, then contact, then employee.
        /// </summary>
        /// <param name="currentReport"></param>
        /// <returns></returns>
        private MailAddressCollection GetMailToList(Report currentReport)
        {
            // Recipients are gathered in a fixed order: group, contact, employee, then the typed
            // addresses. The group step assigns a whole new collection, so it must come first or
            // the earlier additions would be lost. A group lookup that finds zero or several
            // groups is logged and counted, and building continues with the other sources.
            Logger.Log(Level.Verbose, "Reports.GetmailToList() Building list of recipients.");

            MailAddressCollection mailTo = new MailAddressCollection();

            // Load the contact group that we have selected to email and add those contacts to the mailing
            Guid id = currentReport.MailGroup;
            if (!id.Equals(System.Guid.Empty))
            {
                // Looks up the group by its Guid. Exactly one match is required before its
                // addresses are used.
                ContactGroupCollection contactGroups = new ContactGroupCollection().Where(ContactGroup.Properties.ID, currentReport.MailGroup).Load();
                if (contactGroups.Count == 1)
                {
                    Logger.Log(Level.Verbose, string.Format("Reports.GetMailToList One contact group selected {0}", contactGroups[0].Name));

                    // Replaces the empty collection created above with the group's own address
                    // collection, and later steps append to it.
                    mailTo = contactGroups[0].LoadAddressCollection();
                }
                else
                {
                    Logger.Log(Level.Error, string.Format("An attempt to load contact group with id {0} returned multiples or none. The reporting service can not determine which group to use or there is no group to use.  Failing mail distribution.", currentReport.MailGroup));
                    if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                    {
                        Logger.Log(Level.Verbose, string.Format("Report {0} was intended for distribution as part of schedule: {1}", currentReport.GeneratedReport, currentReport.ScheduleName));
                    }
                    IncrementCounter(ReportCounters.FailedMailToday, -1);
                    IncrementCounter(ReportCounters.FailedDistributionToday, -1);
                }
            }

            // Load the contact that we have selected to email and add a mailing
            id = currentReport.MailContact;
            if (!id.Equals(System.Guid.Empty))
            {
                ContactCollection contact = new ContactCollection().Where(jaltaRen.Configuration.BusinessObjects.Contact.Properties.ID, currentReport.MailContact).Load();
                // The log line reads contact[0]. An empty result therefore throws here, and
                // MailReport reports that as a mailing failure.
                Logger.Log(Level.Verbose, string.Format("Reports.GetMailToList Loading contact {0} - {1}", currentReport.MailContact, contact[0].EmailAddress));
                foreach (jaltaRen.Configuration.BusinessObjects.Contact currentContact in contact)
                {
                    mailTo.Add(new MailAddress(currentContact.EmailAddress));
                }
            }

            // Load the employee that we have selected to email and add a mailing
            id = currentReport.MailEmployee;
            if (!id.Equals(System.Guid.Empty))
            {
                EmployeeCollection employee = new EmployeeCollection().Where(Employee.Properties.ID, currentReport.MailEmployee).Load();
                // Reads employee[0] in the same way, so a missing employee row ends mailing with
                // an exception.
                Logger.Log(Level.Verbose, string.Format("Reports.GetMailToList Loading Employee {0} - {1}", currentReport.MailEmployee, employee[0].EmailAddress));
                foreach (Employee currentEmployee in employee)
                {
                    mailTo.Add(new MailAddress(currentEmployee.EmailAddress));
                }
            }

            // Get the specified email address
            if (!string.IsNullOrEmpty(currentReport.MailSpecificAddress))
            {
                string[] mailAddress = currentReport.MailSpecificAddress.Split(';');
                Logger.Log(Level.Verbose, string.Format("Reports.GetMailToList Loading Specified Address Number of address = {0} Addresses = {1}", mailAddress.Count(), currentReport.MailSpecificAddress));
                foreach (string address in mailAddress)
                {
                    mailTo.Add(new MailAddress(address));
                }
            }

            return mailTo;
        }

        /// <summary>
        /// Load splits the distribution list and sends it via email
        /// </summary>
        /// <param name="currentReport">Report that needs to be emailed</param>
        /// <param name="fullFileName">Fullname of report including path</param>
        private bool MailReport(Report currentReport, string fullFileName)
        {
            // Requires the requesting employee and an SMTP server, builds recipients, sender, body
            // and subject, and then sends the mail. The catch wraps every exception, including the
            // ones thrown deliberately below, in a new ReportingFailedMailingException carrying
            // the full exception text. The method therefore returns true on success, false only
            // when SendMail returns false, and throws otherwise.
            bool retValue = false;
            try
            {
                //Get employee info
                Employee employee = Employee.GetByID(currentReport.EmployeeKey);
                // The employee is found by the report's EmployeeKey. Without that employee there
                // is no sender, so mailing stops.
                if (employee == null)
                {
                    Logger.Log(Level.Error, string.Format("Reports.MailReport: Failed to find the employee sending this mail. Unable to send mail at this time, setting state to failed."));
                    throw new ReportingFailedMailingException("Failed to find the employee sending this mail.");
                }

                //Get email servier
                SMTPServer smtpServer = SMTPServer.GetByID(EnterpriseCollection.GetAll().FirstOrDefault<jaltaRen.Configuration.BusinessObjects.Enterprise>().SMTPServerAssociated);
                // The server is the SMTP server associated with the first enterprise. With no
                // enterprise at all, FirstOrDefault gives null and the property access above
                // throws, which ends in the catch below.
                if (smtpServer == null)
                {
                    Logger.Log(Level.Debug, string.Format("Reports.MailReport: Failed to find a mail server to use for sending the mail. Unable to send mail at this time, setting state to failed."));
                    throw new ReportingFailedMailingException("Failed to find a mail server for sending the mail.");
                }

                // Build the mailto list
                var mailTo = GetMailToList(currentReport);

                            
                //Build the mailFrom string
                string mailFrom = employee.UseEmployeeEmailForReportDistribution
                    ? employee.EmailAddress
                    : smtpServer.FromEmailAddress;

                // Build the body of the mail message
                string body = GetMailBody(currentReport);

                // Build the subject
                string subject = GetMailSubject(currentReport);

                // Try to send it
                if (SendMail(smtpServer, fullFileName, mailTo, mailFrom, body, subject))
                {
                    // The recipient list is logged only for scheduled reports.
                    retValue = true;
                    if (!string.IsNullOrEmpty(currentReport.ScheduleName))
                    {
                        string mailToString = string.Join(",", mailTo);
                        string message = string.Format("Reports.MailReport: {0} was mailed to the following recipients as part of report schedule {1}: {2}", currentReport.GeneratedReport, currentReport.ScheduleName, mailToString);
                        Logger.Log(Level.Verbose, message);
                    }
                }
            }
            catch (Exception e)
            {
                //Its logged above do not log it
                throw new ReportingFailedMailingException(e.ToString());
            }

            return retValue;
        }

        /// <summary>
        /// Builds a single-line subject in the form "Schedule;Name; Device; start - end". For
        /// example, schedule "Daily", name "Calls" and device text "5 - Lobby" give "Daily;Calls; 5
        /// - Lobby; " followed by the two short dates. Flexible reports use Name here, while the
        /// mail body uses FlexibleReportName.
        /// </summary>
        private static string GetMailSubject(Report currentReport)
        {
            Logger.Log(Level.Verbose, "Reports.GetMailSubject() Building subject line.");

            string returnValue = string.Empty;

            string reportName = currentReport.IsFlexibleReport() ? currentReport.Name : ReportHelper.TranslatedReportName(currentReport.ReportID, false);

            string deviceName = GetDeviceInformation(currentReport);
            // Device text from ParseFlexDeviceInfo has one line per device and ends with a line
            // break. Each "\r\n" becomes a space so the subject stays on one line, which leaves a
            // trailing space before the next separator.
            deviceName = deviceName.Replace("\r\n", " ");

            // The "d" short date pattern follows the thread culture, which ProcessReports has set
            // to the report's language.
            returnValue = string.Format("{0}; {1}; {2} - {3}", reportName, deviceName, currentReport.StartDate.ToString("d", Thread.CurrentThread.CurrentCulture), currentReport.EndDate.ToString("d", Thread.CurrentThread.CurrentCulture));

            if (!string.IsNullOrEmpty(currentReport.ScheduleName))
            {
                // The schedule name is put in front, so subjects of scheduled mails start with the
                // schedule.
                returnValue = returnValue.Insert(0, currentReport.ScheduleName + ";");
            }

            return returnValue;
        }

        /// <summary>
        /// Loads device details only when DeviceName is empty, so a report whose name is already
        /// set is not reloaded. Flexible reports get the multi-line parsed form. Other reports get
        /// "reporting - name".
        /// </summary>
        private static string GetDeviceInformation(Report currentReport)
        {
            StringBuilder aStringBuilder = new StringBuilder();
            if (currentReport.DeviceName.Length <= 0)
            {
                // loading device name and reporting if not currently set
                currentReport.LoadDeviceInformation();
            }
            // Non-flexible reports produce a single "reporting - name" pair with no line break.
            aStringBuilder.Append(currentReport.IsFlexibleReport() ? ParseFlexDeviceInfo(currentReport) : string.Format("{0} - {1}", currentReport.DeviceReporting, currentReport.DeviceName));
            return aStringBuilder.ToString();
        }

        /// <summary>
        /// Parses the flex  device name and device reportings.
        /// </summary>
        /// <param name="currentReport">The current report.</param>
        /// <returns></returns>
        private static string ParseFlexDeviceInfo(Report currentReport)
        {
            // Device names and reporting values arrive as parallel lists joined by "<br/>" and are
            // paired by position. For example, DeviceName "Lobby<br/>Hall" with DeviceReporting
            // "5<br/>6" gives "5 - Lobby" and "6 - Hall" on separate lines. With DeviceReporting
            // "5" only, the second line is just "Hall".
            StringBuilder displayString = new StringBuilder();
            if (currentReport.DeviceName.Contains("<br/>"))
            {
                string[] separator = new string[] {"<br/>"};
                string[] deviceName = currentReport.DeviceName.Split(separator, StringSplitOptions.None);
                string[] deviceReporting = currentReport.DeviceReporting.Split(separator, StringSplitOptions.None);
                // The loop is driven by the device names, so any extra reporting entries are
                // ignored.
                for (var i = 0; i < deviceName.Count(); i++)
                {
                    // Uses a "reporting - name" pair only while a reporting value exists at the
                    // same index. Otherwise it falls back to the bare device name.
                    if (deviceReporting.Any() && i < deviceReporting.Count()) displayString.AppendLine(
                        string.Format("{0} - {1}", deviceReporting[i], deviceName[i]));
                    else displayString.AppendLine(deviceName[i]);
                }
            }
            else
                displayString.AppendLine(string.Format("{0} - {1}", currentReport.DeviceReporting, currentReport.DeviceName));

            return displayString.ToString();
        }

        /// <summary>
        /// Builds the body for the mail message.
        /// </summary>
        /// <param name="currentReport"></param>
        /// <returns></returns>
        private static string GetMailBody(Report currentReport)
        {
            // Assembles translated section labels with the report name, devices, optional schedule
            // and date range. A note with the requesting user and the server address is added only
            // when AddUserServerToDistributionBody is enabled.
            Logger.Log(Level.Verbose, "Reports.GetMailBody() Building Mail Body.");

            StringBuilder bodyBuilder = new StringBuilder();
            bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportBodyHeader"));
            

            // Flexible reports show FlexibleReportName. Others show the translated name from the
            // report ID.
            string reportName = currentReport.IsFlexibleReport() ? currentReport.FlexibleReportName : ReportHelper.TranslatedReportName(currentReport.ReportID, false);

            bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportBodyHeaderReportName") + ": ");
            bodyBuilder.AppendLine(reportName);
            bodyBuilder.Append(Environment.NewLine);

            bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportBodyHeaderDevices") + ": ");
            // Calls GetDeviceInformation again, which may load device details if they are not
            // loaded yet.
            bodyBuilder.AppendLine(GetDeviceInformation(currentReport));
            bodyBuilder.Append(Environment.NewLine);

            if (!string.IsNullOrEmpty(currentReport.ScheduleName))
            {
                bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportScheduleHeader") + ": ");
                bodyBuilder.AppendLine(currentReport.ScheduleName);
                bodyBuilder.Append(Environment.NewLine);
            }

            bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportDatesHeader") + ": ");
            // The dates use the same short date pattern and thread culture as the subject.
            bodyBuilder.AppendLine(currentReport.StartDate.ToString("d", Thread.CurrentThread.CurrentCulture) + " - " + currentReport.EndDate.ToString("d", Thread.CurrentThread.CurrentCulture));

            // The two blank lines separate the note from the date range above.
            if (Properties.Settings.Default.AddUserServerToDistributionBody)
            {
                bodyBuilder.AppendLine(Environment.NewLine);
                bodyBuilder.AppendLine(Environment.NewLine);
                bodyBuilder.AppendLine(Translation.Translate.GetString("EmailedReportBodyNoteLine") +
                                  " " + currentReport.UserName + " " +
                                  Translation.Translate.GetString("EmailedReportBodyServerName") + " " +
                                  Authentication.Instance.ServerAddress);
            }

            return bodyBuilder.ToString();
        }

        /// <summary>
        /// Mails the specified files to the specified user or users.
        /// </summary>
        /// <param name="smtpServer">The mail server used to send the report.</param>
        /// <param name="reportFile">Report to send full file name including path</param>
        /// <param name="mailTo">A List of contactgroups to send the report to.</param>
        /// <param name="mailFrom">The email address to send the report from.</param>
        /// <param name="body">The body of the email message.</param>
        /// <param name="subject">The subject of the email message.</param>
        /// <returns>True if the email was sent successfully.</returns>
        public bool SendMail(SMTPServer smtpServer, string reportFile, MailAddressCollection mailTo, string mailFrom, string body, string subject)        
        {
            // Logs the mail settings, builds a Rebex MailMessage with the given sender,
            // recipients, body and subject, attaches the report file when a path is given, and
            // hands it to the server's SendReportMail. Any exception from sending is logged
            // without detail and gives false, so callers see only success or failure.
            Logger.Log(Level.Verbose, "Reports.SendMail() Sending mail.");

            bool retValue = false;

            StringBuilder mailProperties = new StringBuilder();
            mailProperties.AppendLine("Mail properties:");
            // When OutgoingServerName is empty, the OAuth user name is logged in its place as the
            // server identity.
            mailProperties.AppendLine("Outgoing Server: " + (smtpServer.OutgoingServerName.IsNullOrEmpty() ? smtpServer.OAuthUsername : smtpServer.OutgoingServerName));
            mailProperties.AppendLine("Outgoing Server Port: " + smtpServer.Port);            
            mailProperties.AppendLine("Mailing TO: " + string.Join(";", mailTo));
            mailProperties.AppendLine("Mailing FROM: " + mailFrom);
            mailProperties.AppendLine("Attachment: " + reportFile);
            mailProperties.AppendLine("EnableSSL: " + smtpServer.EnableSSL);

            Logger.Log(Level.Verbose, string.Format("The file will be mailed using properties. {0}", mailProperties));

            // The sender address is used as both address and display name.
            MailMessage mail = new MailMessage
            {
                From = new MailAddressCollection { new MailAddress(mailFrom, mailFrom) },
                BodyText = body,
                Subject = subject,
                To = mailTo,
            };

            // An empty path sends the mail with no attachment. DistributeReport always supplies a
            // path.
            if (reportFile.Length > 0)
            {
                Logger.Log(Level.Verbose, "Report.SendMail Attaching file " + reportFile);
                mail.Attachments.Add(new Attachment(reportFile));
            }

            try
            {
                // Only a true result from the server counts as sent. A false result and an
                // exception both leave retValue false.
                if (smtpServer.SendReportMail(mail))
                {
                    retValue = true;
                }
            }
            catch (Exception)
            {
                Logger.Log(Level.Error, "Unable to send email.");
            }

            return retValue;
        }

        /// <summary>
        /// Substitute ZENVAFEN Error Message Logic
        /// </summary>
        /// <param name="code"></param>
        /// <param name="extraInfo"></param>
        /// <returns></returns>
        private static string GetZENVAFENErrorMsg(string code, string extraInfo)
        {
            // to provide more detail on what caused the error and what could be an appropriate fix
            string retValue = string.Empty;

            // Codes are compared without regard to case through ToUpper, and each matching branch
            // formats its own text with extraInfo. An unknown code gives an empty string. In this
            // class only REP0010 is requested through here.
            if (code.ToUpper() == "REP0007")
            {
                retValue = string.Format("Engine.LoadPrinters Invalid default printer [{0}]. The Reporting Service can not print to the following types of printers : Document Writers, OneNote, Go To My PC (created by Remote Access) and Redirected printers (created by Remove Access).  An attempt to print to these printers will cause the service to stop responding. Please change the default printer for the account used by the Reporting Service.", extraInfo);
            }
            if (code.ToUpper() == "REP0010")
            {
                // The authentication type of the current identity is added so the log shows which
                // identity declined the print.
                retValue = string.Format("Reports Print Locally. This user {0} wants to print locally.  Current authentication is {1}.  Printing is being IGNORED. Ensure the user has a local report distributor running.", extraInfo, Authentication.Instance.CurrentIdentity.AuthenticationType);
            }
            if (code.ToUpper() == "REP0011")
            {
                retValue = string.Format("Report Distribution - No printers available. There are no printers installed. The report can not be printed. Setting print state to failed.");
            }
            if (code.ToUpper() == "REP0012")
            {
                retValue = "Report Distribution - Unknown Error.  An unexpected error occurred while attempting to print the report. Here are some things to try : 1 - From the server select Start: Run: Excel - does excel launch without errors or dialogs, does excel see any printers. 2 - Check the previous log entries - the service logs each step. 3 - Log on to the server using the account the Reporting service is using and confirm the Excel installation is complete and there are printers installed." + extraInfo;
            }
            if (code.ToUpper() == "REP0013")
            {
                retValue = string.Format("Reports.LoadPrinters Below is a list of installed printers on the machine.  If you are using Preferred printers, the printer name associated to the ZENVAFEN User must be typed as it is seen in this list (case sensitive). {0}", extraInfo);
            }
            if (code.ToUpper() == "REP0020")
            {
                retValue = string.Format("Reports.Generate An unexpected error was encountered while generating the report. {0}", extraInfo);
            }
            if (code.ToUpper() == "REP0023")
            {
                retValue = string.Format("Reports.PrintReport Failed to locate the excel version of the report. The report {0} can not be automatically printed. ", extraInfo);
            }
            return retValue;
        }

        /// <summary>
        /// Prints the generated report to the report's preferred printer.
        /// </summary>
        /// <param name="currentReport">Report that we are printing</param>
        /// <returns></returns>
        private static bool PrintReport(Report currentReport)
        {
            // Prints the stored file from ReportingDir\FlexReports to the report's preferred
            // printer. A false result is turned into ReportingFailedPrintingException, and the
            // catch wraps any exception, that one included, in a new
            // ReportingFailedPrintingException after logging it. The method returns only true or
            // throws.
            bool retValue = false;
            try
            {
                retValue = ReportHelper.PrintReport(Path.Combine(jaltaRen.BAL.Settings.Common.ReportingDir, "FlexReports", currentReport.GeneratedReport), currentReport.PreferredPrinter);
                if (retValue)
                {
                    // Mark as printing complete        
                    Logger.Log(Level.Minimal, string.Format("Reports.PrintReport Printing is complete. Settings print state to COMPLETE."));
                }
                else
                {
                    throw new ReportingFailedPrintingException();
                }
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, string.Format("Reports.PrintReport Printing via Excel automation threw an exception " + e.ToString()));

                throw new ReportingFailedPrintingException(e.ToString());
            }
            return retValue;
        }

        /// <summary>
        /// True for the three CDR report types, CDRUnified, CDR and CDRMT, which have their own row
        /// limit.
        /// </summary>
        private bool IsCDRReport(int reportId)
        {
            bool result = false;
            if (reportId == (int)ReportType.CDRUnified
                || reportId == (int)ReportType.CDR
                || reportId == (int)ReportType.CDRMT)
                result = true;
           
            return result; 
        }
        /// <summary>
        /// The argument is a report ID. CDR reports use CDRDataRowLimit and all other reports use
        /// DataRowLimit.
        /// </summary>
        private int DataRowLimit(int currentReport)
        {
            if (IsCDRReport(currentReport))
                return Properties.Settings.Default.CDRDataRowLimit;
            else return Properties.Settings.Default.DataRowLimit;
            
        }

        /// <summary>
        /// Renders a Pending report to a file and marks it Complete. A report already past Pending
        /// is passed straight to distribution. NoData, DataLimitExceeded and other failures set the
        /// report state and any Pending mail and print states, and return false. The finally block
        /// stamps RenderComplete and saves the report on every path that reaches it, so state
        /// changes persist even when no distribution follows.
        /// </summary>
        private bool GenerateReport(Report report)
        {

            Logger.Log(Level.Minimal, string.Format("Reports.GenerateReport Current report: {0}", report.ToString()));

            bool retValue = false;

            try
            {
                // BeginRender is also set for distribution-only reports, so their render times
                // cover only this pass.
                report.BeginRender = DateTime.Now;
                string reportPath = string.Empty;

                // A State other than Pending means the file was produced in an earlier pass.
                // Returning true lets a pending-distribution report go straight to mailing or
                // printing without a second render.
                if (report.State != States.Pending)
                {
                    Logger.Log(Level.Minimal, "The current report has already been generated. The report will NOT be re-generated. This report may require distribution only.");
                    retValue = true;
                }
                else
                {
                    if (report.IsFlexibleReport())
                    {
                        reportPath = report.FlexibleReportRDLFile;
                    }
                    else
                    {
                        // A missing RDL document name is raised as an exception. The generic catch
                        // below turns it into a Failed report.
                        if (report.RDLDocument == null)
                        {
                            throw new ArgumentNullException("report.RDLDocument");
                        }
                        reportPath = Path.Combine(new ESReportingSettings().RDLFileLocation, report.RDLDocument);
                    }

                    // A missing RDL file also ends in the generic catch and marks the report
                    // Failed.
                    if (!File.Exists(reportPath))
                    {
                        throw new ArgumentNullException("RDLDocument " + reportPath + "does not exits.  Report can not be generated");
                    }

                    // The renderer gets the server connection string, the SQL command timeout from
                    // settings and the report ID before its parameters are assigned.
                    RDLReport render = new RDLReport(reportPath, report.IsFlexibleReport())
                                           {
                                               ConnectionString = jaltaRen.BAL.Settings.Server.ConnectionString,
                                               ConnectionTimeOut =       
                                                   Properties.Settings.Default.SqlCommandTimeOut,
                                               ReportId = report.ReportID
                                           };
                    // The limit must be set before rendering. Going over it surfaces as
                    // ReportingDataLimitExceededException, handled below as DataLimitExceeded.
                    render.MaxDataRows = DataRowLimit(report.ReportID);

                    // Device details are loaded and parameter values copied from the report into
                    // the renderer before rendering starts.
                    AssignParameters(render, report);

                    // The file name from GetFileName is saved into the FlexReports folder. SaveAs
                    // returns the name it actually used.
                    report.GeneratedReport = render.SaveAs(Path.Combine(jaltaRen.BAL.Settings.Common.ReportingDir, "FlexReports"), GetFileName(report, render.SupportsMultiSelectDevices));

                    // Only the file name is stored. DistributeReport, PrintReport and CleanUp all
                    // combine it with ReportingDir\FlexReports again.
                    if (report.GeneratedReport.Contains(@"\"))
                    {
                        report.GeneratedReport = Path.GetFileName(report.GeneratedReport);
                    }

                    Logger.Log(Level.Verbose, "Reports.Generate()", string.Format("Rendering complete for user {0} and report {1}.", report.UserName, report.Name));
                    if (!string.IsNullOrEmpty(report.ScheduleName))
                    {
                        Logger.Log(Level.Verbose, "Reports.Generate():  " + string.Format("{0} was generated as part of schedule: {1}", report.GeneratedReport, report.ScheduleName));
                    }
                    // Complete here means rendered. Mail and print states are left as they are for
                    // DistributeReport.
                    report.State = States.Complete;

                    // Mark report as a success if we have made it to this point
                    retValue = true;

                    // Completed counters count only new renders, not distribution-only passes.
                    IncrementCounter(ReportCounters.CompletedReportsToday, -1);
                    IncrementCounter(ReportCounters.CompletedReportsSinceStart, -1);
                }

                // Only the day of the month is compared. For example, a RequestDate on day 14 at
                // 00:30 with a FlatRequestDate on day 13 is corrected to day 14 at 00:00, while
                // dates with the same day number in different months are not corrected. This check
                // also runs for reports that were already generated, and the finally block saves
                // the result.
                if (report.FlatRequestDate.Day != report.RequestDate.Day)
                {
                    string outOfStepMessage = string.Format("Report.Generate(): ReportName [{2}] The RequestDate [{0}] and FlatRequestDate [{1}] are out of step.  This can happen in HyperV environments when the time zone is change after loading {3}.  Attempting Correction", report.RequestDate, report.FlatRequestDate, report.Name, "https://support.example/");
                    Logger.Log(Level.Debug, outOfStepMessage);
                    // FlatRequestDate is rebuilt at midnight of RequestDate so that date-only
                    // queries such as CleanUp's today-or-yesterday list match the report.
                    report.FlatRequestDate = new DateTime(report.RequestDate.Year, report.RequestDate.Month, report.RequestDate.Day, 0, 0, 0);
                    Logger.Log(Level.Debug, string.Format("Report.Generate() The RequestDate [{0}] and FlatRequestDate [{1}]", report.RequestDate, report.FlatRequestDate));
                }
            }
            catch (ReportingNoDataException e)
            {
                // No data is an expected outcome. It is logged at Minimal, and false is returned
                // so nothing is mailed or printed.
                string logtext = string.Format("Reports.GenerateReport There is no data for this report.  Setting report state to No Data. {0}", e);
                if (!string.IsNullOrEmpty(report.ScheduleName))
                {
                    logtext += string.Format("  This report was part of schedule: {0}.", report.ScheduleName);
                }
                Logger.Log(Level.Minimal, logtext);
                report.State = States.NoData;

                //If the user doesn't want the report don't print it. mark it as ignored
                report.PrintState = report.PrintState == States.Pending ? States.NoData : report.PrintState;
                // Only Pending distribution states become NoData. States already Complete or
                // Failed are kept.
                report.MailState = report.MailState == States.Pending ? States.NoData : report.MailState;
                IncrementCounter(ReportCounters.NoDataReportsToday, -1);
                IncrementCounter(ReportCounters.NoDataReportsSinceStart, -1);
            }
            catch (ReportingDataLimitExceededException e)
            {
                // The exception message alone is logged, with the schedule name appended for
                // scheduled reports.
                string logtext = e.Message;
                if (!string.IsNullOrEmpty(report.ScheduleName))
                {
                    logtext += string.Format("  This report was part of schedule: {0}.", report.ScheduleName);
                }
                Logger.Log(Level.Minimal, logtext );
                // An exceeded data limit is recorded as DataLimitExceeded, and CleanUp treats that
                // state as "printing no longer required".
                report.State = States.DataLimitExceeded;

                report.PrintState = report.PrintState == States.Pending ? States.DataLimitExceeded : report.PrintState;
                report.MailState = report.MailState == States.Pending ? States.DataLimitExceeded : report.MailState;
                // An exceeded limit is counted with the failed reports, although the state written
                // is DataLimitExceeded rather than Failed.
                IncrementCounter(ReportCounters.FailedReportsToday, -1);
                IncrementCounter(ReportCounters.FailedReportsSinceStart, -1);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                // We attempted to load a printer that the wokring directory can not support. Self-destruct as the service identity and user profile is now corrupt
                mFailedCreation++;

                // This failure is treated as fatal to the process. The message is logged before
                // the process ends so it reaches the log.
                string sSource = "Reports.GenerateReport A Win32Exception has been thrown. Suspect the service is compromised. Stopping service. The service will be restarted by the service monitor.";

                string sErrorMesg = string.Format("{0} {1}", sSource, e.ToString());

                Logger.Log(Level.Error, sErrorMesg);

                // Kills the service's own process. According to the message above, the service
                // monitor then restarts it.
                Process.GetCurrentProcess().Kill();
            }
            catch (Exception e)
            {
                // Counts toward the restart threshold that ProcessReports checks after this
                // report.
                mFailedCreation++;

                string logtext = string.Format("Reports.GenerateReport An unknown error occured while generating the report. {0}", e);
                if (!string.IsNullOrEmpty(report.ScheduleName))
                {
                    logtext += string.Format("  This report was part of schedule: {0}.", report.ScheduleName);
                }
                Logger.Log(Level.Error, logtext);
                // Only Pending mail and print states become Failed, so a partly distributed report
                // keeps its earlier results.
                report.State = States.Failed;

                //If the user doesn't want the report don't print it. mark it as ignored
                report.PrintState = report.PrintState == States.Pending ? States.Failed : report.PrintState;
                report.MailState = report.MailState == States.Pending ? States.Failed : report.MailState;
                IncrementCounter(ReportCounters.FailedReportsToday, -1);
                IncrementCounter(ReportCounters.FailedReportsSinceStart, -1);
            }
            finally
            {
                // RenderComplete is stamped and the report saved on every outcome, including
                // distribution-only reports.
                report.RenderComplete = DateTime.Now;
                report.Save();

                // Total counters go up once per handled report, whether or not it was rendered in
                // this pass.
                IncrementCounter(ReportCounters.TotalReportsSinceServiceStarted, -1);
                IncrementCounter(ReportCounters.TotalReportsToday, -1);
            }
            return retValue;
        }

        /// <summary>
        /// Set the file name extension based on whether this device is single or multi
        /// </summary>
        /// <param name="report"></param>
        /// <returns></returns>
        private static string GetFileName(Report report, bool supportsMultiSelectDevices)
        {
            // Builds "[reporting-]name-timestamp.ext". The timestamp format yyyyMMddHHmmssff goes
            // down to hundredths of a second. Excel output gets xls for the 2000 and 2003 settings
            // and xlsx for 2007, and PDF gets pdf. Any other case leaves the extension empty, so
            // the name ends with a dot.
            string returnName = string.Empty;
            string reportName = string.Empty;
            string extension = string.Empty;

            // Set the correct extension
            if (report.OutputType == (int)jaltaRen.RDL.Render.RenderType.Excel)
            {
                if (Properties.Settings.Default.ExcelVersion == (int)ExcelVersionType.Excel2000 || Properties.Settings.Default.ExcelVersion == (int)ExcelVersionType.Excel2003)
                    extension = "xls";
                if (Properties.Settings.Default.ExcelVersion == (int)ExcelVersionType.Excel2007)
                    extension = "xlsx";
            }
            else if (report.OutputType == (int)jaltaRen.RDL.Render.RenderType.PDF)
            {
                extension = "pdf";
            }

            jaltaRen.Lookup.Translation.ReportNames reportNames = new jaltaRen.Lookup.Translation.ReportNames();

            // With flexible reports we need hard device details
            report.LoadDeviceInformation();

            // We support multiple device selection with this report, no need to get single device name
            if (supportsMultiSelectDevices)
            {
                // Reports that accept several devices use only the translated name and the
                // timestamp, because no single device name fits the file.
                returnName = string.Format("{0}-{1}.{2}",
                                           ReportHelper.TranslatedReportName(report.ReportID, true),
                                           DateTime.Now.ToString("yyyyMMddHHmmssff"),
                                           extension);
            }
            else
            {
                // Flexible reports use their own name. Others use the translated name from the
                // report ID.
                string rptName = report.IsFlexibleReport()
                                     ? report.Name
                                     : ReportHelper.TranslatedReportName(report.ReportID, true);

                // Several reporting values joined by "<br/>" cannot prefix the name, so the device
                // part is left out.
                if (report.DeviceReporting.Contains("<br/>"))
                {
                    returnName = string.Format("{0}-{1}.{2}",
                        rptName,
                        DateTime.Now.ToString("yyyyMMddHHmmssff"),
                        extension);
                }
                else
                {
                    // A single device puts its reporting value first. For example, "5", "Calls"
                    // and pdf give "5-Calls-" followed by the timestamp and ".pdf".
                    returnName = string.Format("{3}-{0}-{1}.{2}",
                                           rptName,
                                           DateTime.Now.ToString("yyyyMMddHHmmssff"),
                                           extension, report.DeviceReporting);
                }
            }

            // An empty DeviceReporting leaves a leading dash, as in "-Calls-…pdf". That dash is
            // removed.
            if (returnName.StartsWith("-"))
            {
                returnName = returnName.Substring(1);
            }

            // Removes # / : + * ? " < > | and & from the name. In the pattern the backslash only
            // escapes the #, so backslashes themselves are kept.
            return Regex.Replace(returnName, "[\\#/:+*?\"<>|&]", "");
        }

        /// <summary>
        /// Compares the report services Comparison operators with the RDL report services Comparison operators
        /// </summary>
        /// <param name="parmOperator"></param>
        /// <returns></returns>
        private int ReconcileLookupWithRDL(ComparisonOperators parmOperator)
        {
            // Maps each ComparisonOperators value to a fixed integer. NotEqual and any unlisted
            // operator both give 0, so the result alone cannot tell them apart.
            int iRetValue = 0;
            switch (parmOperator)
            {
                case ComparisonOperators.LessThan:
                    iRetValue = 4;
                    break;
                case ComparisonOperators.LessThanOrEqual:
                    iRetValue = 5;
                    break;
                case ComparisonOperators.Equal:
                    iRetValue = 2;
                    break;
                case ComparisonOperators.NotEqual:
                    iRetValue = 0;
                    break;
                case ComparisonOperators.GreaterThan:
                    iRetValue = 3;
                    break;
                case ComparisonOperators.GreaterThanOrEqual:
                    iRetValue = 1;
                    break;
                default:
                    iRetValue = 0;
                    break;
            }
            return iRetValue;
        }

        /// <summary>
        /// Convert and set RDL parameters
        /// </summary>
        /// <param name="render"></param>
        /// <param name="report"></param>
        private static void AssignParameters(RDLReport render, Report report)
        {
            // First repairs the display text of the FKDevice report parameter, then asks each
            // renderer parameter that has matching properties to take its current value from the
            // report. Device information is loaded first because both steps depend on the report's
            // device fields.
            Dictionary<string, StringCollection> parameters = new Dictionary<string, StringCollection>();
            parameters.Clear();

            // Loads DeviceName, DeviceReporting and DeviceMediaServerName, which the FKDevice step
            // below reads.
            report.LoadDeviceInformation();

            foreach (ReportParameter parameter in report.ReportParameters.ToList())
            {
                // This is just if we have FKDevice from db = '1<br/>2' when currentEntity.DeviceName returns 1-MED1
                // in this case we just need to change the label from MEDIA1 for selected id = 1 instead of whole substring
                ParameterProperties p = render.ParameterProperties.Find(
                    delegate(ParameterProperties x) { return x.Name == parameter.Name; });
                // Rewritten only when the display does not already end with the device name. Other
                // parameters are left untouched.
                if (parameter.Name == "FKDevice" &&
                    !parameter.Display.EndsWith(report.DeviceName))
                {
                    // Keeps everything up to the first dash and the character after it, then adds
                    // the device name. For example, "3 - Old" with DeviceName "Lobby" becomes "3 -
                    // Lobby".
                    if (parameter.Display.Contains("-"))
                    {
                        string sNewDisplay = parameter.Display.Substring(0,
                                                                         parameter.Display.IndexOf("-") + 2) +
                                             report.DeviceName;
                        string sNewDisplayTooltip = string.Format("[{0}] {1} - {2}",
                                                            report.DeviceMediaServerName,
                                                            report.DeviceReporting, report.DeviceName);

                        // When a media server name exists, the display becomes "[server] reporting
                        // - name" instead.
                        parameter.Display = string.IsNullOrEmpty(report.DeviceMediaServerName) ? sNewDisplay : sNewDisplayTooltip;
                    }
                    else
                    {
                        // A display without a dash is replaced by the device name alone.
                        parameter.Display = report.DeviceName;
                    }
                }
            }

            // Renderer parameters are matched to their properties by name. Parameters with no
            // matching properties are skipped.
            foreach (KeyValuePair<string, StringCollection> parm in render.ReportParameters)
            {
                ParameterProperties p =
                    render.ParameterProperties.Find(delegate(ParameterProperties x) { return x.Name == parm.Key; });

                // Correct the wrong types -- Happens when we create the RDL
                if (p != null)
                {
                    // SetCurrentValue reads the value for this parameter from the report.
                    p.SetCurrentValue(report);
                }
            }
        }

        /// <summary>
        /// Sets the language of the current report
        /// </summary>
        /// <param name="cultureString"></param>
        private static void SetLanguage(string cultureString)
        {
            // Switches when either the formatting culture or the UI culture differs from the
            // requested name, and then sets both to the same culture. For example, with the
            // current culture "en-US" and a request for "fr-FR", both become "fr-FR".
            if (cultureString != Thread.CurrentThread.CurrentCulture.Name || cultureString != Thread.CurrentThread.CurrentUICulture.Name)
            {
                try
                {
                    // An unknown culture name makes the CultureInfo constructor throw, which goes
                    // to the catch below.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureString);
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(cultureString);
                    Logger.Log(Level.Minimal, "Changing Culture: CurrentCulture = {0}; CurrentUICulture = {1}; Requested Culture = {2}",
                               Thread.CurrentThread.CurrentCulture,
                               Thread.CurrentThread.CurrentUICulture,
                               cultureString);
                }
                catch (Exception e)
                {
                    string errorMsg = string.Format("Failed to set the language to {0} for the current report. {1}", cultureString, e);

                    // Logs the failure as system message REP0020 before rethrowing, so
                    // ProcessReports stops at that report.
                    new ZenvafenSystemMessage("REP0020", "Reporting.Engine.SetLanguage: " + errorMsg, Level.Error).Log();

                    throw;
                }
            }
            else
            {
                // Nothing changes here. Both cultures already match the requested name.
                Logger.Log(Level.Minimal, "Did not switch culture because it is the same as the current one: CurrentCulture = {0}; CurrentUICulture = {1}; Requested Culture = {2}",
                               Thread.CurrentThread.CurrentCulture,
                               Thread.CurrentThread.CurrentUICulture,
                               cultureString);
            }
        }
    }
}
