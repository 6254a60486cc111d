/*
 * Holds one event message both as its raw text and as a dictionary of header names to values,
 * parsed once in the constructor. Names are stored upper-cased, so lookups through GetValue ignore
 * case. The static Parse can also be used on its own on any buffer.
 */
using System;
using System.Collections.Generic;

namespace Elderix.PlatformGateway.Freeswitch
{
    public abstract class EventBase
    {     
        public EventBase(string rawData)
        {
            Data = Parse(rawData);
            RawData = rawData;
        }

        public IDictionary<string, string> Data { get; private set; }
        public string RawData { get; private set; }
        
        /// <summary>
        /// Upper-cases the key to match how Parse stores names, and returns an empty string rather
        /// than null when the name is absent.
        /// </summary>
        public string GetValue(string key)
        {
            var data = "";
            key = key.ToUpperInvariant();
            if (Data.ContainsKey(key))
                data = Data[key];

            return data;
        }

        public override string ToString()
        {
            return RawData;
        }

        public static IDictionary<string, string> Parse(string buffer)
        {
            var data = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(buffer))
            {
      
                foreach (string line in buffer.Split('\n'))
                {
                    // Splits at the first colon only, so "Caller-Time: 12:30" gives key
                    // CALLER-TIME and value "12:30".
                    int split = line.IndexOf(':');
                    if (split != -1)
                    {
                        var name = line.Substring(0, split).Trim().ToUpperInvariant();
                        var value = line.Substring(split + 1).Trim();

                        // The first occurrence of a name wins; later duplicates are ignored
                        // instead of throwing.
                        if (!data.ContainsKey(name))
                            data.Add(name, value);
                    }
                    else if(line.StartsWith("-ERR"))
                    {
                        // Status lines without a colon are recorded as COMMANDSTATUS and
                        // COMMANDRESULT, again keeping only the first one.
                        if (!data.ContainsKey("COMMANDSTATUS"))
                            data.Add("COMMANDSTATUS", "ERROR");
                        if (!data.ContainsKey("COMMANDRESULT"))
                            data.Add("COMMANDRESULT", line);
                    }
                    else if(line.StartsWith("+OK"))
                    {
                        if (!data.ContainsKey("COMMANDSTATUS"))
                            data.Add("COMMANDSTATUS", "OK");
                        if (!data.ContainsKey("COMMANDRESULT"))
                            data.Add("COMMANDRESULT", line);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(line))
                        {
                            // Some messages contain random lines with no ':'
                            if (data.ContainsKey("EVENT-NAME") &&
                                data["EVENT-NAME"].Equals("MESSAGE", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Only the first such line is kept, and only if EVENT-NAME MESSAGE
                                // was parsed from an earlier line; other colon-less lines are
                                // dropped.
                                string messageTextKey = "MESSAGE-TEXT";
                                string messageValue = line.Trim();
                                if (!data.ContainsKey(messageTextKey))
                                    data.Add(messageTextKey, messageValue);
                            }
                        }
                    }
                }
                
            }
            return data;
        }
    }
}
