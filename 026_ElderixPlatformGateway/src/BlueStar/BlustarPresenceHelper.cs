/*
 * Builds the SIP SUBSCRIBE request that asks the presence server for the states of a list of
 * users, and turns the XML presence bodies the server sends back into BlustarPresenceState values.
 * The constructor fixes the server address, port, user name and domain. The same user name and
 * domain go into the From and To headers and the first resource-list entry, and they also keep
 * events about the helper's own identity out of the info log. GetSubscribeCommand chains
 * GetTcpSubscribePacket and GetUserListXml to build the request text. The 7200-second timeout
 * feeds both its Expires header and SubscriptionLength.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Elderix.PlatformGateway.BlueStar.Commands;
using Elderix.PlatformGateway.BlueStar.Enum;
using Elderix.PlatformGateway.BlueStar.Socket;
using Elderix.PlatformGateway.Socket;

namespace Elderix.PlatformGateway.BlueStar
{
    using Common = jaltaRen.Framework.Common;

    public class BlustarPresenceHelper : IPresenceHelper
    {
        /// <summary>
        /// Two hours, reported by SubscriptionLength and also sent as the Expires value, so the two
        /// always agree.
        /// </summary>
        private const int mSubscriptionTimeoutSeconds = 7200;
        /// <summary>
        /// Only exposed through SubscriptionBufferLength (5 s) and, for the next constant,
        /// EnterpriseBufferLength (500 ms); nothing in this class reads them otherwise.
        /// </summary>
        private const int mUpdateSubscriptionBufferLengthSeconds = 5;
        private const int mUpdateEnterpriseBufferLengthMs = 500;
        private readonly string mBlustarIpAddress;
        private readonly int mBlustarPort;
        private readonly string mUserName;
        private readonly string mDomain;

        #region Constructor
        /// <summary>
        /// Supplies a default user name and domain, which later decide which presence events count
        /// as the helper's own.
        /// </summary>
        public BlustarPresenceHelper(string blustarIpAddress, int blustarPort) : this(blustarIpAddress, blustarPort, "Elderix.DraleLio", "BlustarPresenceListener")
        {            
        }

        public BlustarPresenceHelper(string blustarIpAddress, int blustarPort, string username, string domain)
        {
            mBlustarIpAddress = blustarIpAddress;
            mBlustarPort = blustarPort;
            mUserName = username;
            mDomain = domain;
        }
        #endregion

        #region IPresenceHelper

        public TimeSpan SubscriptionLength()
        {
            return TimeSpan.FromSeconds(mSubscriptionTimeoutSeconds);
        }

        public TimeSpan SubscriptionBufferLength()
        {
            return TimeSpan.FromSeconds(mUpdateSubscriptionBufferLengthSeconds);
        }

        public TimeSpan EnterpriseBufferLength()
        {
            return TimeSpan.FromMilliseconds(mUpdateEnterpriseBufferLengthMs);
        }

        /// <summary>
        /// Returns null rather than throwing in three cases: the presence element has no entity
        /// attribute, person has no externalUC descendant, or any step fails, because every
        /// exception is caught and logged.
        /// </summary>
        public BlustarPresenceState ParsePresenceResponse(string response)
        {
            BlustarPresenceState state = null;
            try
            {
                // Cuts off the SIP start line and headers before the XML declaration; without
                // "<?xml" IndexOf gives -1, Substring throws, and the catch logs it.
                XDocument xDoc = XDocument.Parse(response.Substring(response.IndexOf("<?xml")));
                XAttribute entity = xDoc.Descendants()
                    .First(x => x.Name.LocalName == "presence")
                    .Attribute("entity");
                if (entity != null)
                {
                    XElement loggedInElement = xDoc.Descendants()
                        .First(x => x.Name.LocalName == "person")
                        .Descendants()
                        .FirstOrDefault(x => x.Name.LocalName == "externalUC");
                    if (loggedInElement != null)
                    {
                        // RoundtripKind keeps a trailing Z or offset as a UTC or local kind; a
                        // missing timestamp element makes First throw, and the event is dropped.
                        DateTime lastUpdate = DateTime.Parse(loggedInElement.Descendants().First(x => x.Name.LocalName == "timestamp").Value,
                            null, DateTimeStyles.RoundtripKind);

                        string statuswithSpace = loggedInElement.Descendants().First(x => x.Name.LocalName == "status").Value;
                        bool inACall = false;
                        XElement telephoneEvent = loggedInElement.Descendants()
                            .FirstOrDefault(x => x.Name.LocalName == "telephoneEvent");
                        if (telephoneEvent != null && !string.IsNullOrEmpty(telephoneEvent.Value))
                        {
                            inACall = telephoneEvent.Value.Contains("In a call");
                        }

                        // Removing spaces lets a status such as "Be Right Back" be tried as
                        // "BeRightBack", ignoring case. If the parse fails, actualStatus holds the
                        // enum's zero value and a state is still created.
                        System.Enum.TryParse(statuswithSpace.Replace(" ", string.Empty),
                            true,
                            out SkypeUserState actualStatus);
                        state = new BlustarPresenceState(entity.Value, actualStatus, lastUpdate, inACall);
                    }
                    else if (!entity.Value.ToLower().Contains(mUserName.ToLower()) && !entity.Value.ToLower().Contains(mDomain.ToLower()))
                    {
                        // Logs only entities that contain neither the user name nor the domain
                        // (case-insensitive), so the helper's own list entry stays quiet.
                        Common.Logging.Logger.Log(this, Common.Logging.Level.Info, "No External UC state data available in presence event for {0}", entity.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logging.Logger.Log(this, ex);
            }

            return state;
        }

        public IPEndPoint GetBlustarEndPoint()
        {
            // IPAddress.Parse accepts only a literal IPv4 or IPv6 address; a host name throws
            // FormatException.
            return new IPEndPoint(IPAddress.Parse(mBlustarIpAddress), mBlustarPort);
        }

        public IElderixSocket GetBlustarEventSocket()
        {
            return new BlustarPresenceEventSocket(mBlustarIpAddress, mBlustarPort);
        }

        public SubscribeCommand GetSubscribeCommand(IEnumerable<string> userList, IPEndPoint localEndPoint)
        {
            return new SubscribeCommand(GetTcpSubscribePacket(userList, localEndPoint));
        }

        #endregion

        #region private

        private string GetTcpSubscribePacket(IEnumerable<string> userList, IPEndPoint localEndPoint)
        {
            var packetBuilder = new StringBuilder();
            packetBuilder.AppendLine(string.Format("SUBSCRIBE sip:{0}:{1} SIP/2.0", mBlustarIpAddress, mBlustarPort));

            // The branch and From tag are generated per request, so every subscribe from this
            // helper carries new transaction and dialog identifiers.
            packetBuilder.AppendLine(
                string.Format("Via: SIP/2.0/TCP {0};branch=z9hG4bK{2};alias;rport={1}", localEndPoint.Address,
                    localEndPoint.Port, Guid.NewGuid().ToString("N")));
            packetBuilder.AppendLine(string.Format("Route: <sip:{0}:{1};lr;transport=TCP>", mBlustarIpAddress,
                mBlustarPort));
            packetBuilder.AppendLine("Max-Forwards: 70");
            // From and To both name the helper's own user at the server port; the tag is the first
            // 10 hex digits of a fresh GUID.
            packetBuilder.AppendLine(string.Format("From: <sip:{0}@{1}:{2}>;tag={3}", mUserName, mDomain,
                mBlustarPort, Guid.NewGuid().ToString("N").Substring(0, 10)));
            packetBuilder.AppendLine(string.Format("To: <sip:{0}@{1}:{2}>", mUserName, mDomain,
                mBlustarPort));
            // Call-ID is generated per request as well, so a renewal starts a new subscription
            // dialog whose first request has CSeq 1.
            packetBuilder.AppendLine(string.Format("Call-ID: {0}", Guid.NewGuid().ToString("N")));
            packetBuilder.AppendLine("CSeq: 1 SUBSCRIBE");
            packetBuilder.AppendLine(string.Format("Contact: <sip:{0}@{1}:{2};transport=TCP>", mUserName,
                localEndPoint.Address, localEndPoint.Port));
            packetBuilder.AppendLine("Event: presence");
            packetBuilder.AppendLine(string.Format("Expires: {0}", mSubscriptionTimeoutSeconds));
            packetBuilder.AppendLine("Require: recipient-list-subscribe");
            packetBuilder.AppendLine("User-Agent: Welralin BluStar Client/3.0.1.0");
            packetBuilder.AppendLine("Content-Type: application/resource-lists+xml");
            string xmlPayload = GetUserListXml(userList);
            // Content-Length counts the payload's characters, including the line break
            // GetUserListXml ends with; an empty user list gives 0 and no body.
            packetBuilder.AppendLine(string.Format("Content-Length: {0}", xmlPayload.Length));
            packetBuilder.AppendLine("");
            packetBuilder.AppendLine(xmlPayload);
            packetBuilder.AppendLine("");
            return packetBuilder.ToString();
        }

        /// <summary>
        /// Returns an empty string for an empty list. Otherwise the helper's own "sip:" entry
        /// always comes first, then each user value written verbatim into a uri attribute, with no
        /// prefix added.
        /// </summary>
        private string GetUserListXml(IEnumerable<string> userList)
        {
            string resourceListString = string.Empty;
            // Reuses the argument when it is already a list, so a lazy sequence is enumerated only
            // once.
            var enumerable = userList as IList<string> ?? userList.ToList();
            if (enumerable.Any())
            {
                var xml = new StringBuilder();
                xml.AppendLine(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                xml.AppendLine(@"<resource-lists xmlns=""urn:ietf:params:xml:ns:resource-lists"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" >");
                xml.AppendLine("<list>");
                xml.AppendLine(string.Format(@"<entry uri=""sip:{0}@{1}"" />", mUserName, mDomain));
                enumerable.ToList().ForEach(user => xml.AppendLine(string.Format(@"<entry uri=""{0}"" />", user)));
                xml.AppendLine("</list>");
                xml.AppendLine("</resource-lists>");
                resourceListString = xml.ToString();
            }

            return resourceListString;
        }

        #endregion
    }
}
