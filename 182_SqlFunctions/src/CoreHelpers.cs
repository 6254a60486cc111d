using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlFunctions
{
    /// <summary>
    /// Helper functions for various purposes.
    /// </summary>
    internal class CoreHelpers
    {
        public static string NewLineText = Environment.NewLine;

        public static string IsoDateTimeFormat = "yyyy-MM-dd'T'HH:mm:ss.fffzzzz";

        private static string[] sizeSuffixes = new string[] { "k", "kb", "m", "mb", "g", "gb" };

        private static int[] sizeMultipliers = new int[] { 1024, 1024, 1048576, 1048576, 1073741824, 1073741824 };

        private static NameTable xmlEntities = null;

        private static char[] lowerHexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a', 'b', 'c', 'd', 'e', 'f' };

        private static char[] upperHexDigits = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };

        private static sbyte[] base64DecodeTable = new sbyte[]
        {
            -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
            -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1,
            -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, 62, -1, -1, -1, 63,
            52, 53, 54, 55, 56, 57, 58, 59, 60, 61, -1, -1, -1, 99, -1, -1,
            -1, 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14,
            15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, -1, -1, -1, -1, -1,
            -1, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40,
            41, 42, 43, 44, 45, 46, 47, 48, 49, 50, 51, 0, 0, 0, 0, 0
        };

        /*
         * 
         * File System Functions.
         * 
         */
        /// <summary>
        /// Retrieve the name part of a filename, without path.
        /// E.g. "/temp/readme.txt" returns "readme.txt".
        /// </summary>
        /// <remarks>
        /// Uses the Service 'file.service' to retrieve the name.
        /// If this service is not available, the method will try to retrieve the
        /// filename some other way.
        /// </remarks>
        public static string ResolveFileName(CommandRequest request, string fileName)
        {
            try
            {
                IFileService fileService = GetFileService(request);
                return fileService.GetName(fileName);
            }
            catch (Exception)
            {
                int length = fileName.Length;
                for (int i = length - 1; i >= 0; i--)
                {
                    char c = fileName[i];
                    if (c == '\\' || c == '/' || c == ':')
                    {
                        return fileName.Substring(i + 1, length - i - 1);
                    }
                }
                return fileName;
            }
        }

        /// <summary>
        /// Rename a file to a timestamped backup name in the same folder.
        /// E.g. "log.txt" becomes "log-2017080112-3045.txt".
        /// </summary>
        public static void BackupFile(string path)
        {
            FileHandle file = new FileHandle(path);
            while (true)
            {
                string timestamp = DateTime.Now.ToString("yyyyMMddHH-mmss");
                string name = file.GetFileName();
                string extension = "";
                int dot = name.IndexOf(".");
                if (dot > -1)
                {
                    extension = StringUtil.Substring(name, dot + 1);
                    name = StringUtil.Substring(name, 0, dot);
                }
                string backupName = name + "-" + timestamp;
                if (extension.Length > 0)
                {
                    backupName = backupName + "." + extension;
                }
                FileHandle backup = new FileHandle(file.GetDirectoryName(), backupName);
                if (!backup.Exists())
                {
                    file.MoveTo(backup);
                    return;
                }
            }
        }

        /// <summary>
        /// Retrieve the number of bytes from a descriptive string representation.
        /// For instance, "1k" returns 1024, "2kB" returns 2048,
        /// "1m" returns 1048576 etc. The result is never less than 100;
        /// -1 is returned for empty or invalid values.
        /// </summary>
        public static long ParseByteSize(string value)
        {
            if (value == null || value.Length <= 0)
            {
                return -1L;
            }
            value = value.ToLower();
            int multiplier = 1;
            string number = value;
            for (int i = 0; i < sizeSuffixes.Length; i++)
            {
                if (value.EndsWith(sizeSuffixes[i]))
                {
                    number = StringUtil.Substring(number, 0, number.Length - sizeSuffixes[i].Length);
                    multiplier = sizeMultipliers[i];
                    break;
                }
            }
            try
            {
                return Math.Max(100L, multiplier * long.Parse(number));
            }
            catch (Exception)
            {
                return -1L;
            }
        }

        /// <summary>
        /// Read text file into a string. This method reads the entire file
        /// and returns it as a string.
        /// </summary>
        public static string ReadAllText(string path)
        {
            string text = null;
            TextReader reader = null;
            try
            {
                try
                {
                    reader = new StreamReader(path);
                    text = reader.ReadToEnd();
                }
                catch (Exception ex)
                {
                    throw new ToolkitException(ex.Message);
                }
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return text;
        }

        /// <summary>
        /// Write a string to file as US-ASCII through the file service.
        /// The existing contents are overwritten unless append is set.
        /// </summary>
        public static void WriteAsciiFile(CommandRequest request, string text, string path, bool append)
        {
            byte[] bytes = GetEncodedBytes(text, "US-ASCII");
            Stream stream = null;
            try
            {
                try
                {
                    IFileService fileService = GetFileService(request);
                    string mode = "fw";
                    if (append)
                    {
                        mode += "+";
                    }
                    stream = fileService.OpenWrite(path, mode, !append);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException ex)
                {
                    throw new ToolkitException(ex);
                }
            }
            finally
            {
                try
                {
                    if (stream != null)
                    {
                        stream.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Append a string to a file.
        /// Appends a string to a file, appending a platform dependent newline
        /// at the end of the string.
        /// </summary>
        public static void AppendLine(string text, string path)
        {
            TextWriter writer = null;
            try
            {
                try
                {
                    writer = new StreamWriter(path, true);
                    writer.WriteLine(text);
                }
                catch (Exception ex)
                {
                    throw new ToolkitException(ex.Message);
                }
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Modify a filename by checking if "another" is relative, and if so,
        /// prepend it with the "dir" path. If another is not relative, leave
        /// it untouched.
        /// </summary>
        /// <param name="dir">Directory to prepend from (if another is relative)
        /// </param>
        /// <param name="another">A (possibly) relative file reference</param>
        /// <returns>"dir" prepended to "another"</returns>
        public static string CombinePath(string dir, string another)
        {
            if (another == null)
            {
                return null;
            }
            if (IsNullOrEmpty(dir))
            {
                return another;
            }
            string result = another;
            if (!Path.IsPathRooted(another) && dir != null)
            {
                result = Path.Combine(dir, another);
            }
            return result;
        }

        /// <summary>
        /// Check if a file exists or not.
        /// </summary>
        /// <param name="path">The file path to test</param>
        /// <returns>True if the file exists, false otherwise</returns>
        public static bool FileExists(string path)
        {
            try
            {
                return new FileHandle(path).Exists();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Retrieve the full path of the directory that contains a file.
        /// </summary>
        public static string GetParentDirectory(string path)
        {
            string directory = Path.GetDirectoryName(path);
            return Path.GetFullPath(directory);
        }

        /// <summary>
        /// Retrieve the file name of a file path without directory and extension.
        /// </summary>
        public static string GetFileNameWithoutExtension(CommandRequest request, string path)
        {
            return Path.GetFileNameWithoutExtension(path);
        }

        /// <summary>
        /// Retrieve all files in a specific directory.
        /// </summary>
        public static string[] GetFilesMatching(string directory, string pattern)
        {
            return Directory.GetFiles(directory, pattern);
        }

        /// <summary>
        /// Delete a file from the file system.
        /// </summary>
        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Test if a path refers to an existing directory.
        /// </summary>
        public static bool IsDirectory(string path)
        {
            return new FileHandle(path).DirectoryExists();
        }

        /// <summary>
        /// Ensure that a filename is absolute if it is not empty.
        /// </summary>
        public static string GetFullPathSafe(string path)
        {
            if (path == null || path.Length <= 0)
            {
                return path;
            }
            try
            {
                path = Path.GetFullPath(path);
            }
            catch (Exception)
            {
            }
            return path;
        }

        /// <summary>
        /// Given a filepath, this method attempts to determine (and returns) the root name.
        /// </summary>
        public static string GetPathRoot(string path)
        {
            return Path.GetPathRoot(path);
        }

        /// <summary>
        /// Determines whether a filepath is rooted.
        /// </summary>
        public static bool IsRooted(string path)
        {
            return Path.IsPathRooted(path);
        }

        /*
         * 
         * Parsing methods.
         * 
         */
        /// <summary>
        /// Test if the string contains a representation of a number.
        /// </summary>
        public static bool IsNumeric(string value)
        {
            double number = 0;
            return double.TryParse(value, out number);
        }

        /// <summary>
        /// Parse an int from a string.
        /// </summary>
        public static int ParseInt(string value)
        {
            try
            {
                return int.Parse(value);
            }
            catch (Exception)
            {
                throw new ToolkitException("The value " + value + " is not a valid integer.");
            }
        }

        /// <summary>
        /// Parse a double from a string using the InvariantCulture, returning
        /// the default value if the string is empty.
        /// </summary>
        public static double ParseDoubleOrDefault(string value, double defaultValue)
        {
            return ParseDoubleWithCulture(value, defaultValue, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parse a double from a string using the specified culture information,
        /// returning the default value if the string is empty.
        /// </summary>
        public static double ParseDoubleWithCulture(string value, double defaultValue, CultureInfo culture)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            double result;
            if (!double.TryParse(value, NumberStyles.Any, culture, out result))
            {
                throw new ToolkitException("Error parsing double value [" + value + "].");
            }
            return result;
        }

        /// <summary>
        /// Parse an int from a value, returning the default value if the value is empty.
        /// </summary>
        public static int ParseIntOrDefault(string value, int defaultValue)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            int result;
            if (!int.TryParse(value, out result))
            {
                throw new ToolkitException("Error parsing int value [" + value + "].");
            }
            return result;
        }

        /// <summary>
        /// Parse a long from a value, returning the default value if the value is empty.
        /// </summary>
        public static long ParseLongOrDefault(string value, long defaultValue)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            long result;
            if (!long.TryParse(value, out result))
            {
                throw new ToolkitException("Error parsing long value [" + value + "].");
            }
            return result;
        }

        /// <summary>
        /// Parse a boolean from a value, returning the default value if the value is empty.
        /// </summary>
        public static bool ParseBoolOrDefault(string value, bool defaultValue)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            value = value.Trim().ToLower();
            if (value.Equals("1") || value.Equals("y") || value.Equals("yes") || value.Equals("true"))
            {
                return true;
            }
            if (value.Equals("0") || value.Equals("n") || value.Equals("no") || value.Equals("false"))
            {
                return false;
            }
            throw new ToolkitException("Error parsing boolean value [" + value + "].");
        }

        /// <summary>
        /// Parse a DateTime from a value, returning the default value if the value is empty.
        /// If a format is given, the value is parsed exactly with that format.
        /// </summary>
        public static DateTime ParseDateOrDefault(string value, DateTime defaultValue, string format, bool assumeUniversal)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            try
            {
                if (IsNullOrEmpty(format))
                {
                    return ParseDate(value, assumeUniversal);
                }
                return ParseDateExact(value, format, assumeUniversal);
            }
            catch (Exception)
            {
                throw new ToolkitException("Error parsing Date value [" + value + "].");
            }
        }

        /// <summary>
        /// Parse a time value, returning the default value if the value is empty.
        /// </summary>
        public static SmartDate ParseTimeOrDefault(string value, SmartDate defaultValue)
        {
            return ParseTimeWithFormat(value, defaultValue, null);
        }

        /// <summary>
        /// Parse a time value with the specified format, returning the default
        /// value if the value is empty.
        /// </summary>
        public static SmartDate ParseTimeWithFormat(string value, SmartDate defaultValue, string format)
        {
            return ParseTimeWithOptions(value, defaultValue, format, false);
        }

        /// <summary>
        /// Parse a time value with the specified format and options, returning
        /// the default value if the value is empty.
        /// </summary>
        public static SmartDate ParseTimeWithOptions(string value, SmartDate defaultValue, string format, bool validate)
        {
            if (IsNullOrEmpty(value))
            {
                return defaultValue;
            }
            return SmartDate.ParseExactCore(value, format, validate);
        }

        /// <summary>
        /// Return the value, or the default value if the value is empty.
        /// </summary>
        public static string CoalesceEmpty(string value, string defaultValue)
        {
            return IsNullOrEmpty(value) ? defaultValue : value;
        }

        /*
         *
         * String functions
         *
         */
        /// <summary>
        /// Convert an object to string using the InvariantCulture.
        /// </summary>
        public static string ToInvariantText(object value)
        {
            return ToCultureText(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert an object to string using a specific cultural information.
        /// DateTime values use the format 'yyyy-MM-dd HH:mm:ss'
        /// which is a very readable sortable format.
        /// </summary>
        public static string ToCultureText(object value, CultureInfo culture)
        {
            if (value == null)
            {
                return "";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", culture);
            }
            if (value is IFormattable)
            {
                return ((IFormattable)value).ToString(null, culture);
            }
            return value.ToString();
        }

        /// <summary>
        /// Format a boolean to string.
        /// </summary>
        public static string BoolToString(bool value)
        {
            return value ? "True" : "False";
        }

        /// <summary>
        /// Format an int to string.
        /// </summary>
        public static string IntToString(int value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Format a long to string.
        /// </summary>
        public static string LongToString(long value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Format a double to string.
        /// </summary>
        public static string DoubleToString(double value)
        {
            return value.ToString();
        }

        /// <summary>
        /// Return the string unchanged.
        /// </summary>
        public static string CopyString(string value)
        {
            return value;
        }

        /// <summary>
        /// Test if a string is null or empty.
        /// </summary>
        public static bool IsNullOrEmpty(string value)
        {
            return value == null || !(value.Length > 0);
        }

        /// <summary>
        /// URL-encode a string, also escaping single quotes.
        /// </summary>
        public static string EncodeUrlSafe(string value)
        {
            return UrlEncoder.Encode(value).Replace("'", "%27");
        }

        /// <summary>
        /// Decode a URL-encoded string.
        /// </summary>
        public static string UrlDecode(string value)
        {
            return UrlEncoder.Decode(value);
        }

        /// <summary>
        /// Format a string as an identifier, keeping the case of the letters.
        /// </summary>
        public static string ToIdentifier(string value)
        {
            return NormalizeIdentifier(value, false);
        }

        /// <summary>
        /// Format a string as an identifier: lower case letters, digits, '-'
        /// and '_' are kept, upper case letters are kept or lowered, a single
        /// ':' is allowed and all other characters are replaced with '_'.
        /// </summary>
        public static string NormalizeIdentifier(string value, bool toLower)
        {
            TextBuilder result = new TextBuilder();
            bool colonWritten = false;
            bool realUnderscore = false;
            char last = '.';
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                bool allowed = (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == ':';
                if (allowed)
                {
                    if (c == ':')
                    {
                        if (!colonWritten && i < value.Length - 1)
                        {
                            last = c;
                            result.Append(c);
                            colonWritten = true;
                        }
                        else if (last != '_')
                        {
                            result.Append('_');
                            last = '_';
                            realUnderscore = false;
                        }
                    }
                    else if (c == '_')
                    {
                        if (!(last == '_' && !realUnderscore))
                        {
                            result.Append(c);
                        }
                        realUnderscore = true;
                        last = '_';
                    }
                    else
                    {
                        last = c;
                        result.Append(c);
                    }
                }
                else if (c >= 'A' && c <= 'Z')
                {
                    last = c;
                    if (toLower)
                    {
                        result.Append((char)(c + 'a' - 'A'));
                    }
                    else
                    {
                        result.Append(c);
                    }
                }
                else if (last != '_')
                {
                    result.Append('_');
                    last = '_';
                    realUnderscore = false;
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Trim a string, returning an empty string for null input.
        /// </summary>
        public static string TrimOrEmpty(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Trim();
        }

        /// <summary>
        /// Replace the XML special characters with their entities.
        /// </summary>
        public static string EscapeHtmlEntities(string value)
        {
            if (xmlEntities == null)
            {
                xmlEntities = new NameTable();
                xmlEntities.Add("39", "&apos;");
                xmlEntities.Add("34", "&quot;");
                xmlEntities.Add("38", "&amp;");
                xmlEntities.Add("60", "&lt;");
                xmlEntities.Add("62", "&gt;");
            }
            TextBuilder result = new TextBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                string code = string.Concat((int)c);
                if (xmlEntities.ContainsKey(code))
                {
                    result.Append(xmlEntities.Get(code));
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Translate JSON-escaped strings back to their characters so that the
        /// value is presented properly.
        /// </summary>
        public static string UnescapeJsonString(string value)
        {
            TextBuilder result = new TextBuilder();
            if (value == null)
            {
                return result.ToString();
            }
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == '\\' && i < value.Length - 1)
                {
                    char next = value[i + 1];
                    switch (next)
                    {
                        case '"':
                            result.Append('"');
                            i++;
                            continue;
                        case '\\':
                            result.Append('\\');
                            i++;
                            continue;
                        case '/':
                            result.Append('/');
                            i++;
                            continue;
                        case 'b':
                            result.Append('\b');
                            i++;
                            continue;
                        case 'f':
                            result.Append('\f');
                            i++;
                            continue;
                        case 'n':
                            result.Append('\n');
                            i++;
                            continue;
                        case 'r':
                            result.Append('\r');
                            i++;
                            continue;
                        case 't':
                            result.Append('\t');
                            i++;
                            continue;
                    }
                    if (next == 'u' && i < value.Length - 5)
                    {
                        char digit1 = value[i + 2];
                        char digit2 = value[i + 3];
                        char digit3 = value[i + 4];
                        char digit4 = value[i + 5];
                        if (IsHexDigit(digit1) && IsHexDigit(digit2) && IsHexDigit(digit3) && IsHexDigit(digit4))
                        {
                            char decoded = (char)((HexValue(digit1) << 12) + (HexValue(digit2) << 8) + (HexValue(digit3) << 4) + HexValue(digit4));
                            result.Append(decoded);
                            i += 5;
                            continue;
                        }
                    }
                }
                result.Append(c);
            }
            return result.ToString();
        }

        /// <summary>
        /// Test if a character is hex or not.
        /// </summary>
        private static bool IsHexDigit(char c)
        {
            return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'F') || (c >= 'a' && c <= 'f');
        }

        /// <summary>
        /// Convert hex character to number.
        /// </summary>
        private static int HexValue(char c)
        {
            int value = c - 48;
            if (c >= 'a' && c <= 'f')
            {
                value -= 32;
            }
            if (value > 9)
            {
                value -= 7;
            }
            return value;
        }

        /// <summary>
        /// Replace all matches of regex "pattern" with value "replacement" in source "value".
        /// </summary>
        public static string RegexReplace(string value, string pattern, string replacement)
        {
            if (value != null && value.Length > 0)
            {
                return Regex.Replace(value, pattern, replacement);
            }
            return value;
        }

        /// <summary>
        /// Splits a string at a separator into a string array.
        /// </summary>
        public static string[] SplitByString(string value, string separator)
        {
            return SplitAndTrim(value, false, separator);
        }

        /// <summary>
        /// Splits a comma separated string into a string array.
        /// </summary>
        public static string[] SplitCommaSeparated(string value, bool removeEmpty)
        {
            return SplitAndTrim(value, removeEmpty, ",");
        }

        /// <summary>
        /// Splits a string at a separator into a string array, trimming each part.
        /// </summary>
        public static string[] SplitAndTrim(string value, bool removeEmpty, string separator)
        {
            if (value == null)
            {
                return null;
            }
            value = TrimOrEmpty(value);
            string[] parts = value.Split(new string[] { separator }, removeEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = TrimOrEmpty(parts[i]);
            }
            return parts;
        }

        /// <summary>
        /// Joins a string array into a string, separated by the supplied string.
        /// </summary>
        public static string JoinStrings(string separator, string[] strings)
        {
            return JoinRange(separator, strings, 0, (strings != null) ? strings.Length : 0);
        }

        /// <summary>
        /// Joins a string array into a string, separated by the supplied string.
        /// This function does not append a separator after the last element.
        /// </summary>
        /// <param name="separator">Separator string to use.</param>
        /// <param name="strings">Array of strings to join.</param>
        /// <param name="start">Element to start at.</param>
        /// <param name="length">Number of strings to join.</param>
        public static string JoinRange(string separator, string[] strings, int start, int length)
        {
            if (strings == null)
            {
                return "";
            }
            int end = start + Math.Min(length, strings.Length - start);
            TextBuilder result = new TextBuilder();
            for (int i = start; i < end; i++)
            {
                if (i != start)
                {
                    result.Append(separator);
                }
                result.Append(strings[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Decode bytes into a string using the system default encoding.
        /// </summary>
        public static string BytesToString(byte[] bytes)
        {
            return GetStringFromBytes(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Decode a range of bytes into a string using the system default encoding.
        /// </summary>
        public static string GetStringFromBytes(byte[] bytes, int offset, int count)
        {
            return System.Text.Encoding.Default.GetString(bytes, offset, count);
        }

        /// <summary>
        /// Encode bytes as ASCII hexadecimal characters, two per byte.
        /// </summary>
        public static byte[] BytesToHex(byte[] bytes, bool upperCase)
        {
            return BytesToHexRange(bytes, 0, bytes.Length, upperCase);
        }

        /// <summary>
        /// Encode a range of bytes as ASCII hexadecimal characters.
        /// </summary>
        public static byte[] BytesToHexRange(byte[] bytes, int offset, int count, bool upperCase)
        {
            if (offset + count > bytes.Length)
            {
                count = bytes.Length - offset;
            }
            byte[] result = new byte[count * 2];
            WriteHexChars(bytes, offset, result, 0, count, upperCase);
            return result;
        }

        /// <summary>
        /// Write a range of bytes as ASCII hexadecimal characters into a target
        /// buffer. Returns the number of characters written.
        /// </summary>
        public static int WriteHexChars(byte[] source, int sourceOffset, byte[] target, int targetOffset, int count, bool upperCase)
        {
            if (sourceOffset + count > source.Length)
            {
                count = source.Length - sourceOffset;
            }
            if (targetOffset + count * 2 > target.Length)
            {
                count = (target.Length - targetOffset) / 2;
            }
            char[] digits = upperCase ? upperHexDigits : lowerHexDigits;
            int end = sourceOffset + count;
            for (int i = sourceOffset; i < end; i++)
            {
                byte value = source[i];
                target[targetOffset++] = (byte)digits[value >> 4 & 15];
                target[targetOffset++] = (byte)digits[value & 15];
            }
            return count * 2;
        }

        /// <summary>
        /// Escape a string for inclusion into XML tags.
        /// </summary>
        public static string EscapeXmlText(string value, bool collapseSpaces)
        {
            TextBuilder result = new TextBuilder(value.Length);
            bool previousSpace = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (c == ' ' && collapseSpaces)
                {
                    if (previousSpace)
                    {
                        previousSpace = false;
                        result.Append("");
                    }
                    else
                    {
                        previousSpace = true;
                        result.Append(' ');
                    }
                }
                else
                {
                    previousSpace = false;
                    if (c == '"')
                    {
                        result.Append("&quot;");
                    }
                    else if (c == '&')
                    {
                        result.Append("&amp;");
                    }
                    else if (c == '<')
                    {
                        result.Append("&lt;");
                    }
                    else if (c == '>')
                    {
                        result.Append("&gt;");
                    }
                    else
                    {
                        int code = 65535 & c;
                        if (code >= 160)
                        {
                            result.Append("&#");
                            result.Append(IntToString(code));
                            result.Append(';');
                        }
                        else
                        {
                            result.Append(c);
                        }
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Unescape the entities of a string from XML tags.
        /// </summary>
        public static string UnescapeHtmlEntities(string value)
        {
            if (value.IndexOf('&') == -1)
            {
                return value;
            }
            TextBuilder result = new TextBuilder();
            TextBuilder entity = new TextBuilder();
            bool inEntity = false;
            for (int i = 0; i < value.Length; i++)
            {
                char c = value[i];
                if (inEntity)
                {
                    if (c == ';')
                    {
                        string name = entity.ToString();
                        if (name.StartsWith("#"))
                        {
                            result.Append((char)int.Parse(StringUtil.Substring(name, 1)));
                        }
                        else if (StringUtil.AreEqual(name, "lt"))
                        {
                            result.Append('<');
                        }
                        else if (StringUtil.AreEqual(name, "gt"))
                        {
                            result.Append('>');
                        }
                        else if (StringUtil.AreEqual(name, "apos"))
                        {
                            result.Append('\'');
                        }
                        else if (StringUtil.AreEqual(name, "quot"))
                        {
                            result.Append('"');
                        }
                        else if (StringUtil.AreEqual(name, "amp"))
                        {
                            result.Append('&');
                        }
                        inEntity = false;
                        entity.SetLength(0);
                    }
                    else
                    {
                        entity.Append(c);
                    }
                }
                else if (c == '&')
                {
                    inEntity = true;
                }
                else
                {
                    result.Append(c);
                }
            }
            if (inEntity)
            {
                result.Append('&');
                result.Append(entity.ToString());
            }
            return result.ToString();
        }

        /// <summary>
        /// Encode a string as UTF-8 and then as Base64 text.
        /// </summary>
        public static string EncodeUtf8Base64(string value)
        {
            return EncodeBase64String(GetEncodedBytes(value, "utf-8"));
        }

        /// <summary>
        /// Encodes an array of bytes into Base64-coded ASCII characters.
        /// </summary>
        public static string EncodeBase64String(byte[] bytes)
        {
            if (bytes == null || !(bytes.Length > 0))
            {
                return "";
            }
            return GetUtf8String(EncodeBase64Bytes(bytes));
        }

        /// <summary>
        /// Encodes an array of bytes into Base64-coded ASCII bytes.
        /// </summary>
        public static byte[] EncodeBase64Bytes(byte[] data)
        {
            const string alphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
            ByteBuilder output = new ByteBuilder((data.Length / 3 + 1) * 4);
            for (int i = 0; i < data.Length; i += 3)
            {
                int remaining = data.Length - i;
                if (remaining == 1)
                {
                    output.Append((byte)alphabet[data[i] >> 2 & 63]);
                    output.Append((byte)alphabet[data[i] << 4 & 48]);
                    output.Append((byte)'=');
                    output.Append((byte)'=');
                    break;
                }
                if (remaining == 2)
                {
                    output.Append((byte)alphabet[data[i] >> 2 & 63]);
                    output.Append((byte)alphabet[(data[i] << 4 & 48) + (data[i + 1] >> 4 & 15)]);
                    output.Append((byte)alphabet[data[i + 1] << 2 & 60]);
                    output.Append((byte)'=');
                    break;
                }
                output.Append((byte)alphabet[data[i] >> 2 & 63]);
                output.Append((byte)alphabet[(data[i] << 4 & 48) + (data[i + 1] >> 4 & 15)]);
                output.Append((byte)alphabet[(data[i + 1] << 2 & 60) + (data[i + 2] >> 6 & 3)]);
                output.Append((byte)alphabet[data[i + 2] & 63]);
            }
            return output.ToArray();
        }

        /// <summary>
        /// Decodes a base64 string into a UTF-8 string.
        /// </summary>
        public static string DecodeBase64String(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return "";
            }
            byte[] bytes = DecodeBase64ToBytes(value);
            return GetEncodedString(bytes, "utf-8");
        }

        /// <summary>
        /// Decodes a base64 string into a byte array.
        /// </summary>
        public static byte[] DecodeBase64ToBytes(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return null;
            }
            try
            {
                return DecodeBase64Bytes(GetUtf8Bytes(value));
            }
            catch (Exception ex)
            {
                throw new ToolkitException(ex);
            }
        }

        /// <summary>
        /// Decodes a base64-encoded array of bytes.
        /// </summary>
        public static byte[] DecodeBase64Bytes(byte[] data)
        {
            sbyte[] quad = new sbyte[4];
            ByteBuilder output = new ByteBuilder((int)(data.Length * 0.75));
            int position = 0;
            bool more = true;
            while (more && position < data.Length)
            {
                int count = 0;
                while (count < 4)
                {
                    if (position >= data.Length)
                    {
                        more = false;
                        break;
                    }
                    int c = data[position++];
                    if (c < base64DecodeTable.Length && base64DecodeTable[c] >= 0)
                    {
                        quad[count++] = base64DecodeTable[c];
                    }
                    else if (!(c == 13 || c == 10 || c == 32 || c == 9))
                    {
                        throw new ToolkitException("Invalid character in base64 data.");
                    }
                }
                if (count == 0)
                {
                    break;
                }
                while (count < 4)
                {
                    quad[count++] = 99;
                }
                int byteCount = (quad[3] == 99) ? ((quad[2] == 99) ? 1 : 2) : 3;
                switch (byteCount)
                {
                    case 1:
                        output.Append((byte)((quad[0] << 2 | quad[1] >> 4) & 255));
                        break;
                    case 2:
                        output.Append((byte)((quad[0] << 2 | quad[1] >> 4) & 255));
                        output.Append((byte)((quad[1] << 4 | quad[2] >> 2) & 255));
                        break;
                    case 3:
                        output.Append((byte)((quad[0] << 2 | quad[1] >> 4) & 255));
                        output.Append((byte)((quad[1] << 4 | quad[2] >> 2) & 255));
                        output.Append((byte)((quad[2] << 6 | (byte)quad[3]) & 255));
                        break;
                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// Replace a sub-string within a main string with another.
        /// </summary>
        public static string ReplaceIfNotEmpty(string value, string oldValue, string newValue)
        {
            if (IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace(oldValue, newValue);
        }

        /// <summary>
        /// Remove trailing white-space characters from a string.
        /// </summary>
        public static string TrimTrailingWhitespace(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return value;
            }
            return value.TrimEnd(new char[0]);
        }

        /// <summary>
        /// Remove leading white-space characters from a string.
        /// </summary>
        public static string TrimLeadingWhitespace(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return value;
            }
            return value.TrimStart(new char[0]);
        }

        /// <summary>
        /// Escapes any characters in the string that have special meaning in regular expressions.
        /// </summary>
        public static string EscapeRegexPattern(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return value;
            }
            return Regex.Escape(value);
        }

        /// <summary>
        /// Substitutes each format item in a specified string with the
        /// corresponding string in the specified array. An empty format
        /// returns an empty string.
        /// </summary>
        public static string FormatWithArgs(string format, string[] args)
        {
            if (IsNullOrEmpty(format))
            {
                return "";
            }
            return string.Format(format, (object[])args);
        }

        /*
         * 
         * Character encoding methods.
         * 
         */
        /// <summary>
        /// Encode a string to an array of bytes. This method defaults to UTF-8.
        /// </summary>
        public static byte[] GetUtf8Bytes(string value)
        {
            return GetEncodedBytes(value, "utf-8");
        }

        /// <summary>
        /// Encode a string to an array of bytes.
        /// </summary>
        public static byte[] GetEncodedBytes(string value, string encoding)
        {
            if (value == null)
            {
                return null;
            }
            try
            {
                return Encoding.GetEncoding(encoding).GetBytes(value);
            }
            catch (Exception ex)
            {
                throw new ToolkitException(ex);
            }
        }

        /// <summary>
        /// Decode an array of bytes into a string using UTF-8.
        /// </summary>
        public static string GetUtf8String(byte[] bytes)
        {
            if (bytes == null)
            {
                return null;
            }
            return GetUtf8StringSafe(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Decode a range of bytes into a string using UTF-8, returning an
        /// empty string if decoding fails.
        /// </summary>
        public static string GetUtf8StringSafe(byte[] bytes, int offset, int count)
        {
            string result = "";
            try
            {
                result = GetStringWithEncoding(bytes, offset, count, "utf-8");
            }
            catch (ToolkitException)
            {
            }
            return result;
        }

        /// <summary>
        /// Decode an array of bytes into a string.
        /// </summary>
        public static string GetEncodedString(byte[] bytes, string encoding)
        {
            if (bytes == null)
            {
                return null;
            }
            return GetStringWithEncoding(bytes, 0, bytes.Length, encoding);
        }

        /// <summary>
        /// Decode a range of bytes into a string.
        /// </summary>
        public static string GetStringWithEncoding(byte[] bytes, int offset, int count, string encoding)
        {
            if (bytes == null)
            {
                return null;
            }
            try
            {
                return Encoding.GetEncoding(encoding).GetString(bytes, offset, count);
            }
            catch (Exception ex)
            {
                throw new ToolkitException(ex);
            }
        }

        /// <summary>
        /// Retrieve an exception message.
        /// </summary>
        public static string GetExceptionMessage(Exception ex)
        {
            return ex.Message;
        }

        /// <summary>
        /// Retrieve an exception stack trace.
        /// </summary>
        public static string GetExceptionStackTrace(Exception ex)
        {
            return ex.StackTrace;
        }

        /// <summary>
        /// Retrieve the file service reference. This reference is the preferred
        /// one for most file operations.
        /// If the service is unavailable, an exception will be thrown.
        /// </summary>
        public static IFileService GetFileService(CommandRequest request)
        {
            IFileService fileService = (IFileService)request.GetService("file.service");
            if (fileService == null)
            {
                throw new ToolkitException("The Service 'file.service' can not be found.");
            }
            return fileService;
        }

        /*
         * 
         * Date functions.
         * 
         */
        /// <summary>
        /// Retrieve the current date and time.
        /// </summary>
        public static DateTime GetNow()
        {
            return DateTime.Now;
        }

        /// <summary>
        /// Parse a DateTime using the InvariantCulture.
        /// </summary>
        public static DateTime ParseDateInvariant(string value)
        {
            return ParseDate(value, false);
        }

        /// <summary>
        /// Parse a DateTime using the InvariantCulture.
        /// </summary>
        public static DateTime ParseDate(string value, bool assumeUniversal)
        {
            return ParseDateFlexible(value, assumeUniversal, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parse a DateTime using the given format provider. A value of digits
        /// only is read as a file time; other values that can not be parsed
        /// directly are handed to the date parser.
        /// </summary>
        public static DateTime ParseDateFlexible(string value, bool assumeUniversal, IFormatProvider provider)
        {
            DateTime result;
            if (DateTime.TryParse(value, provider, DateTimeStyles.None, out result))
            {
                return result;
            }
            try
            {
                if (IsAllDigits(value))
                {
                    long fileTime = ParseLongOrDefault(value, -1L);
                    if (fileTime > 0L)
                    {
                        return DateTime.FromFileTimeUtc(fileTime).ToLocalTime();
                    }
                }
            }
            catch (Exception)
            {
            }
            return DateParser.Parse(value, provider);
        }

        /// <summary>
        /// Test if a specified string consists of digits only.
        /// </summary>
        private static bool IsAllDigits(string value)
        {
            if (IsNullOrEmpty(value))
            {
                return false;
            }
            for (int i = 0; i < value.Length; i++)
            {
                if (!char.IsDigit(value[i]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Parse a DateTime from a specified format. 
        /// Throws an exception if the date can not be parsed.
        /// </summary>
        public static DateTime ParseDateExact(string value, string format, bool assumeUniversal)
        {
            return ParseDateExactWithProvider(value, format, assumeUniversal, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parse a DateTime from a specified format, using specific cultural
        /// information. Throws an exception if the date can not be parsed.
        /// </summary>
        public static DateTime ParseDateExactWithProvider(string value, string format, bool assumeUniversal, IFormatProvider provider)
        {
            if (assumeUniversal)
            {
                return DateTime.ParseExact(value, format, provider, DateTimeStyles.AssumeUniversal);
            }
            return DateTime.ParseExact(value, format, provider);
        }

        /// <summary>
        /// Format a DateTime to an RFC 1123 date string
        /// (example: 'Fri, 03 Jun 2005 23:38:17 GMT').
        /// </summary>
        public static string FormatRfc1123(DateTime value)
        {
            return value.ToUniversalTime().ToString("r");
        }

        /// <summary>
        /// Perform date arithmetic: Add a number of minutes to a existing
        /// DateTime reference.
        /// </summary>
        /// <param name="value">The DateTime reference to use for the calculation</param>
        /// <param name="minutes">The number of minutes to add (or subtract)</param>
        public static DateTime AddMinutesOffset(DateTime value, int minutes)
        {
            return value.AddMinutes((double)minutes);
        }

        /// <summary>
        /// Compares two dates, and returns relative value.
        /// </summary>
        public static int CompareDates(DateTime first, DateTime second)
        {
            return DateTime.Compare(first, second);
        }

        /// <summary>
        /// Format DateTime to string. If the format string is empty, simple
        /// ToString() will be used as the return value. If the format string
        /// equals 'file', the value returned will be the file time.
        /// If the format string equals 'r' or 'R', the RFC 1123 Time Format will
        /// be used.
        /// </summary>
        public static string FormatDate(DateTime value, string format)
        {
            if (string.IsNullOrEmpty(format))
            {
                return value.ToString();
            }
            if (format.ToLower().Equals("file"))
            {
                return LongToString(value.ToUniversalTime().ToFileTimeUtc());
            }
            if (format.Equals("r") || format.Equals("R"))
            {
                return FormatRfc1123(value);
            }
            return value.ToString(format);
        }

        /// <summary>
        /// Utility method that formats a string containing a date to the
        /// target format. If the date can not be parsed, the original value
        /// will be returned.
        /// </summary>
        /// <param name="value">Date to parse</param>
        /// <param name="outFormat">Format to use when formatting the result</param>
        public static string ReformatDateSimple(string value, string outFormat)
        {
            return ReformatDateWithDefault(value, "", outFormat);
        }

        /// <summary>
        /// Utility method that formats a string containing a date to the
        /// target format (shortcut for parsing and formatting).
        /// If the date can not be parsed, the original value will be returned.
        /// </summary>
        /// <param name="value">Date to parse</param>
        /// <param name="inFormat">Format to use when parsing <code>value</code></param>
        /// <param name="outFormat">Format to use when formatting the result</param>
        /// <param name="assumeUniversal">Whether the parsed date is assumed to be UTC</param>
        public static string ReformatDate(string value, string inFormat, string outFormat, bool assumeUniversal)
        {
            if (IsNullOrEmpty(value))
            {
                return value;
            }
            try
            {
                return FormatDate(ParseDateOrDefault(value, GetNow(), inFormat, assumeUniversal), outFormat);
            }
            catch (Exception)
            {
                return value;
            }
        }

        /// <summary>
        /// Utility method that formats a string containing a date to the
        /// target format (shortcut for parsing and formatting).
        /// If the date can not be parsed, the original value will be returned.
        /// </summary>
        /// <param name="value">Date to parse</param>
        /// <param name="inFormat">Format to use when parsing <code>value</code></param>
        /// <param name="outFormat">Format to use when formatting the result</param>
        public static string ReformatDateWithDefault(string value, string inFormat, string outFormat)
        {
            return ReformatDate(value, inFormat, outFormat, false);
        }

        /*
         * 
         * Testing functionality.
         * 
         */
        /// <summary>
        /// Convert a resultset to CSV.
        /// </summary>
        public static string BuildCsv(ObjectList rows, string separator, bool quoteAll)
        {
            string quote = "\"";
            string newLine = Environment.NewLine;
            TextBuilder csv = new TextBuilder();
            for (int row = 0; row < rows.ItemCount(); row++)
            {
                ObjectList fields = (ObjectList)rows.GetItem(row);
                bool first = true;
                for (int column = 0; column < fields.ItemCount(); column++)
                {
                    object field = fields.GetItem(column);
                    if (!first)
                    {
                        csv.Append(separator);
                    }
                    first = false;
                    string text = "";
                    if (field != null)
                    {
                        text = field.ToString();
                        text = text.Replace(quote, quote + quote);
                    }
                    if (quoteAll || text.IndexOf(quote) != -1 || text.IndexOf(separator) != -1 || text.IndexOf(newLine) != -1)
                    {
                        csv.Append(quote + text + quote);
                    }
                    else
                    {
                        csv.Append(text);
                    }
                }
                csv.Append(newLine);
            }
            return csv.ToString();
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public static bool ReturnFalse()
        {
            return false;
        }

        /// <summary>
        /// Retrieve the full type name of an object. This method is null-safe.
        /// </summary>
        public static string GetTypeName(object value)
        {
            if (value == null)
            {
                return "";
            }
            return value.GetType().ToString();
        }

        /*
         * 
         * Misc helpers.
         * 
         */
        /// <summary>
        /// Collect the settings whose names match a wildcard pattern, keyed by
        /// the name without the pattern prefix.
        /// </summary>
        public static NameTable GetSettingsByPrefix(ColumnInfo2 settings, string pattern)
        {
            if (settings == null)
            {
                return null;
            }
            string[] names = settings.GetNames(pattern);
            if (names == null || names.Length <= 0)
            {
                return null;
            }
            NameTable result = new NameTable();
            for (int i = 0; i < names.Length; i++)
            {
                result.Add(names[i].Substring(pattern.Length - 1), settings.GetValue(names[i]));
            }
            return result;
        }

        /// <summary>
        /// Copy default variables from one connection to another.
        /// </summary>
        public static void CopyConfiguration(ColumnInfo2 target, ColumnInfo2 source)
        {
            if (!IsNullOrEmpty(source.GetValue("SSLCert")))
            {
                target.SetValue("SSLCert", source.GetValue("SSLCert"));
            }
            if (!IsNullOrEmpty(source.GetValue("Logfile")))
            {
                target.SetValue("logfile", source.GetValue("Logfile"));
            }
            if (!IsNullOrEmpty(source.GetValue("Verbosity")))
            {
                target.SetValue("verbosity", source.GetValue("Verbosity"));
            }
            if (!IsNullOrEmpty(source.GetValue("FirewallServer")))
            {
                target.SetValue("firewall_server", source.GetValue("FirewallServer"));
            }
            if (!IsNullOrEmpty(source.GetValue("FirewallType")))
            {
                target.SetValue("firewall_type", source.GetValue("FirewallType").ToUpper());
            }
            if (!IsNullOrEmpty(source.GetValue("FirewallUser")))
            {
                target.SetValue("firewall_user", source.GetValue("FirewallUser"));
            }
            if (!IsNullOrEmpty(source.GetValue("FirewallPassword")))
            {
                target.SetValue("firewall_password", source.GetValue("FirewallPassword"));
            }
            if (!IsNullOrEmpty(source.GetValue("FirewallPort")))
            {
                target.SetValue("firewall_port", source.GetValue("FirewallPort"));
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyAutoDetect")))
            {
                target.SetValue("proxy_auto", source.GetValue("ProxyAutoDetect").ToUpper());
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyAuthScheme")))
            {
                target.SetValue("proxy_authscheme", source.GetValue("ProxyAuthScheme").ToUpper());
            }
            if (!IsNullOrEmpty(source.GetValue("ProxySSLType")))
            {
                target.SetValue("proxy_ssltype", source.GetValue("ProxySSLType"));
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyServer")))
            {
                target.SetValue("proxy_server", source.GetValue("ProxyServer"));
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyUser")))
            {
                target.SetValue("proxy_user", source.GetValue("ProxyUser"));
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyPassword")))
            {
                target.SetValue("proxy_password", source.GetValue("ProxyPassword"));
            }
            if (!IsNullOrEmpty(source.GetValue("ProxyPort")))
            {
                target.SetValue("proxy_port", source.GetValue("ProxyPort"));
            }
            if (!IsNullOrEmpty(source.GetValue("Timeout")))
            {
                target.SetValue("timeout", source.GetValue("Timeout"));
            }
            if (!IsNullOrEmpty(source.GetValue("UseHTTPLight")))
            {
                target.SetValue("UsePlatformHTTP", source.GetValue("UseHTTPLight"));
            }
            if (!IsNullOrEmpty(source.GetValue("UseManagedSecurityAPI")))
            {
                target.SetValue("usemanagedsecurityapi", source.GetValue("UseManagedSecurityAPI"));
            }
            if (!IsNullOrEmpty(source.GetValue("UseHTTPKeepAlive")))
            {
                target.SetValue("usehttpkeepalive", source.GetValue("UseHTTPKeepAlive"));
            }
            string[] internalNames = source.GetNames("IntConfig*");
            foreach (string settingName in internalNames)
            {
                string configName = StringUtil.Substring(settingName, "IntConfig".Length);
                string configValue = source.GetValue(settingName);
                if (IsNullOrEmpty(configName) || IsNullOrEmpty(configValue))
                {
                    throw new ScriptException("Connection Exception", "Internal config name and value cannot be empty.");
                }
                target.SetValue("internalconfig#", configName + "=" + configValue);
            }
        }

        /// <summary>
        /// Copy all the values from one settings collection to another.
        /// If stripNamespace is false, the names will be copied as is; if it
        /// is true, namespace qualifiers will be stripped when copying
        /// (i.e. 'connection:uri' will be copied as 'uri').
        /// </summary>
        public static void MergeSettings(ColumnInfo2 source, ColumnInfo2 target, bool stripNamespace)
        {
            string[] names = source.GetNames("*");
            foreach (string name in names)
            {
                int count = source.GetCount(name);
                string targetName = name;
                if (stripNamespace)
                {
                    int colon = name.IndexOf(":");
                    if (colon != -1)
                    {
                        targetName = StringUtil.Substring(name, colon + 1);
                    }
                }
                for (int i = 0; i < count; i++)
                {
                    target.SetValueAt(targetName, source.GetValueAt(name, i), i);
                }
            }
        }
    }
}
