/*
 * Builds localized lookup tables for list controls. Each method first creates a translator from
 * jaltaRen.Lookup.Translation for the session's lookup language. It then loads the raw table from
 * the database at SiteConfig's connection string. Finally it passes that table to the translator's
 * replaceDataTableColumnValue with the key column Pkey and one display column, and returns the
 * table that comes back. The methods differ only in translator class, data call and display
 * column, so a new lookup follows the same three steps. Nothing is cached in this class, and every
 * call repeats the database read.
 */
using System;
using System.Linq;
using Microsoft.VisualBasic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using jaltaRen.Lookup.Translation;


namespace DalvoRia
{
	public class LookupHelper
	{
		/// <summary>
		/// Key column name passed to every translation call; each fetched table must carry a column
		/// of this name.
		/// </summary>
		private const string S_PKEY = "Pkey";
		/// <summary>
		/// Display column used by most lookups; the others name their own column, such as
		/// MonthNameShort or WeekDayName.
		/// </summary>
		private const string S_NAME = "Name";

		public LookupHelper()
		{
		}

		/// <summary>
		/// Device type rows are translated in the Name column; the translator is built before the
		/// query and takes the session language current at call time.
		/// </summary>
		public static DataTable getAllDeviceTypes()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.DeviceTypes dl = new jaltaRen.Lookup.Translation.DeviceTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

			retVal = jaltaRen.Lookup.Utility.getAllDeviceTypes(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

			return retVal;
		}

		/// <summary>
		/// Media server types come from the node type query and are translated with the NodeTypes
		/// translator, again on the Name column.
		/// </summary>
		public static DataTable getAllMediaServerTypes()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.NodeTypes dl = new jaltaRen.Lookup.Translation.NodeTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

			retVal = jaltaRen.Lookup.Utility.getAllNodeTypes(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

			return retVal;
		}

		/// <summary>
		/// Months are translated on the MonthNameShort column, so lists bound to this table should
		/// display that column.
		/// </summary>
		public static DataTable getAllMonths()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.Months dl = new jaltaRen.Lookup.Translation.Months(Utility.GetLookupLanguageEnumForSessionLangCode());


			retVal = jaltaRen.Lookup.Utility.getAllMonths(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, "MonthNameShort", retVal);

			return retVal;
		}

		/// <summary>
		/// Real-time monitor types carry their text in MonitorName rather than Name.
		/// </summary>
		public static DataTable getAllRealTimeMonitorTypes()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.RealTimeMonitorTypes dl = new jaltaRen.Lookup.Translation.RealTimeMonitorTypes(Utility.GetLookupLanguageEnumForSessionLangCode());


			retVal = jaltaRen.Lookup.Utility.getAllRealTimeMonitorTypes(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, "MonitorName", retVal);

