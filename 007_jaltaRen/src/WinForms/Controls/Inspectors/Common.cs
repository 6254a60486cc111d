using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Resources;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Mediums;
using jaltaRen.Framework.Common.Logging.Core;

namespace jaltaRen.WinForms.Controls.Inspectors {
	public class Common {
		static ResourceManager s_rm = null;

		public static void CleanUp() {
			try {
				jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.Logout();
				Logger.Log(Level.Debug, "Logged out");
			}
			catch (Exception ex) {
				Logger.Log(Level.Error, "Error on Logout. {0}", ex);
			}
		}

		#region Methods to translate from seconds to DateTime and back
		/// <summary>
		/// Takes 4:30:32 and converts to seconds.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static int getNumberSeconds(DateTime date) {
			// The date part is ignored; only the time of day counts, so 04:30:32 gives 16232 and
			// milliseconds are truncated by the int cast.
			TimeSpan ts = new TimeSpan(0, date.Hour, date.Minute, date.Second, date.Millisecond);
			return (int)ts.TotalSeconds;
		}

		/// <summary>
		/// take Numbr of seconds and converts to a DateTime on the current day
		/// </summary>
		/// <param name="numberOfSeconds"></param>
		/// <returns></returns>
		public static DateTime getDateTime(int numberOfSeconds) {
			// Days are dropped, so 90061 seconds becomes 01:01:01 today; a negative count makes
			// the DateTime constructor throw.
			TimeSpan ts = new TimeSpan(0, 0, numberOfSeconds);
			return new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, ts.Hours, ts.Minutes, ts.Seconds);
		}
		#endregion

		#region Methods to Assist in processing wild card queries
		/// <summary>
		/// Converts the wild cards entered by the user to a format the DataSet filter will understand.
		///  '?' is replaced with '*'.
		///  If '*' is present use the Like clause if the search is for spans of characters.
		///  Otherwise use the equals when just searching for a user type.
		/// </summary>
		/// <param name="expression">Old sql criteria.</param>
		/// <returns></returns>
		public static string checkWildCard(string expression) {
			string version = expression;
			// Every '?' becomes '*' here, so the '?' test below never matches and only '*' decides
			// between LIKE and '='.
			version = version.Replace("?", "*");

			string logic = string.Empty;
			if (version.IndexOf("*") >= 0 || version.IndexOf("?") >= 0) {
				logic = " LIKE";
			}
			else {
				logic = " =";
			}

			// Single quotes are doubled so the value stays inside the string literal of the filter
			// expression.
			logic = logic + " \'" + version.Replace("'", "''") + "\'";
			return logic;
		}

		static public string checkWildCardTextBox(string textBoxText, string fieldName, bool useOR) {
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Empty text yields an empty string, so callers can append the result to a filter
			// without checking; a null text still produces a clause.
			if (textBoxText != string.Empty) {
				if (useOR)
					sb.Append(" OR " + fieldName);
				else
					sb.Append(" AND " + fieldName);

				string text = textBoxText;
				// '%' also selects LIKE; '?' is mapped to '%' while '*' is left as typed, e.g.
				// "ab?" gives " AND field LIKE 'ab%'".
				if (text.IndexOf("*") >= 0 || text.IndexOf("?") >= 0 || text.IndexOf("%") >= 0) {
					text = text.Replace("?", "%");
					sb.Append(" LIKE");
				}
				else {
					sb.Append(" =");
				}

				sb.Append(" '" + text.Replace("'", "''") + "'");
			}
			return sb.ToString();
		}

		static public string checkWildCardTextBox(TextBox textBox, string fieldName, bool useOR) {
			return checkWildCardTextBox(textBox.Text, fieldName, useOR);
		}

		static public string checkWildCardTextBox(TextBox textBox, string fieldName) {
			return checkWildCardTextBox(textBox.Text, fieldName, false);
		}

		static public string checkWildCardTextBox(string textBoxText, string fieldName) {
			return checkWildCardTextBox(textBoxText, fieldName, false);
		}
		
		#endregion

		#region Logging Methods
		/// <summary>
		/// This object will help in the configuring of the logging mechanism for this controller.
		///  it will use the framework for logging.
		/// </summary>
		/// <param name="fileName"></param>
		public static void configureLogging(string fileName) {
			try {
				// Arguments are the file name, 10000000 and 2; any failure setting up the file
				// logger is swallowed so startup goes on without it.
				TextLogger textLogger = new TextLogger(fileName, 10000000, 2);
				textLogger.UseFlatFileFormat = true;

				// Finally, add the logger mediums to the Detailed logger
				Logger.Detailed.AddLoggerMedium(textLogger);
				Logger.Detailed.LoggingLevel = Level.Detail;
			} catch(Exception){}

			// Logged at Error level so the startup marker is written whatever the configured
			// level.
			Logger.Log(Level.Error, "*******************Starting********************", "Control Starting");
		}

		public static void logMessage(string message) {
			Logger.Log(Level.Error, "ACD Inspector. {0}", message);
		}
		#endregion

		#region Get String from Resource
		public static string getString(int stringID) {
			string result = string.Empty;
			try {
				if (s_rm == null) {
					// Created lazily on first use and then reused for all later lookups.
					s_rm = new ResourceManager("jaltaRen.Strings", Assembly.GetExecutingAssembly());
				}
				result = s_rm.GetString(stringID.ToString());
				// Missing or empty resources, like failures, return the "????????" placeholder
				// rather than null.
				if(string.IsNullOrEmpty(result)) {
					result = "????????";
				}
			}
			catch (Exception e) {
				Logger.Log(Level.Error, "Error getting string from resources. {0} {1}", e.Message, e.StackTrace);
				result = "????????";
			}
			return result;
		}

		private static ResourceManager getRM() {
			//Now we can set language settings for this assembely.    
			string language = string.Empty;
			string manifestBaseName = "jaltaRen.en";

			try {
				// Only the two-letter language prefix is used; an empty culture name throws on
				// Substring and falls back to English.
				language = Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2);
			}
			catch(Exception ex) {
				language = "en";
				Logger.Log(Level.Error, ex.ToString());
			}
			switch(language)
			{
				case "en":
					manifestBaseName = "jaltaRen.en";
					break;
				case "fr":
					manifestBaseName = "jaltaRen.fr";
					break;
				case "es":
					manifestBaseName = "jaltaRen.es";
					break;
				case "it":
					manifestBaseName = "jaltaRen.it";
					break;
				case "nl":
					manifestBaseName = "jaltaRen.nl";
					break;
				case "pt":
					manifestBaseName = "jaltaRen.pt";
					break;
				default:
					manifestBaseName = "jaltaRen.en";
					break;
			}
			return new ResourceManager(manifestBaseName, Assembly.GetExecutingAssembly());
		}

		#endregion
	}
}
