/*
 * Static helpers used across the adapter: Win32 imports for playing sounds and formatting dates
 * and times, culture-invariant parsing and comparison of strings with warnings logged on bad
 * input, stripping phone numbers to digits, merging dictionaries, and helpers that add access
 * rules to files and directories or create text files. The parsing helpers share one invariant
 * culture field, so their results do not depend on the machine's regional settings. The security
 * and file helpers never throw to the caller. Each one catches any exception, prints it and passes
 * it to WriteToApplicationEventLog, which only prints if writing the event itself fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Diagnostics;
using System.IO;

using jaltaRen.Framework.Common.Logging;

namespace CTIAdapterSharpLib
{
    public static class CTIUtils
    {
        /// <summary>
        /// Mirrors the Win32 SYSTEMTIME layout: eight unsigned 16-bit fields whose order must not
        /// change, because marshaling copies them by position.
        /// </summary>
        public struct SystemTime
        {
            [MarshalAs(UnmanagedType.U2)]
            public ushort Year;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Month;
            [MarshalAs(UnmanagedType.U2)]
            public ushort DayOfWeek;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Day;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Hour;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Minute;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Second;
            [MarshalAs(UnmanagedType.U2)]
            public ushort Milliseconds;
        }

        /// <summary>
        /// Only one value is defined, matching the Win32 flag that drops seconds when passed in the
        /// dwFlags argument of GetTimeFormat.
        /// </summary>
        public enum TimeFormat
        {
            TIME_NOSECONDS = 0x0002
        }

        /// <summary>
        /// String overload: pszSound is read as a file name, an alias or a resource name, depending
        /// on the bits in fdwSound, which is passed here as a raw uint.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        public static extern bool PlaySound(string pszSound, UIntPtr hmod, uint fdwSound);

        /// <summary>
        /// Byte-array overload for use with SND_MEMORY, where the bytes are the sound data itself
        /// rather than a name.
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        public static extern bool PlaySound(byte[] pszSound, IntPtr hmod, SoundFlags fdwSound);

        /// <summary>
        /// sbSize should equal the StringBuilder capacity in characters, and a result of 0 means
        /// the call failed.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetDateFormat(uint locale, uint dwFlags, IntPtr date, string format, StringBuilder sb, int sbSize);
        //system to use (0 for default), formatting options, need to pass IntPtr.Zero, if empty it uses operating system to find format of country, NOT language returns int of how long the date string is

        [DllImport("kernel32.dll")]
        public static extern int GetTimeFormat(uint locale, uint dwFlags, IntPtr time, string format, StringBuilder sb, int sbSize);
        //system to use, parsing of format passed in (pointer), IntPtr.Zero which takes the format specification, NOT language but based on country, string builder should be the length of the formatted time, or whatever you want it to do
        //returns number of characters written

        [Flags]
        public enum SoundFlags
        {
            /// <summary>
            /// SND_SYNC is 0, so a call that sets no async bit plays synchronously and blocks until
            /// the sound ends.
            /// </summary>
            SND_SYNC = 0,
            SND_ASYNC = 1,
            SND_NODEFAULT = 2,
            SND_MEMORY = 4,
            SND_LOOP = 8,
            SND_NOSTOP = 16,
            SND_PURGE = 64,
            SND_NOWAIT = 8192,
            SND_ALIAS = 0x00010000,
            /// <summary>
            /// 0x00110000 contains the SND_ALIAS bit 0x00010000, so testing a value with
            /// HasFlag(SND_ALIAS) is also true for SND_ALIAS_ID.
            /// </summary>
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            /// <summary>
            /// 0x00040004 contains the SND_MEMORY bit 4, so a value holding SND_RESOURCE also
            /// passes a SND_MEMORY flag test.
            /// </summary>
            SND_RESOURCE = 0x00040004
        }

        /// <summary>
        /// Keeps every character char.IsDigit accepts, which includes non-ASCII digits, and also
        /// keeps '*' and '#' when bStripStarAndHash is false, all in their original order. Original
        /// must not be null, because its Length is read first. Example: "+1 (555) 123-4567" gives
        /// "15551234567"; "*72#" gives "72" by default or "*72#" with false.
        /// </summary>
        public static string GetStrippedPhoneNumber(string Original, bool bStripStarAndHash = true)
        {
            // The buffer is sized to the input as an upper bound and later shrunk to the count of
            // kept characters, so input with nothing kept returns an empty string.
            char[] chars = new char[Original.Length];
            char[] charArray = Original.ToCharArray();
            int nIndex = 0;
            foreach (char c in charArray)
            {
                // && binds tighter than ||, so star and hash are kept only when stripping is off,
                // while digits are kept either way.
                if (char.IsDigit(c) || !bStripStarAndHash && (c == '*' || c == '#'))
                {
                    chars[nIndex] = c;
                    nIndex++;
                }
            }
            Array.Resize<char>(ref chars, nIndex);
            return new string(chars);
        }

        /// <summary>
        /// Extension method that changes the target in place and copies only keys the target lacks,
        /// so a value already in the target always wins over the source.
        /// </summary>
        public static void Merge<TKey, TValue>(this IDictionary<TKey, TValue> mergeTarget, IDictionary<TKey, TValue> mergeSource)
        {
            foreach (KeyValuePair<TKey, TValue> pair in mergeSource)
            {
                TValue exists;
                if (!mergeTarget.TryGetValue(pair.Key, out exists))
                {
                    mergeTarget[pair.Key] = pair.Value;
                }
            }
        }

        /// <summary>
        /// Shared by ToBoolean, ToInt32 and StringIsEqual, so separators and case rules behave the
        /// same on every machine.
        /// </summary>
        static CultureInfo mInvariantCulture = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Tries "true" or "false" first, ignoring case, then falls back to treating any nonzero
        /// integer as true. Examples: "True" gives true with no log; "1,000" gives true after one
        /// warning; "yes", null or an empty string give false after two warnings.
        /// </summary>
        public static bool ToBoolean(String value)
        {
            bool result = false;
            // A failed TryParse leaves result false, and that is the value returned when the
            // integer fallback also fails.
            if (!bool.TryParse(value, out result))
            {
                Logger.Log(Level.WARNING, new Token("CTIConnector"),
                    String.Format("CTIUtils::ToBoolean: Unable to parse '{0}'.  Will try as Int32 -> Boolean.", value));

                int number;
                if (Int32.TryParse(value, NumberStyles.Number, mInvariantCulture, out number))
                {
                    result = (number != 0);
                }
                else
                {
                    Logger.Log(Level.WARNING, new Token("CTIConnector"),
                        String.Format("CTIUtils::ToBoolean: Unable to parse '{0}' [even as an Int32 then boolean].  Returning '{1}'", value, result));
                }
            }
            return result;
        }

        /// <summary>
        /// Extension method that returns 0 on any parse failure, including null, values beyond the
        /// Int32 range and fractions: "1.0" parses as 1, but "1.5" fails. A warning is logged, but
        /// callers cannot tell a failure from a real zero.
        /// </summary>
        public static int ToInt32(this String value)
        {
            int result = 0;
            if (!Int32.TryParse(value, NumberStyles.Number, mInvariantCulture, out result))
            {
                Logger.Log(Level.WARNING, new Token("CTIConnector"),
                    String.Format("CTIUtils::ToInt32: Unable to parse '{0}'.  Returning '{1}'", value, result));
            }
            return result;
        }

        /// <summary>
        /// Equality that ignores case and culture. Two nulls compare equal, and null never equals a
        /// non-null string. As an extension method it can be called on a null valueA without
        /// throwing.
        /// </summary>
        public static bool StringIsEqual(this string valueA, string valueB)
        {
            bool ignoreCase = true;
            return String.Compare(valueA, valueB, ignoreCase, mInvariantCulture) == 0;
        }

        /// <summary>
        /// Returns the last length characters, or the whole value when it is no longer than length.
        /// Null or empty gives an empty string. Example: ("5551234", 4) gives "1234".
        /// </summary>
        public static string StringRight(string value, int length)
        {
            string retVal = string.Empty;
            if (string.IsNullOrEmpty(value))
            {
                return retVal;
            }
            else if (value.Length > length)
            {
                retVal = value.Substring(value.Length - length, length);
            }
            else
            {
                retVal = value;
            }
            return retVal;
        }

        /// <summary>
        /// Adds one rule for the named account to the directory's ACL and keeps the existing rules.
        /// No inheritance flags are set, so the rule covers the directory itself only.
        /// </summary>
        public static void AddDirectorySecurity(string path, string userAccount, FileSystemRights rights = FileSystemRights.FullControl,
                                                AccessControlType controlType = AccessControlType.Allow)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(path);

                DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();

                // Prints the identity of the current process to the console for diagnostics.
                Console.WriteLine("Environment.UserDomainName: " + Environment.UserDomainName);
                Console.WriteLine("Environment.UserName: " + Environment.UserName);
                string account = string.Format(@"{0}\{1}", Environment.UserDomainName, Environment.UserName);
                Console.WriteLine("account: " + account);

                directorySecurity.AddAccessRule(new FileSystemAccessRule(userAccount, rights, controlType));
                // The rule takes effect only when written back; changing directorySecurity alone
                // does not alter the directory.
                directoryInfo.SetAccessControl(directorySecurity);
            }
            catch (Exception e)
            {
                // Any failure, such as a missing path, an unknown account or no right to change
                // the ACL, is reported and not rethrown, so callers cannot tell whether the rule
                // was added.
                Console.WriteLine(e);
                WriteToApplicationEventLog(e.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Same flow as the overload above, but the rule is granted to the well-known CREATOR OWNER
        /// identity instead of a named account.
        /// </summary>
        public static void AddDirectorySecurity(string path, FileSystemRights rights = FileSystemRights.FullControl,
                                                AccessControlType controlType = AccessControlType.Allow)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(path);

                DirectorySecurity directorySecurity = directoryInfo.GetAccessControl();

                Console.WriteLine("Environment.UserDomainName: " + Environment.UserDomainName);
                Console.WriteLine("Environment.UserName: " + Environment.UserName);
                string account = string.Format(@"{0}\{1}", Environment.UserDomainName, Environment.UserName);
                Console.WriteLine("account: " + account);

                // The domain argument is null because the CREATOR OWNER identity is not tied to a
                // domain.
                System.Security.Principal.SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.CreatorOwnerSid, null);
                directorySecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, controlType));

                directoryInfo.SetAccessControl(directorySecurity);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                WriteToApplicationEventLog(e.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// File version of the CREATOR OWNER overload: reads the file's ACL, adds the rule and
        /// writes the ACL back, logging instead of throwing on failure.
        /// </summary>
        public static void AddFileSecurity(string fileName, FileSystemRights rights = FileSystemRights.FullControl,
                                                AccessControlType controlType = AccessControlType.Allow)
        {
            try
            {
                FileSecurity fileSecurity = File.GetAccessControl(fileName);

                Console.WriteLine("Environment.UserDomainName: " + Environment.UserDomainName);
                Console.WriteLine("Environment.UserName: " + Environment.UserName);
                string account = string.Format(@"{0}\{1}", Environment.UserDomainName, Environment.UserName);
                Console.WriteLine("account: " + account);

                System.Security.Principal.SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.CreatorOwnerSid, null);
                fileSecurity.AddAccessRule(new FileSystemAccessRule(sid, rights, controlType));

                File.SetAccessControl(fileName, fileSecurity);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                WriteToApplicationEventLog(e.ToString(), EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Returns a writer for a newly created file, or null if the file already exists or
        /// creation fails. Callers must check for null and must dispose any writer they get.
        /// </summary>
        public static StreamWriter CreateTextFile(string fileName)
        {
            StreamWriter streamWriter = null;
            try
            {
                // An existing file is left as it is, because File.CreateText would truncate it.
                if (!File.Exists(fileName))
                {
                    streamWriter = File.CreateText(fileName);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                WriteToApplicationEventLog(e.ToString(), EventLogEntryType.Error);
            }
            return streamWriter;
        }

        /// <summary>
        /// Writes to the Windows Application event log under the source named in CTIConstants and
        /// registers that source first if it does not exist; registering usually needs
        /// administrative rights.
        /// </summary>
        public static void WriteToApplicationEventLog(string message, EventLogEntryType entryType)
        {
            try
            {
                if (!EventLog.SourceExists(CTIConstants.EventLogSourceName))
                {
                    EventLog.CreateEventSource(CTIConstants.EventLogSourceName, "Application");
                }
                EventLog.WriteEntry(CTIConstants.EventLogSourceName, message, entryType);
            }
            catch (Exception e)
            {
                // Failures here are only printed, so when the helpers above log an error, the
                // logging can never throw back into them.
                Console.WriteLine(e);
            }
        }
    }
}
