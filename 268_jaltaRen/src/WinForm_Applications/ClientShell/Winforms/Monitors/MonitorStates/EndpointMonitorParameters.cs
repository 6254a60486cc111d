/*
 * Reads endpoint monitor settings (a URL, a title and an address bar flag) from a string parameter
 * map into a plain object.
 */
using System;
using System.Collections.Specialized;
using System.Security.Permissions;

using Microsoft.ApplicationBlocks.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates
{
    internal class EndpointMonitorParameters
    {
        public string Url
        {
            get;
            set;
        }

        public string Title
        {
            get;
            set;
        }

        public bool ShowAddressBar
        {
            get;
            set;
        }


        /// <summary>
        /// The flag is parsed first, so a value that bool.Parse rejects throws before Url and Title
        /// are read. The catch then swallows the error, and the result keeps the address bar off
        /// with a null Url and Title. A null map fails the same way. A missing Url or Title key
        /// leaves that property null.
        /// </summary>
        public static EndpointMonitorParameters ParseParameters(StringDictionary aParameterMap)
        {
            var retVal = new EndpointMonitorParameters();

            try
            {
                retVal.ShowAddressBar = ParseBoolFor("ShowAddressBar", aParameterMap);
                retVal.Url = aParameterMap["Url"];
                retVal.Title = aParameterMap["Title"];
            }
            catch (Exception)
            {
            }

            return retVal;
        }

        private static bool ParseBoolFor(string aParamName, StringDictionary aParameterMap)
        {
            // A missing key gives false. bool.Parse accepts "true" or "false" in any letter case,
            // and any other text throws.
            return aParameterMap.ContainsKey(aParamName) && bool.Parse(aParameterMap[aParamName]);
        }
    }
}
