/*
 * Provides shared helpers for the provisioner. It finds and sets attributes on the first matching
 * XML element of a parameter list, filters request pairs into add form, builds the JSON status
 * responses, which are logged before being returned, and strips spaces. It also holds format
 * strings for FreeSWITCH variable assignments.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using FreeSWITCH;
using Newtonsoft.Json;
using jaltaRen.BAL.Settings;

namespace Elderix.FreeSwitch_Provisioner
{
    public static class Utility
    {
        public static readonly string MusicOnHoldData = "hold_music=local_stream://{0}";
        public static readonly string BindServerIPData = "bind_server_ip={0}";
        public static readonly string ExternalRtpIpData = "external_rtp_ip={0}";
        public static readonly string ExternalSipIpData = "external_sip_ip={0}";
        public static readonly string GlobalCodecPrefData = "global_codec_prefs={0}";
        public static readonly string OutboundCodecPrefData = "outbound_codec_prefs={0}";
        public static readonly string LocalIPV4Data = "local_ip_v4={0}";

        /// <summary>
        /// Pairs whose key starts with "old" are dropped, and a leading "new" is cut from the rest.
        /// For example, [("oldname","a"),("newname","b"),("port","5060")] becomes
        /// [("name","b"),("port","5060")]. A null key throws.
        /// </summary>
        public static List<KeyValuePair<string, string>> CreateAddKeyValue(List<KeyValuePair<string, string>> pair)
        {
            List<KeyValuePair<string, string>> newList = new List<KeyValuePair<string, string>>();
            foreach(var p in pair)
            {
                KeyValuePair<string, string> newListPair = new KeyValuePair<string, string>();
                if (!p.Key.StartsWith("old"))
                {
                    if (p.Key.StartsWith("new"))
                    {
                        newListPair = new KeyValuePair<string, string>(p.Key.Remove(0, 3), p.Value);
                    }
                    else
                    {
                        newListPair = p;
                    }
                    newList.Add(newListPair);
                }
            }
            return newList;
        }

        /// <summary>
        /// The key attribute is passed as its own target value. A match is left unchanged, and the
        /// fallback below renames the first element to attributeKeyValue.
        /// </summary>
        public static void SetParamValue(IEnumerable<XElement> paramList, string attributeKeyName, string attributeKeyValue)
        {
            SetParamValue(paramList, attributeKeyName, attributeKeyValue, attributeKeyName, attributeKeyValue);
        }

        public static void SetParamValue(IEnumerable<XElement> paramList, string attributeKeyName, string attributeKeyValue, string attributeValueKey, string attributeValueValue)
        {
            // Every element in paramList must carry attributeKeyName, or the lookup throws
            // NullReferenceException. With duplicate names only the first match is changed, and it
            // must already have attributeValueKey.
            var element = paramList.FirstOrDefault(el => el.Attribute(attributeKeyName).Value == attributeKeyValue);
            if (element != null)
            {
                element.Attribute(attributeValueKey).Value = attributeValueValue;
            }
            else if (attributeValueKey == attributeKeyName)
            {
                // Only a rename, where the key attribute itself is set, falls back to the first
                // element carrying it (a gateway's new name, a dial plan's new expression); a value
                // for a name that is not in the list changes nothing.
                element = paramList.FirstOrDefault(el => el.Attribute(attributeKeyName).Name == attributeKeyName);
                if (element != null)
                {
                    element.Attribute(attributeValueKey).Value = attributeValueValue;
                }
            }
        }

        public static string GetParamValue(IEnumerable<XElement> paramList, string attributeKeyName, string attributeKeyValue, string attributeValueKey)
        {
            // A missing name throws NullReferenceException instead of returning null.
            var element = paramList.FirstOrDefault(el => el.Attribute(attributeKeyName).Value == attributeKeyValue);
            return element.Attribute(attributeValueKey).Value;
        }

        public static string CreateJsonResponse(string status, string message)
        {
            StringBuilder sb = new StringBuilder();

            // Newtonsoft escapes the message, so quotes or newlines in it keep the JSON valid.
            using (JsonWriter writer = new JsonTextWriter(new StringWriter(sb)))
            {
                writer.Formatting = Newtonsoft.Json.Formatting.Indented;

                writer.WriteStartObject();
                writer.WritePropertyName("status");
                writer.WriteValue(status);
                writer.WritePropertyName("message");
                writer.WriteValue(message);
                writer.WriteEndObject();
            }
            Logger.CustomLog(LogLevel.Notice, string.Format("JsonResponse: \n {0}", sb.ToString()));
            return sb.ToString();
        }

        public static string RemoveSpaces(this string data)
        {
            if (!string.IsNullOrEmpty(data))
            {
                // Only the ' ' character is removed, not tabs or other whitespace. Null and empty
                // strings come back unchanged.
                return data.Replace(" ", "");
            }
            return data;
        }
   
        public static string GetIVRSongDir()
        {
            // The directory is logged at Notice level on every call, before being returned.
            Logger.CustomLog(LogLevel.Notice, $"GetIVRSongDir() Path is  {Common.IVRSongDir}");
            return Common.IVRSongDir;
        }
    }
}
