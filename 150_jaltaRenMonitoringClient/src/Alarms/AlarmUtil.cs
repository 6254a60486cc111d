/*
 * Static helpers for alarms. One group reads the web alarm feed, takes the highest severity from
 * it and maps that severity to a status image or a localized name. Another posts clear requests to
 * a local web endpoint. A third joins and splits comma-separated classifier strings. All feed
 * access goes through ConnectionUtil.CreateWebAlarmFeedUri, so its override setting and SSL choice
 * apply here too.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Monitoring.Client.Properties;
using System.Xml;
using System.Xml.Linq;


namespace jaltaRen.Monitoring.Client.Alarms
{
    public static class AlarmUtil
    {
        /// <summary>
        /// Captures the text after "Severity:" and any whitespace, up to the next '&lt;'; for
        /// example, "...Severity: Major&lt;br/&gt;" yields "Major".
        /// </summary>
        private static readonly Regex cSeverityExtractor = new Regex(".*Severity:\\s*(?<Severity>.*?)<");

        public static void ClearAlarms(IEnumerable<Guid> aAlarmIds)
        {
            try
            {
                // The ids are joined with commas into the query string, so an empty sequence sends
                // an empty AlarmIds value.
                HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(string.Format("http://localhost:8000/IWebAlarmService/ClearAlarms?AlarmIds={0}", (object)string.Join<Guid>(",", aAlarmIds)));
                httpWebRequest.Method = "POST";
                // The POST has no body because all data travels in the query string.
                httpWebRequest.ContentLength = 0L;
                using (HttpWebResponse response = (HttpWebResponse)httpWebRequest.GetResponse())
                    Log(Level.Information, "Clear request http response:  {0}({1}) - {2}", (object)response.StatusCode, (object)(int)response.StatusCode, (object)response.StatusDescription);
            }
            catch (Exception ex)
            {
                // Failures are logged and not rethrown, including error statuses, which
                // GetResponse raises as a WebException.
                Log(Level.Error, "Error occurred clearing alarms:  {0}", (object)ex);
            }
        }

        public static void StartFeedProcess(string aAddress)
        {
            // The target is the same feed URI the other methods read.
            new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = ConnectionUtil.CreateWebAlarmFeedUri(aAddress).AbsoluteUri
                }
            }.Start();
        }

        public static Image GetStatusImageFromFeed(string aAddress)
        {
            // An unreachable feed yields Unknown, so the caller gets the UnknownStatus image
            // rather than an exception.
            return AlarmUtil.GetImageFor(AlarmUtil.GetHighestStatusFromFeed(aAddress));
        }

        public static Image GetImageFor(AlarmSeverity aSeverity)
        {
            switch (aSeverity)
            {
                case AlarmSeverity.Normal:
                    return (Image)Properties.Resources.NormalStatus;
                case AlarmSeverity.Minor:
                    return (Image)Properties.Resources.MinorStatus;
                case AlarmSeverity.Major:
                    return (Image)Properties.Resources.MajorStatus;
                case AlarmSeverity.Critical:
                    return (Image)Properties.Resources.CriticalStatus;
                // Unknown and any value without its own case share this image.
                default:
                    return (Image)Properties.Resources.UnknownStatus;
            }
        }

        public static Image GetImageFor(AlarmSeverity aSeverity, Size aDimensions)
        {
            // A new scaled Bitmap is made on each call, and the caller owns it.
            return (Image)new Bitmap(AlarmUtil.GetImageFor(aSeverity), aDimensions);
        }

        public static AlarmSeverity GetHighestStatusFromFeed(string aAddress)
        {
            try
            {
                // XmlReader.Create with a URI string fetches the feed over the network.
                using (XmlReader aReader = XmlReader.Create(ConnectionUtil.CreateWebAlarmFeedUri(aAddress).AbsoluteUri))
                    return AlarmUtil.GetHighestStatusFrom(XDocument.Load(aReader));
            }
            catch (Exception ex)
            {
                // Logging is throttled by the system message's settings of 3 and one hour: while
                // IsSuspended is true, the entry is skipped but Unknown is still returned.
                ZenvafenSystemMessage zenvafenSystemMessage = new ZenvafenSystemMessage("MAD0002", "Unable to connect to the alarm feed", " This error means that an attempt to connect to the alarm feed failed.", Level.Error, 3, TimeSpan.FromHours(1));
                if (!zenvafenSystemMessage.IsSuspended)
                    Log(Level.Error, "Unable to connect to the alarm feed:  {0}{1}Reason:  {2}", zenvafenSystemMessage, Environment.NewLine, ex);
                return AlarmSeverity.Unknown;
            }
        }

        public static AlarmSeverity GetHighestStatusFrom(XDocument aAlarmFeed)
        {
            // An Exception element in the feed becomes a thrown exception, which
            // GetHighestStatusFromFeed turns into Unknown.
            XElement xelement = aAlarmFeed.Descendants((XName)"Exception").FirstOrDefault<XElement>();
            if (xelement != null)
                throw new Exception(xelement.Value);
            // Each description's severity text is parsed. A failed regex match gives an empty
            // group, so TryParse fails and the alarm counts as Normal. Max compares the enum's
            // underlying values, so the result follows AlarmSeverity's declaration order. A feed
            // with no description elements makes Max throw, which the feed method reports as
            // Unknown.
            return aAlarmFeed.Descendants((XName)"description").Select<XElement, string>((Func<XElement, string>)(aNode => aNode.Value)).Select<string, string>((Func<string, string>)(aDesription => AlarmUtil.cSeverityExtractor.Match(aDesription).Groups["Severity"].Value)).Select<string, AlarmSeverity>((Func<string, AlarmSeverity>)(aStringSeverity =>
            {
                AlarmSeverity result;
                if (Enum.TryParse<AlarmSeverity>(aStringSeverity, out result))
                    return result;
                else
                    return AlarmSeverity.Normal;
            })).Max<AlarmSeverity>();
        }

        public static string JoinClassifiers(params string[] aClassifiers)
        {
            // Nulls and the string form of Guid.Empty are dropped before joining, so
            // JoinClassifiers("a", null, "b") gives "a,b".
            return AlarmUtil.JoinClassifiers((IEnumerable<string>)((IEnumerable<string>)aClassifiers).Where<string>((Func<string, bool>)(value =>
            {
                if (value != null)
                    return !object.Equals((object)value, (object)Guid.Empty.ToString());
                else
                    return false;
            })));
        }

        /// <summary>
        /// This overload joins every value as given, with no filtering.
        /// </summary>
        public static string JoinClassifiers(this IEnumerable<string> aClassifiers)
        {
            return string.Join(",", aClassifiers);
        }

        public static IEnumerable<string> SplitClassifier(string aClassifier)
        {
            // Empty entries are removed but entries are not trimmed, so "a,,b" gives "a" and "b",
            // while "a, b" gives "a" and " b".
            if (!string.IsNullOrWhiteSpace(aClassifier))
                return (IEnumerable<string>)aClassifier.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
            else
                return (IEnumerable<string>)new string[0];
        }

        public static AlarmSeverity GetMaxSeverity(IEnumerable<AlarmStatus> aActiveAlarms)
        {
            // An empty set returns Normal rather than letting Max throw. The second Select passes
            // each value through unchanged.
            if (aActiveAlarms.Any<AlarmStatus>())
                return aActiveAlarms.Select<AlarmStatus, AlarmSeverity>((Func<AlarmStatus, AlarmSeverity>)(aStatus => aStatus.Severity)).Select<AlarmSeverity, AlarmSeverity>((Func<AlarmSeverity, AlarmSeverity>)(aSeverity => aSeverity)).Max<AlarmSeverity>();
            else
                return AlarmSeverity.Normal;
        }

        public static string GetTranslatedSeverity(AlarmSeverity aSeverity)
        {
            switch (aSeverity)
            {
                case AlarmSeverity.Critical:
                    return Properties.Resources.AlarmSeverity_Critical;
                case AlarmSeverity.Major:
                    return Properties.Resources.AlarmSeverity_Major;
                case AlarmSeverity.Minor:
                    return Properties.Resources.AlarmSeverity_Minor;
                case AlarmSeverity.Normal:
                    return Properties.Resources.AlarmSeverity_Normal;
                default:
                    // Unknown and any value without its own case share this text.
                    return Properties.Resources.AlarmSeverity_Unknown;
            }
        }

        private static void Log(Level aLevel, string aMessage, params object[] aParams)
        {
            Logger.Log(aLevel, new Token(typeof(AlarmUtil)), aMessage, aParams);
        }
    }
}
