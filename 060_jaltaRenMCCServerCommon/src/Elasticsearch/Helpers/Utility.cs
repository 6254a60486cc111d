/*
 * Static helpers that send HTTP requests, expand bracketed path placeholders, parse enums, read
 * index names out of JSON, format durations and look up Windows services. The public URL extension
 * methods send one request each through a new RestSharp client and either return the body text or
 * deserialize it, wrapping any failure in an exception that names the URL. Placeholder expansion
 * builds a folder table once, caches it, merges in settings-based entries read fresh on every
 * call, then expands %VARIABLES%. The time helpers log errors and return "(unknown)"; the other
 * helpers log or wrap and rethrow.
 */
extern alias RestSharpNew;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.ServiceProcess;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Net.Security;
using System.Net;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using Newtonsoft.Json;
using RestSharpNew::RestSharp;
using Newtonsoft.Json.Linq;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Helpers
{
    /// <summary>
    /// A bunch of misc helper functions for various things
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public static class Utility
    {
        /// <summary>
        /// Cache of the machine-level placeholder table, left null until the first read of
        /// SpecialFolders fills it; after that it is never rebuilt and only copies of it are handed
        /// out.
        /// </summary>
        private static Dictionary<string, string> mCachedSpecialFolders;

        /// <summary>
        /// Sends a POST with no body and returns the raw response text; failures surface as the
        /// wrapped exception thrown by JsonFromUrl.
        /// </summary>
        public static string ToPostUrl(this string url)
        {
            return JsonFromUrl(url, Method.Post);
        }

        /// <summary>
        /// Sends the given JSON text as the body of a PUT and returns the response text.
        /// </summary>
        public static string PutJsonToUrl(this string url, string json)
        {
            return JsonFromUrl(url, Method.Put, json);
        }

        public static string DeleteFromUrl(this string url)
        {
            return JsonFromUrl(url, Method.Delete);
        }

        /// <summary>
        /// Returns the body of a GET as a string without parsing it; use GetFromUrl for a typed
        /// result.
        /// </summary>
        public static string GetJsonFromUrl(this string url)
        {
            return JsonFromUrl(url, Method.Get);
        }

        /// <summary>
        /// Shared core of the four verb helpers: a null jsonBody sends no body, and a non-success
        /// status is turned into an exception carrying the status code and content.
        /// </summary>
        private static string JsonFromUrl(string url, Method method, string jsonBody = null)
        {
            // The throw for a failed status is caught by this same catch, so callers always get
            // the outer message with the URL, and the status details sit in InnerException.
            try
            {
                // Create a RestClient
                var client = new RestClient();

                // Specify the URL to which the HTTP request should be made
                var request = new RestRequest(url, method);

                // If we have a body to add, add the JSON body to the request
                if (jsonBody != null)
                {
                    request.AddBody(jsonBody);
                }

                // Execute the REST request
                var response = client.Execute(request);

                // Check if the request was successful
                if (response.IsSuccessful)
                {
                    // The request was successful, return the response content
                    return response.Content;
                }
                else
                {
                    // The request failed, throw an exception
                    throw new Exception($"Failed to get JSON from URL. Status Code: {response.StatusCode}, Content: {response.Content}");
                }
            }
            catch (Exception ex)
            {
                // Propagate the exception up the call stack
                throw new Exception("An error occurred while fetching JSON from URL: " + url, ex);
            }
        }

        /// <summary>
        /// GET plus Json.NET deserialization into T; a parse error is wrapped the same way as an
        /// HTTP failure, so both reach the caller as one exception type.
        /// </summary>
        public static T GetFromUrl<T>(this string url)
        {
            try
            {
                // Create a RestClient
                var client = new RestClient();

                // Specify the URL to which the HTTP GET request should be made
                var request = new RestRequest(url, Method.Get);

                // Execute the REST request
                var response = client.Execute(request);

                // Check if the request was successful
                if (response.IsSuccessful)
                {
                    // Deserialize the JSON response content to the specified object type
                    return JsonConvert.DeserializeObject<T>(response.Content);
                }
                else
                {
                    // The request failed, throw an exception
                    throw new Exception($"Failed to get JSON from URL. Status Code: {response.StatusCode}, Content: {response.Content}");
                }
            }
            catch (Exception ex)
            {
                // Propagate the exception up the call stack
                throw new Exception("An error occurred while fetching JSON from URL: " + url, ex);
            }
        }

        /// <summary>
        /// Collects the Name of each non-null entry under the top-level "indices" member; JSON with
        /// no such member, or a JSON null, gives an empty list rather than an error.
        /// </summary>
        public static List<string> GetIndicesFromJson(string json)
        {
            try
            {
                List<string> indices = new List<string>();
                // Deserializing to object gives a Json.NET token, and dynamic lets the member
                // lookups below run against whatever shape the JSON has.
                dynamic data = JsonConvert.DeserializeObject<object>(json);

                if (data != null && data.indices != null)
                {
                    foreach (var index in data.indices)
                    {
                        if (index != null && index.Name != null)
                        {
                            indices.Add(index.Name);
                        }
                    }
                }

                return indices;
            }
            catch (Exception ex)
            {
                // The whole input JSON goes into the log, so the failing payload can be seen next
                // to the message.
                Logger.Log(Level.Error, "An error occurred while deserializing indices from json: [{0}]. {1}", json, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Enum.Parse accepts member names or numeric text and ignores case by default, so "monday"
        /// gives DayOfWeek.Monday; an unknown name throws ArgumentException.
        /// </summary>
        public static T ConvertToEnum<T>(this string value, bool ignoreCase = true)
        {
            return (T)Enum.Parse(typeof(T), value, ignoreCase);
        }

        /// <summary>
        /// Each table key is a regex applied case-insensitively, so "[installdir]\Logs" becomes the
        /// install folder followed by "\Logs"; %VARIABLE% references are expanded only after every
        /// placeholder has been replaced.
        /// </summary>
        public static string ExpandEnvironmentAndSpecialFolders(this string value)
        {
            return Environment.ExpandEnvironmentVariables(SpecialFolders.Aggregate(value,
                                                                                   (current, specialFolder) =>
                                                                                   Regex.Replace(current,
                                                                                                 specialFolder.Key,
                                                                                                 specialFolder.Value,
                                                                                                 RegexOptions.IgnoreCase)));
        }

        /// <summary>
        /// Logging token naming this class, passed to the Logger calls below.
        /// </summary>
        private static Token mToken = new Token(typeof(Utility));

        /// <summary>
        /// Built anew on every access, so changes to the settings values behind these placeholders
        /// are picked up without touching the cached table.
        /// </summary>
        private static Dictionary<string, string> DynamicSpecialFolders
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { @"\[REPORTSDIR\]", BAL.Settings.SettingsCommonWrapper.ReportingDir },
                    { @"\[INSTALLDIR\]", BAL.Settings.SettingsCommonWrapper.InstallDir },
                    { @"\[IVRDIRECTORY\]", System.IO.Path.Combine(BAL.Settings.SettingsCommonWrapper.InstallDir, "Ivr") },
                    { @"\[DATAPROCESSOR\]", System.IO.Path.Combine(BAL.Settings.SettingsCommonWrapper.InstallDir, @"Services\DataProcessor") },
                    { @"\[ENTERPRISEIPADDRESS\]", BAL.Settings.SettingsCommonWrapper.EnterpriseIPAddress },
                    { @"\[ENTERPRISESERVICESURL\]", BAL.Settings.SettingsCommonWrapper.EnterpriseServicesUrl },
                    { @"\[COMPUTERNAME\]", BAL.Settings.SettingsCommonWrapper.ComputerName },
                    {  @"\[DATABASEDIR\]", System.IO.Path.Combine(BAL.Settings.SettingsCommonWrapper.InstallDir, "Database") }
                };
            }
        }

        /// <summary>
        /// Returns a new dictionary each time: the cached machine entries plus the current settings
        /// entries, so a caller that edits the result does not change the cache.
        /// </summary>
        public static Dictionary<string, string> SpecialFolders
        {
            get
            {
                // if the dictionary hasn't been created, do it now
                if (mCachedSpecialFolders == null)
                {
                    // If the runtime is the 64-bit one, its path is rewritten to the 32-bit
                    // folder; for example ...\Framework64\vX\ becomes ...\framework\vX\. The whole
                    // path ends up lowercased, and the new path is not checked for existence.
                    var runtimeDir = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();

                    if (runtimeDir.ToLower().Contains(@"\framework64\"))
                    {
                        runtimeDir = runtimeDir.ToLower().Replace(@"\framework64\", @"\framework\");
                    }

                    var osversion = new Framework.Common.Windows.OperatingSystemVersion().Current;
                    // On a 64-bit OS newer than the Windows7 value, Sysnative is used; it lets a
                    // 32-bit process reach the real System32 without file-system redirection.
                    // Otherwise the plain System folder is used.
                    var systemFolder = Environment.Is64BitOperatingSystem && osversion.OSVersion > Framework.Common.Windows.OSVersionInfo.Windows7 ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "sysnative") : Environment.GetFolderPath(Environment.SpecialFolder.System);

                    // The reverse of the rewrite above: the 32-bit runtime path is switched to its
                    // Framework64 twin, but only if that folder exists, so on a machine without it
                    // the entry falls back to the running runtime folder.
                    var framework64Folder = System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory();
                    // 64bit framework - fid the 64bit equivalent
                    if (framework64Folder.ToLower().Contains(@"\framework\"))
                    {
                        var value = framework64Folder.ToLower().Replace(@"\framework\", @"\framework64\");
                        if (Directory.Exists(value))
                        {
                            framework64Folder = value;
                        }
                    }

                    // the basic special folders that appear in the dictionary. be carefult with actual entries in a path, as the replace in these instances is case sensitive
                    // i KNOW they're in alpha order, but they need to come In this sequence or incorrect paths are arrived at
                    mCachedSpecialFolders = new Dictionary<string, string>
                    {
                        { @"\[DESKTOP\]", Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory) },
                        { @"\[STARTUP\]", Environment.GetFolderPath(Environment.SpecialFolder.Startup) },
                        { @"\[MITELMETRO\]", $@"{Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)}\Microsoft\Windows\Start Menu\Programs\Elderix" },

                        { @"\[FRAMEWORK32FOLDER\]", runtimeDir },

                        { @"\[FRAMEWORK64FOLDER\]", framework64Folder },

                        { @"\[SYSTEMFOLDER\]", systemFolder },

                        { @"\[SYSTEMFOLDER32\]", Environment.GetFolderPath(Environment.SpecialFolder.System) },

                        { @"\[FRAMEWORKFOLDER\]", System.Runtime.InteropServices.RuntimeEnvironment.GetRuntimeDirectory() },

                        // [WINDOWSDIR] Corresponds to SpecialFolder.Windows.
                        // [WINDOWS] is provided as an alias.
                        { @"\[WINDOWSDIR\]", Environment.GetFolderPath(Environment.SpecialFolder.Windows) },
                        { @"\[WINDOWS\]",    Environment.GetFolderPath(Environment.SpecialFolder.Windows) },

                        // [SYSTEM] Corresponds to SpecialFolder.System.
                        { @"\[SYSTEM\]", Environment.GetFolderPath(Environment.SpecialFolder.System) },
                        { @"\[MACHINE\]", Dns.GetHostName() },

                        // [SHELLSYSTEMFOLDER] Corresponds to the system directory.
                        { @"\[SHELLSYSTEMFOLDER\]", Environment.SystemDirectory },

                        // [SHELLFRAMEWORKFOLDER] Corresponds to the runtime directory.
                        { @"\[SHELLFRAMEWORKFOLDER\]", RuntimeEnvironment.GetRuntimeDirectory() },

                        { @"\[DEPLOYDIR\]", new FileInfo(Assembly.GetAssembly(typeof(Utility)).Location).Directory.FullName },

                        { @"\[SYSTEM32\]", string.Format(@"{0}\", Path.Combine(Environment.GetEnvironmentVariable("windir"), "System32")) },

                        {  @"\[CURRENTDIRECTORY\]", new FileInfo(Assembly.GetAssembly(typeof(Utility)).Location).DirectoryName },

                        { @"\[STARTMENU\]", EnvironmentEx.GetFolderPath( EnvironmentEx.SpecialFolders.CommonDocuments) },

                        { @"\[MITELSTARTMENU\]", Path.Combine(EnvironmentEx.GetFolderPath( EnvironmentEx.SpecialFolders.CommonDocuments), @"Elderix") }

                    };
                }

                // Copying first keeps the cached table unchanged when the settings-based entries
                // are added; none of their keys match a cached key.
                var folders = new Dictionary<string, string>(mCachedSpecialFolders);
                folders.AddAll(DynamicSpecialFolders);

                return folders;
            }
        }

        /// <summary>Gets the estimated time based on size and transfer rate.</summary>
        /// <param name="size">Size</param>
        /// <param name="countPerSecond">Transfer rate</param>
        /// <returns>Estimated formated time.</returns>
        public static string GetEstimatedTimeFormatted(double size, long countPerSecond = 0)
        {
            // Rate used when countPerSecond is zero, so the division never divides by zero.
            const long defaultBandWidth = 36000000;     // Tweak as needed.

            try
            {
                // Seconds are size divided by rate: 72000000 at the default rate is 2 seconds,
                // which rounding turns into "1 minute". TimeSpan.FromSeconds throws on NaN or
                // out-of-range results, and the catch below turns that into "(unknown)".
                return FormatTimeAsString(TimeSpan.FromSeconds(size / (countPerSecond == 0 ? defaultBandWidth : countPerSecond)), true);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mToken, "Failed to get estimated time. {0}", ex);
                return "(unknown)";
            }
        }

        /// <summary>
        /// Formats a <see cref="TimeSpan"/> into a human readable string
        /// </summary>
        /// <param name="time"></param>
        /// <param name="roundUpToNearestMinute"></param>
        /// <returns></returns>
        public static string FormatTimeAsString(TimeSpan time, bool roundUpToNearestMinute = false)
        {
            try
            {
                // round up to nearest min - ex. 0.01s == 1mins
                if (roundUpToNearestMinute)
                {
                    // Anything under 60 seconds, including zero or negative spans, becomes exactly
                    // one minute.
                    if (time.TotalSeconds < 60)
                    {
                        time = new System.TimeSpan(0, 1, 0);
                    }
                    else if (time.TotalSeconds > 0)
                    {
                        // Every span of 60 seconds or more gets one minute added and its seconds
                        // are hidden further down. So 90 s becomes 2 min 30 s, shown as "2
                        // minutes", and exactly 60 s shows as "2 minutes".
                        time = time.Add(System.TimeSpan.FromMinutes(1));
                    }
                }

                var sb = new StringBuilder();

                // Each part is added only when non-zero, with a comma before it if an earlier part
                // was added; for example 1 day 0 hours 5 minutes gives "1 day, 5 minutes".
                if (time.Days > 0)
                {
                    sb.Append($"{time.Days} day{(time.Days == 1 ? String.Empty : "s")}");
                }

                if (time.Hours > 0)
                {
                    sb.Append($"{(time.Days > 0 ? ", " : String.Empty)}");
                    sb.Append($"{time.Hours} hour{(time.Hours == 1 ? String.Empty : "s")}");
                }

                if (time.Minutes > 0)
                {
                    sb.Append($"{(time.Days > 0 || time.Hours > 0 ? ", " : String.Empty)}");
                    sb.Append($"{time.Minutes} minute{(time.Minutes == 1 ? String.Empty : "s")}");
                }

                // Seconds appear only without rounding, so 3725 s unrounded gives "1 hour, 2
                // minutes, 5 seconds". A span under one second gives an empty string.
                if (!roundUpToNearestMinute && time.Seconds > 0)
                {
                    sb.Append($"{(time.Days > 0 || time.Hours > 0 || time.Minutes > 0 ? ", " : String.Empty)}");
                    sb.Append($"{time.Seconds} second{(time.Seconds == 1 ? String.Empty : "s")}");
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mToken, "Failed to format TimeSpan {0}. {1}", time, ex);
                return "(unknown)";
            }
        }

        /// <summary>Check if the service exists.</summary>
        /// <param name="serviceName">Service name id.</param>
        public static bool ServiceExists(string serviceName)
        {
            try
            {
                // Lists the services on the local host name and compares ServiceName with ==, so
                // the match is exact and case-sensitive; display names are not checked.
                return ServiceController.GetServices(Dns.GetHostName()).FirstOrDefault(s => s.ServiceName == serviceName) != null;
            }
            catch (Exception ex)
            {
                // Lookup failures are logged with the service name and rethrown, so the caller
                // must handle them; a missing service simply returns false.
                Logger.Log(Level.Error, mToken, "Failed check if service {0} exists. {1}", serviceName, ex);
                throw ex;
            }
        }
    }
}
