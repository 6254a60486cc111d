using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.IO;
using System.Threading;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Logging;
using System.Net;
using System.Net.NetworkInformation;
using System.Security.Principal;


namespace jaltaRen.Framework.Common.Utils
{
    /// <summary>
    /// Helper to manipulate and check existence of service, number, guid...
    /// </summary>
    public class Helper
    {
        #region Check Guid string

        /// <summary>
        /// Checks if a string represents a Guid GlobalUniqueIdentifier 
        /// </summary>
        /// <param name="guid">The string to check.</param>
        /// <returns>Returns true if the string has the correct format.</returns>
        public static bool IsGuid(string guid)
        {
            // Null or empty input returns false without building the regex.
            if (!string.IsNullOrEmpty(guid))
            {
                // Accepts 8-4-4-4-12 hex groups, either bare or enclosed in a matching pair of
                // braces.
                Regex validGuid = new Regex(@"^(?<b>\{)?([0-9a-fA-F]){8}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){4}-([0-9a-fA-F]){12}(?(b)\})$");
                return validGuid.IsMatch(guid);
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Joins element strings with commas and no trailing separator, e.g. {1,2,3} gives "1,2,3";
        /// an empty array gives "". A null element throws on ToString.
        /// </summary>
        public static string ConcatArray<T>(T[] array)
        {
            StringBuilder sb = new System.Text.StringBuilder();
            foreach (T element in array)
            {
                sb.Append(element.ToString());
                sb.Append(",");
            }
            // Drops the comma appended after the last element; skipped when the array was empty.
            if (sb.Length > 0) { sb = sb.Remove(sb.Length - 1, 1); }
            return sb.ToString();
        }

        #region Check Number and String

        /// <summary>
        /// Verifies a file is locked.
        /// </summary>
        /// <param name="strFullFileName">Absolute path of the file.</param>
        /// <returns>Returns true if the file is locked.</returns>
        public static bool FileIsLocked(string strFullFileName)
        {
            bool blnReturn = false;
            
            try
            {
                // A missing file is not created; a nonexistent path returns false.
                FileStream fs = File.Open(strFullFileName, FileMode.Open, FileAccess.Read, FileShare.None);
                fs.Close();
            }
            catch (FileNotFoundException)
            {
            }
            catch (IOException)
            {
                // Only IOException counts as locked; access-denied or bad-path exceptions are not
                // caught and reach the caller.
                blnReturn = true;
            }
           
            return blnReturn;
        }

        /// <summary>
        /// Clears attributes on files in directoryPath and its subdirectories before a recursive
        /// delete so read-only files do not block the delete.
        /// </summary>
        public static void DeleteDirectory(string directoryPath, bool recursive)
        {
            //Iterate over files (including subdirectories) and set attributes to normal 
            if (recursive)
                foreach (string file in Directory.GetFiles(directoryPath, "*", SearchOption.AllDirectories))
                {
                    FileInfo fileInfo = new FileInfo(file);
                    File.SetAttributes(fileInfo.FullName, System.IO.FileAttributes.Normal);
                    File.Delete(fileInfo.FullName);
                }

            //Now we can set attributes to top directory (if necessary) and delete it 
            File.SetAttributes(directoryPath, System.IO.FileAttributes.Normal);
            // With recursive false this throws if directoryPath still holds files or
            // subdirectories.
            Directory.Delete(directoryPath, recursive);
        }

        /// <summary>
        /// Get all the files proceeding recursively from a specified search directory
        /// </summary>
        /// <param name="dirInfo">the directory to start the file search</param>
        /// <param name="searchPattern">the file extension wildcard pattern</param>
        /// <returns></returns>
        public static IEnumerable<FileInfo> GetAllFiles(DirectoryInfo dirInfo, string searchPattern)
        {
            // Depth-first: files of subdirectories are yielded before the files of the current
            // directory. Lazy, so I/O errors surface during enumeration, not at the call.
            foreach (DirectoryInfo subDir in dirInfo.GetDirectories())
                foreach (FileInfo f in GetAllFiles(subDir, searchPattern))
                    yield return f;

            foreach (FileInfo f in dirInfo.GetFiles(searchPattern))
                yield return f;
        }

        /// <summary>
        /// Check if a windows service is installed on the local machine.
        /// </summary>
        /// <param name="serviceName">The nam of the service.</param>
        /// <returns>Return true if the service is installed.</returns>
        public static bool IsServiceInstalled(string serviceName)
        {
            // Comparison is exact and case-sensitive on ServiceName; display names are not
            // matched.
            ServiceController[] services = ServiceController.GetServices();
            foreach (ServiceController ctrl in services)
            {
                if (ctrl.ServiceName == serviceName)
                    return true;
            }
            return false;

        }


        /// <summary>
        /// Stops the specified service.
        /// </summary>
        /// <param name="serviceName">Name of the service to stop.</param>
        public static void StopService(string serviceName)
        {
            try
            {
                ServiceController oServiceCtrl = new ServiceController(serviceName);
                // Only a running service is stopped; stopped, paused or pending services are left
                // alone.
                if ((oServiceCtrl != null) && (oServiceCtrl.Status == ServiceControllerStatus.Running))
                {
                    Logger.Log(Framework.Common.Logging.Level.Info, serviceName);
                    oServiceCtrl.Stop();
                    // Waits up to 20 seconds; on timeout WaitForStatus throws and the catch below
                    // logs it.
                    oServiceCtrl.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 20));
                    // Extra fixed 5 second pause after the stop, so a call can block about 25
                    // seconds in total.
                    Thread.Sleep(5000);
                }
            }
            catch (Exception oErr)
            {
                // Failures, including an unknown service name, are logged and not rethrown.
                Logger.Log(Level.Error, "Can't stop service {0}", oErr);
            }
        }

