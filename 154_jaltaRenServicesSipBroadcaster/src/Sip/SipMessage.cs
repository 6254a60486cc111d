/*
 * Gives the rest of the service one shape for SIP messages in two modes: wrapping a live
 * Microsoft.Rtc.Sip.Message, or starting empty and filled in through setters. In wrapped mode
 * every getter reads through to the Rtc message, and every setter, AddHeader included, throws
 * InvalidOperationException. In standalone mode the same members read and write private fields and
 * a private header list. SipMessageHelper works on top of either mode. It pulls caller, dialed
 * number, forwarding target, hold state and conference id out of header values and SDP content
 * with string searches and regular expressions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Microsoft.Rtc.Sip;

namespace jaltaRen.Services.SipBroadcaster.Sip
{
    /// <summary>
    /// Base for SipRequest and SipResponse. CreatedFromRtcSipMessage, which is true when mMessage
    /// is non-null, picks the mode for every member.
    /// </summary>
    public abstract class SipMessage 
    {
        /// <summary>
        /// Null for standalone instances. The wrapping constructor sets it once and nothing changes
        /// it afterwards, so an instance's mode is fixed.
        /// </summary>
        private readonly Message mMessage;
        /// <summary>
        /// Per-instance lock, taken only by SerializeHeader(Header, string, string).
        /// </summary>
        private readonly object mLock = new object();
        /// <summary>
        /// Header store for standalone instances only; wrapped instances read headers from mMessage
        /// instead.
        /// </summary>
        private readonly List<Header> Headers = new List<Header>();
        private AuthenticationInfo mAuthenticationInfo;
        private string mContent;

        private bool mReceived;
        private string mStamp;
        private string mStampPool;
        private System.DateTime mTimeReceived;

        /// <summary>
        /// Null until AllStamps is set on a standalone instance.
        /// </summary>
        private List<AppViaStamp> AppViaStamps;

        protected SipMessage()
        {
        }
        /// <summary>
        /// A null message is rejected here, so a wrapped instance always has a live mMessage.
        /// </summary>
        protected SipMessage(Message request)
        {
            if (request == null)
            {
                throw new System.ArgumentNullException("request");
            }

            mMessage = request;
            // SpecifyKind only relabels the value as UTC without shifting it. The time is copied
            // once here, so TimeReceived reads this field in both modes.
            mTimeReceived = System.DateTime.SpecifyKind(request.TimeReceived, System.DateTimeKind.Utc);
        }

        /// <summary>
        /// ScriptIgnore keeps JavaScriptSerializer from writing this property; Timestamp and
        /// Message below are excluded the same way.
        /// </summary>
        [ScriptIgnore]
        public bool CreatedFromRtcSipMessage => mMessage != null;

        [ScriptIgnore]
        public long Timestamp { get; set; }

        [ScriptIgnore]
        public Message Message => mMessage;

        public bool Received
        {
            get => CreatedFromRtcSipMessage ? mMessage.Received : this.mReceived;
            set
            {
                if (CreatedFromRtcSipMessage)
                {
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");
                }

                this.mReceived = value;
            }
        }

        public System.DateTime TimeReceived
        {
            get => this.mTimeReceived;
            set
            {
                if (CreatedFromRtcSipMessage)
                {
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");
                }

                this.mTimeReceived = value;
            }
        }

        /// <summary> 
        /// Gets or sets the stamp of the message 
        /// </summary> 
        public string Stamp
        {
            get => CreatedFromRtcSipMessage ? mMessage.Stamp : mStamp;
            set
            {
                if (CreatedFromRtcSipMessage)
                {
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");
                }

                this.mStamp = value;
            }
        }

        public string StampPool
        {
            get => CreatedFromRtcSipMessage ? mMessage.StampPool : this.mStampPool;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");

                this.mStampPool = value;
            }
        }

        public string Content
        {
            get => CreatedFromRtcSipMessage ? mMessage.Content : this.mContent;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");

                this.mContent = value;
            }
        }

        public AuthenticationInfo AuthenticationInfo
        {
            get => CreatedFromRtcSipMessage ? mMessage.AuthenticationInfo : this.mAuthenticationInfo;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set the property: the instance was created from a Microsoft.Rtc.Sip.Message");

                this.mAuthenticationInfo = value;
            }
        }

        /// <summary> 
        /// Gets all the headers  
        /// </summary> 
        public List<Header> AllHeaders
        {
            // In wrapped mode each read builds a new list from the Rtc headers, so adding to or
            // clearing it leaves the message unchanged. In standalone mode the live backing list
            // itself is returned.
            get => CreatedFromRtcSipMessage ? mMessage.AllHeaders.Cast<Header>().ToList() : Headers;
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set AllHeaders: the instance was created from a Microsoft.Rtc.Sip.Message");

                // Contents are replaced in place on the same readonly list instance, and the old
                // headers are dropped first.
                Headers.Clear();
                Headers.AddRange(value);
            }
        }

        /// <summary> 
        /// Searches and returns the first header containing the specified type 
        /// </summary> 
        public Microsoft.Rtc.Sip.Header GetFirstHeader(string type)
        {
            // Wrapped lookup is left to FindFirst. Standalone lookup compares Type ignoring case
            // and returns the earliest match, or null when none matches.
            if (CreatedFromRtcSipMessage)
                return mMessage.AllHeaders.FindFirst(type);
            foreach (var h in Headers)
            {
                if (string.Equals(h.Type, type, System.StringComparison.OrdinalIgnoreCase))
                {
                    return h;
                }
            }
            return null;
        }

        public string SerializeHeader(string type)
        {
            return SerializeHeader(string.Empty, type);
        }

        public string SerializeHeader(string prefix, string type)
        {
            // It's possible to have more than one header with the same type, but this serializer only takes in count the first
            var firstHeader = GetFirstHeader(type);
            // An empty string, not null, comes back when no header of that type exists.
            if (firstHeader == null)
            {
                return string.Empty;
            }
            return SerializeHeader(firstHeader, prefix, type);
        }

        /// <summary> 
        /// Searches and returns the first header containing the specified standardType 
        /// </summary> 
        public Header GetFirstHeader(Header.StandardHeaderType standardType)
        {
            // Standalone lookup matches on the StandardType enum rather than on the Type text.
            if (CreatedFromRtcSipMessage)
                return mMessage.AllHeaders.FindFirst(standardType);
            foreach (var h in Headers)
            {
                if (h.StandardType == standardType)
                {
                    return h;
                }
            }
            return null;
        }

        public string SerializeHeader(Header.StandardHeaderType standardType)
        {
            return SerializeHeader(string.Empty, standardType);
        }

        public string SerializeHeader(string prefix, Header.StandardHeaderType standardType)
        {
            // It's possible to have more than one header with the same type, but this serializer only takes in count the first
            var firstHeader = GetFirstHeader(standardType);
            if (firstHeader == null)
            {
                return string.Empty;
            }
            // The enum name, for example "To", becomes the key segment after the prefix.
            return SerializeHeader(firstHeader, prefix, standardType.ToString());
        }

        /// <summary> 
        /// Serializes a Microsoft.Rtc.Sip.Header
        /// </summary> 
        public string SerializeHeader(Header header, string prefix, string type)
        {
            // Output is one "name.Field=value~" entry per field, where name is prefix + type. For
            // prefix "Orig." and type "To" the text starts "Orig.To.IsReadOnly=False~". Then comes
            // one "Orig.To.Parameters.key=value~" entry per parameter. Entries for StandardType,
            // Type, Value and ValueNoParameters follow.
            lock (mLock)
            {
                var sb = new StringBuilder();
                string parameterName = prefix + type;
                sb.AppendFormat("{0}.IsReadOnly={1}~", parameterName, header.IsReadOnly);
                // Parameter entries are written only when the collection exists and has keys.
                if (header.Parameters != null)
                {
                    if (header.Parameters.HasKeys())
                    {
                        foreach (string key in header.Parameters.Keys)
                        {
                            // An exception while formatting one parameter is caught and discarded.
                            // That key is left out and the remaining keys are still written.
                            try
                            {
                                sb.AppendFormat("{0}.Parameters.{1}={2}~", parameterName, key, header.Parameters[key]);
                            }
                            catch (System.Exception ex)
                            {
                                var msg = ex.Message;
                            }
                        }
                    }
                }
                sb.AppendFormat("{0}.StandardType={1}~", parameterName, header.StandardType);
                sb.AppendFormat("{0}.Type={1}~", parameterName, header.Type);
                sb.AppendFormat("{0}.Value={1}~", parameterName, header.Value);
                sb.AppendFormat("{0}.ValueNoParameters={1}~", parameterName, header.ValueNoParameters);
                return sb.ToString();
            }
        }

        public void AddHeader(Header header)
        {
            if (CreatedFromRtcSipMessage)
                throw new System.InvalidOperationException("Impossible to add the Header: the instance was created from a Microsoft.Rtc.Sip.Message");

            Headers.Add(header);
        }

        /// <summary> 
        /// Gets all the Via stamps
        /// </summary> 
        public List<AppViaStamp> AllStamps
        {
            get
            {
                // Wrapped mode returns null when the Rtc message has no stamps, otherwise a fresh
                // list on each read. Standalone mode returns the stored list itself, which is null
                // until set.
                if (CreatedFromRtcSipMessage)
                {
                    return mMessage.AllStamps == null ? 
                        null : 
                        mMessage.AllStamps.Cast<AppViaStamp>().ToList();
                }
                    
                return AppViaStamps;
            }
            set
            {
                if (CreatedFromRtcSipMessage)
                    throw new System.InvalidOperationException("Impossible to set AllStamps: the instance was created from a Microsoft.Rtc.Sip.Message");

                AppViaStamps = value;
            }
        }

        /// <summary>
        /// The base answer is false; SipRequest and SipResponse override it.
        /// </summary>
        public virtual bool IsAudioMessage()
        {
            return false;
        }
    }
    /// <summary>
    /// Stateless string helpers over SipRequest headers and SDP content. Helpers that read the To
    /// or From header need that header to be present.
    /// </summary>
    public static class SipMessageHelper
    {
        public const string SipDeclined = "Decline";
        public const string SipHistoryinfo = "History-Info";
        public const string SipMsretarget = "ms-retarget-reason=forwarding,<";
        public const string SipIsgateway = "isGateway";
        public const string SipOpaqueappvoicemail = ";opaque=app:voicemail";
        public const string OrandaAcdHeader = "TransferReason";
        public const string ContentInactive = "a=inactive";
        public const string ContentAudio = "m=audio";


        /// <summary>
        /// True only when the first History-Info header contains the retarget marker; the search is
        /// ordinal and case-sensitive.
        /// </summary>
        public static bool IsCallForward(SipRequest sipRequest)
        {
            var historyInfoHeader = sipRequest.GetFirstHeader(SipHistoryinfo);
            if (historyInfoHeader == null)
                return false;
            return historyInfoHeader.Value.IndexOf(SipMsretarget) > -1;
        }

        /// <summary>
        /// A non-empty tag parameter on the To header counts as established; the To header must be
        /// present.
        /// </summary>
        public static bool IsCallEstablished(SipRequest sipRequest)
        {
            var toHeader = sipRequest.GetFirstHeader(Header.StandardHeaderType.To);
            return !string.IsNullOrEmpty(toHeader.Parameters["tag"]);
        }

        public static bool IsCallEstablished(Request request)
        {
            var toHeader = request.AllHeaders.FindFirst(Header.StandardHeaderType.To);
            return !string.IsNullOrEmpty(toHeader.Parameters["tag"]);
        }

        /// <summary>
        /// Case-insensitive search for the a=inactive SDP attribute anywhere in the body; content
        /// must not be null.
        /// </summary>
        public static bool IsOnHold(string content)
        {
            return content.IndexOf(ContentInactive, System.StringComparison.OrdinalIgnoreCase) > -1;
        }

        public static string GetLineUri(string PAssertedIdentity)
        {
            string lineUri = string.Empty;
            // Keeps the text from the '+' up to, but not including, the last character. For
            // "<tel:+123>" the '+' is at index 5 and the length is 10, so Substring(5, 4) gives
            // "+123". Without a '+' the result is empty.
            var plusLocation = PAssertedIdentity.IndexOf('+');
            if (plusLocation > -1)
            {
                lineUri = PAssertedIdentity.Substring(plusLocation, PAssertedIdentity.Length - plusLocation - 1);
            }

            return lineUri;
        }

        public static string GetDnis(SipRequest sipRequest)
        {
            // A DNIS header takes precedence. Otherwise the To header's URI between '<' and '>' is
            // used, which is null when there are no angle brackets.
            var dnisHeader = sipRequest.GetFirstHeader("DNIS");
            if (dnisHeader != null)
                return dnisHeader.Value;

            return GetUri(sipRequest.GetFirstHeader(Header.StandardHeaderType.To).ValueNoParameters);
        }

        public static string GetAni(SipRequest sipRequest)
        {
            // Calling Line Identity
            var aniHeader = sipRequest.GetFirstHeader("ANI");
            // Same order as GetDnis: an ANI header first, then the URI inside the From header's
            // angle brackets.
            if (aniHeader != null)
                return aniHeader.Value;

            return GetUri(sipRequest.GetFirstHeader(Header.StandardHeaderType.From).ValueNoParameters);
        }

        public static string GetCallerName(SipRequest sipRequest)
        {
            var callerNameHeader = sipRequest.GetFirstHeader("CallerName");
            if (callerNameHeader != null)
                return callerNameHeader.Value;

            // Falls back to the text between the first pair of double quotes in the From header,
            // so a From value of "Desk" <sip:100@host> yields Desk.
            return GetDisplayName(sipRequest.GetFirstHeader(Header.StandardHeaderType.From).ValueNoParameters);
        }
        /// <summary>
        /// Conference id is found in the following format
        /// opaque=app:conf:focus:id:<CONFERENCE ID VALUE>
        /// example: ;opaque=app:conf:focus:id:X7VFZG8C;
        /// Returns the CONFERENCE ID VALUE or empty string
        /// </summary>
        public static string GetConferenceId(string fromTo)
        {
            System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(fromTo, conferenceIdRegex);
            
            return match.Success ? match.Groups["ConferenceId"].ToString() : string.Empty;
        }
        /// <summary>
        /// The greedy .* lets anything sit between conf: and :id:, and the lazy capture stops at
        /// the first '&gt;', ';' or end of string.
        /// </summary>
        const string conferenceIdRegex = @"opaque=app:conf:.*:id:(?<ConferenceId>.*?)(>|;|$)";
        /// <summary>
        /// Gets the forwarding address. The history info header contains this information:
        /// History-Info: <sip:dn1h2@localhost:5090;user=phone>;index=1
        /// History-Info: <sip:20101101@localhost:5091;user=phone>;index=1.1
        /// History-Info:<sip:dn1h2@localhost;
        /// cf=true; user=phone>;index=1.1
        /// </summary>
        public static string GetForwardingAddress(SipRequest sipRequest)
        {
            return GetForwardingAddress(sipRequest.GetFirstHeader(SipHistoryinfo));
        }

        /// <summary>
        /// Takes the last retarget marker, matched ignoring case, and returns the text after it up
        /// to the next '&gt;'. For "...;ms-retarget-reason=forwarding,&lt;sip:200@host&gt;" this
        /// gives "sip:200@host". Returns null when the header, the marker or the closing '&gt;' is
        /// missing.
        /// </summary>
        private static string GetForwardingAddress(Microsoft.Rtc.Sip.Header historyInfoHeader)
        {
            if (historyInfoHeader == null)
                return null;

            string v = historyInfoHeader.Value;
            int forwardingReasonIndex = v.LastIndexOf(SipMsretarget, System.StringComparison.OrdinalIgnoreCase);
            if (forwardingReasonIndex < 0)
                return null;
            int startIndex = forwardingReasonIndex + SipMsretarget.Length;
            int endIndex = v.IndexOf('>', startIndex);
            if (endIndex < 0)
                return null;
            
            return v.Substring(startIndex, endIndex - startIndex);
        }

        /// <summary>
        /// Gets the forwarding address. The history info header contains this information:
        /// History-Info: <sip:dn1h2@localhost:5090;user=phone>;index=1
        /// History-Info: <sip:20101101@localhost:5091;user=phone>;index=1.1
        /// History-Info:<sip:dn1h2@localhost;
        /// cf=true; user=phone>;index=1.1
        /// </summary>
        public static string GetForwardingAddress(Microsoft.Rtc.Sip.Request request)
        {
            return GetForwardingAddress(request.AllHeaders.FindFirst(SipMessageHelper.SipHistoryinfo));
        }

        /// <summary>
        /// This header originally all calls sent by a Gateway and from a group chat.
        /// </summary>
        public static int GetMaxForwards(SipRequest sipRequest)
        {
            // A missing or non-numeric Max-Forwards header yields int.MaxValue, which compares
            // above any real hop count.
            var maxForwards = sipRequest.GetFirstHeader(Header.StandardHeaderType.MaxForwards);
            int value;
            if (maxForwards != null && int.TryParse(maxForwards.Value, out value))
            {
                return value;
            }

            return int.MaxValue;
        }

        public static string GetTag(Header fromToHeader)
        {
            // A missing tag gives an empty string instead of null.
            var tag = fromToHeader.Parameters["tag"];

            return tag ?? string.Empty;
        }

        public static string GetSipAddressFromRequestUri(string requestUri)
        {
            // RequestUri usually has aditional parameters:
            // Request-Uri: sip:55000@local.dev;opaque=state:T:0;tag=OCSGU1AESNjmnvFa7aXyqEk6raSZqi*SF*s*c*T*p0mPAA
            var arrRequestUri = requestUri.Split(';');
            string sipAddress = string.Empty;
            if (arrRequestUri.Length > 0)
            {
                if (arrRequestUri[0].IndexOf("sip:") > -1)
                    sipAddress = arrRequestUri[0];
            }
            return sipAddress;
        }

        public static string GetLineUriFromSipAddress(string sipAddress)
        {
            if (!string.IsNullOrEmpty(sipAddress))
            {
                // Takes the digits after sip: or tel: and an optional '+', so "sip:+15550100@host"
                // gives "15550100". Non-matching input, including null or empty, comes back
                // unchanged.
                const string lineUriRegEx = @"^(sip|tel)\:\+?(?<LineUri>\d+)(@|;)?";
                System.Text.RegularExpressions.Match match = System.Text.RegularExpressions.Regex.Match(sipAddress, lineUriRegEx);

                if (match.Success)
                    return match.Groups["LineUri"].ToString();
            }

            return sipAddress;
        }

        public static string GetUri(string fromTo)
        {
            return GetDelimitedSubstring(fromTo, '<', '>');
        }

        public static string GetDisplayName(string fromTo)
        {
            return GetDelimitedSubstring(fromTo, '"', '"');
        }

        /// <summary>
        /// Returns the text between the first startDelimiter and the next endDelimiter after it.
        /// The result is null when either delimiter is missing or the start delimiter is the last
        /// character. It throws only for null input.
        /// </summary>
        private static string GetDelimitedSubstring(string value, char startDelimiter, char endDelimiter)
        {
            if (value == null)
            {
                throw new System.ArgumentNullException("value");
            }

            int startIndex = value.IndexOf(startDelimiter);
            if (startIndex < 0)
            {
                return null;
            }

            // Add the delimiter length to the start index to get the next index after the delimiter
            startIndex += 1;

            // If the start index is at the end of the input then we won't find end delimiter
            if (value.Length < startIndex + 1)
            {
                return null;
            }

            int endIndex = value.IndexOf(endDelimiter, startIndex);
            if (endIndex < 0)
            {
                return null;
            }

            // End index is in regards to start index so this difference will just give us the length from the
            // start index that we are substringing from.
            int length = endIndex - startIndex;

            // For "<sip:a@b>" startIndex is 1 and endIndex is 8, so a length of 7 gives "sip:a@b".
            return value.Substring(startIndex, length);
        }
    }
}
