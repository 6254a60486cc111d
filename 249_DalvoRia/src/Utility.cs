/*
 * Shared static helpers for an ASP.NET site, called from its pages. They read and write the
 * current request, the session and the application state, and bind database lookup tables to list
 * controls. The session language code feeds the language enum lookups, and those feed translated
 * device-type lists and list selections. Errors are logged to the Windows event log under a source
 * that is created on first use. Most helpers reach the database through the connection string from
 * SiteConfig, so that configuration must be readable before any of them run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Text;
using System.Web;

using System.Web.UI.WebControls;

using System.Data;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Net;
using System.Xml;
using System.IO;
using jaltaRen.Lookup;



namespace DalvoRia
{
    public partial class Utility
    {

        private const int COM_IDENTITY_ERROR = 6;
        /// <summary>
        /// Key of the application-state entry where GetNotAssignedComputerGuid and
        /// ReloadDefaultComputerGuid cache the default computer key.
        /// </summary>
        public const string S_6160_DATA_TABLE = "6160NodeTable";
        public const string S_DEFAULT_COMPUTER_GUID = "DefaultComputerGuid";
        public const string PF_DOWNLOADS_PAGE = "LangPackDownloadInstructions.aspx";

        //Documentation Files
        public const string USERGUIDE = "ContactCenterSolutions_UserGuide";
        public const string INSTALLGUIDE = "ContactCenterManagement_InstallationGuide";
        public const string REPORTINGGUIDE = "ContactCenterSolutions_ReportsGuide";
        public const string BUSINESSREPORTINGGUIDE = "CCS_BusinessEditionReportsGuide";
        public const string ENGINEERINGGUIDE = "CCS_Sys_Eng";
        public const string RESILIENCYGUIDE = "ACD_Resiliency_StartHereGuide";
        public const string TUTORIAL = "ContactCenterManagement_Tutorial";

        public const string CAINSTALLGUIDE = "CallAccounting_InstallationGuide";
        public const string CAUSERGUIDE = "CallAccounting_UserGuide";
        public const string CAREPORTINGGUIDE = "CallAccounting_ReportsGuide";


        public const string INSTALLGUIDE6160IQ = "IntelligentQueue_InstallationGuide";
        public const string INSTALLGUIDE6150MCC = "MultimediaContactCenter_InstallationGuide";
        /// <summary>
        /// Path relative to the server install directory. IsLanguagePackInstalled joins it to that
        /// directory and treats the file's presence as the language-pack marker.
        /// </summary>
        public const string FOREIGN_DOC_PATH = @"Websites\ZENVAFENWeb\webforms\help\ContactCenterSolutions_UserGuide.frca.pdf";
        public const string PDF_DOCS_PATH = @"/ZENVAFENWeb/webforms/help/";
        //Documentation Help Paths
        public const string CCS_HELPFILES_BASE_PATH = @"/ZENVAFENWeb/webforms/help/online_";
        public const string CCS_HELP_START_PAGE = "6100_ccs.htm";
        public const string CA_HELPFILES_BASE_PATH = @"/ZENVAFENWeb/webforms/help/ca_";
        public const string CA_HELP_START_PAGE = "Call_Accounting_Help.htm";

        // Links for CPD and CCS deployment guides
        public const string ELDERIX_COMMUNICATIONS_PLATFORM_DOCS = "https://www.docs-portal.example/document-center";
        public const string CONTACT_CENTER_SOLUTIONS_DEPLOYMENT_GUIDE = "CCS_DeploymentGuide";

        // HTTP Cookie properties
        public const string S_COOKIE_NAME_LANGUAGE_PREFERENCE = "LangCode";


        /// <summary>
        /// Decides from the text of the full request URL. A request counts as secure only when that
        /// text begins with "https".
        /// </summary>
        public static bool IsSSL()
        {
            bool flag;
            if (HttpContext.Current.Request.Url.ToString().StartsWith("https"))
            {
                flag = true;
            }
            else
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Counts case-insensitive occurrences of word in source, and overlapping matches count.
        /// After each hit the search resumes one character later, not after the whole match.
        /// Example: "aa" in "AAAA" is found at 0, 1 and 2, so the result is 3; at start 3 only one
        /// character is left, IndexOf returns -1 and the loop ends.
        /// </summary>
        public static int SearchString(string word, string source)
        {
            int num2 = 0;
            word = word.ToLower();
            source = source.ToLower();
            int startIndex = 0;
            startIndex = source.IndexOf(word, startIndex, source.Length - startIndex);
            while (((startIndex < source.Length) & (startIndex >= 0)))
            {
                num2++;
                startIndex = (startIndex + 1);
                startIndex = source.IndexOf(word, startIndex, source.Length - startIndex);
            }
            int num5 = num2;
            return num5;
        }

        /// <summary>
        /// Always returns false; it reads no build flag or configuration.
        /// </summary>
        public static bool IsDebug()
        {
            bool flag = false;
            return flag;
        }

        public static bool IsCallerLocal(string UserHostName)
        {
            bool flag;
            bool flag2 = false;
            string str = UserHostName;
            if (((str == Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString()) | (str == "127.0.0.1") | (str == "localhost")))
            {
                flag2 = true;
            }
            flag = flag2;
            return flag;
        }

        /// <summary>
        /// The text and value fields default to "Description" and "PKey" only when the caller has
        /// not set them, so a pre-configured DropDownList keeps its own bindings.
        /// </summary>
        public static void LoadSchedules(ref DropDownList rCBO, bool bEmptyRow = false)
        {
            jaltaRen.Configuration.Data.Schedule schedule = new jaltaRen.Configuration.Data.Schedule(SiteConfig.getConnectionString());
            if ((rCBO.DataTextField.Length == 0))
            {
                rCBO.DataTextField = "Description";
            }
            if ((rCBO.DataValueField.Length == 0))
            {
                rCBO.DataValueField = "PKey";
            }
            // BindData takes a ListControl by ref, so the list is passed through a base-typed
            // local and cast back afterwards.
            ListControl control = rCBO;
            DataTable data = schedule.getAll();
            BindData(ref control, ref data, bEmptyRow, "");
            rCBO = (DropDownList)control;
            // The Schedule data object is disposed once the table is bound. If getAll or BindData
            // throws, this line is not reached.
            schedule.Dispose();
            schedule = null;
        }

        /// <summary>
        /// Returns the keys, as Guids, of every entry whose value converts to a Boolean equal to
        /// vValue, in the SortedList's key order. A failure on any entry, such as a value that is
        /// not convertible or a key that is not a Guid, is caught and cleared. The keys gathered
        /// before that entry are still returned.
        /// </summary>
        public static ArrayList GetPKeysForValue(ref SortedList vList, bool vValue)
        {
            bool flag;
            ArrayList arrayList;
            int num;
            Guid guid;
            ArrayList arrayList2 = new ArrayList();
            Exception exception;
            try
            {
                int num3 = (vList.Count - 1);
                for (num = 0; num <= num3; num++)
                {
                    flag = Conversions.ToBoolean(vList[RuntimeHelpers.GetObjectValue(vList.GetKey(num))]);
                    object obj2 = vList.GetKey(num);
                    Guid guid2;
                    if ((obj2 == null))
                    {
                        guid2 = default(Guid);
                    }
                    else
                    {
                        guid2 = (Guid)obj2;
                    }
                    guid = guid2;
                    if ((flag == vValue))
                    {
                        arrayList2.Add(guid);
                    }
                }
            }
            catch (Exception exception1)
            {
                exception = exception1;
                // Records the exception in the Visual Basic error state and clears it at once, so
                // the loop's error is swallowed.
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            arrayList = arrayList2;
            return arrayList;
        }

        /// <summary>
        /// Same scan as GetPKeysForValue, but each key is turned into its string form instead of
        /// being cast to Guid. Any key type therefore works.
        /// </summary>
        public static ArrayList GetPKeysForGuidValue(ref SortedList vList, bool vValue)
        {
            bool flag;
            ArrayList arrayList;
            int num;
            string str;
            ArrayList arrayList2 = new ArrayList();
            Exception exception;
            try
            {
                int num3 = (vList.Count - 1);
                for (num = 0; num <= num3; num++)
                {
                    flag = Conversions.ToBoolean(vList[RuntimeHelpers.GetObjectValue(vList.GetKey(num))]);
                    str = Conversions.ToString(vList.GetKey(num));
                    if ((flag == vValue))
                    {
                        arrayList2.Add(str);
                    }
                }
            }
            catch (Exception exception1)
            {
                exception = exception1;
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            arrayList = arrayList2;
            return arrayList;
        }
        /// <summary>
        /// Returns the language code stored in the session, or the site's default code from
        /// SiteConfig when the session has none. The session value is not validated here.
        /// </summary>
        public static string getSessionLangCode()
        {
            string str;
            if ((HttpContext.Current.Session[S_COOKIE_NAME_LANGUAGE_PREFERENCE] == null))
            {
                str = SiteConfig.getDefaultLanguageCode();
            }
            else
            {
                str = Conversions.ToString(HttpContext.Current.Session[S_COOKIE_NAME_LANGUAGE_PREFERENCE]);
            }
            return str;
        }

        public static bool hasSessionLangCode()
        {
            bool flag = !(HttpContext.Current.Session[S_COOKIE_NAME_LANGUAGE_PREFERENCE] == null);
            return flag;
        }



        /// <summary>
        /// Maps the session language code to a Languages member, ignoring case. Example: a session
        /// value "FR-ca" becomes "fr-ca" and returns French_Canada. The bare code "nl" is accepted
        /// as Dutch, and any unknown code falls through to English_UnitedStates.
        /// </summary>
        public static Languages getSessionLangCodeAsEnum()
        {
            Languages languages;
            // Falls back to the site default when no language is stored in the session, as
            // getSessionLangCode does.
            string str = getSessionLangCode().ToLower();
            if ((str == "en-us"))
            {
                languages = Languages.English_UnitedStates;
            }
            else if ((str == "en-gb"))
            {
                languages = Languages.English_UnitedKingdom;
            }
            else if ((str == "es-es"))
            {
                languages = Languages.Spanish_Spain;
            }
            else if ((str == "nl-nl"))
            {
                languages = Languages.Dutch_TheNetherlands;
            }
            else if ((str == "nl"))
            {
                languages = Languages.Dutch_TheNetherlands;
            }
            else if ((str == "fr-ca"))
            {
                languages = Languages.French_Canada;
            }
            else if ((str == "es-cl"))
            {
                languages = Languages.Spanish_Chile;
            }
            else if ((str == "fr-fr"))
            {
                languages = Languages.French_France;
            }
            else if ((str == "zh-cn"))
            {
                languages = Languages.Chinese_Simplified;
            }
            else if ((str == "pt-br"))
            {
                languages = Languages.Portuguese_Brazil;
            }
            else if ((str == "it-it"))
            {
                languages = Languages.Italian_Italy;
            }
            else if ((str == "de-de"))
            {
                languages = Languages.German_Germany;
            }
            else if ((str == "ru-ru"))
            {
                languages = Languages.Russian_Russia;
            }
            else if ((str == "sv-se"))
            {
                languages = Languages.Swedish_Sweden;
            }
            else if ((str == "nb-no"))
            {
                languages = Languages.Norwegian_Norway;
            }
            else if ((str == "cy-gb"))
            {
                languages = Languages.Welsh_UnitedKingdom;
            }
            else
            {
                languages = Languages.English_UnitedStates;
            }
            return languages;
        }

        /// <summary>
        /// Stores the code as given, with no check against the codes the enum mappings know.
        /// Unknown codes later resolve to English_UnitedStates.
        /// </summary>
        public static void SetSessionLangCode(string sNewCode)
        {
            HttpContext.Current.Session[S_COOKIE_NAME_LANGUAGE_PREFERENCE] = sNewCode;
        }


        /// <summary>
        /// Fixed page size of 25; nothing in the session changes it.
        /// </summary>
        public static int SessionItemsToShowInList
        {
            get
            {
                int num = 25;
                return num;
            }
        }

        public static void SetNoCacheForPage()
        {

            HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
        }

        /// <summary>
        /// Same mapping as getSessionLangCodeAsEnum, but each branch goes through the enum's
        /// integer as a string and parses it back at the end. Unlike that method there is no bare
        /// "nl" branch, so "nl" resolves to English_UnitedStates here.
        /// </summary>
        public static Languages GetLookupLanguageEnumForSessionLangCode()
        {
            Languages languages;
            string str = string.Empty;
            string str2 = getSessionLangCode().ToLower();
            if ((str2 == "en-US".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.English_UnitedStates));
            }
            else if ((str2 == "en-GB".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.English_UnitedKingdom));
            }
            else if ((str2 == "nl-NL".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Dutch_TheNetherlands));
            }
            else if ((str2 == "fr-CA".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.French_Canada));
            }
            else if ((str2 == "es-ES".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Spanish_Spain));
            }
            else if ((str2 == "es-CL".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Spanish_Chile));
            }
            else if ((str2 == "fr-FR".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.French_France));
            }
            else if ((str2 == "zh-CN".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Chinese_Simplified));
            }
            else if ((str2 == "pt-BR".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Portuguese_Brazil));
            }
            else if ((str2 == "it-IT".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Italian_Italy));
            }
            else if ((str2 == "de-DE".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.German_Germany));
            }
            else if ((str2 == "ru-RU".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Russian_Russia));
            }
            else if ((str2 == "sv-SE".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Swedish_Sweden));
            }
            else if ((str2 == "nb-NO".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Norwegian_Norway));
            }
            else if ((str2 == "cy-GB".ToLower()))
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.Welsh_UnitedKingdom));
            }
            else
            {
                str = Conversions.ToString(Conversions.ToInteger(Languages.English_UnitedStates));
            }
            languages = (Languages)Conversions.ToInteger(str);
            return languages;
        }

        /// <summary>
        /// Clears the current selection and then selects the item whose Value is the integer's
        /// string form. If no item has that value, FindByValue returns null and the call throws
        /// after the old selection has already been cleared. An empty list throws on SelectedItem.
        /// </summary>
        public static void SetDropDownListSelectedIndexForInterger(DropDownList cboDropDown, int iValue)
        {
            cboDropDown.SelectedItem.Selected = false;
            cboDropDown.Items.FindByValue(Conversions.ToString(iValue)).Selected = true;
        }

        /// <summary>
        /// Loads the node business object for the given id from the database and returns only its
        /// node type.
        /// </summary>
        public static NodeTypes GetNodeType(Guid vNodeID)
        {
            NodeTypes nodeTypeKey;
            jaltaRen.Enterprise.Business.Node node = new jaltaRen.Enterprise.Business.Node(SiteConfig.getConnectionString(), vNodeID);
            nodeTypeKey = node.NodeTypeKey;
            return nodeTypeKey;
        }

        /// <summary>
        /// Expects the list item values to be the integer values of Languages, since the session
        /// language's enum is converted to int to find the item. Like the method above, it throws
        /// when no item matches.
        /// </summary>
        public static void SetSelectedOutputLanguage(DropDownList MyComboBox)
        {
            Languages lookupLanguageEnumForSessionLangCode = GetLookupLanguageEnumForSessionLangCode();
            MyComboBox.SelectedItem.Selected = false;
            MyComboBox.Items.FindByValue(Conversions.ToString((int)lookupLanguageEnumForSessionLangCode)).Selected = true;
        }

        /// <summary>
        /// Zero selects resource 0x1da and every other value, negatives included, selects 0x1d9.
        /// Neither resource takes format arguments.
        /// </summary>
        public static string GetYesNoResForNum(int iNum)
        {
            string str;
            if ((iNum == 0))
            {
                str = ResourceHelper.getResString(0x1da, new string[0]);
            }
            else
            {
                str = ResourceHelper.getResString(0x1d9, new string[0]);
            }
            return str;
        }

        /// <summary>
        /// Uses the security role stored in the session and delegates to the overload below.
        /// OnlyOneSitePkey is passed through by reference, so it receives that overload's result.
        /// </summary>
        public static bool DoesMultipleSiteExist(ref Guid OnlyOneSitePkey)
        {
            ref Guid local = ref OnlyOneSitePkey;
            Guid roleIdKey = LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key;
            bool flag = DoesMultipleSiteExist(ref local, ref roleIdKey);
            return flag;
        }

        /// <summary>
        /// Counts the sites visible to the role. More than one returns true and leaves
        /// OnlyOneSitePkey untouched. Exactly one returns false and writes that site's PKey into
        /// it. None returns false and sets it to Guid.Empty.
        /// </summary>
        public static bool DoesMultipleSiteExist(ref Guid OnlyOneSitePkey, ref Guid RoleIdKey)
        {
            bool flag;
            jaltaRen.Enterprise.Data.Site site = new jaltaRen.Enterprise.Data.Site(SiteConfig.getConnectionString(), RoleIdKey);
            DataTable dataSource = site.getAll();
            Guid guid = new Guid();
            if ((dataSource.Rows.Count > 1))
            {
                flag = true;
            }
            else
            {
                if ((dataSource.Rows.Count == 1))
                {
                    ref Guid local = ref OnlyOneSitePkey;
                    object obj2 = dataSource.Rows[0]["PKey"];
                    Guid guid2;
                    if ((obj2 == null))
                    {
                        guid2 = guid;
                    }
                    else
                    {
                        guid2 = ((Guid)obj2);
                    }
                    local = guid2;
                }
                else
                {
                    OnlyOneSitePkey = Guid.Empty;
                }
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Clears the control and binds it to the table's DefaultView, so any RowFilter or Sort
        /// already set on that view is honoured. When requested, a blank row whose value is
        /// Guid.Empty's string form goes in at index 0. It is inserted after DataBind, because
        /// DataBind replaces the whole item list.
        /// </summary>
        public static void BindData(ref ListControl Control, ref DataTable data, bool bWithAnEmptyRow0 = false, string EmptyRowText = "")
        {
            ListItem item;
            Guid empty = Guid.Empty;
            Control.Items.Clear();
            Control.DataSource = data.DefaultView;
            Control.DataBind();
            if (bWithAnEmptyRow0)
            {
                string text2 = EmptyRowText;
                item = new ListItem(text2, (empty).ToString());
                Control.Items.Insert(0, item);
            }
        }

        public static void CheckAllCheckBoxesForList(CheckBoxList MyCheckBoxList)
        {
            foreach (ListItem item in MyCheckBoxList.Items)
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// Builds one comma-separated entry per item: "-1" for a checked item and "0" for an
        /// unchecked one. Example: checked, unchecked, checked gives "-1,0,-1". Every entry is
        /// non-empty, so the length check puts commas only between entries. An empty list gives "".
        /// </summary>
        public static string CreateValueStringForCheckBoxList(CheckBoxList MyCheckBoxList)
        {
            string str;
            StringBuilder builder = new StringBuilder();
            foreach (ListItem item in MyCheckBoxList.Items)
            {
                if ((builder.Length != 0))
                {
                    builder.Append(",");
                }
                builder.Append((-(item.Selected ? 1 : 0)));
            }
            str = builder.ToString();
            return str;
        }

        /// <summary>
        /// Reverses CreateValueStringForCheckBoxList: each comma-separated part sets the item at
        /// the same position. Conversions.ToBoolean turns "0" into false and numeric strings such
        /// as "1" or "-1" into true. A null or empty string selects seven items. A string with more
        /// parts than the list has items throws.
        /// </summary>
        public static void SetValuesFromDayOfWeekStringToCheckBoxList(string sValueString, CheckBoxList MyCheckBoxList)
        {
            if (((sValueString == null) || Operators.CompareString(sValueString, string.Empty, false) == 0))
            {
                sValueString = "1,1,1,1,1,1,1";
            }
            char[] separator = new char[] { Conversions.ToChar(",") };
            string[] strArray = sValueString.Split(separator);
            short newValue = (short)strArray.GetLowerBound(0);
            short upperBound = (short)strArray.GetUpperBound(0);
            short num2 = newValue;
            short num3 = upperBound;
            for (short i = num2; i <= num3; i = (short)(i + 1))
            {
                MyCheckBoxList.Items[i].Selected = Conversions.ToBoolean(strArray[i]);
            }
        }

        /// <summary>
        /// Registers the event source in the custom log on first use, then writes one entry with
        /// the requested page path, the message and the stack trace. HttpContext.Current must be
        /// present because the request path is read.
        /// </summary>
        public static void WriteErrorToNTEventLog(string sErrorMessage, string sStackTrace, EventLogEntryType eventLogEntryTyp)
        {
            StringBuilder builder = new StringBuilder();
            if (!EventLog.SourceExists("ZENVAFENWeb"))
            {
                EventLog.CreateEventSource("ZENVAFENWeb", "jaltaRen");
            }
            StringBuilder builder2 = builder;
            builder2.Append("Page error occured on: ");
            builder2.Append(HttpContext.Current.Request.FilePath);
            builder2.AppendLine("");
            builder2.Append("Message: ");
            builder2.Append(sErrorMessage);
            builder2.AppendLine();
            builder2.Append("Stack Trace: ");
            builder2.Append(sStackTrace);
            builder2 = null;
            // The entry is written with the entry type the caller passes in.
            EventLog.WriteEntry("ZENVAFENWeb", builder.ToString(), eventLogEntryTyp);
        }

        /// <summary>
        /// Writes one Error entry for the exception and then recurses into InnerException, so every
        /// exception in the chain gets its own entry, outermost first. A null exception writes
        /// nothing.
        /// </summary>
        public static void WriteErrorToNTEventLog(Exception ex)
        {
            if ((ex != null))
            {
                StringBuilder builder = new StringBuilder();
                if (!EventLog.SourceExists("ZENVAFENWeb"))
                {
                    EventLog.CreateEventSource("ZENVAFENWeb", "jaltaRen");
                }
                StringBuilder builder2 = builder;
                builder2.Append("Page error occured on: ");
                builder2.Append(HttpContext.Current.Request.FilePath);
                builder2.Append("\r\n");
                builder2.Append("Message: ");
                builder2.Append(ex.Message);
                builder2.Append("\r\n");
                builder2.Append("Stack Trace: ");
                builder2.Append(ex.StackTrace);
                builder2 = null;
                EventLog.WriteEntry("ZENVAFENWeb", builder.ToString(), EventLogEntryType.Error);
                if ((ex.InnerException != null))
                {
                    WriteErrorToNTEventLog(ex.InnerException);
                }
            }
        }

        /// <summary>
        /// Fires a wallboard command that carries no message data.
        /// </summary>
        public static void FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes eType, Guid deviceID)
        {
            FireWallBoardEvent(eType, deviceID, string.Empty);
        }

        /// <summary>
        /// Builds a wallboard command and raises it through a multimedia service client from the
        /// service factory. DeviceID and Data are set only when non-empty, so blank arguments leave
        /// the command's defaults in place. Any failure, including a null msgData, is caught and
        /// logged as a Warning instead of reaching the caller.
        /// </summary>
        public static void FireWallBoardEvent(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommandTypes eType, Guid deviceID, string msgData)
        {
            try
            {
                jaltaRen.Configuration.EnterpriseServices.Client.Configuration.MultiMediaService service;
                jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommand command = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardCommand();
                command.CommandType = eType;
                if (!deviceID.Equals(Guid.Empty))
                {
                    command.DeviceID = deviceID;
                }
                if (!msgData.Equals(string.Empty))
                {
                    command.Data = msgData;
                }
                jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs e = new jaltaRen.Configuration.EnterpriseServices.Configuration.Types.WallboardNetworkCommandEventArgs(command);
                service = jaltaRen.Configuration.EnterpriseServices.Client.ServiceFactory.Configuration.CreateMultiMediaService();
                service.FireWallboardNetworkCommand(e);
            }
            catch (Exception exception1)
            {
                Exception exception;
                exception = exception1;
                ProjectData.SetProjectError(exception);
                WriteErrorToNTEventLog("Error firing the wallboard changed event.", exception.ToString(), EventLogEntryType.Warning);
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Collects this machine's host name and the string form of every address DNS lists for it.
        /// Returns true when sIPAddress equals any of them exactly and case-sensitively, since
        /// CompareString runs with text comparison off.
        /// </summary>
        public static bool MatchIPAddress(string sIPAddress)
        {
            ArrayList arrayList = new ArrayList();
            bool flag = false;
            arrayList.Add(Dns.GetHostName());
            int num3 = (Dns.GetHostEntry(Dns.GetHostName()).AddressList.Length - 1);
            for (int i = 0; i <= num3; i++)
            {
                arrayList.Add(Dns.GetHostEntry(Dns.GetHostName()).AddressList[i].ToString());
            }
            arrayList.TrimToSize();
            foreach (object obj2 in arrayList)
            {
                string str = Conversions.ToString(obj2);
                if ((Operators.CompareString(sIPAddress, str, false) == 0))
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// Cuts the path off at a fixed offset measured from the first occurrence of "ZENVAFENWeb"
        /// and keeps only the text before that point. A path without that name gives a negative
        /// start index and throws.
        /// </summary>
        public static string GetWebsiteURL(string sFullPath)
        {
            string str;
            int startIndex;
            string str2 = sFullPath;
            startIndex = (str2.IndexOf("ZENVAFENWeb") + 7);
            str2 = str2.Remove(startIndex, str2.Length - startIndex);
            str = str2;
            return str;
        }

        /// <summary>
        /// Keeps everything before the first "ZENVAFENWeb". Example: "/root/ZENVAFENWeb/page.aspx"
        /// gives "/root/". A path without the name throws, because IndexOf returns -1.
        /// </summary>
        public static string GetBaseURL(string sFullPath)
        {
            string str;
            int startIndex;
            string str2 = sFullPath;
            startIndex = str2.IndexOf("ZENVAFENWeb");
            str2 = str2.Remove(startIndex, str2.Length - startIndex);
            str = str2;
            return str;
        }

        /// <summary>
        /// Loads the wall sign service record configured for the site and returns the computer name
        /// stored on it.
        /// </summary>
        public static string GetWallBoarderServiceComputerName(Guid SiteID)
        {
            string str;
            jaltaRen.WallBoard.Business.WallSignService service = new jaltaRen.WallBoard.Business.WallSignService(SiteConfig.getConnectionString(), SiteID);
            str = service.ComputerName;
            return str;
        }

        public static void ToggleListBoxItemsSelected(ListBox MyComboBox, bool bSelected)
        {
            int num = (MyComboBox.Items.Count - 1);
            int newValue = 0;
            int num3 = num;
            int i = newValue;
            while ((i <= num3))
            {
                MyComboBox.Items[i].Selected = bSelected;
                i = (i + 1);
            }
        }

        /// <summary>
        /// Reads the individual preferences of the user whose key is in the session and returns the
        /// LanguageKey as its integer value.
        /// </summary>
        public static int GetUserLanguageCode()
        {
            int num;
            jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences preferences = new jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences(SiteConfig.getConnectionString(), LoginHelper.GetSessionUserKey());
            num = (int)preferences.LanguageKey;
            return num;
        }

        /// <summary>
        /// Deletes every row matching "columnName = key" for each key, then calls AcceptChanges so
        /// the deleted rows leave Rows at once. AcceptChanges also commits any other pending edits
        /// in the table. The same table instance is changed in place and returned. Example: keys
        /// {3, 7} with "Pkey" run the filters "Pkey = 3" and "Pkey = 7". The column name goes into
        /// the filter as given, so a name that needs brackets must be passed with them.
        /// </summary>
        public static DataTable DeleteRowsForKeys(int[] keys, DataTable myDT, string columnName)
        {
            DataTable table;
            int num;
            DataRow[] rowArray;

            foreach (int num2 in keys)
            {
                num = num2;
                rowArray = myDT.Select(string.Format("{0} = {1}", columnName, num.ToString()));
                DataRow[] rowArray2 = rowArray;
                for (int i = 0; i < rowArray2.Length; i++)
                {
                    DataRow row = rowArray2[i];
                    row.Delete();
                }
            }
            myDT.AcceptChanges();
            table = myDT;
            return table;
        }

        public static DataTable DeleteAllNonAssoicatedSiteRows(Guid siteKeys, DataTable myDT)
        {
            DataTable table;
            table = myDT;
            return table;
        }

        /// <summary>
        /// Looks rows up with Rows.Find, so the table must have a primary key or Find throws. Keys
        /// with no matching row are skipped. As in the overload above, AcceptChanges commits the
        /// deletions and any other pending changes.
        /// </summary>
        public static DataTable DeleteRowsForKeys(int[] keys, DataTable myDT)
        {
            DataTable table;
            int num;
            foreach (int num2 in keys)
            {
                num = num2;
                DataRow row = myDT.Rows.Find(RuntimeHelpers.GetObjectValue(num));
                if (row != null)
                {
                    row.Delete();
                }
            }
            myDT.AcceptChanges();
            table = myDT;
            return table;
        }

        /// <summary>
        /// Logs the exception and each inner exception as separate Error entries through the
        /// message-and-stack-trace overload. Unlike the Exception overload, a null exception throws
        /// here.
        /// </summary>
        public static void ProcessException(Exception ex)
        {
            WriteErrorToNTEventLog(ex.Message, ex.StackTrace, EventLogEntryType.Error);
            if ((ex.InnerException != null))
            {
                ProcessException(ex.InnerException);
            }
        }

        /// <summary>
        /// Returns Guid.Empty for null, empty or unparseable input, because TryParse sets its out
        /// value to Guid.Empty on failure. The caller cannot tell a failed parse from a literal
        /// empty Guid.
        /// </summary>
        public static Guid GetGuidFromString(string guidString)
        {
            Guid empty = Guid.Empty;
            if (!string.IsNullOrEmpty(guidString))
            {
                Guid.TryParse(guidString, out empty);
            }
            return empty;
        }

        public static string BuildWebServiceUrl(string serviceURL, string enterpriseServicesUrl)
        {
            string str;
            string str2 = serviceURL;
            string str4 = enterpriseServicesUrl;
            if (!str4.EndsWith("/"))
            {
                str4 = (str4 + "/");
            }
            int startIndex = str2.IndexOf("//", 0);
            int num3 = str2.IndexOf("/", (startIndex + 2));
            str2 = str2.Remove(0, (num3 + 1));
            startIndex = str4.IndexOf("//", 0);
            num3 = str4.IndexOf("/", (startIndex + 2));
            str4 = str4.Remove((num3 + 1), (str4.Length - (num3 + 1)));
            str = (str4 + str2);
            return str;
        }

        /// <summary>
        /// Returns the cached key, loading it on first use. If no matching computer row exists,
        /// nothing is cached and Guid.Empty is returned, so the database is queried again on the
        /// next call.
        /// </summary>
        public static Guid GetNotAssignedComputerGuid()
        {
            if ((HttpContext.Current.Application[S_DEFAULT_COMPUTER_GUID] == null))
            {
                ReloadDefaultComputerGuid();
            }
            object defaultComputerGuid = HttpContext.Current.Application[S_DEFAULT_COMPUTER_GUID];
            if (defaultComputerGuid == null)
            {
                return Guid.Empty;
            }
            return (Guid)defaultComputerGuid;
        }

        /// <summary>
        /// Caches the Pkey of the first computer whose ComputerIP is 'None' in application state.
        /// The write is wrapped in Lock and UnLock so concurrent requests do not write at the same
        /// time. When no row matches, any value already cached stays in place.
        /// </summary>
        public static void ReloadDefaultComputerGuid()
        {
            DataTable allComputerNames = jaltaRen.Enterprise.Data.Enterprise.GetAllComputerNames(SiteConfig.getConnectionString());
            DataRow[] rowArray = allComputerNames.Select("ComputerIP = 'None'");
            if ((rowArray.Length > 0))
            {
                HttpContext.Current.Application.Lock();
                HttpContext.Current.Application[S_DEFAULT_COMPUTER_GUID] = RuntimeHelpers.GetObjectValue(rowArray[0]["Pkey"]);
                HttpContext.Current.Application.UnLock();
            }
        }

        /// <summary>
        /// True for every language other than the two English variants. Unknown session codes map
        /// to English_UnitedStates, so they count as not foreign.
        /// </summary>
        public static bool IsForeignLanguage()
        {
            Languages languages = getSessionLangCodeAsEnum();
            bool flag = !(((languages == Languages.English_UnitedKingdom) | (languages == Languages.English_UnitedStates)));
            return flag;
        }

        /// <summary>
        /// Lets XmlTextWriter.WriteString escape the markup characters and returns the written
        /// text. Example: "a&lt;b &amp; c" becomes "a&amp;lt;b &amp;amp; c". A null Text throws on
        /// Text.Length.
        /// </summary>
        public static string XmlEncode(string Text)
        {
            StringBuilder builder = new StringBuilder(Text.Length);
            XmlTextWriter writer = new XmlTextWriter(new StringWriter(builder));
            writer.WriteString(Text);
            writer.Flush();
            string str = builder.ToString();
            return str;
        }
        public static DataTable GetFailOverMedia()
        {
            DataTable dataTable = jaltaRen.DataUtilities.GetAllFailOverMediaServers(SiteConfig.getConnectionString());
            return dataTable;
        }
        public static DataTable GetHomeBackMedias(Guid node)
        {
            DataTable dataTable = jaltaRen.DataUtilities.GetHomeBackMedias(SiteConfig.getConnectionString(), node);
            return dataTable;
        }

        /// <summary>
        /// Copies the items into an array that grows by one slot per item (CopyArray keeps the
        /// earlier entries), sorts it by text and reloads the list. The ListItem objects themselves
        /// are moved, so values and selection go with their text. An empty list leaves the array
        /// null and nothing changes.
        /// </summary>
        public static void SortDropDown(DropDownList dd)
        {
            ListItem[] array;
            ListItem obj = default(ListItem);

            array = null;
            long num = (long)0;
            foreach (ListItem obj__1 in dd.Items)
            {
                obj = (ListItem)obj__1;
                array = (ListItem[])Utils.CopyArray(array, new ListItem[(int)(num + 1L)]);
                array[(int)num] = obj;
                num += 1L;
            }
            Array arrayValue = array;
            if (arrayValue != null)
            {
                Array.Sort(arrayValue, new ListItemComparer());
                dd.Items.Clear();
                dd.Items.AddRange(array);
            }
        }

        /// <summary>
        /// Orders ListItems by Text only, with CaseInsensitiveComparer under the current culture.
        /// Items whose text differs only in case compare equal, and Array.Sort does not keep their
        /// original order.
        /// </summary>
        private class ListItemComparer : IComparer
        {
            public ListItemComparer()
            {
            }
            public int Compare(object x, object y)
            {
                ListItem listItem1 = (ListItem)x;
                ListItem listItem2 = (ListItem)y;
                CaseInsensitiveComparer c = new CaseInsensitiveComparer();
                int result = c.Compare(listItem1.Text, listItem2.Text);
                return result;
            }
        }

        /// <summary>
        /// Gives the scheme prefix for building absolute links, following IsSSL for the current
        /// request.
        /// </summary>
        public static string GetHttp()
        {
            string http;

            if (IsSSL())
            {
                http = "https://";
            }
            else
            {
                http = "http://";
            }

            return http;
        }

        /// <summary>
        /// Loads every device type, replaces each Name with its translation for the session
        /// language (keyed by Pkey), and filters the default view to a fixed key list. A VWM
        /// licence adds two more keys. The filter is set on the table's own DefaultView, which is
        /// what the method returns.
        /// </summary>
        public static DataView GetLifeCycleDeviceTypes()
        {
            DataView lifeCycleTypes;
            DataTable dataTable = jaltaRen.Lookup.Utility.getAllDeviceTypes(SiteConfig.getConnectionString());
            jaltaRen.Lookup.Translation.DeviceTypes deviceTypeTranslator = new jaltaRen.Lookup.Translation.DeviceTypes(Utility.getSessionLangCodeAsEnum());
            deviceTypeTranslator.replaceDataTableColumnValue("Pkey", "Name", dataTable);
            if (LicenseHelper.IsLicensedForVWM())
            {
                dataTable.DefaultView.RowFilter = "Pkey in (2, 3, 5, 6, 9, 10, 11, 12, 14, 15, 29, 30,50,51)";
            }
            else
            {
                dataTable.DefaultView.RowFilter = "Pkey in (2, 3, 5, 6, 9, 10, 11, 12, 14, 15, 29, 30)";
            }
            lifeCycleTypes = dataTable.DefaultView;
            return lifeCycleTypes;
        }

        /// <summary>
        /// Same translation step as GetLifeCycleDeviceTypes with a different fixed key list. The
        /// view is sorted on the translated Name, so the order follows the session language.
        /// </summary>
        public static DataView GetCDRDeviceTypes()
        {
            DataView cdrDeviceTypes;
            DataTable dataTable = jaltaRen.Lookup.Utility.getAllDeviceTypes(SiteConfig.getConnectionString());
            jaltaRen.Lookup.Translation.DeviceTypes deviceTypeTranslator = new jaltaRen.Lookup.Translation.DeviceTypes(Utility.getSessionLangCodeAsEnum());
            deviceTypeTranslator.replaceDataTableColumnValue("Pkey", "Name", dataTable);
            dataTable.DefaultView.RowFilter = "Pkey in (1, 3, 7, 8, 11, 12, 29, 30, 48)";
            dataTable.DefaultView.Sort = "Name";
            cdrDeviceTypes = dataTable.DefaultView;
            return cdrDeviceTypes;
        }

        /// <summary>
        /// Provides access when emptycore or site based with enterprise admin
        /// </summary>
        /// <returns>true or false</returns>
        public static bool NotSiteBasedSecurityOrIsEnterpriseAdmin()
        {
            // True when the user has no associated site, or when the session's role id equals the
            // one fixed role GUID. The int is only an intermediate for that result.
            int notSiteBasedOrEnterpriseAdmin;
            if (LoginHelper.GetAssociatedSiteId() == Guid.Empty || LoginHelper.GetSessionSecurityRoleId() == Guid.Parse("A555AA3B-71DB-4BEE-93BD-871A45322D36"))
            {
                notSiteBasedOrEnterpriseAdmin = 1;
            }
            else
            {
                notSiteBasedOrEnterpriseAdmin = 0;
            }
            bool isNotSiteBasedOrEnterpriseAdmin = notSiteBasedOrEnterpriseAdmin == 1;
            return isNotSiteBasedOrEnterpriseAdmin;
        }

        /// <summary>
        /// Checks for the foreign-language user guide under the server install directory.
        /// Path.Combine appends the relative FOREIGN_DOC_PATH to it.
        /// </summary>
        public static bool IsLanguagePackInstalled()
        {
            string frenchPDFFilePath;
            bool languagePackInstalled = false;

            frenchPDFFilePath = System.IO.Path.Combine(jaltaRen.BAL.Settings.Server.InstallDir,Utility.FOREIGN_DOC_PATH);

            languagePackInstalled = System.IO.File.Exists(frenchPDFFilePath);
            return languagePackInstalled;

        }

        /// <summary>
        /// This method builds the string to hide the Radio button list items when the item in question for removal has the same name as another item in the list. 
        /// </summary>
        public static string HideRadioButtonListItems(ref RadioButtonList RbList, string[] IndexesToHide)
        {
            // Returns JavaScript without script tags, which the caller must register. It finds the
            // list's rendered element by ClientID, collects its td cells (horizontal layout) or tr
            // rows (vertical layout), and hides each listed position. Positions count those
            // elements in document order and go into the script as given, so they must be numeric
            // strings.
            string rbHideJavascriptString;
            string ElementType = "";
            if (RbList.RepeatDirection == RepeatDirection.Horizontal)
            {
                ElementType = "td";
            }
            else if (RbList.RepeatDirection == RepeatDirection.Vertical)
            {
                ElementType = "tr";
            }

            string rbListClientId = RbList.ClientID;
            {
                StringBuilder builder = new System.Text.StringBuilder();

                builder.Append("        var rbTable;\r\n");
                builder.Append(" rbTable = document.getElementById(\"" + rbListClientId + "\");\r\n");
                // The script does nothing when the element is not on the page, so registering it
                // on a page without the list causes no script error.
                builder.Append(" if ((rbTable == null) || (rbTable == undefined)) { } else { \r\n");
                builder.Append(" var NestedLabels;\r\n");
                builder.Append(" NestedLabels = rbTable.getElementsByTagName(\"" + ElementType + "\");\r\n");

                for (int index = 0; index <= IndexesToHide.Length - 1; index++)
                {
                    builder.Append("     NestedLabels[" + IndexesToHide[index] + "].style.display = \"none\";\r\n");
                }
                builder.Append(" } \r\n");

                rbHideJavascriptString = builder.ToString();
            }
            return rbHideJavascriptString;
        }
        /// <summary>
        /// Removes every hyphen from the session code and lower-cases it, e.g. "en-US" becomes
        /// "enus". Unlike the other helpers this is an instance method, so callers need a Utility
        /// instance.
        /// </summary>
        public string getStrippedSessionLangCode()
        {
            string sCleanedLangCode;
            string sLangCode2Clean;
            sLangCode2Clean = getSessionLangCode();
            sLangCode2Clean = sLangCode2Clean.Replace("-", "");
            sCleanedLangCode = sLangCode2Clean.ToLower();
            return sCleanedLangCode;
        }

        /// <summary>
        /// Reads the enterprise country GUID from the registry and checks it against a fixed list
        /// of four. Guid.ToString yields lower-case hex, so it is upper-cased to match the list
        /// entries.
        /// </summary>
        public static bool IsBusinessReporterSupportedForCountry()
        {
            List<string> list;
            Guid enterpriseCountry;
            bool retVal;
            bool result = false;

            enterpriseCountry = SiteConfig.GetEnterpriseCountryFromRegistry();

            list = new List<string>();
            list.Add("F86A3787-E2A2-47F1-9F60-22A575390E2E");
            list.Add("A0A5E01E-1304-4893-840B-CFC30B65983F");
            list.Add("9E0BE931-7BE3-4F97-A98F-EFB08013B865");
            list.Add("E4BB67E9-DF2F-4B6B-A686-FD78601BF6F1");
            result = list.Contains(enterpriseCountry.ToString().ToUpper());

            retVal = result;
            return retVal;
        }

        /// <summary>
        /// Appends a backslash unless the path already ends with one, e.g. "C:\Temp" becomes
        /// "C:\Temp\". An empty string returns null, and a null argument throws.
        /// </summary>
        public static String CheckForSlash(String PathString)
        {
            string CheckedString=default(String);
            if ((PathString.Length != 0))
            {
                Char LastCharacter = PathString[PathString.Length - 1];
                if (LastCharacter != '\\')
                {
                    CheckedString = PathString + "\\";
                }
                else
                {
                    CheckedString = PathString;
                }
            }
            return CheckedString;
        }

        /// <summary>
        /// Replaces multiple strings in the source.
        /// </summary>
        /// <param name="SourceString">Source</param>
        /// <param name="vArgs">Strings to replace. Format = "%1", "%2", ... "%n" </param>
        public static object ReplaceInString(string SourceString, params string[] vArgs)
        {
            // Replaces placeholders from the highest number down, so "%10" is replaced before "%1"
            // can match its first two characters. Example with ten arguments: "%10" takes vArgs[9]
            // first, then "%1" takes vArgs[0]. The result is a string returned as object.
            short num;
            string str;
            object obj2;
            StringBuilder builder = new StringBuilder(SourceString);
            for (num = (short)(vArgs.Length); num >= 1; num = (short)(num - 1))
            {
                str = "%" + Conversions.ToString((int)num);
                builder.Replace(str, Conversions.ToString(vArgs.GetValue((num - 1))));
            }
            obj2 = builder.ToString();
            return obj2;
        }
        /// <summary>
        /// Trims a string to an exact length. Trailing characters are changed to "...".
        /// </summary>
        public static String ElipseString(String sSrcString, int TrimAtChar)
        {
            // Text no longer than TrimAtChar is returned unchanged. Longer text keeps its first
            // TrimAtChar characters and gains "...", so ("abcdefgh", 5) gives "abcde...", eight
            // characters. A negative TrimAtChar throws when the builder removes characters.
            string returnString = default(string);
            StringBuilder builder = new StringBuilder(sSrcString);

            if (sSrcString.Length > TrimAtChar)
            {
                builder.Remove(TrimAtChar, (builder.Length - TrimAtChar));
                builder.Append("...");
            }
            returnString = builder.ToString();
            return returnString;
        }


        /// <summary>
        /// Premium and Standard each have their own resource string. None and every other value
        /// share a single resource string.
        /// </summary>
        public static string GetWarrantyTypeString(jaltaRen.Configuration.EnterpriseServices.Management.Types.WarrantyType eWarrentyType)
        {
            string str;
            string wARRANTY_TYPE_INVALID = string.Empty;
            switch (eWarrentyType)
            {
                case jaltaRen.Configuration.EnterpriseServices.Management.Types.WarrantyType.None:
                    wARRANTY_TYPE_INVALID = Resources.ZENVAFENWebstrings._1832;
                    break;

                case jaltaRen.Configuration.EnterpriseServices.Management.Types.WarrantyType.Premium:
                    wARRANTY_TYPE_INVALID = Resources.ZENVAFENWebstrings.WarrantyType_Premium;
                    break;

                case jaltaRen.Configuration.EnterpriseServices.Management.Types.WarrantyType.Standard:
                    wARRANTY_TYPE_INVALID = Resources.ZENVAFENWebstrings.WarrantyType_Standard;
                    break;

                // The 24x7 and hourly coverage plans of another version have no WarrantyType member here.
                default:
                    wARRANTY_TYPE_INVALID = Resources.ZENVAFENWebstrings._1832;
                    break;
            }
            str = wARRANTY_TYPE_INVALID;
            return str;
        }
    }
}
