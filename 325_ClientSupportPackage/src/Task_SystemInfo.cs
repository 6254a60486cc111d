/*
 * Writes a labelled system summary into the status messages, covering the logged-in user and time
 * zone. It adds the firewall state, the configured server address with a ping result and the
 * licensed company name. It then adds local IP addresses, and operating system, service pack, RAM
 * and processor details from SystemInformationEx. Any exception at any step logs the error and
 * fails the whole task; otherwise the task ends as PASS.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;
using System.Text;
using ClientSupportPackage.Properties;

namespace ClientSupportPackage
{
    internal class Task_SystemInfo : BaseTask
    {
        public Task_SystemInfo(string Name , string Description , bool RequiresAdminRights , bool IsSystem, bool IsRecommended) : base (Name, Description, RequiresAdminRights, IsSystem, IsRecommended)
        {
        }

        public override STATE Process()
        {
            try
            {
                SystemInformationEx sysInfo = new SystemInformationEx();

                AddStatusMsg("Logged in user at package creation: ", false);
                AddStatusMsg(Task_SystemInfo.GetLoggedInUserName() , true);

                AddStatusMsg("Time zone name and GMT offset: ", false);
                AddStatusMsg(Task_SystemInfo.GetTimeZoneString() , true);

                AddStatusMsg("Windows firewall enabled: ", false);
                AddStatusMsg(WindowsFirewallManager.GetInstance().IsFirewallEnabled().ToString() , true);

                AddStatusMsg("Configured Enterprise Server IP Address: ", false);
                AddStatusMsg(CISCommonRegistry.GetInstance().EnterpriseIPAddress , true);

                AddStatusMsg("Ping result from the configured Enterprise Server IP Address: ", false);
                AddStatusMsg(EnterpriseServer.GetInstance().Ping().ToString(), true);

                AddStatusMsg("Licensed company name as configured on the Enterprise Server: ", false);
                AddStatusMsg(EnterpriseServer.GetInstance().CommpanyName, true);

                AddStatusMsg("IP address assigned to network cards on this computer: ", false);
                AddStatusMsg(GetIPAddressReportString(), true);

                sysInfo.LoadInformation();

                AddStatusMsg("Operating system: " + sysInfo.OperatingSystem, true);
                AddStatusMsg("Service pack: "+sysInfo.ServicePackVersion, true);
                AddStatusMsg("RAM: "+sysInfo.RAMInMegabytes.ToString(), true);

                int processorCount = 0;

                // Processors are numbered from 1 in enumeration order, giving "Processor 1 - ...",
                // "Processor 2 - ...".
                foreach(SystemInformationEx.Processor nextOne in sysInfo.Processors)
                {
                    processorCount++;
                    AddStatusMsg(String.Format("Processor {0} - {1}", processorCount.ToString(), nextOne.ToString()), true);
                }

                AddStatusMsg(Environment.NewLine, false);

                m_State = STATE.PASS;

                return m_State;
            }
            catch(Exception e)
            {
                Logger.GetInstance().LogExceptionToFile("Unable to obtain system information" , e);
                m_TaskException = e;
                m_State = BaseTask.STATE.FAIL;
                return m_State;
            }
        }

        public static String GetLoggedInUserName()
        {
            String nameToReturn = String.Empty;

            if(SystemInformation.UserDomainName == String.Empty)
            {
                nameToReturn = SystemInformation.ComputerName;
            }
            else
            {
                nameToReturn = SystemInformation.UserDomainName;
            }

            nameToReturn += "\\";

            nameToReturn += SystemInformation.UserName;

            return nameToReturn;
        }

        public static String GetIPAddressReportString()
        {
            StringBuilder sb = new StringBuilder();
            IPHostEntry iph = Dns.GetHostEntry(Dns.GetHostName());

            IPAddress[] ips = iph.AddressList;

            for (int i = 0; i < ips.Length; i++)
            {
                if(!ips[i].ToString().Contains("::"))
                {
                    sb.Append(String.Format("IP Address {0} - {1} " , i, ips[i].ToString()));
                    sb.Append(Environment.NewLine);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Chooses the daylight or standard name depending on whether the current local time falls
        /// in daylight saving. It then appends the current UTC offset in TimeSpan format, so a zone
        /// five hours behind UTC shows "(-05:00:00)".
        /// </summary>
        public static String GetTimeZoneString()
        {
            DateTime today = DateTime.Now;

            if(TimeZone.CurrentTimeZone.IsDaylightSavingTime(today))
            {
                return TimeZone.CurrentTimeZone.DaylightName + " (" + TimeZone.CurrentTimeZone.GetUtcOffset(today).ToString() + ")" ;
            }
            else
            {
                return TimeZone.CurrentTimeZone.StandardName + " (" + TimeZone.CurrentTimeZone.GetUtcOffset(today).ToString() + ")";
            }
        }

        /// <summary>
        /// True only for major version 5 with a minor version above 0, such as 5.1 or 5.2; version
        /// 5.0 returns false.
        /// </summary>
        public static bool IsWindowsXP()
        {
            return (Environment.OSVersion.Version.Major == 5 && Environment.OSVersion.Version.Minor > 0);
        }
    }
}