        #region Get Type by name

        /// <summary>
        /// Gets the type of a object describe by its name.
        /// </summary>
        /// <param name="assembly">Assembly where the type should be defined.</param>
        /// <param name="typeName">Name of the object.</param>
        /// <returns>Returns the type of the object.</returns>
        public static Type GetTypeByName(Assembly assembly, string typeName)
        {
            // Returns null when nothing matches.
            Type myType = null;
            // Get the types defined in the specified assembly.
            Type[] types = assembly.GetTypes();

            foreach (Type type in types)
            {
                // A case-insensitive exact match on Name or FullName wins; otherwise the first
                // substring match in GetTypes order is used. A null typeName throws.
                if (string.Equals(type.Name, typeName, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(type.FullName, typeName, StringComparison.OrdinalIgnoreCase))
                    return type;
                if (myType == null && (type.Name.ToLower().Contains(typeName.ToLower()) ||
                    type.FullName.ToLower().Contains(typeName.ToLower())))
                {
                    myType = type;
                }
            }

            return myType;
        }

        #endregion

        /// <summary>
        /// Verify if a date version is larger or equal than the another date version.
        /// The version can be written under the following formats:
        /// - Major.Minor.MMDDY.Iteration
        /// - Major.Minor.MDDY.Iteration
        /// </summary>
        /// <param name="first">The first date version to compare.</param>
        /// <param name="second">The second date to compare.</param>
        /// <returns>Returns true if the first is newer than or equal to the second.</returns>
        public static bool IsFirstDateVersionStringLargerThanOrEqualToSecond(string first, string second)
        {
            // Version parsing here runs before the null checks of the called method, so null or
            // bad input throws from the Version constructor.
            Version dtVersionFirst = new Version(first);
            Version dtVersionSecond = new Version(second);

            // Version equality compares all components, so "1.0.1211.0" equals only itself; the
            // date rules are applied only when the strings differ.
            if (dtVersionFirst == dtVersionSecond)
                return true;

            return IsFirstDateVersionStringLargerThanSecond(first, second);

        }

        /// <summary>
        /// From all the languague codes, we return a 2D dictionary with all the readable language names to be displayed with their corresponding codes (to be saved/used in DB).
        /// </summary>
        /// <returns>Dictionary of culture Codes to Readable language names</returns>
        public static Dictionary<string, string> GetSupportedLanguageList()
        {
            // A new dictionary is built on every call, so callers may modify the result freely.
            return new Dictionary<string, string>()
            {
                { "zh-CN", "Chinese (Simplified)" },
                { "nl-NL", "Dutch (Netherlands)" },
                { "en-GB", "English (United Kingdom)" },
                { "en-US", "English (United States)" },
                { "fr-CA", "French (Canada)" },
                { "fr-FR", "French (France)" },
                { "de-DE", "German (Germany)" },
                { "it-IT", "Italian (Italy)" },
                { "pt-BR", "Portuguese (Brazil)" },
                { "ru-RU", "Russian (Russia)" },
                { "es-CL", "Spanish (Chile)" },
                { "es-ES", "Spanish (Spain)" },
                { "sv-SE", "Swedish (Sweden)" },
                { "nb-NO", "Norwegian (Norway)" }
            };
        }
        /// <summary>
        /// Verify if a date version is larger than the another date version.
        /// The version can be written under the following formats:
        /// - Major.Minor.MMDDY.Iteration
        /// - Major.Minor.MDDY.Iteration
        /// </summary>
        /// <param name="first">The first date version to compare.</param>
        /// <param name="second">The second date to compare.</param>
        /// <returns>Returns true if the first is newer than the second.</returns>
        public static bool IsFirstDateVersionStringLargerThanSecond(string first, string second)
        {
            if (string.IsNullOrEmpty(first))
                throw new ArgumentNullException("first", "you must supply two valid jaltaRen custom date strings to be compared (Major.Minor.MMDDY.Iteration)");
            if (string.IsNullOrEmpty(second))
                throw new ArgumentNullException("second", "you must supply two valid jaltaRen custom date strings to be compared (Major.Minor.MMDDY.Iteration)");

            try
            {

                // Parsing validates the overall numeric shape; a string with fewer than three
                // parts fails when indexing the split result below.
                Version dtVersionFirst = new Version(first);
                Version dtVersionSecond = new Version(second);


                //major or minor versions are not equal
                if (dtVersionFirst.Major > dtVersionSecond.Major)
                    return true;
                if (dtVersionFirst.Major < dtVersionSecond.Major)
                    return false;

                // A lower minor with the same major returns false; only equal major and minor
                // reach the date compare.
                if (dtVersionFirst.Major == dtVersionSecond.Major && dtVersionFirst.Minor > dtVersionSecond.Minor)
                    return true;
                if (dtVersionFirst.Minor < dtVersionSecond.Minor)
                    return false;

                //at this point we have ##.##.MMDDY.iteration (11.0.82911.0)
                //with regular expression we should be able to split

                string[] firstSplit = first.Split('.');
                // The third part is read as text so its leading digits keep their position: 4
                // chars is MDDY, 5 chars is MMDDY.
                string[] secondSplit = second.Split('.');

                //4 for 1.0.1211.0   5 for 11.0.21311.0
                if (firstSplit[2].Length != 4 && firstSplit[2].Length != 5)
                    throw new ArgumentException("Date component is not in the correct format.  Must be either Major.Minor.MMDDY.Iteration or Major.Minor.MDDY.Iteration", "first");

                if (secondSplit[2].Length != 4 && secondSplit[2].Length != 5)
                    throw new ArgumentException("Date component is not in the correct format.  Must be either Major.Minor.MMDDY.Iteration or Major.Minor.MDDY.Iteration", "second");

                //year
                int firstYear = Convert.ToInt32(firstSplit[2].Length == 4 ? firstSplit[2].Substring(3, 1) : firstSplit[2].Substring(4, 1));
                int secondYear = Convert.ToInt32(secondSplit[2].Length == 4 ? secondSplit[2].Substring(3, 1) : secondSplit[2].Substring(4, 1));

                //month
                int firstMonth = Convert.ToInt32(firstSplit[2].Length == 4 ? firstSplit[2].Substring(0, 1) : firstSplit[2].Substring(0, 2));
                int secondMonth = Convert.ToInt32(secondSplit[2].Length == 4 ? secondSplit[2].Substring(0, 1) : secondSplit[2].Substring(0, 2));

                //day
                int firstDay = Convert.ToInt32(firstSplit[2].Length == 4 ? firstSplit[2].Substring(1, 2) : firstSplit[2].Substring(2, 2));
                int secondDay = Convert.ToInt32(secondSplit[2].Length == 4 ? secondSplit[2].Substring(1, 2) : secondSplit[2].Substring(2, 2));


                // Year is compared first, then month, then day, then the Iteration part.
                if (firstYear > secondYear)
                    return true;

                if (firstMonth > secondMonth && firstYear == secondYear)
                    return true;

                if (firstYear == secondYear && firstMonth == secondMonth && firstDay > secondDay)
                    return true;

                if (firstYear == secondYear && firstMonth == secondMonth && firstDay == secondDay && dtVersionFirst.Revision > dtVersionSecond.Revision)
                    return true;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }

            return false;
        }
        #endregion

        #region IPv6 to IPv4
        /// <summary>
        /// Resolves the address through DNS and returns the last IPv4 address in the host entry; on
        /// any failure or no IPv4 result, the input string is returned unchanged.
        /// </summary>
        public static string ConvertIPv6ToIPv4Address(string ipAddress)
        {
            string retVal = ipAddress;
            try
            {
                IPAddress ipv6Address = IPAddress.Parse(ipAddress);
                IPHostEntry hostEntry = Dns.GetHostEntry(ipv6Address);
                foreach (IPAddress IPadd in hostEntry.AddressList)
                {
                    if (IPadd.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                        retVal = IPadd.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Returns the host name with the machine's domain suffix removed and sets domainName to
        /// that domain; on failure returns the input and domainName stays "".
        /// </summary>
        public static string GetHostName(string hostNameOrAddress, out string domainName)
        {
            domainName = "";
            try
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(hostNameOrAddress);
                if (ipHostEntry != null)
                {
                    // Get the hostname from the hostentry.
                    string hostName = ipHostEntry.HostName;
                    Logger.Log(Framework.Common.Logging.Level.Info, "GetHostName Hostname [{0}]", hostName);
                    // Remove the domain prefix if possible.
                    string dName = string.Empty;
                    try
                    {
                        dName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(ex);
                    }
                    Logger.Log(Framework.Common.Logging.Level.Info, "GetHostName Domain [{0}]", dName);
                    if (!string.IsNullOrEmpty(dName))
                    {
                        // Uses the last occurrence of the domain, case-insensitive, e.g.
                        // "pc1.corp.local" with domain "corp.local" gives index 4.
                        int index = hostName.LastIndexOf(dName, StringComparison.InvariantCultureIgnoreCase);
                        // domainName is set whenever the machine has a domain, even if the host
                        // name did not contain it.
                        domainName = dName;
                        if (index != -1)
                        {
                            // index - 1 also drops the dot before the domain, giving "pc1"; if the
                            // domain is found at index 0 this length is -1 and throws, which the
                            // outer catch logs.
                            hostName = hostName.Substring(0, (index - 1));
                        }
                    }
                    Logger.Log(Framework.Common.Logging.Level.Info, "GetHostName [{0}]", hostName);
                    return hostName;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }

            return hostNameOrAddress;
        }

        /// <summary>
        /// Reads a whole file with caller-chosen sharing, so a file another process holds open can
        /// still be read if fShare allows it.
        /// </summary>
        public static byte[] ReadAllBytes(string path, FileAccess fAccess, FileShare fShare)
        {
            byte[] bytes;
            using (FileStream fileStream = new FileStream(path, FileMode.Open, fAccess, fShare))
            {
                int index = 0;
                long length = fileStream.Length;
                // A byte array is limited to int.MaxValue elements, so larger files are rejected.
                if (length > int.MaxValue)
                    throw new IOException("File too long");
                int count = (int)length;
                bytes = new byte[count];
                // Read may return fewer bytes than asked, so it loops until the full length is
                // read.
                while (count > 0)
                {
                    int n = fileStream.Read(bytes, index, count);
                    // A zero read means the file shrank after Length was taken.
                    if (n == 0)
                        throw new InvalidOperationException("End of file reached before expected");
                    index += n;
                    count -= n;
                }
            }
            return bytes;
        }
        #endregion

        /// <summary>
        /// Get Window's AD user name
        /// </summary>
        public static string GetADUserName()
        {
            string userName = string.Empty;
            try
            {
                WindowsIdentity windowsIdentity = WindowsIdentity.GetCurrent();
                if (windowsIdentity != null)
                {
                    userName = windowsIdentity.Name.Substring(windowsIdentity.Name.LastIndexOf('\\') + 1);
                }

            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return userName;
        }

        /// <summary>
        /// Replaces each run of characters that a file name cannot hold with an underscore, so a
        /// name such as a mail sender's can go into a log file name.
        /// </summary>
        public static string CleanFileName(string name)
        {
            return Regex.Replace(name, string.Format("[{0}]+", Regex.Escape(new string(Path.GetInvalidFileNameChars()))), "_");
        }
    }
}
