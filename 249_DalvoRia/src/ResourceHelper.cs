using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.EnterpriseServices.Client;

using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices.Messages;

namespace DalvoRia
{
    public class ResourceHelper
    {
        public const string RESOURCE_BASENAME = "DalvoRia.Strings";
        public const string LANGUAGE_SPANISH_SPAIN = "es-ES", LANGUAGE_ENGLISH_UNITED_STATES = "en-US", LANGUAGE_UNITED_KINGDOM = "en-GB", LANGAUGE_FRENCH_FRANCE = "fr-FR";
        public const string LANGAUGE_DUTCH_BELGIUM = "nl-BE", LANGAUGE_DUTCH_THE_NETHERLANDS = "nl-NL";
        public const string LANGAUGE_FRENCH_CANADA = "fr-CA", LANGAUGE_GERMAN_GERMANY = "de-DE", LANGAUGE_ITALIAN_ITALY = "it-IT", LANGAUGE_SPANISH_CHILE = "es-CL";
        public const string LANGUAGE_CHINESE_SIMPLIFIED = "zh-CN", LANGUAGE_PORTUGUESE_BRAZIL = "pt-BR";
        public const string LANGUAGE_ITALIAN_ITALY = "it-IT", LANGUAGE_RUSSIAN = "ru-RU";
        public const string Language_NORWEGIAN_NORWAY = "nb-NO", Language_SWEDISH_SWEDEN = "sv-SE", Language_WELSH_UNITED_KINGDOM = "cy-GB";

        // The following represent the resource strings in the ZENVAFENWebstrings global
        // resources.  These strings are accessed via their resource id
        // The ids of the scheduled report pages' navigation links (past the last string of
        // ZENVAFENWebstrings: no file gives their numbers).
        public static class PageKeys
        {
            public const int MAIN_MENU_SCHEDULED_REPORT_TASKS = 4031;
            public const int DAILY_SCHEDULED_REPORTED_TASKS = 4032;
            public const int REPORT_SCHEDULE_SCHEDULER = 4033;
        }

        public const int RESOURCE_TOOLS = 8;
        public const int RESOURCE_PASSWORD = 79;
        public const int RESOURCE_ACCOUNT_CODE = 92;                      // "Account Code"
        public const int RESOURCE_AGENT = 93;                             // "Agent"
        public const int RESOURCE_AGENT_GROUP = 94;                       // "Agent Group"
        public const int RESOURCE_EXTENSION = 95;                         // "Extension"
        public const int RESOURCE_EXTENSION_GROUP = 96;                   // "Extension Group"
        public const int RESOURCE_QUEUE_GROUP = 97;                       // "Queue Group"
        public const int RESOURCE_QUEUE = 98;                             // "Queue"
        public const int RESOURCE_TRUNK = 99;                             // "Trunk"
        public const int RESOURCE_TRUNK_GROUP = 100;                      // "Trunk_Group"
        public const int RESOURCE_EMPLOYEE = 101;                         // "Employee"
        public const int RESOURCE_EMPLOYEE_GROUP = 102;                   // "Group"
        public const int RESOURCE_SCHEDULE = 103;                         // "Shift"
        public const int RESOURCE_TEAM = 104;                             // "Team"
        public const int RESOURCE_ANI = 105;                              // "Source"
        public const int RESOURCE_DNIS = 106;                             // "Destination"
        public const int RESOURCE_DNIS_GROUP = 107;                       // "Destination Group""
        public const int RESOURCE_MAKE_BUSY = 108;                        // "Make Busy"
        public const int RESOURCE_PRINT = 109;                            // "Print"
        public const int RESOURCE_CANCEL = 110;                           // "Cancel"
        public const int RESOURCE_FIND = 112;                             // "Find"
        public const int RESOURCE_QUICK_SETUP = 113;                      // "Quick Setup"
        public const int RESOURCE_RESET = 114;                            // "Reset"
        public const int RESOURCE_EDIT = 115;                             // "Edit"
        public const int RESOURCE_DELETE = 116;                           // "Delete"
        public const int RESOURCE_REPORTING = 117;                        // "Reporting
        public const int RESOURCE_LAST_MODIFIED = 118;                    // "Last Modified
        public const int RESOURCE_NAME = 119;                             // "Name
        public const int RESOURCE_SERVICE_LEVEL = 120;                    // "Service Level %
        public const int RESOURCE_SHORT_TALK = 1728;                       // "Short Talk %
        public const int RESOURCE_SHORT_ABANDON = 122;                    // "Short Abandon %
        public const int RESOURCE_DESCRIPTION = 124;                      // "Description
        public const int RESOURCE_EMPLOYEE_ID = 125;                      // "Employee ID
        public const int RESOURCE_NODE = 126;                             // "Node
        public const int RESOURCE_DIGITS_TO_FOLLOW = 127;               // "Digits To Follow
        public const int RESOURCE_DIALABLE = 128;                         // "Dialable
        public const int RESOURCE_SELECT_ALL = 129;                       // "Select All
        public const int RESOURCE_AVAIL_AGENTS = 130;                     // "Available Agents:
        public const int RESOURCE_SELECTED_AGENTS = 131;                  // "Selected Agents

