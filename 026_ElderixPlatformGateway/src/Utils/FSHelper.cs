/*
 * Turns raw FreeSWITCH text into forms the gateway uses: event-socket text becomes a key/value
 * map, raw events and web API JSON become ConversationEvent objects through
 * FreeSwitchEventProcessor, sofia channel strings shrink to device numbers, and reply text becomes
 * a RETURN_CODE. ParseFSEvent feeds ConvertRawDataIntoConversationEvent and upper-cases every
 * header name, so lookups in its map need upper-case keys. Several parsers catch exceptions, log
 * them and return whatever they had built so far.
 */
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.Freeswitch;
using Elderix.PlatformGateway.Messaging;
using Newtonsoft.Json;
using jaltaRen.Framework.Common.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Elderix.PlatformGateway.Utils
{
    public static class FSHelper
    {
        /// <summary>
        /// Checks if string value contains another specified string  with specified comparison mode.
        /// </summary>
        public static bool Contains(this string source, string value, StringComparison compareMode)
        {
            var isFound = false;
            try
            {
                // Returns false rather than throwing when source is null or empty or value is
                // null; an empty value matches any non-empty source, because IndexOf returns 0 for
                // it.
                if (!string.IsNullOrEmpty(source) && value != null)
                {
                    isFound = source.IndexOf(value, compareMode) >= 0;
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }
            return isFound;
        }

        /// <summary>
        /// Splits the text on newlines and treats each line containing a colon as a header, e.g.
        /// "Caller-ANI: 1001" gives key CALLER-ANI with value 1001; the value is trimmed and
        /// URL-decoded, so a '+' in it turns into a space.
        /// </summary>
        public static IDictionary<string, string> ParseFSEvent(this string rawData)
        {
            var keysValueMap = new Dictionary<string, string>();
            try
            {
                if (!string.IsNullOrEmpty(rawData))
                {
                    var splitRawData = rawData.Split(new[] { '\n' });
                    foreach (var keyValue in splitRawData)
                    {
                        // Only the first colon splits the line, so values such as times or SIP
                        // URIs keep their own colons.
                        var delimitIndex = keyValue.IndexOf(':');
                        if (delimitIndex != -1)
                        {
                            string key = keyValue.Substring(0, delimitIndex).Trim().ToUpperInvariant();
                            string val = keyValue.Substring(delimitIndex + 1).Trim();
                            // For a repeated header the first value wins and later lines with the
                            // same name are dropped.
                            if (!keysValueMap.ContainsKey(key))
                            {
                                keysValueMap.Add(key, WebUtility.UrlDecode(val));
                            }
                        }
                        else if (keyValue.StartsWith("-ERR"))
                        {
                            // Reached only by lines without a colon, so a bare "-ERR ..." or "+OK
                            // ..." body sets the status and keeps the whole line as the result. A
                            // second such line makes Add throw, and the catch returns the map
                            // built so far.
                            keysValueMap.Add("COMMANDSTATUS", "ERROR");
                            keysValueMap.Add("COMMANDRESULT", keyValue);
                        }
                        else if (keyValue.StartsWith("+OK"))
                        {
                            keysValueMap.Add("COMMANDSTATUS", "OK");
                            keysValueMap.Add("COMMANDRESULT", keyValue);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return keysValueMap;
        }

        /// <summary>
        /// Finds the "rows": marker, drops the last character of the input, and deserializes what
        /// lies between as a list of string maps; the input must therefore end right after the rows
        /// array, as in {...,"rows":[...]}. A null input throws inside the try, and an empty list
        /// is returned.
        /// </summary>
        internal static List<ConversationEvent> GetActiveCallsFromWebApi(string webRawJsonData)
        {
            List<ConversationEvent> activeCalls = new List<ConversationEvent>();
            List<Dictionary<string, string>> listOfCalls = new List<Dictionary<string, string>>();
            try
            {
                string key = "\"rows\":";
                int index = webRawJsonData.IndexOf(key);
                if (index > 0)
                {
                    index = index + key.Length;
                    listOfCalls = JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(webRawJsonData.Substring(index, webRawJsonData.Length - index - 1));
                }

                if (listOfCalls.Count > 0)
                {
                    // One dictionary is reused: each row fills it, it goes to a new
                    // FreeSwitchEventProcessor, then it is cleared, so anything holding on to it
                    // sees it emptied.
                    Dictionary<string, string> upperCaseKeys = new Dictionary<string, string>();
                    foreach (var call in listOfCalls)
                    {
                        foreach (var keyValue in call)
                        {
                            // Two keys in a row that differ only by case make Add throw, which
                            // ends processing of all remaining rows.
                            upperCaseKeys.Add(keyValue.Key.ToUpper(), keyValue.Value);
                        }
                        activeCalls.Add(new FreeSwitchEventProcessor(upperCaseKeys).GetFsEventWithKey("callstate"));
                        upperCaseKeys.Clear();
                    }
                }
                Logger.Log(Level.Info, "GetActiveCallsFromWebApi success. listOfCalls.Count={0}", listOfCalls.Count);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return activeCalls;
        }

        /// <summary>
        /// Returns true when a sofia/internal/ or sofia/external/ channel has a non-empty part up
        /// to '@', or a sofia/gateway/ channel has text after its gateway name. For example
        /// sofia/internal/1001@host is true, while sofia/internal/1001 without '@' is false.
        /// </summary>
        public static bool IsEndpointOrQueue(string sipAddress)
        {
            if (string.IsNullOrEmpty(sipAddress))
            {
                return false;
            }

            Match matchSipInternal = Regex.Match(sipAddress, @"(?<=sofia\/internal\/).*?(?=@)");
            Match matchSipExternal = Regex.Match(sipAddress, @"(?<=sofia\/external\/).*?(?=@)");
            Match matchSipGatway = Regex.Match(sipAddress, @"(?<=sofia\/gateway\/.*\/).*");
            // These patterns have no capture groups, so Groups.Count is always 1 and only a
            // non-empty match decides.
            if (matchSipInternal.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipInternal.Groups[0].Value))
            {
                return true;
            }

            if (matchSipExternal.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipExternal.Groups[0].Value))
            {
                return true;
            }

            if (matchSipGatway.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipGatway.Groups[0].Value))
            {
                return true;
            }

            return false;
        }

        public static string GetDeviceNumber(this string sipAddress)
        {
            if (string.IsNullOrEmpty(sipAddress))
            {
                return string.Empty;
            }

            Match matchSipInternal = Regex.Match(sipAddress, @"(?<=sofia\/internal\/).*?(?=(?:@|$))");
            Match matchSipExternal = Regex.Match(sipAddress, @"(?<=sofia\/external\/).*?(?=(?:@|$))");
            Match matchSipGatway = Regex.Match(sipAddress, @"(?<=sofia\/gateway\/.*?\/).*?(?=(?:@|$))");
            string sipInString = sipAddress;
            if (matchSipInternal.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipInternal.Groups[0].Value))
            {
                sipInString = matchSipInternal.Groups[0].Value.Replace("sip:", string.Empty);
            }
            else if (matchSipExternal.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipExternal.Groups[0].Value))
            {
                sipInString = matchSipExternal.Groups[0].Value.Replace("sip:", string.Empty);
            }
            else if (matchSipGatway.Groups.Count == 1 && !string.IsNullOrEmpty(matchSipGatway.Groups[0].Value))
            {
                sipInString = matchSipGatway.Groups[0].Value.Replace("sip:", string.Empty);
            }
            return GetNumberFromSIP(sipInString);

        }

        /// <summary>
        /// Returns the text between "sip:" and the next '@', or the input unchanged when there is
        /// none; "sip:2002@pbx" gives 2002, while "2002" stays 2002.
        /// </summary>
        private static string GetNumberFromSIP(string sipAddress)
        {
            Match number = Regex.Match(sipAddress, @"(?<=sip:).*?(?=@)");
            if (number.Value != String.Empty)
            {
                return number.Value;
            }
            return sipAddress;
        }

        internal static ConversationEvent ConvertRawDataIntoConversationEvent(string rawData)
        {
            // The upper-case key matches how ParseFSEvent stores header names.
            return new FreeSwitchEventProcessor(ParseFSEvent(rawData)).GetFsEventWithKey("CHANNEL-CALL-STATE");
        }

        public static string AppendVariable(this string customSIPHeader)
        {
            // No case change is made, so X-Elderix-IsACD becomes VARIABLE_X-Elderix-IsACD.
            return string.Format("VARIABLE_{0}", customSIPHeader);
        }

        /// <summary>
        /// Skips the leading lines of a reply (2 for command/reply, 5 for api/response, none
        /// otherwise) and then scans every remaining line. Each non-empty line overwrites
        /// returnCode, so the last one decides, e.g. lines "+OK", "value" give SUCCESS, while
        /// "value", "-ERR no reply" give FAILURE. Empty text or an exception leaves FAILURE.
        /// </summary>
        public static RETURN_CODE GetReturnCode(string rawData)
        {
            var returnCode = RETURN_CODE.FAILURE;
            try
            {
                if (!string.IsNullOrEmpty(rawData))
                {
                    int startIndex = 0;
                    if (rawData.Contains("command/reply"))
                    {
                        startIndex = 2;
                    }
                    else if (rawData.Contains("api/response"))
                    {
                        startIndex = 5;
                    }
                    var apiResponseArray = rawData.Split(new[] { '\n' }).Skip(startIndex);
                    // The trailing ToList makes the predicate run over every line, and its
                    // assignments to returnCode carry the result.
                    var response = apiResponseArray.Where
                    (
                        str =>
                            {
                                var isResultFound = false;
                                // %2BOK is the URL-encoded form of +OK, so encoded replies also
                                // count as success; this test comes first, so any line containing
                                // +OK wins over the checks below.
                                if (str.Contains("+OK") || str.Contains("%2BOK"))
                                {
                                    //Mostly single digit Command Returns OK.
                                    returnCode = RETURN_CODE.SUCCESS;
                                }
                                else if (str.Contains("_undef_"))
                                {
                                    //Try of Get Var of Undef Variable Returns _undef_
                                    returnCode = RETURN_CODE.FAILURE;
                                }
                                else if (str.StartsWith("-ERR") || str.StartsWith("Reply-Text: -ERR"))
                                {
                                    // -ERR at the start of a line or inside a Reply-Text header
                                    // marks failure.
                                    returnCode = RETURN_CODE.FAILURE;
                                }
                                else if(!string.IsNullOrEmpty(str))
                                {
                                    //Typically Returns the Expected Value for the Variable requested for Get type
                                    isResultFound = true;
                                    // Any other non-empty line, such as the value returned for a
                                    // variable, counts as success.
                                    returnCode = RETURN_CODE.SUCCESS;
                                }
                                return isResultFound;
                            }
                    ).ToList();
                }
                else
                {
                    Logger.Log(Level.Warn, "{0} - Failed to generate CommandResponse - RawData is empty");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            return returnCode;
        }
    }
}
