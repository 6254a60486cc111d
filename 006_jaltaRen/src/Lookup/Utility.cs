/*
 * Static lookup helpers backed by a SQL Server database and by translator classes. Most getters
 * run a parameterless stored procedure through ExecuteSPWithNoParams, which fills and returns a
 * new DataTable. Five of them then hand that table, with the column names Pkey and Name, to a
 * translator built for the caller's language and return what it gives back. Other helpers convert
 * between the Languages enum and culture strings, format 15-minute interval numbers as times, join
 * node type numbers into comma-separated strings, and map node types to node families.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;


namespace jaltaRen.Lookup
{
    /// <summary>
    /// Holds no state; every member is static, and each database call opens and closes its own
    /// connection.
    /// </summary>
    public static class Utility
    {
        #region Public Static Methods

        /// <summary>
        /// For retreiving all the Wallboard message playing types translated reults.
        /// </summary>
        /// <param name="Connstring"></param>
        /// <param name="eLang"></param>
        /// <returns></returns>
        public static DataTable getAllWallBoardMessagePlayingTypes(string Connstring, Languages eLang)
        {
            // Every translated getter follows this order: the whole table is loaded first and then
            // passed to a translator created for eLang, so each call builds a fresh translator.
            DataTable dt = Utility.ExecuteSPWithNoParams(Connstring, "proc_GetallWallBoardMessagePlayingTypes");

            return new Translation.WallboardMessagePlayingTypes(eLang).replaceDataTableColumnValue("Pkey", "Name", dt);
        }

        /// <summary>
        /// For retreiving all the running state of WallBoard.
        /// </summary>
        /// <param name="Connstring"></param>
        /// <param name="eLang"></param>
        /// <returns></returns>
        public static DataTable getAllWallBoardRunningState(string Connstring, Languages eLang)
        {
            DataTable dt = Utility.ExecuteSPWithNoParams(Connstring, "proc_GetAllWallboardRunningState");

            return new Translation.WallboardRunningState(eLang).replaceDataTableColumnValue("Pkey", "Name", dt);
        }

        public static DataTable getAllCWFPayTypes(string ConnString, Languages eLang)
        {
            DataTable dt = Utility.ExecuteSPWithNoParams(ConnString, "proc_GetallCWFPayTypes");

            return new Translation.PayTypes(eLang).replaceDataTableColumnValue("Pkey", "Name", dt);
        }

        public static DataTable getAllCWFPayPeriods(string ConnString, Languages eLang)
        {
            DataTable dt = Utility.ExecuteSPWithNoParams(ConnString, "proc_GetAllCWFPayPeriods");

            return new Translation.PayPeriods(eLang).replaceDataTableColumnValue("Pkey", "Name", dt);
        }

        public static DataTable getAllCountries(string ConnString, Languages eLang)
        {
            DataTable dt = Utility.ExecuteSPWithNoParams(ConnString, "proc_GetAllCountry");
            return new Translation.Country(eLang).replaceDataTableColumnValue("Pkey", "Name", dt);
        }

        #endregion

        /// <summary>
        /// Each of the fifteen listed enum values returns its culture string. A value with no case,
        /// such as a number cast to Languages that the switch does not list, falls to the default
        /// shared with English_UnitedStates and gets en-US.
        /// </summary>
        public static string getLanguageCodeForID(Languages eLanguageCode)
        {
            switch (eLanguageCode)
            {
                case Languages.Dutch_TheNetherlands:
                    {
                        return "nl-NL";
                    }

                case Languages.English_UnitedKingdom:
                    {
                        return "en-GB";
                    }

                // C# lets default sit among the cases, and its position has no effect on which
                // value matches.
                case Languages.English_UnitedStates:
                default:
                    {
                        return "en-US";
                    }

                case Languages.French_Canada:
                    {
                        return "fr-CA";
                    }

                case Languages.German_Germany:
                    {
                        return "de-DE";
                    }

                case Languages.Italian_Italy:
                    {
                        return "it-IT";
                    }

                case Languages.Spanish_Spain:
                    {
                        return "es-ES";
                    }

                case Languages.Spanish_Chile:
                    {
                        return "es-CL";
                    }

                case Languages.French_France:
                    {
                        return "fr-FR";
                    }

                case Languages.Portuguese_Brazil:
                    {
                        return "pt-BR";
                    }

                case Languages.Chinese_Simplified:
                    {
                        return "zh-CN";
                    }

                case Languages.Russian_Russia:
                    {
                        return "ru-RU";
                    }

                case Languages.Swedish_Sweden:
                    {
                        return "sv-SE";
                    }

                // nb-NO is the Norwegian Bokmål code, and getLanguageEnumForCultureString maps
                // nb-no back to Norwegian_Norway.
                case Languages.Norwegian_Norway:
                    {
                        return "nb-NO";
                    }

                case Languages.Welsh_UnitedKingdom:
                    {
                        return "cy-GB";
                    }
            }
        }

        /// <summary>
        /// Comparison is case-insensitive; unknown strings map to English_UnitedStates, and a null
        /// string throws.
        /// </summary>
        public static Languages getLanguageEnumForCultureString(string cultureString)
        {
            // Each culture string returned by getLanguageCodeForID maps back to the enum value it
            // came from. For example, "ES-cl" lowers to "es-cl" and gives Spanish_Chile. A string
            // with extra text, such as "en-us " with a trailing space, matches no case and falls
            // to the default.
            switch (cultureString.ToLower())
            {
                case "nl-nl":
                    return Languages.Dutch_TheNetherlands;

                case "en-gb":
                    return Languages.English_UnitedKingdom;

                case "en-us":
                default:
                    return Languages.English_UnitedStates;

                case "fr-ca":
                    return Languages.French_Canada;

                case "de-de":
                    return Languages.German_Germany;

                case "it-it":
                    return Languages.Italian_Italy;

                case "es-es":
                    return Languages.Spanish_Spain;

                case "es-cl":
                    return Languages.Spanish_Chile;

                case "fr-fr":
                    return Languages.French_France;

                case "pt-br":
                    return Languages.Portuguese_Brazil;

                case "zh-cn":
                    return Languages.Chinese_Simplified;

                case "ru-ru":
                    return Languages.Russian_Russia;

                case "sv-se":
                    return Languages.Swedish_Sweden;

                case "nb-no":
                    return Languages.Norwegian_Norway;

                case "cy-gb":
                    return Languages.Welsh_UnitedKingdom;
            }
        }

        /// <summary>
        /// The enum is cast to its underlying number, so the interval's numeric value, not its
        /// name, decides the time shown.
        /// </summary>
        public static string CreateTimeStringFor15MinInterval(TimeIntervals eTimeInterval)
        {
            return CreateTimeStringFor15MinTimeInterval((int)eTimeInterval);
        }

        /// <summary>
        /// Converts the numeric value of a time interval to a 15 minute string
        /// e.g. 5 = 1:15 (will work for 12 and 24 hour times too)
        /// </summary>
        /// <param name="iTimeInterval"></param>
        /// <returns></returns>
        private static string CreateTimeStringFor15MinTimeInterval(int iTimeInterval)
        {
            // define arbitrary date, i.e.
            DateTime dt = DateTime.Now.Date;

            // Each unit is 15 minutes counted from today's midnight. For example, 5 gives 75
            // minutes, i.e. 1:15. A value of 96 gives 1440 minutes and lands on the next midnight,
            // so the text repeats every 96 units. A value of -1 goes back to 23:45 of the previous
            // day.
            int iTimeIntervalInMinutes = iTimeInterval * 15;

            dt = dt.AddMinutes((double)iTimeIntervalInMinutes);
            // ToShortTimeString uses the current culture's short time pattern, so 75 minutes shows
            // as 1:15 AM under en-US and 01:15 under de-DE.
            return dt.ToShortTimeString();
        }

        /// <summary>
        /// Takes the raw number directly. For a number that is also an enum value it returns the
        /// same text as the enum overload.
        /// </summary>
        public static string CreateTimeStringFor15MinInterval(int iTimeInterval)
        {
            return CreateTimeStringFor15MinTimeInterval(iTimeInterval);
        }

        /// <summary>
        /// Returns the culture code stored for one language ID. ExecuteScalar reads the first
        /// column of the first row, and a result that is not a string makes the cast below throw.
        /// </summary>
        public static string getLanguageCodeForID(string strConnectionString, long iLanguageID)
        {
            string languageCodeString = "";
            SqlConnection sqlConn = new SqlConnection(strConnectionString);
            SqlCommand queryCom = new SqlCommand("proc_GetIndividualLanguadeCodeForID", sqlConn);
            queryCom.CommandType = CommandType.StoredProcedure;
            queryCom.Parameters.Add("@iLanguageCode", SqlDbType.Int).Value = iLanguageID;

            try
            {
                queryCom.Connection.Open();
                object scalarResult = queryCom.ExecuteScalar();
                // A DBNull value gives null. With no rows ExecuteScalar returns a plain null,
                // which IsDBNull does not catch, but the cast turns it into a null string, so that
                // case also returns null.
                languageCodeString = Convert.IsDBNull(scalarResult) ? null : (string)scalarResult;
            }
            finally
            {
                // The finally runs whether Open, the query or the cast failed, so the connection
                // is closed before any exception reaches the caller. The state check skips Close
                // when Open never succeeded.
                if (queryCom.Connection.State != ConnectionState.Closed)
                    queryCom.Connection.Close();
            }

            return languageCodeString;
        }

        /// <summary>
        /// This getter and the ones after it return the stored procedure's table as it comes, with
        /// no translation. Only the procedure name differs between them, and each gets its own
        /// connection through ExecuteSPWithNoParams.
        /// </summary>
        public static System.Data.DataTable getAllNodeAlarmRules(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllNodeAlarmRules");
        }

        public static System.Data.DataTable getAllTimeIntervals(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllTimeIntervals");
        }

        public static System.Data.DataTable getAllAuditCalls(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetallAuditCalls");
        }

        public static System.Data.DataTable getAllGroupDeviceTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllGroupDeviceTypes");
        }

        public static System.Data.DataTable getAllDeviceTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllDeviceTypes");
        }

        public static System.Data.DataTable getAllLanguages(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllLanguages");
        }

        public static System.Data.DataTable getAllReportClassifiers(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllReportClassifiers");
        }

        public static System.Data.DataTable getAllMonths(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_getAllMonths");
        }

        public static System.Data.DataTable getAllNodeTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllNodeTypes");
        }

        /// <summary>
        /// Unlike the others, this procedure name uses the sp_ prefix.
        /// </summary>
        public static System.Data.DataTable getAllRealTimeMonitorTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "sp_getAllRealTimeMonitorTypes");
        }

        public static System.Data.DataTable getAllReportPeriodIntervals(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllReportPeriodIntervals");
        }

        public static System.Data.DataTable getAllTimeZones(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllTimeZones");
        }

        public static System.Data.DataTable getAllReportTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllReportTypes");
        }

        public static System.Data.DataTable getAllRunTime(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllRunTime");
        }

        public static System.Data.DataTable getAllSpectrumTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllSpectrumTypes");
        }

        public static System.Data.DataTable getAllWallSignEffect(string strConnString)
        {
            return ExecuteSPWithNoParams(strConnString, "proc_GetAllWallSignEffect");
        }

        public static System.Data.DataTable getAllStates(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllStates");
        }

        public static System.Data.DataTable getAllTimeSpans(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllTimeSpans");
        }

        public static System.Data.DataTable getAllWeekDays(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWeekDays");
        }

        public static System.Data.DataTable getAllWallSignACDVariableTypes(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignACDVariableTypes");
        }

        public static System.Data.DataTable getAllWallSignColors(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignColors");
        }

        public static System.Data.DataTable getAllWallSignDisplayMode(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignDisplayMode");
        }

        /// <summary>
        /// The procedure read here is proc_GetAllNodeFamilies, so the method name and the procedure
        /// name differ.
        /// </summary>
        public static System.Data.DataTable getAllMediaServerFamilies(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllNodeFamilies");
        }

        public static System.Data.DataTable getAllWallSignEvaluationType(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignEvaluationType");
        }

        public static System.Data.DataTable getAllWallSignJustification(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignJustification");
        }

        public static System.Data.DataTable getAllWallSignMiscDisplayMode(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignMiscDisplayMode");
        }

        public static System.Data.DataTable getAllWallSignPosition(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignPosition");
        }

        public static System.Data.DataTable getAllWallSignSpecialDisplayMode(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignSpecialDisplayMode");
        }

        public static System.Data.DataTable getAllWallSignType(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignType");
        }

        public static System.Data.DataTable getAllWallSignVariableSourceType(string strConnectionString)
        {
            return ExecuteSPWithNoParams(strConnectionString, "proc_GetAllWallSignVariableSourceType");
        }

        /// <summary>
        /// For getting all Wallsign memory types.
        /// </summary>
        /// <param name="strConnStr"></param>
        /// <returns></returns>
        public static System.Data.DataTable getAllWallSignMemoryType(string strConnStr)
        {
            return ExecuteSPWithNoParams(strConnStr, "proc_GetAllWallSignMemoryType");
        }

        public static System.Data.DataTable getAllComputers(string strConnStr)
        {
            return ExecuteSPWithNoParams(strConnStr, "proc_GetAllComputers");
        }

        /// <summary>
        /// Builds a stored-procedure command on a new connection and leaves it to
        /// SqlDataAdapter.Fill to open that connection, load the first result set into the table
        /// and close it again, so no explicit Open is needed. A procedure that returns no rows
        /// still yields a table with its columns and zero rows. Server errors surface as exceptions
        /// from Fill.
        /// </summary>
        private static System.Data.DataTable ExecuteSPWithNoParams(string strConnectionString, string sSPName)
        {
            SqlConnection con = new SqlConnection(strConnectionString);
            DataTable dt = new DataTable();
            SqlDataAdapter da = new SqlDataAdapter();
            SqlCommand cmd = new SqlCommand
            {
                CommandText = sSPName,
                CommandType = CommandType.StoredProcedure,
                Connection = con
            };
            da.SelectCommand = cmd;
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// True when the procedure returns one row or more; only the row count is looked at, never
        /// the rows' contents.
        /// </summary>
        public static bool isSmtpServerConfigured(string strConnStr)
        {
            return (ExecuteSPWithNoParams(strConnStr, "usp_SelecttblSmtpServersAll").Rows.Count != 0);
        }

        /// <summary>
        /// Our logic to associate nodes to various connectors.
        /// </summary>
        /// <returns></returns>
        public static string GetVoiceNodes()
        {
            string nodeList = string.Empty;
            // All eight types listed here map to Voice in ToFamily. SIP and VWM also map to Voice
            // there but are not included.
            var nodeTypeCollection = new[]
            {
                BAL.NodeTypes.ICP3300,
                BAL.NodeTypes.ICP3300withMiTAI,
                BAL.NodeTypes.SX2000ACD,
                BAL.NodeTypes.SX2000UCD,
                BAL.NodeTypes.SX2000withMiTAI,
                BAL.NodeTypes.SX200ACD,
                BAL.NodeTypes.SX200ACDwithRealTime,
                BAL.NodeTypes.Callator5000
            };

            // Aggregate appends each type's number followed by a comma. If the first two numbers
            // were 3 and 7, the string would grow to "3," then "3,7,", and the Substring below
            // removes the final comma to give "3,7".
            nodeList = nodeTypeCollection.Aggregate(
                nodeList,
                (current, item) => current + ((int)item).ToString() + ",");

            // The array is never empty, but the check keeps Substring from being called with a
            // length of -1 on an empty string.
            if (!string.IsNullOrEmpty(nodeList))
            {
                nodeList = nodeList.Substring(0, nodeList.Length - 1);
            }

            return nodeList;
        }

        /// <summary>
        /// Our logic to associate nodes to various connectors.
        /// </summary>
        /// <returns></returns>
        public static string GetElderixNodes()
        {
            // Same list as GetVoiceNodes except that Callator5000 is left out, so the string holds
            // seven numbers.
            string nodeList = string.Empty;
            var nodeTypeCollection = new[]
            {
                BAL.NodeTypes.ICP3300,
                BAL.NodeTypes.ICP3300withMiTAI,
                BAL.NodeTypes.SX2000ACD,
                BAL.NodeTypes.SX2000UCD,
                BAL.NodeTypes.SX2000withMiTAI,
                BAL.NodeTypes.SX200ACD,
                BAL.NodeTypes.SX200ACDwithRealTime
            };

            nodeList = nodeTypeCollection.Aggregate(
                nodeList,
                (current, item) => current + ((int)item).ToString() + ",");

            if (!string.IsNullOrEmpty(nodeList))
            {
                nodeList = nodeList.Substring(0, nodeList.Length - 1);
            }

            return nodeList;
        }

        /// <summary>
        /// The node family of a node type of the wider list: a type that keeps its number from
        /// jaltaRen.BAL.NodeTypes takes that type's family (the two family lists share those numbers);
        /// the other types belong to no family here.
        /// </summary>
        public static NodeFamilies ToFamily(this NodeTypes nodeType)
        {
            // Enum.IsDefined checks the number against the BAL enum. A number BAL lacks returns
            // None without reaching the BAL switch. A number BAL defines but its switch does not
            // list still throws from the BAL overload.
            return Enum.IsDefined(typeof(BAL.NodeTypes), (int)nodeType)
                ? (NodeFamilies)(int)((BAL.NodeTypes)(int)nodeType).ToFamily()
                : NodeFamilies.None;
        }

        /// <summary>
        /// Convert a node type to its corresponding node family.
        /// </summary>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public static BAL.NodeFamilies ToFamily(this BAL.NodeTypes nodeType)
        {
            // Unknown and the reserved types give None rather than throwing. Families are shared:
            // ten types, from ICP3300 to VWM, return Voice, and Motive and WallBoard both return
            // Custom.
            switch (nodeType)
            {
                case BAL.NodeTypes.Unknown:
                case BAL.NodeTypes.Reserved6:
                case BAL.NodeTypes.Reserved8:
                case BAL.NodeTypes.Reserved12:
                case BAL.NodeTypes.Reserved13:
                    return BAL.NodeFamilies.None;
                case BAL.NodeTypes.CCS6120:
                    return BAL.NodeFamilies.CCS6120;
                case BAL.NodeTypes.ICP3300:
                case BAL.NodeTypes.ICP3300withMiTAI:
                case BAL.NodeTypes.Callator5000:
                case BAL.NodeTypes.SIP:
                case BAL.NodeTypes.SX2000ACD:
                case BAL.NodeTypes.SX200ACD:
                case BAL.NodeTypes.SX200ACDwithRealTime:
                case BAL.NodeTypes.SX2000UCD:
                case BAL.NodeTypes.SX2000withMiTAI:
                case BAL.NodeTypes.VWM:
                    return BAL.NodeFamilies.Voice;
                case BAL.NodeTypes.MCCEmail:
                    return BAL.NodeFamilies.Email;
                case BAL.NodeTypes.Motive:
                case BAL.NodeTypes.WallBoard:
                    return BAL.NodeFamilies.Custom;
                case BAL.NodeTypes.MCCWebChat:
                    return BAL.NodeFamilies.Chat;
                case BAL.NodeTypes.MCCSms:
                    return BAL.NodeFamilies.SMS;
                case BAL.NodeTypes.MCCOpenMedia:
                    return BAL.NodeFamilies.OpenMedia;
                default:
                    // New BAL.NodeTypes values must be added here or this throws at run time.
                    throw new ArgumentOutOfRangeException("nodeType", nodeType, string.Format("Unknown value of {0} encountered for nodeType", nodeType));
            }
        }
    }
}