        public const int RESOURCE_DESELECT_ALL = 136;                     // "Deselect All
        public const int RESOURCE_ANSWER_BY_POSITION = 137;               // "Answer Calls By Position

        public const int RESOURCE_SEARCH_CRITERIA = 180;                  // "Search Criteria:
        public const int RESOURCE_SEARCH = 181;                           // "Search
        public const int RESOURCE_EXACT = 182;                            // "Exact
        public const int RESOURCE_STARTSWITH = 183;                       // "Startswith
        public const int RESOURCE_ANYWHERE = 184;                         // "Anywhere
        public const int RESOURCE_ENDSWITH = 185;                         // "Endswith

        ////  The following represent the resource strings in the AddEmployee.aspx
        public const int RESOURCE_EXCHANGE = 186;                         // "Exchange
        public const int RESOURCE_CREATE_EXCH_ROLE = 187;                 // "Create Exchange Role test box
        public const int RESOURCE_SAVE_AND_ADD = 188;                     // "Save &amp; Add another"
        public const int RESOURCE_GO_BACK = 189;                          // "Go Back"
        public const int RESOURCE_CLEAR = 190;                            // "Clear &amp; Save Another Employee"
        public const int RESOURCE_SAVE = 191;                             // "Save &amp; Close Employee"
        public const int RESOURCE_MAIL_ADDRESS = 192;                     // "Email Address"
        public const int RESOURCE_BACK_OFFICE_URL = 193;                  // "Back Office URL"
        public const int RESOURCE_LOGIN_USER_NAME = 198;                  // "Login User Name"
        public const int RESOURCE_SECURITY_ROLE = 200;                    // "Security Role"

        public const int RESOURCE_VALIDATION_SUMMARY_HEADER = 241;        // "Please correct the following errors:
        public const int RESOURCE_ID = 242;                               // "ID
        public const int RESOURCE_CREATE_MITAI_ROLE = 247;                // "Create the MiTAI Role text box
        public const int RESOURCE_FIELD_IS_REQUIRED = 259;                // "%1 is required

        public const int RESOURCE_FIELD_MUST_BE_NUMERIC = 260;            // "%1 must be numeric

        public const int RESOURCE_HOME = 264;                             // "Home
        public const int RESOURCE_FIRSTNAME = 276;                        // "First Name
        public const int RESOURCE_LASTNAME = 277;                         // "Last Name
        public const int RESOURCE_EMAIL_ADDRESS = 278;                    // "Email Address

        public const int RESOURCE_IPADDRESS = 296;                          //"IP Address
        public const int RESOURCE_IPPORT = 297;                          //"IP Port
        public const int RESOURCE_SITE = 298;                          //"Site

        public const int RESOURCE_NODE_ALARM = 302;                          //"Node Alarm
        public const int RESOURCE_NODE_TYPE = 303;                          //"Node Type

        public const int RESOURCE_TIMEZONE = 305;                          //"Time Zone
        public const int RESOURCE_MAINTENANCE_MINUTES = 306;               //"Maintenance Minutes
        public const int RESOURCE_LOW_DISK_THRESHHOLD = 307;              //"Low Disk Threshhold (MB)
        public const int RESOURCE_AUTO_RESTART_DATA_PORTS = 308;          //"Auto Restart Data Ports
        public const int RESOURCE_DATA_ALARM_TIMEOUT_MINUTES = 309;       //"Data Alarm Timeout Minutes
        public const int RESOURCE_NODE_TO_CLOCK_AGAINST = 310;            //"Node To Clock Against

        public const int RESOURCE_RECORD_COUNT = 322;                     // "%1 Record Count: %2

        public const int RESOURCE_VIEW_LOGINS = 352;                      // "View Logins
        public const int RESOURCE_COUNT = 389;                            // "&nbsp;Count:&nbsp;
        public const int RESOURCE_PREV_PAGE = 415;                        // "Previous Page
        public const int RESOURCE_NEXT_PAGE = 416;                        // "Next Page
        public const int RESOURCE_ADD_TO_GROUP = 426;                     // "Add All To Group

        public const int RESOURCE_REMOVE_FROM_GROUP = 427;                // "Remove All From Group
        public const int RESOURCE_CLICK_TO_SORT = 443;                    // "Click To Sort

        public const int RESOURCE_ADD_NEW = 449;                          // "Add New
        public const int RESOURCE_VIEW_MEMBERS = 454;                     // "View Members

        public const int RESOURCE_UPDATE = 483;                           // "Update
        public const int RESOURCE_DELETE_PROMPT = 490;                    // "Are you sure you want to delete this %1?

        public const int RESOURCE_CLICK_TO_MOVE = 492;                    // "Click to move all items to other list.
        public const int RESOURCE_CLICK_TO_UPDATE = 493;                  // "Click To Update

        public const int RESOURCE_DELETE_SELECTED = 521;                  // "Delete Selected
        public const int RESOURCE_CONFIRM_MASS_DELETE = 522;              // "Are you sure you want to delete the selected datafiles?

