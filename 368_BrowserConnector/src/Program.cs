using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using CTIAdapterSharpLib;
using System.Management;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Reflection;

namespace BrowserConnector
{
    /// <summary>
    /// Entry point that enforces one adapter per user, builds the form and listener, and keeps the
    /// mutex handle alive for the whole run.
    /// </summary>
    static class Program
    {
        // Mutex must be declared as part of the object's life will be used throughout the app.
        private static Mutex adapterProcessMutex;

        // True only when this process created, and therefore owns, the mutex.
        private static bool ownsAdapterProcessMutex;

        /// <summary>
        /// Checks whether another instance of the adapter is already running.
        /// </summary>
        static private bool adapterProcessExists()
        {
            bool doesExist = false;

            // With multiple instances allowed, the global mutex is skipped and only same-named
            // processes of the same owner count as duplicates.
            if (!Properties.Settings.Default.AllowMultipleSalesforceCTIAdapterInstances)
            {
                // Get the 'GUID' from the AssemblyInfo.cs.  If it changes we want to create a new instance of the adapter as it's a new version.
                string guidString = ((GuidAttribute)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(GuidAttribute), false).GetValue(0)).Value.ToString();

                // Use the 'GUID' as a basis for the mutex, which should always be unique.
                string mutexName = String.Format(@"Global\{{{0}}}", guidString);

                // Create a new Mutex Access Rule
                MutexAccessRule accessRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);

                // Create mutex security object
                MutexSecurity mutexSecurity = new MutexSecurity();
                // Granting the world SID full control lets processes in other sessions or under
                // other accounts open the same Global name instead of failing with access denied.
                mutexSecurity.AddAccessRule(accessRule);

                // Create a new mutex.  If one already exists it will be returned.
                adapterProcessMutex = new Mutex(true, mutexName, out doesExist, mutexSecurity);
                // The out value of the constructor is createdNew, so ownership is recorded before
                // it is inverted below; ReleaseMutex on a mutex this process does not own would
                // throw.
                ownsAdapterProcessMutex = doesExist;

                // if createdNew is equal to True we don't have a Mutex already, so another process doesn't exist.
                doesExist = !doesExist;
            }
            else
            {
                using (Process currentProcess = Process.GetCurrentProcess())
                {
                    // Matching is by process name only, so a renamed executable is not seen as
                    // another instance.
                    Process[] processList = Process.GetProcessesByName(currentProcess.ProcessName);

                    // Get any processes that are the same name and aren't the current process, and belong to the same user
                    IEnumerable<Process> processesOtherThanCurrentAndWithSameOwner = from process in processList
                                                                                     where (process.Id != currentProcess.Id)
                                                                                     && (GetProcessOwner(process.Id) == GetProcessOwner(currentProcess.Id))
                                                                                     select process;
                    // If any processes are found, it means there is another instance running that we should know about
                    doesExist = processesOtherThanCurrentAndWithSameOwner.Any();
                }
            }

            return doesExist;
        }

        /// <summary>
        /// Returns the domain\username for the given process id
        /// </summary>
        /// <param name="processId"></param>
        /// <returns></returns>
        private static string GetProcessOwner(int processId)
        {
            string processOwnerString = String.Empty;
            ObjectQuery sq = new ObjectQuery("Select * From Win32_Process where ProcessID = " + processId);
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(sq))
            {
                using (ManagementObjectCollection processList = searcher.Get())
                {
                    foreach (ManagementObject currentManagementObject in processList)
                    {
                        try
                        {
                            String[] argList = new string[] { string.Empty, string.Empty };
                            // Win32_Process.GetOwner fills the argument array with user then
                            // domain and returns 0 on success; any other value leaves the owner
                            // empty.
                            uint returnValue = (uint)currentManagementObject.InvokeMethod("GetOwner", argList);
                            if (returnValue == (uint)0)
                            {
                                // return DOMAIN\user
                                string username = argList[0].ToString();
                                string domainName = argList[1].ToString();

                                // Upper-casing makes the owner comparison ignore case, e.g.
                                // "corp\jsmith" and "CORP\JSmith" both become CORP\JSMITH.
                                processOwnerString = String.Format(@"{0}\{1}", domainName, username).ToUpper();

                                return processOwnerString; // stop looping
                            }
                        }
                        finally
                        {
                            // Each management object is disposed even when returning early from
                            // inside the loop.
                            currentManagementObject.Dispose();
                        }
                    }
                }
            }

            // An empty string comes back when no process matched or GetOwner failed, so two
            // processes whose owners both cannot be read compare as equal.
            return processOwnerString;
        }
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                // Before doing anything, check that this process is the only process running
                if (adapterProcessExists())
                {
                    MessageBox.Show(Properties.Resources.MsgMultipleAdapterProcessError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // Create the browser HTTP listener
                var httpListener = new ConnectionListener.BrowserHttpListener();

                // Must run before any window is created in the process, otherwise Windows Forms
                // throws.
                Application.SetCompatibleTextRenderingDefault(false);              

                // Create the Salesforce Adapter form
                SalesforceCTIForm salesforceCTIForm = new SalesforceCTIForm(httpListener);
                // The form is registered with the adapter link before logger settings are synced
                // and before the listener starts serving requests.
                AdapterConnector.AdapterLink.Initialize(salesforceCTIForm);
                salesforceCTIForm.SyncLoggerSettings(true);
  
                // Create Page
                WebConnector.WebConnectorProvider.GetWebConnectorPage();

                // Start HTTP listener.
                httpListener.Start();

                // Start UI
                Application.EnableVisualStyles();
                // Blocks until the form closes; the listener is only disposed after the message
                // loop ends.
                Application.Run(salesforceCTIForm);

                // Best guess of when to Dispose of the httpListener.
                if (httpListener != null)
                {
                    httpListener.Dispose();
                    httpListener = null;
                }
            }
            catch (Exception ex)
            {
                // Any startup or run failure is logged as fatal and the process then exits
                // normally, with no message to the user.
                Logger.Log(Level.FATAL, new Token("BrowserConnector"), "SalesforceCTI.exe experienced a problem. Please see BrowserConnector logs for more details.", ex); 
            }
            finally
            {
                // Release the Mutex if this process owns it, so hopefully the garbage collector can come and clean everything up
                if(adapterProcessMutex != null && ownsAdapterProcessMutex)
                {
                    // Releasing must happen on the thread that acquired the mutex, which holds
                    // here because Main does both.
                    adapterProcessMutex.ReleaseMutex();
                }
            }

        }
    }
}
