using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlTypes;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.ExtensionMethods
{
    public static class ExtensionMethods
    {
        /// <summary>string.IsNullOrEmpty as an extension: true for null and "".</summary>
        public static bool IsNullOrEmpty(this string aValue) => string.IsNullOrEmpty(aValue);

        /// <summary>
        /// Compresses a string and returns a base64 encoded string
        /// </summary>
        /// <param name="text">String to be compressed</param>
        /// <returns>compressed string</returns>
        public static string Compress(this string text)
        {
            try
            {
                // Output layout is a 4-byte length of the UTF-8 bytes in BitConverter order, then
                // the gzip data, all base64 encoded; Decompress depends on it. E.g. "héllo" has 5
                // characters but 6 bytes, so the prefix holds 6.
                var bytes = Encoding.UTF8.GetBytes(text); //input string
                var ms = new MemoryStream();
                // leaveOpen is true so ms can still be read after the gzip stream is disposed;
                // disposing is what writes the final gzip block.
                using (var gzip = new GZipStream(ms, CompressionMode.Compress, true))
                {
                    gzip.Write(bytes, 0, bytes.Length);
                }

                ms.Position = 0;
                var compressed = new byte[ms.Length];
                ms.Read(compressed, 0, compressed.Length);

                var gzBuffer = new byte[compressed.Length + 4];
                Buffer.BlockCopy(compressed, 0, gzBuffer, 4, compressed.Length);
                Buffer.BlockCopy(BitConverter.GetBytes(bytes.Length), 0, gzBuffer, 0, 4);
                return Convert.ToBase64String(gzBuffer);
            }
            catch (Exception ex)
            {
                // On failure the input comes back unchanged, so the result alone does not show
                // whether compression happened; a null input returns null.
                Logger.Log(ex);
                return text;

            }
        }

        /// <summary>
        /// decompresses a string that is encoded in Base64
        /// </summary>
        /// <param name="compressedText">Compressed string</param>
        /// <returns>decompressed string</returns>
        public static string Decompress(this string compressedText)
        {
            // Null, empty or whitespace-only input gives an empty string without logging.
            if (string.IsNullOrWhiteSpace(compressedText))
            {
                return string.Empty;
            }

            try
            {

                byte[] gzBuffer = Convert.FromBase64String(compressedText);
                using (var ms = new MemoryStream())
                {
                    // The first four bytes hold the uncompressed byte length written by Compress;
                    // the gzip stream starts at offset 4.
                    var msgLength = BitConverter.ToInt32(gzBuffer, 0);
                    ms.Write(gzBuffer, 4, gzBuffer.Length - 4);

                    var buffer = new byte[msgLength];

                    ms.Position = 0;

                    using (var gzip = new GZipStream(ms, CompressionMode.Decompress))
                    {
                        int read, total = 0;
                        while (total < buffer.Length && (read = gzip.Read(buffer, total, buffer.Length - total)) > 0)
                        {
                            total += read;
                        }
                    }

                    return Encoding.UTF8.GetString(buffer);
                }
            }
            catch (Exception ex)
            {
                // Bad base64, fewer than four bytes or corrupt gzip data are all logged and become
                // an empty string.
                Logger.Log(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// This function will be able to determine if the supplied 
        /// string is a valid windows file path.
        /// </summary>
        /// <param name="path">The file path of which to check.</param>
        /// <returns>True/False regarding the validity of the supplied path</returns>
        public static bool IsValidFilePath(this string path)
        {
            // Matches drive-rooted paths like C:\dir\file.txt and UNC paths like
            // \\server\share\file, ignoring case. The file part may be empty, so "C:\" and
            // "C:\dir\" also match; relative paths and bare file names do not.
            var rx = new Regex("\\A(?:((?#drive)\\b[a-z]:|\\\\\\\\[_.-a-z0-9]+)\\\\((?#folder)[^/:*?\"<>|\\r\\n]*\\\\)?((?#file)[^\\\\/:*?\"<>|\\r\\n]*))\\z", RegexOptions.IgnoreCase);
            return rx.Match(path).Success;
        }

        /// <summary>
        /// Gets a value indicating whether the specified <see cref="string"/> is a phone number
        /// </summary>
        /// <param name="phoneNumber"></param>
        /// <returns>
        /// <c>true</c> if [is valid phone number] [the specified phone number]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidPhoneNumber(this string phoneNumber)
        {
            // The * quantifier lets an empty string count as valid.
            var rx = new Regex(@"^[0-9]*$");
            return rx.Match(phoneNumber).Success;
        }

        /// <summary>
        /// Determines whether [is valid phone number with star and pound] [the specified phone number].
        /// </summary>
        /// <param name="phoneNumber">The phone number.</param>
        /// <returns>
        ///   <c>true</c> if [is valid phone number with star and pound] [the specified phone number]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidPhoneNumberWithStarAndPound(this string phoneNumber)
        {
            // A single leading '+' is dropped before the check, so "+441234" passes; digits,
            // commas, '*' and '#' are allowed, and "" or "+" alone also pass.
            if (phoneNumber.StartsWith("+"))
            {
                phoneNumber = phoneNumber.Remove(0, 1);
            }

            var rx = new Regex(@"^[0-9,*#]*$");
            return rx.Match(phoneNumber).Success;
        }

        /// <summary>
        /// Whether the number is in E.164 form: '+', then at most 15 digits, the first (of the country
        /// code) not zero.
        /// </summary>
        public static bool IsE164(this string phoneNumber)
        {
            return phoneNumber != null && Regex.IsMatch(phoneNumber, @"^\+[1-9][0-9]{0,14}$");
        }

        public static string RemoveNonPhoneNumberDigits(this string @string)
        {
            // Digits, '*', '#' and ',' are not in this class and survive.
            @string = Regex.Replace(@string, "[a-zA-Z\\\\/()@-\\[\\]^%~`!=_><:;'{}\\$&\\+?-]", "");
            @string = Regex.Replace(@string, "[ \\t]+$*", "");
            return @string;
        }

        /// <summary>
        /// Formats the given time in seconds to Hours,Mins and Seconds
        /// </summary>
        /// <param name="timeInSeconds">The time in seconds.</param>
        /// <returns></returns>
        public static string ToHHMMSS(this int timeInSeconds)
        {
            // E.g. 3725 gives 1 hour, 2 minutes, 5 seconds: "01:02:05". Hours are not wrapped at
            // 24, so 90000 gives "25:00:00", and D2 only pads, so 100 hours or more show three
            // digits.
            int hours = timeInSeconds / 3600;
            int minutes = (timeInSeconds - (hours * 3600)) / 60;
            int seconds = timeInSeconds - ((hours * 3600) + (minutes * 60));

            return string.Format("{0}:{1}:{2}", hours.ToString("D2"), minutes.ToString("D2"), seconds.ToString("D2"));
        }

        /// <summary>
        /// Converts the array into a binding list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        public static BindingList<T> ConvertArrayToBindingList<T>(this T[] array)
        {
            // A null array gives null rather than an empty list.
            if (array != null)
            {
                return new BindingList<T>(array);
            }

            return null;
        }

        public static bool IsDialable(this string dialable)
        {
            // Unlike IsValidPhoneNumberWithStarAndPound, neither '+' nor ',' is accepted; an empty
            // string is dialable.
            var regEx = new Regex("^[#*\\d]*$");

            return regEx.IsMatch(dialable);
        }

        public static int DimDateKey(this DateTime dateTime)
        {
            // Builds yyyyMMdd as an integer, e.g. 5 March 2013 gives 20130305.
            return Convert.ToInt32(string.Format("{0}{1}{2}", 
                dateTime.Year,
                dateTime.Month.ToString().PadLeft(2, '0'), 
                dateTime.Day.ToString().PadLeft(2, '0')));
        }

        public static int DimTimeKey(this DateTime dateTime)
        {
            // Hours are not padded, so 09:05:07 gives 90507 and 00:00:07 gives 7;
            // SetDateTimeByDateAndTimeKeys pads the key back to six digits.
            return Convert.ToInt32(string.Format("{0}{1}{2}", 
                dateTime.TimeOfDay.Hours, 
                dateTime.TimeOfDay.Minutes.ToString().PadLeft(2, '0'),
                dateTime.TimeOfDay.Seconds.ToString().PadLeft(2, '0')));
        }

        /// <summary>
        /// Uses the offset's own clock time, not UTC, so one instant can give different keys under
        /// different offsets.
        /// </summary>
        public static int DimDateKey(this DateTimeOffset dateTime)
        {
            return Convert.ToInt32(string.Format("{0}{1}{2}",
                dateTime.Year,
                dateTime.Month.ToString().PadLeft(2, '0'),
                dateTime.Day.ToString().PadLeft(2, '0')));
        }

        /// <summary>
        /// Same rule as the DateTime version: clock time of the offset, hours unpadded.
        /// </summary>
        public static int DimTimeKey(this DateTimeOffset dateTime)
        {
            return Convert.ToInt32(string.Format("{0}{1}{2}",
                dateTime.TimeOfDay.Hours,
                dateTime.TimeOfDay.Minutes.ToString().PadLeft(2, '0'),
                dateTime.TimeOfDay.Seconds.ToString().PadLeft(2, '0')));
        }

        /// <summary>
        /// Reverses DimDateKey and DimTimeKey, e.g. dateKey 20130101 and timeKey 900 give 1 January
        /// 2013 09:00:00 with Kind Unspecified. An impossible value such as month 13 is logged and
        /// returns DateTime.MinValue.
        /// </summary>
        public static DateTime SetDateTimeByDateAndTimeKeys(this DateTime dateTime, int dateKey, int timeKey)
        {
            //e.g. 
            //dateKey = 20130101
            try
            {
                // Padding lets fixed offsets be read; a failed TryParse leaves 0, which DateTime
                // rejects for year, month or day.
                var sDateKey = string.Format("{0}", dateKey).PadLeft(8, '0');

                int year;
                int.TryParse(sDateKey.Substring(0, 4), out year);

                int month;
                int.TryParse(sDateKey.Substring(4, 2), out month);

                int day;
                int.TryParse(sDateKey.Substring(6, 2), out day);

                //e.g.
                //timeKey = 900
                var sTimeKey = string.Format("{0}", timeKey).PadLeft(6, '0');

                int hours;
                int.TryParse(sTimeKey.Substring(0, 2), out hours);

                int minutes;
                int.TryParse(sTimeKey.Substring(2, 2), out minutes);

                int seconds;
                int.TryParse(sTimeKey.Substring(4, 2), out seconds);

                return new DateTime(year, month, day, hours, minutes, seconds);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);

                return DateTime.MinValue;
            }
        }

        /// <summary>
        /// Hour 24 is taken as midnight of the following day, e.g. 5 March 13:00 with hours 24
        /// gives 6 March 00:00. Other out-of-range values throw ArgumentOutOfRangeException; Kind
        /// is kept.
        /// </summary>
        public static DateTime ChangeTime(this DateTime dateTime, int hours, int minutes, int seconds, int milliseconds)
        {
            bool nextDay = false;
            if (hours == 24)
            {
                hours = 0;
                nextDay = true;
            }

            var newDate = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds,
                milliseconds, dateTime.Kind);
            if (nextDay)
            {
                newDate = newDate.AddDays(1);
            }
                    

            return newDate;
        }

        /// <summary>
        /// Replaces first occurrence of pattern in text.
        /// </summary>
        /// <param name="text">string in which to replace pattern</param>
        /// <param name="search">pattern to be replaced in text</param>
        /// <param name="replace">pattern to replace with</param>
        /// <returns>string with the pattern replaced.</returns>
        public static string ReplaceFirst(this string text, string search, string replace)
        {
            // IndexOf(string) compares using the current culture. An empty search matches at 0, so
            // replace is inserted at the start.
            int pos = text.IndexOf(search);
            if (pos < 0)
            {
                return text;
            }
            return text.Substring(0, pos) + replace + text.Substring(pos + search.Length);
        }

        /// <summary>
        /// Tries, in order, a direct unbox, Enum.TryParse of the text, then Convert.ChangeType;
        /// null or any failure gives default(T). Numeric text parses even when no member has that
        /// value. T must be an enum, since Enum.TryParse throws otherwise and that call is outside
        /// the try.
        /// </summary>
        public static T ConvertToEnum<T>(object data) where T : struct
        {
            if (data == null)
            {
                return default(T);
            }

            T returnValue;

            if (data is T)
            {
                returnValue = (T)data;
            }
            else if (!Enum.TryParse(data.ToString(), out returnValue))
            {
                try
                {
                    returnValue = (T) Convert.ChangeType(data, typeof (T));
                }
                catch
                {
                    returnValue = default(T);
                }
            }
        

            return returnValue;
        }

        public static string ToStringSQLTimeAgnostic(this DateTime datetime)
        {
            // Milliseconds are dropped; yyyyMMdd is the unseparated form that SQL Server reads the
            // same under any date-format setting.
            return datetime.ToString("yyyyMMdd HH:mm:ss");
        }

        public static bool IsFileUNCPath(this string @string)
        {
            // Only a leading double backslash counts; forward-slash forms return false.
            return @string.StartsWith(@"\\");
        }

        public static Uri AppendPaths(this Uri uri, params string[] subPaths)
        {
            return new Uri(
                subPaths.Aggregate(uri.AbsoluteUri, (current, path) => CombineSegments(current, path, '/')));
        }

        public static Uri AppendQueries(this Uri uri, params string[] queries)
        {
            var sb = queries.Skip(1).Aggregate(
                CombineSegments(uri.AbsoluteUri, queries.First(), '?'),
                (current, query) => CombineSegments(current, query, '&'));

            return new Uri(sb);
        }

        /// <summary>
        /// SqlDateTime covers 1 January 1753 to 31 December 9999, so earlier values such as
        /// DateTime.MinValue report false.
        /// </summary>
        public static bool IsValidSQLDateTime(this DateTime datetime)
        {
            var valid = true;

            try
            {
                new SqlDateTime(datetime);
            }
            catch (SqlTypeException)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Takes a filename (orignally from the window shell) and replaces all invalid
        /// characters with an empty string
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static string ToSafeFileName(this string filename, string replaceChar = "")
        {
            // Only a string that passes IsValidFilePath keeps its directory unchanged; anything
            // else is cleaned as a bare name, so its ':' and '\' are stripped too.
            var path = string.Empty;
            try
            {
                if (filename.IsValidFilePath())
                {
                    path = Path.GetDirectoryName(filename);
                }
            }
            catch (Exception)
            {
                //eat this - just means the filename is not a file (e.g. just a filename). 
            }

            var safeFileName = filename;
            if (!string.IsNullOrEmpty(path))
            {
                safeFileName = Path.GetFileName(filename);
            }

            // Each invalid file-name character is removed, e.g. "a?b*.txt" becomes "ab.txt".
            safeFileName = Path.GetInvalidFileNameChars().Aggregate(safeFileName,
                                                                    (current, c) => current.Replace(c.ToString(), string.Empty));

            if (!string.IsNullOrEmpty(path))
            {
                safeFileName = Path.Combine(path, safeFileName);
            }

            return safeFileName;
        }

        /// <summary>
        /// Returns true if the file has a extension of a known format
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsMusicFile(this string value)
        {
            // The extension comparison ignores case, so "Song.MP3" passes; a name without an
            // extension gives false.
            if (!string.IsNullOrEmpty(value))
            {
                var validExtensions = new List<string> { ".wav", ".mp3", ".wma" };
                var ext = Path.GetExtension(value).ToLower();
                return validExtensions.Contains(ext);
            }

            return false;
        }

        /// <summary>
        /// Removes the display names from email addresses.
        /// </summary>
        /// <param name="addresses">The addresses.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <returns></returns>
        public static IEnumerable<string> RemoveDisplayNamesFromEmailAddresses(this string addresses, char[] delimiter)
        {
            var emailList = addresses.Split(delimiter, StringSplitOptions.RemoveEmptyEntries).ToList();
            var cleanEmailList = new List<string>();

            emailList.ForEach(address =>
                                  {
                                      var cleanAddress = address;
                                      var first = address.Trim().IndexOf(' ');
                                      if (first >= 0)
                                      {
                                          cleanAddress = address.Trim().Remove(first);
                                      }
                                      cleanEmailList.Add(cleanAddress.Trim());
                                  }
                );

            return cleanEmailList;
        }

        /// <summary>
        /// Remove the display names from a set of email addresses.
        /// </summary>
        /// <param name="addresses"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        public static string RemoveDisplayNamesFromEmailAddressesAsString(this string addresses, char[] delimiter)
        {
            var addressList = RemoveDisplayNamesFromEmailAddresses(addresses, delimiter);
            if (addressList == null)
            {
                return string.Empty;
            }

            // Always joined with ',', whatever delimiter was used to split.
            return string.Join(",", addressList);
        }


        /// <summary>
        /// Gets a value with all the flags set.
        /// </summary>
        /// <typeparam name="TEnum">The type of the enum.</typeparam>
        /// <param name="enum">The enum.</param>
        /// <returns>Enum with all the flags set</returns>
        public static TEnum AllFlags<TEnum>(this TEnum @enum) where TEnum : struct
        {
            // Only members equal to 1 or with an even value are ORed in; odd combinations are
            // skipped. E.g. None=0, A=1, B=2, AB=3, C=4 gives 7.
            Type t = typeof (TEnum);
            long flags = 0;
            foreach (var d in Enum.GetValues(t))
            {
                var flag = (long) Convert.ChangeType(d, TypeCode.Int64);
                if (flag == 1 || flag%2 == 0)
                    flags |= flag;
            }
            return (TEnum) Enum.ToObject(t, flags);
        }

        public static string CoalesceTo(this string string1, string string2)
        {
            // An empty string counts the same as null and falls through to string2.
            if (string.IsNullOrEmpty(string1))
            {
                return string2;
            }

            return string1;
        }

        /// <summary>
        /// Only adds a missing '+' and never checks or removes characters, e.g. "441234" gives
        /// "+441234"; null and empty pass through unchanged.
        /// </summary>
        public static string ToE164(this string string1)
        {
            try
            {
                if (string.IsNullOrEmpty(string1))
                {
                    return string1;
                }

                if (!string1.StartsWith("+"))
                {
                    return "+" + string1;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return string1;


        }

        public static string RemoveSpecialCharacters(this string str)
        {
            // \w already covers letters, digits and underscore, including non-ASCII letters, so
            // these survive, and \s keeps all whitespace.
            return Regex.Replace(str, "[^\\w\\d\\s]", "");
        }

        /// <summary>
        ///   Combines both string with joining character.
        /// </summary>
        /// <param name="first"> The first. </param>
        /// <param name="second"> The second. </param>
        /// <returns> The string. </returns>
        private static string CombineSegments(string first, string second, char joiner)
        {
            // Trims every trailing joiner from first and every leading one from second, so "a//"
            // and "//b" joined with '/' give "a/b".
            const string FORMAT = "{0}{1}{2}";
            var f = first.TrimEnd(new[] {joiner});

            return String.Format(FORMAT, f, joiner, second.TrimStart(new[] {joiner}));
        } 
    }
}