        public const int RESOURCE_BAD_FORMAT = 585;     // BadFormat

        public const int RESOURCE_NODE_MUST_BE_SELECTED = 602;

        /// <summary>
        /// Gets a global resource string from the Web Resources
        /// </summary>
        /// <param name="resID">The resource string to retrieve.  Use one of the RESOURCE_member vars in this file</param>
        /// <returns>The returned string is the actual string used by a resource immediate</returns>
        public static string GetGlobalResource(string resID)
        {
            string sRetVal;

            try
            {
                // The resource id is passed as a string key into the ZENVAFENWebstrings global
                // resources. Any failure in the lookup yields "???" so a bad id shows up on the
                // page instead of breaking it.
                sRetVal = Convert.ToString(System.Web.HttpContext.GetGlobalResourceObject("ZENVAFENWebstrings", resID));
            }
            catch (Exception ex)
            {
                //Add a unique wild-char to distinguish bad string id
                sRetVal = "???";
            }
            return sRetVal;
        }

        /// <summary>
        /// Returns the resource text for vResID with %1..%n filled from args. The result is always
        /// JavaScript-escaped, which also affects text shown as plain HTML.
        /// </summary>
        public static string getResString(int vResID, params string[] args)
        {
            string sRetVal;

            // Any missing key comes back as an empty string, since Convert.ToString turns a null
            // resource object into "". That differs from the "???" returned when the lookup
            // throws.
            string sResult = GetGlobalResource(Convert.ToString(vResID));

            // With no arguments, every "%1" is replaced with a single space so raw placeholders
            // never reach the page. Only "%1" is touched, because the one-element argument array
            // stops the loop at 1.
            if (args.Length == 0)
            {
                sResult = ReplaceInString(sResult, " ");
            }
            else
            {
                sResult = ReplaceInString(sResult, args);
            }

            //Replace single quotes so that they do not mess up javascript
            sResult = sResult.Replace("'", "\\'");

            sRetVal = sResult;

            return sRetVal;
        }

        /// <summary>
        /// Replaces each "%n" in SourceString with vArgs[n-1], for n from vArgs.Length down to 1. A
        /// null argument becomes an empty string through Convert.ToString.
        /// </summary>
        public static string ReplaceInString(string SourceString, params string[] vArgs)
        {
            short i;
            string sTemp;
            string sRetVal;

            var srBuilder = new StringBuilder(SourceString);

            // The loop counts downward so higher numbers are replaced first. Otherwise replacing
            // "%1" would also hit the start of "%10", "%11" and so on. Example: with 10 args,
            // "%10" is filled before "%1". The counter is a short, so more than 32767 arguments
            // would overflow Convert.ToInt16.
            for (i = Convert.ToInt16(vArgs.Length); i >= 1; i += -1)
            {
                sTemp = "%" + Convert.ToString(i);
                srBuilder.Replace(sTemp, Convert.ToString(vArgs.GetValue(i - 1)));
            }
            sRetVal = srBuilder.ToString();

            return sRetVal;
        }

        /// <summary>
        /// Picks the media server display name by license edition. Business Reporter or
        /// call-accounting-only is tested before Voice Enterprise with Business Reporter, so a
        /// license matching both gets the first name. Anything else falls to the default name.
        /// </summary>
        public static string getMediaServerNameForSX200ACD(LicenseInformation licMan)
        {
          string sRetVal;
          
          if(licMan.IsBusinessReporterAndOrCallAccountingOnly)
              sRetVal = Resources.ZENVAFENWebstrings._2109;
          else if (licMan.IsVoiceEnterpriseWithBusinessReporter)
              sRetVal = Resources.ZENVAFENWebstrings._2112;
          else
              sRetVal = Resources.ZENVAFENWebstrings._542;
          
          return sRetVal;
        }
        /// <summary>
        /// Same edition order as the SX-200 ACD variant, using the 3300 ICP names.
        /// </summary>
        public static string getMediaServerNameFor3300ICP(LicenseInformation licMan)
        {
          string sRetVal;
          
          if(licMan.IsBusinessReporterAndOrCallAccountingOnly)
              sRetVal = Resources.ZENVAFENWebstrings._2111;
          else if (licMan.IsVoiceEnterpriseWithBusinessReporter)
              sRetVal = Resources.ZENVAFENWebstrings._2114;
          else
              sRetVal = Resources.ZENVAFENWebstrings._539;
          
          return sRetVal;
        }
        /// <summary>
        /// Same edition order as the SX-200 ACD variant, using the SX-2000 UCD names.
        /// </summary>
        public static string getMediaServerNameForSX2000UCD(LicenseInformation licMan)
        {
          string sRetVal;

          if (licMan.IsBusinessReporterAndOrCallAccountingOnly)
              sRetVal = Resources.ZENVAFENWebstrings._2110;
          else if (licMan.IsVoiceEnterpriseWithBusinessReporter)
              sRetVal = Resources.ZENVAFENWebstrings._2113;
          else
              sRetVal = Resources.ZENVAFENWebstrings._544;
          
          return sRetVal;
        }
    }
}