			return retVal;
		}

    /// <summary>
    /// Report period intervals are translated on their ShortDescription column.
    /// </summary>
    public static DataTable getAllReportPeriodIntervals(Boolean bIncludeRowZero)
    {
      jaltaRen.Lookup.Translation.ReportPeriodInterval dl = new jaltaRen.Lookup.Translation.ReportPeriodInterval(Utility.GetLookupLanguageEnumForSessionLangCode());

      DataTable retVal = jaltaRen.Lookup.Utility.getAllReportPeriodIntervals(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "ShortDescription", retVal);

      return retVal;
    }

		/// <summary>
		/// Time zones use the Timezones translator on the Name column.
		/// </summary>
		public static DataTable getAllTimeZones()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.Timezones dl = new jaltaRen.Lookup.Translation.Timezones(Utility.GetLookupLanguageEnumForSessionLangCode());

			retVal = jaltaRen.Lookup.Utility.getAllTimeZones(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

			return retVal;
		}
    
		/// <summary>
		/// Report types use the ReportNames translator on Name.
		/// </summary>
		public static DataTable getAllReportTypes()
		{
			DataTable retVal;

			jaltaRen.Lookup.Translation.ReportNames dl = new jaltaRen.Lookup.Translation.ReportNames(Utility.GetLookupLanguageEnumForSessionLangCode());

			retVal = jaltaRen.Lookup.Utility.getAllReportTypes(SiteConfig.getConnectionString());
			retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

			return retVal;
		}
    
	/// <summary>
	/// Run times are translated on RunTimeDescription.
	/// </summary>
	public static DataTable getAllRunTime()
	{
		DataTable retVal;

		jaltaRen.Lookup.Translation.Runtimes dl = new jaltaRen.Lookup.Translation.Runtimes(Utility.GetLookupLanguageEnumForSessionLangCode());

		retVal = jaltaRen.Lookup.Utility.getAllRunTime(SiteConfig.getConnectionString());
		retVal = dl.replaceDataTableColumnValue(S_PKEY, "RunTimeDescription", retVal);

		return retVal;
	}
    
	/// <summary>
	/// Spectrum types use the common Name column.
	/// </summary>
	public static DataTable getAllSpectrumTypes()
	{
		DataTable retVal;

		jaltaRen.Lookup.Translation.SpectrumTypes dl = new jaltaRen.Lookup.Translation.SpectrumTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

		retVal = jaltaRen.Lookup.Utility.getAllSpectrumTypes(SiteConfig.getConnectionString());
		retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

		return retVal;
	}
    
    /// <summary>
    /// States are translated on StateDescription; getAllStates_ForInboxManager uses the same
    /// translator and column but reads its rows through a different data call.
    /// </summary>
    public static DataTable getAllStates()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.States dl = new jaltaRen.Lookup.Translation.States(Utility.GetLookupLanguageEnumForSessionLangCode());
      retVal = jaltaRen.Lookup.Utility.getAllStates(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "StateDescription", retVal);

      return retVal;
    }

    /// <summary>
    /// Time spans are translated on TimeSpanDescription.
    /// </summary>
    public static DataTable getAllTimeSpans()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.Timespans dl = new jaltaRen.Lookup.Translation.Timespans(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllTimeSpans(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "TimeSpanDescription", retVal);

      return retVal;
    }
        
    /// <summary>
    /// Weekdays use the Weekdays translator on WeekDayName; getAllWeekDaysAbrvName runs the same
    /// query with a different translator.
    /// </summary>
    public static DataTable getAllWeekDays()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.Weekdays dl = new jaltaRen.Lookup.Translation.Weekdays(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWeekDays(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "WeekDayName", retVal);

      return retVal;
    }
    
    /// <summary>
    /// Same query and column as getAllWeekDays; only the translator differs, WeekdaysShortName in
    /// place of Weekdays.
    /// </summary>
    public static DataTable getAllWeekDaysAbrvName()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WeekdaysShortName dl = new jaltaRen.Lookup.Translation.WeekdaysShortName(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWeekDays(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "WeekDayName", retVal);

      return retVal;
    }

    /// <summary>
    /// Wall sign ACD variable types use the Name column; the other wall sign lookups below use the
    /// same Pkey and Name pairing.
    /// </summary>
    public static DataTable getAllWallSignACDVariableTypes()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignACDVariableTypes dl = new jaltaRen.Lookup.Translation.WallSignACDVariableTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignACDVariableTypes(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Each call issues its own query, so binding several color lists on one page reads the table
    /// several times.
    /// </summary>
    public static DataTable getAllWallSignColors()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignColor dl = new jaltaRen.Lookup.Translation.WallSignColor(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignColors(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Display modes use the WallSignDisplayMode translator on Name.
    /// </summary>
    public static DataTable getAllWallSignDisplayMode()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignDisplayMode dl = new jaltaRen.Lookup.Translation.WallSignDisplayMode(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignDisplayMode(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Justification values use the WallSignJustification translator on Name.
    /// </summary>
    public static DataTable getAllWallSignJustification()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignJustification dl = new jaltaRen.Lookup.Translation.WallSignJustification(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignJustification(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Miscellaneous display modes are read and then translated on Name with their own translator.
    /// </summary>
    public static DataTable getAllWallSignMiscDisplayMode()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignMiscDisplayMode dl = new jaltaRen.Lookup.Translation.WallSignMiscDisplayMode(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignMiscDisplayMode(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Positions use the WallSignPosition translator on Name.
    /// </summary>
    public static DataTable getAllWallSignPosition()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignPosition dl = new jaltaRen.Lookup.Translation.WallSignPosition(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignPosition(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// The WallSignSpecialDisplayMode translator is applied to the Name column of the fetched rows.
    /// </summary>
    public static DataTable getAllWallSignSpecialDisplayMode()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignSpecialDisplayMode dl = new jaltaRen.Lookup.Translation.WallSignSpecialDisplayMode(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignMiscDisplayMode(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Variable source types use their own translator on Name.
    /// </summary>
    public static DataTable getAllWallSignVariableSourceType()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.WallSignVariableSourceType dl = new jaltaRen.Lookup.Translation.WallSignVariableSourceType(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllWallSignVariableSourceType(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, S_NAME, retVal);

      return retVal;
    }

    /// <summary>
    /// Unlike the other lookups, these rows come from the reporting DataAccess object rather than
    /// jaltaRen.Lookup.Utility; they then get the same States translation on StateDescription.
    /// </summary>
    public static DataTable getAllStates_ForInboxManager()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.States dl = new jaltaRen.Lookup.Translation.States(Utility.GetLookupLanguageEnumForSessionLangCode());

      jaltaRen.Reporting.Data.DataAccess da = new jaltaRen.Reporting.Data.DataAccess(SiteConfig.getConnectionString());

      retVal = da.getAllStates_ForInboxManager();
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "StateDescription", retVal);

      return retVal;
    }

    /// <summary>
    /// Language rows are translated on LanguageName with the LanguageTypes translator.
    /// </summary>
    public static DataTable getAllLanguages()
    {
      DataTable retVal;

      jaltaRen.Lookup.Translation.LanguageTypes dl = new jaltaRen.Lookup.Translation.LanguageTypes(Utility.GetLookupLanguageEnumForSessionLangCode());

      retVal = jaltaRen.Lookup.Utility.getAllLanguages(SiteConfig.getConnectionString());
      retVal = dl.replaceDataTableColumnValue(S_PKEY, "LanguageName", retVal);

      return retVal;
    }



	}
}
