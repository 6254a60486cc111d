using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;

using jaltaRen.Framework.ContactCenterManagement.BusinessObjects;
using NodeFamilies = jaltaRen.BAL.NodeFamilies;
using NodeTypes = jaltaRen.BAL.NodeTypes;

namespace jaltaRen.Lookup
{
    /// <summary>
    /// Lookup helpers that read lists from stored procedures and map languages, time intervals and
    /// node types.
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
        /// Unlisted language values fall to the default branch and return en-US.
        /// </summary>
        public static string getLanguageCodeForID(Languages eLanguageCode)
        {
            switch (eLanguageCode)
            {
                case Languages.Dutch:
                    {
                        return "nl-NL";
                    }

                case Languages.BritishEnglish:
                    {
                        return "en-GB";
                    }

                case Languages.AmericanEnglish:
                default:
                    {
                        return "en-US";
                    }

                case Languages.FrenchCanada:
                    {
                        return "fr-CA";
                    }

                case Languages.German:
                    {
                        return "de-DE";
                    }

                case Languages.Italian:
                    {
                        return "it-IT";
                    }

                case Languages.Spanish:
                    {
                        return "es-ES";
                    }

                case Languages.SpanishCL:
                    {
                        return "es-CL";
                    }

                case Languages.French:
                    {
                        return "fr-FR";
                    }

                case Languages.Portugese:
                    {
                        return "pt-BR";
                    }

                case Languages.Chinese:
                    {
                        return "zh-CN";
                    }

                case Languages.Russian:
                    {
                        return "ru-RU";
                    }

                case Languages.Swedish:
                    {
                        return "sv-SE";
                    }

                case Languages.Norwegian:
                    {
                        return "nb-NO";
                    }

                case Languages.Welsh:
                    {
                        return "cy-GB";
                    }
            }
        }

        /// <summary>
        /// Comparison is case-insensitive; unknown strings map to AmericanEnglish, and a null
        /// string throws.
        /// </summary>
        public static Languages getLanguageEnumForCultureString(string cultureString)
        {
            switch (cultureString.ToLower())
            {
                case "nl-nl":
                    return Languages.Dutch;

                case "en-gb":
                    return Languages.BritishEnglish;

                case "en-us":
                default:
                    return Languages.AmericanEnglish;

                case "fr-ca":
                    return Languages.FrenchCanada;

                case "de-de":
                    return Languages.German;

                case "it-it":
                    return Languages.Italian;

                case "es-es":
                    return Languages.Spanish;

                case "es-cl":
                    return Languages.SpanishCL;

                case "fr-fr":
                    return Languages.French;

                case "pt-br":
                    return Languages.Portugese;

                case "zh-cn":
                    return Languages.Chinese;

                case "ru-ru":
                    return Languages.Russian;

                case "sv-se":
                    return Languages.Swedish;

                case "nb-no":
                    return Languages.Norwegian;

                case "cy-gb":
                    return Languages.Welsh;
            }
        }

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

            int iTimeIntervalInMinutes = iTimeInterval * 15;

            dt = dt.AddMinutes((double)iTimeIntervalInMinutes);
            return dt.ToShortTimeString();
        }

        public static string CreateTimeStringFor15MinInterval(int iTimeInterval)
        {
            return CreateTimeStringFor15MinTimeInterval(iTimeInterval);
        }

        /// <summary>
        /// Returns null when the procedure yields no row or a NULL value, and throws if it yields a
        /// non-string.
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
                languageCodeString = (string)queryCom.ExecuteScalar();
            }
            finally
            {
                // Closes the connection even when opening or executing fails.
                if (queryCom.Connection.State != ConnectionState.Closed)
                    queryCom.Connection.Close();
            }

            return languageCodeString;
        }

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
        /// Fill opens and closes the connection itself, so no explicit Open is needed here.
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

        public static bool isSmtpServerConfigured(string strConnStr)
        {
            // True when the SMTP server query returns at least one row.
            return (ExecuteSPWithNoParams(strConnStr, "usp_SelecttblSmtpServersAll").Rows.Count != 0);
        }

        /// <summary>
        /// Our logic to associate nodes to various connectors.
        /// </summary>
        /// <returns></returns>
        public static string GetVoiceNodes()
        {
            string nodeList = string.Empty;
            var nodeTypeCollection = new[]
            {
                NodeTypes.ICP3300,
                NodeTypes.ICP3300withMiTAI,
                NodeTypes.SX2000ACD,
                NodeTypes.SX2000UCD,
                NodeTypes.SX2000withMiTAI,
                NodeTypes.SX200ACD,
                NodeTypes.SX200ACDwithRealTime,
                NodeTypes.Callator5000
            };

            nodeList = nodeTypeCollection.Aggregate(
                nodeList,
                (current, item) => current + ((int)item).ToString() + ",");

            if (!string.IsNullOrEmpty(nodeList))
            {
                // Drops the trailing comma left by the last Aggregate step.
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
            string nodeList = string.Empty;
            var nodeTypeCollection = new[]
            {
                NodeTypes.ICP3300,
                NodeTypes.ICP3300withMiTAI,
                NodeTypes.SX2000ACD,
                NodeTypes.SX2000UCD,
                NodeTypes.SX2000withMiTAI,
                NodeTypes.SX200ACD,
                NodeTypes.SX200ACDwithRealTime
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
        /// Convert a node type to its corresponding node family.
        /// </summary>
        /// <param name="nodeType"></param>
        /// <returns></returns>
        public static NodeFamilies ToFamily(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.Unknown:
                case NodeTypes.Reserved6:
                case NodeTypes.Reserved8:
                case NodeTypes.Reserved12:
                case NodeTypes.Reserved13:
                    return NodeFamilies.None;
                case NodeTypes.CCS6120:
                    return NodeFamilies.CCS6120;
                case NodeTypes.ICP3300:
                case NodeTypes.ICP3300withMiTAI:
                case NodeTypes.Callator5000:
                case NodeTypes.SIP:
                case NodeTypes.SX2000ACD:
                case NodeTypes.SX200ACD:
                case NodeTypes.SX200ACDwithRealTime:
                case NodeTypes.SX2000UCD:
                case NodeTypes.SX2000withMiTAI:
                case NodeTypes.VWM:
                    return NodeFamilies.Voice;
                case NodeTypes.MCCEmail:
                    return NodeFamilies.Email;
                case NodeTypes.Motive:
                case NodeTypes.WallBoard:
                    return NodeFamilies.Custom;
                case NodeTypes.MCCWebChat:
                    return NodeFamilies.Chat;
                case NodeTypes.MCCSms:
                    return NodeFamilies.SMS;
                case NodeTypes.MCCOpenMedia:
                    return NodeFamilies.OpenMedia;
                default:
                    // New NodeTypes values must be added here or this throws at run time.
                    throw new ArgumentOutOfRangeException("nodeType", nodeType, string.Format("Unknown value of {0} encountered for nodeType", nodeType));
            }
        }
    }
}
