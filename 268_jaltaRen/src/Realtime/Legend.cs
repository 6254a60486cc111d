/*
 * Wraps configuration agent rows in immutable Agent objects and gives lazy, cached access to two
 * string resource sets. Agent.BuildAgent turns a tblConfig_AgentRow into an Agent, or returns null
 * when the row or any of its name fields is missing. Agent's IComparable implementation lets lists
 * of agents be sorted by their Reporting value. ResourceManager creates each underlying
 * System.Resources.ResourceManager on first use, keeps it in a static field, and answers every
 * lookup with a non-empty string.
 */
using System;
using System.Reflection;
using System.Resources;

namespace jaltaRen.Realtime
{
    public class Agent : IComparable
    {
        /// <summary>
        /// A null row gives null. An agent without an employee link gets Guid.Empty as EmployeeId,
        /// so later code can test EmployeeId instead of the row's null flag.
        /// </summary>
        public static Agent BuildAgent(jaltaRen.Application.Data.Configuration.ApplicationData.tblConfig_AgentRow agentRow)
        {
            if (agentRow != null)
            {
                return BuildAgent(agentRow.Pkey, agentRow.Reporting, agentRow.FirstName, agentRow.LastName, agentRow.IsExternalHotDeskUserEnabled, agentRow.IsFKEmployeeNull() ? Guid.Empty : agentRow.FKEmployee);
            }

            return null;
        }

        private static Agent BuildAgent(Guid agentId, String reporting, String firstName, String lastName, bool isExternalHotDeskUserEnabled, Guid employeeId)
        {
            // Any null among reporting, first or last name yields null instead of an Agent, so
            // every constructed Agent has non-null Reporting, FirstName and LastName.
            if ((null == reporting) || (null == firstName) || (null == lastName)) 
            { 
                return null; 
            }
            else 
            { 
                return new Agent(agentId, reporting, firstName, lastName, isExternalHotDeskUserEnabled, employeeId); 
            }
        }

        private Agent(Guid agentId, String reporting, String firstName, String lastName, bool isExternalHotDeskUserEnabled, Guid employeeId)
        {
            Pkey = agentId;
            Reporting = reporting;
            FirstName = firstName;
            LastName = lastName;
            IsExternalHotDeskUserEnabled = isExternalHotDeskUserEnabled;
            EmployeeId = employeeId;
        }

        public Guid Pkey { get; private set; }
        public String Reporting { get; private set; }
        public String FirstName { get; private set; }
        public String LastName { get; private set; }

        /// <summary>
        /// Joins the names with a space: FirstName "Ann" and LastName "Lee" give "Ann Lee", while
        /// LastFirstName below gives "Lee, Ann".
        /// </summary>
        public System.String FirstLastName
        {
            get
            {
                return FirstName + " " + LastName;
            }
        }

        public System.String LastFirstName
        {
            get
            {
                return LastName + ", " + FirstName;
            }
        }

        /// <summary>
        /// Extension is the only property with a public setter. BuildAgent does not fill it, so it
        /// stays null until a caller assigns it.
        /// </summary>
        public System.String Extension { get; set; }

        public Guid EmployeeId { get; private set; }

        public bool IsExternalHotDeskUserEnabled { get; private set; }

        #region IComparable Members

        /// <summary>
        /// Throws ArgumentException for null or non-Agent arguments. Because the other agent's
        /// Reporting is compared against this one's, the order is reversed: with Reporting "A" and
        /// "B", "A" compared to "B" is positive, so List.Sort places "B" first, giving descending
        /// order.
        /// </summary>
        public int CompareTo(object obj)
        {
            Agent agent = obj as Agent;
            if (agent == null)
                throw new ArgumentException("Agent can only be compared to another agent");

            int compareResult = System.String.Compare(agent.Reporting, this.Reporting);
            return compareResult;
        }

        #endregion
    }
}


namespace jaltaRen.Realtime
{
	/// <summary>
    /// This class makes the strings within the Resx resource file accessible through a static class.
    /// The callers can now call ResourceManager.GetString(string id) to
    /// get resource from Resx file on demand.
	/// </summary>
	public class ResourceManager
    {
        #region static members
        /// <summary>
        /// Base names of the two embedded resource sets in the executing assembly; cStringsFull
        /// backs GetFullString and cStrings backs GetString.
        /// </summary>
        const string cStringsFull = "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Legend.strings_full";
        internal const string cStrings = "jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Legend.strings";

        /// <summary>
        /// Each of these is built by the first GetString or GetFullString call and is reused after
        /// that.
        /// </summary>
        static System.Resources.ResourceManager s_rm = null;
        static System.Resources.ResourceManager s_fullrm = null;

        public ResourceManager()
        {
        }

        #endregion

        /// <summary>
        /// Get full String resource.
        /// </summary>
        /// <param name="id">string id</param>
        public static string GetFullString(string id)        
        {
            string str = string.Empty;

            try
            {
                // If building the manager or the lookup throws, the exception is only traced, and
                // the method falls through to the placeholder.
                if (s_fullrm == null)  //warm up resources
                    s_fullrm = getFullRM();
                str = s_fullrm.GetString(id);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Missing Resource: " + e.Message);
            }

            // A missing id makes GetString return null, and an empty value is treated the same
            // way. Callers therefore always get a non-empty string, which is "??????" when nothing
            // usable was found.
            if (string.IsNullOrEmpty(str)) // did not find a string anywhere
            {
                str = "??????";
            }

            return str;
        }

        /// <summary>
        /// Get brief String resource.
        /// </summary>
        /// <param name="id">string id</param>
        public static string GetString(string id)      
        {
            string str = string.Empty;

            try
            {
                if (s_rm == null)  //warm up resources
                    s_rm = getRM();
                 str = s_rm.GetString(id);
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Missing Resource: " + e.Message);
            }

            if (string.IsNullOrEmpty(str)) // did not find a string anywhere
            {
                str = "??????";
            }

            return str;
        }


        /// <summary>
        /// get String resource manager(RM) with detail information.
        /// </summary>
        static System.Resources.ResourceManager getFullRM()
        {
            string locale = string.Empty;
            string stringsfilename = string.Empty;

            try
            {
                // If reading the culture name throws, "en" is assumed. The returned manager still
                // resolves culture-specific values from the thread's CurrentUICulture at each
                // lookup.
                locale = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            }
            catch
            {
                locale = "en";
            }

            if (locale == "en")
                stringsfilename = cStringsFull;
            else
                stringsfilename = cStringsFull;

            return new System.Resources.ResourceManager(stringsfilename, System.Reflection.Assembly.GetExecutingAssembly());
        }
        /// <summary>
        /// get string resource manager(RM) with brief information
        /// </summary>
        static System.Resources.ResourceManager getRM()
        {
            string locale = string.Empty;

            string stringsfilename = cStrings;

            try
            {
                locale = System.Threading.Thread.CurrentThread.CurrentUICulture.Name;
            }
            catch
            {
                locale = "en";
            }

            if (locale == "en")
            {
                stringsfilename = cStrings;
            }
            else
            {
                stringsfilename = cStrings;
            }

            // A new manager is returned on every call; the single cached instance is held by the
            // caller in s_rm.
            return new System.Resources.ResourceManager(stringsfilename, System.Reflection.Assembly.GetExecutingAssembly());
        }
    }
}
