/*
 * Static helpers for clock checks, path and file names, database null values, string templating
 * and random passwords, plus an exception that loads localized messages. The helper classes keep
 * no state, and each call reads the clock or its arguments afresh. PFDataException ties two parts
 * together: it picks a resource set from the session language and fills the message's %n
 * placeholders through LibString.ReplaceInString. Setting its Language re-runs the lookup, so the
 * message always matches the last language set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.SessionState;
using System.Xml.Xsl;
using System.Xml.Schema;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Resources;

namespace jaltaRen
{
	public class LibDate
	{
		public LibDate()
		{
		}
		
		public static bool IsTodayStartOfMonth()
		{
			return (DateTime.Now.Day == 1);
		}
		
		/// <summary>
		/// Adding one day to now lands on day 1 only when today is the month's last day, which also
		/// covers month lengths and leap years.
		/// </summary>
		public static bool IsTodayLastDayOfMonth()
		{
			DateTime tmpDate = DateTime.Now;
			tmpDate = tmpDate.AddDays(1.0);
			return (tmpDate.Day == 1);
		}
		
		public static bool IsDayOfWeekToday(System.DayOfWeek eDay)
		{
			DateTime tmpDate = DateTime.Now;
			tmpDate = tmpDate.Date;
			return (tmpDate.DayOfWeek == eDay);
		}
		
		public static short GetTotalMinutesForNow()
		{
			// This gives the minutes since midnight, from 0 to 1439, so it always fits in a short.
			// Hour and Minute come from a single read of Now.
			DateTime tmpNow = DateTime.Now;
			return (short)((tmpNow.Hour * 60) + (tmpNow.Minute));
		}
	}

	public class LibFile
	{
		[DllImport("Kernel32.dll", EntryPoint = "GetShortPathNameW", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)]
		public static extern int GetShortPathNameW([MarshalAs(UnmanagedType.VBByRefStr)] ref string sLongPath, [MarshalAs(UnmanagedType.VBByRefStr)] ref string sShortPath, int maxLen);
		
		public LibFile()
		{
		}
		
		public static string GetShortFilenameForFilePath(string sFilePath)
		{
			return ParseShortFileName("\\", sFilePath);
		}
		
		public static string GetShortFilenameForURLPath(string sFilePath)
		{
			return ParseShortFileName("/", sFilePath);
		}
		
		/// <summary>
		/// The parts are zero-padded to a fixed width, so different times give different names.
		/// Calls within the same millisecond still collide.
		/// </summary>
		public static string GetTempFileNameByTime(string sDir, string sLead, string sExt)
		{
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
			DateTime Now = DateTime.Now;
			sbTemp.Append(SlashDir(sDir));
			sbTemp.Append(sLead);
			sbTemp.Append(Now.Month.ToString("00"));
			sbTemp.Append(Now.Day.ToString("00"));
			sbTemp.Append(Now.Year.ToString("0000"));
			sbTemp.Append(Now.Hour.ToString("00"));
			sbTemp.Append(Now.Minute.ToString("00"));
			sbTemp.Append(Now.Second.ToString("00"));
			sbTemp.Append(Now.Millisecond.ToString("000"));
			sbTemp.Append(sExt);
			return sbTemp.ToString();
		}
		
		/// <summary>
		/// Same layout as the overload above, without a lead prefix.
		/// </summary>
		public static string GetTempFileNameByTime(string sDir, string sExt)
		{
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
			DateTime Now = DateTime.Now;
			sbTemp.Append(SlashDir(sDir));
			sbTemp.Append(Now.Month.ToString("00"));
			sbTemp.Append(Now.Day.ToString("00"));
			sbTemp.Append(Now.Year.ToString("0000"));
			sbTemp.Append(Now.Hour.ToString("00"));
			sbTemp.Append(Now.Minute.ToString("00"));
			sbTemp.Append(Now.Second.ToString("00"));
			sbTemp.Append(Now.Millisecond.ToString("000"));
			sbTemp.Append(sExt);
			return sbTemp.ToString();
		}
		
		/// <summary>
		/// Despite the name, this ensures a trailing forward slash, as for URL paths; SlashDir
		/// below does the same with a backslash.
		/// </summary>
		public static string BackSlashPath(string sDir)
		{
			if (! sDir.EndsWith("/"))
				return sDir + "/";
			else
				return sDir;
		}
		
		public static string SlashDir(string sDir)
		{
			if (!(sDir.EndsWith("\\")))
				return sDir + "\\";
			else
				return sDir;
		}
		
		/// <summary>
		/// The 1024-space buffer is passed by reference as a VB string. A positive result below the
		/// buffer length is the number of characters written, so the path is cut to it; on 0 or a
		/// larger result the padded buffer is returned as is.
		/// </summary>
		public static string GetDOSShortFileName(string sPath)
		{
			string sShortPath = new string(' ', 1024);
			int nAPICallResult = GetShortPathNameW(ref sPath, ref sShortPath, 1024);
			if (nAPICallResult > 0 && nAPICallResult < sShortPath.Length)
				return sShortPath.Substring(0, nAPICallResult);
			return sShortPath;
		}
		
		/// <summary>
		/// When sChar is absent, LastIndexOf gives -1, so the whole path is returned. "a/b/c.txt"
		/// with "/" gives "c.txt", and a trailing separator gives "".
		/// </summary>
		private static string ParseShortFileName(string sChar, string sPath)
		{
			return sPath.Substring(sPath.LastIndexOf(sChar) + 1);
		}
	}

	public class LibSQL
	{
		protected const string S_OSQLSUBKEY = @"SOFTWARE\Microsoft\Microsoft SQL Server\80\Tools\ClientSetup";
		protected const string S_DEFAULTOSQLPATH = @"C:\Program Files\Microsoft SQL Server\80\Tools";
		protected const string S_OSQL = "osql.exe";
		
		public LibSQL()
		{
		}
		
		/// <summary>
		/// Only DBNull is replaced; a null reference is not DBNull and passes through unchanged.
		/// </summary>
		public static object ZeroIfNull(object oValue)
		{
			if (Information.IsDBNull(oValue))
				return 0;
			else
				return oValue;
		}
		
		public static object MyValueIfNull(object oValue, object oToReturn)
		{
			if (Information.IsDBNull(oValue))
				return oToReturn;
			else
				return oValue;
		}
		
		public static string GetOSQLPath()
		{
			string tmpGetOSQLPath = null;
			try
			{
				// A missing subkey makes OpenSubKey return null, so GetValue throws and the catch
				// supplies the default path. A missing SQLPath value takes the default through
				// GetValue's second argument.
				using (Microsoft.Win32.RegistryKey regKeySQLPath = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(S_OSQLSUBKEY, false))
				{
					tmpGetOSQLPath = regKeySQLPath.GetValue("SQLPath", S_DEFAULTOSQLPATH) + "\\Binn\\" + S_OSQL;
				}
			}
			catch (System.Exception gexP)
			{
				tmpGetOSQLPath = S_DEFAULTOSQLPATH + "\\Binn\\" + S_OSQL;
			}
			return tmpGetOSQLPath;
		}
		
		public static string MakeMDYDateString(System.DateTime MyDate)
		{
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
			sbTemp.Append(MyDate.Month.ToString());
			sbTemp.Append("/");
			sbTemp.Append(MyDate.Day.ToString());
			sbTemp.Append("/");
			sbTemp.Append(MyDate.Year.ToString());
			sbTemp.Append(" ");
			sbTemp.Append(MyDate.Hour.ToString());
			sbTemp.Append(":");
			sbTemp.Append(MyDate.Minute.ToString());
			sbTemp.Append(":");
			sbTemp.Append(MyDate.Second.ToString());
			sbTemp.Append(".");
			sbTemp.Append(MyDate.Millisecond.ToString());
			return sbTemp.ToString();
		}
	}
	
	public class LibString
	{
		public LibString()
		{
		}
		
		/// <summary>
		/// An empty string yields null, not "\\", so callers must handle null.
		/// </summary>
		public static string CheckForSlash(string PathString)
		{
			string tmpCheckForSlash = null;
			if (PathString.Length == 0)
			{
				//Empty string
			}
			else
			{
				char LastChar = PathString[PathString.Length - 1];
				if (LastChar != '\\')
					tmpCheckForSlash = PathString + "\\";
				else
					tmpCheckForSlash = PathString;
			}
			return tmpCheckForSlash;
		}
		
		/// <summary>
		/// Placeholders are replaced from the highest number down so "%1" cannot eat the front of
		/// "%10". With twelve arguments, going upward would turn "%12" into the first argument
		/// followed by "2".
		/// </summary>
		public static object ReplaceInString(string SourceString, params string[] vArgs)
		{
			short n;
			string sRepValue;
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder(SourceString);

			short vArgsCount = (short) vArgs.Length;
			for (n = vArgsCount; n >= 1; n--)
			{
				sRepValue = "%" + n;
				sbTemp.Replace(sRepValue, Conversions.ToString(vArgs.GetValue(n - 1)));
			}
			
			return sbTemp.ToString();
		}
		
		/// <summary>
		/// The first TrimAtChar characters are kept and "..." added, so "abcdef" with 3 gives
		/// "abc..."; strings no longer than TrimAtChar are returned unchanged.
		/// </summary>
		public static string ElipseString(string sSrcString, int TrimAtChar)
		{
			System.Text.StringBuilder sbTemp;
			sbTemp = new System.Text.StringBuilder(sSrcString);
			if (sSrcString.Length > TrimAtChar)
			{
				sbTemp.Remove(TrimAtChar, sbTemp.Length - TrimAtChar);
				sbTemp.Append("...");
			}
			return sbTemp.ToString();
		}
	}
	
	public class LibUtil
	{
		public LibUtil()
		{
		}
		
		public static string GeneratePassword(int iLength)
		{
			int i;
			System.Text.StringBuilder sbTemp = new System.Text.StringBuilder();
			System.Security.Cryptography.RandomNumberGenerator rTemp = System.Security.Cryptography.RandomNumberGenerator.Create();
			int vCount = iLength;
			// Every third character, at i = 3, 6, 9 and so on, is a digit and the rest are
			// letters; for length 5 the pattern is letter, letter, digit, letter, letter.
			for (i = 1; i <= vCount; i++)
			{
				if ((i % 3) == 0)
					sbTemp.Append(NextRandom(rTemp, 1, 9));
				else
					sbTemp.Append(Strings.Chr(NextRandom(rTemp, 65, 90)));
			}
			rTemp.Dispose();
			return sbTemp.ToString();
		}
		
		/// <summary>
		/// Returns a value from minValue up to maxValue - 1, since range is the plain difference;
		/// digits come out 1 to 8 and letters 'A' to 'Y'.
		/// </summary>
		private static int NextRandom(System.Security.Cryptography.RandomNumberGenerator rng, int minValue, int maxValue)
		{
			uint range = (uint)(maxValue - minValue);
			// Draws at or above limit are rejected so every remainder modulo range is equally
			// likely; limit is the largest multiple of range that fits in a uint.
			uint limit = uint.MaxValue - (uint.MaxValue % range);
			byte[] buffer = new byte[4];
			uint value;
			do
			{
				rng.GetBytes(buffer);
				value = BitConverter.ToUInt32(buffer, 0);
			}
			while (value >= limit);
			return (int)(minValue + (value % range));
		}
	}

	public class PFDataException : System.Exception
	{
		private int _ErrorNumber;
		private string _ErrorDescription;
		private string _Lang;
		private string[] _StringArgs;

		public string Language
		{
			// Each assignment reloads the description in the new language, so _StringArgs and
			// _ErrorNumber must be set before the first assignment.
			set
			{
				_Lang = value;
				GetError();
			}
			get
			{
				return _Lang;
			}
		}
		
		/// <summary>
		/// Arguments are stored before Language is set because the setter immediately formats the
		/// message with them.
		/// </summary>
		public PFDataException(int ErrorNumber, params string[] Args)
		{
			_StringArgs = Args;
			_ErrorNumber = ErrorNumber;
			
			// Any failure while reading the session or loading the resource set, including an
			// unmapped language code whose file name is null, falls back to EN-US.
			try
			{
				Language = Conversions.ToString(System.Web.HttpContext.Current.Session["LangCode"]);
			}
			catch (System.Exception gexP)
			{
				Language = "EN-US";
			}
			
			GetError();
		}
		
		/// <summary>
		/// The resource key is the error number as text, for example "42", and its %n placeholders
		/// are filled from the stored arguments.
		/// </summary>
		private void GetError()
		{
			ResourceManager _Resource = new ResourceManager(getFileName(_Lang), System.Reflection.Assembly.GetExecutingAssembly());
			if (_StringArgs.Length > 0)
				_ErrorDescription = Conversions.ToString(LibString.ReplaceInString(_Resource.GetString(Conversions.ToString(_ErrorNumber)), _StringArgs));
			else
				_ErrorDescription = _Resource.GetString(Conversions.ToString(_ErrorNumber));
		}
		
		public int ErrorNumber
		{
			get
			{
				return _ErrorNumber;
			}
		}
		
		public override string Message
		{
			get
			{
				return _ErrorDescription;
			}
		}
		
		public override string ToString()
		{
			return Conversions.ToString(_ErrorNumber) + ": " + _ErrorDescription;
		}
		
		/// <summary>
		/// Country variants sharing a language map to one resource set, for example FR-FR and
		/// FR-CA; any other code returns null.
		/// </summary>
		private string getFileName(string vLang)
		{
			string tmpGetFileName = null;
			switch (vLang.ToUpper()) {
				case "EN-US":
				case "EN-GB":
					tmpGetFileName = "jaltaren.en";
					break;
				case "PT-PT":
					tmpGetFileName = "jaltaren.pt";
					break;
				case "DE-DE":
					tmpGetFileName = "jaltaren.de";
					break;
				case "ES-ES":
					tmpGetFileName = "jaltaren.es";
					break;
				case "FR-FR":
				case "FR-CA":
					tmpGetFileName = "jaltaren.fr";
					break;
				case "IT-IT":
					tmpGetFileName = "jaltaren.it";
					break;
				case "NL-NL":
				case "NL-BE":
					tmpGetFileName = "jaltaren.nl";
					break;
			}
			return tmpGetFileName;
		}
	}
}
