/*
 * Static helpers that answer questions about the logged-in employee and about employee and agent
 * rows in the application's configuration data. The employee id comes from the application's
 * current identity. Flags and keys are read by column name, turned into text and parsed, and parse
 * failures become false or Guid.Empty.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;


namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public static class EmployeeUtil
    {
        public static bool IsCurrentUserPrintingLocally()
        {
            var employee = GetLoggedInEmployee();
            // A missing employee counts as not printing locally.
            return employee != null && employee.PrintLocally;
        }
        public static Guid GetLoggedInEmployeeId()
        {
            return WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID;
        }

        public static Employee GetLoggedInEmployee()
        {
            return Employee.GetByID(GetLoggedInEmployeeId());
        }

        public static bool IsSupervisor(Guid lEmployeeId)
        {
            var lIsSupervisor = false;

            // Guid.Empty skips the lookup and returns false.
            if (lEmployeeId != Guid.Empty)
            {
                var lRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey
                    (lEmployeeId);

                try
                {
                    if (lRow != null)
                    {
                        // Convert.ToBoolean accepts "True" or "False" in any case. A DBNull column
                        // becomes "", throws FormatException and yields false.
                        lIsSupervisor = Convert.ToBoolean(lRow["IsSupervisor"].ToString());
                    }
                }
                catch (FormatException)
                {
                    lIsSupervisor = false;
                }
            }

            return lIsSupervisor;
        }

        public static bool IsSupervisor()
        {
            return IsSupervisor(WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID);
        }

        //used with the QSnapshot only, to check if supervisors get non default permissions
        public static Guid EmployeeIdFromAgentId(Guid lAgentId)
        {
            Guid lEmployeeID;

            try
            {
                var lRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey
                    (lAgentId);
                // FKEmployee is parsed from its text form; an empty or malformed value throws
                // FormatException and gives Guid.Empty.
                lEmployeeID = new Guid(lRow["FKEmployee"].ToString());
            }
            catch (FormatException)
            {
                lEmployeeID = Guid.Empty;
            }

            return lEmployeeID;
        }

        public static Guid MediaServerFromAgentId(Guid lAgentId)
        {
            Guid lMediaServerID;

            try
            {
                var lRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Agent.FindByPkey
                    (lAgentId);

                // Same parsing as above for FKNode: unparseable text gives Guid.Empty.
                lMediaServerID = new Guid(lRow["FKNode"].ToString());
            }
            catch (FormatException)
            {
                lMediaServerID = Guid.Empty;
            }

            return lMediaServerID;
        }

        public static string GetSipByEmployeeId(Guid lEmployeeId)
        {
            var sip = string.Empty;

            try
            {
                var lRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee;

                // Every row is scanned, and the last matching row with a non-empty SipAddress
                // wins. Any exception ends the search, returning whatever was found so far.
                foreach (var data in lRow)
                {
                    if (data["Pkey"].Equals(lEmployeeId) && !string.IsNullOrEmpty(data["SipAddress"].ToString()))
                    {
                        sip = data["SipAddress"].ToString();
                    }
                }
            }
            catch (Exception)
            {
            }

            return sip;
        }

        public static bool IsMaySeeAllQueuesEnabled(Guid employGuid)
        {
            var lIsMaySeeAllQueuesEnabled = false;

            // The lookup sits outside the try, so only the boolean conversion below is guarded.
            var lRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey
                (employGuid);

            try
            {
                if (lRow != null)
                {
                    // Same rule as IsSupervisor: text that is not a boolean gives false.
                    lIsMaySeeAllQueuesEnabled = Convert.ToBoolean(lRow["IsMaySeeAllQueuesEnabled"].ToString());
                }
            }
            catch (FormatException)
            {
                lIsMaySeeAllQueuesEnabled = false;
            }
            return lIsMaySeeAllQueuesEnabled;
        }
    }
}
