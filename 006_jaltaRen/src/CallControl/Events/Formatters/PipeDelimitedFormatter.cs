/*
 * Turns pipe-delimited MiTAI event strings into typed call control event objects. Deserialize
 * first normalises the server-time field with ExtractServerTime, splits the string on '|', reads
 * the major message type from character 2 of the header, fills the common header values
 * (timestamps, UTC offsets, DN pair, monitor, sequence number) and passes the split array to
 * DeserializeCallControlEvent, which picks a nested formatter by event class. The nested
 * formatters walk the array with a running index that each helper advances as it consumes fields,
 * so the order of helper calls must match the field order in the event. The shared Extract helpers
 * and MitaiDeviceFormatter check the remaining length first and leave the index where it was when
 * fields are missing. DesearializeHeader runs the same header steps but builds no payload object.
 */
#region Using Declarations
using System;
using System.Collections.Generic;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
#endregion

namespace jaltaRen.CallControl.Events.Formatters
{
    #region Enums

    /// <summary>
    /// Layout of elements in the header of a pipe-delimited TAPI event.
    /// </summary>
    enum HeaderFormat
    {
        /// <summary>
        /// The header is field 0 of the event, so these offsets count from the start of the whole
        /// event string as well; that is why Deserialize can read the type character straight from
        /// the input without first splitting it.
        /// </summary>
        majorMessageTypeOffset  = 2,    // Offset, in characters/bytes, to the start of the major message type (an integer).
        majorMessageTypeSize    = 1,    // Size, in characters/bytes, of the major message type.
        /// <summary>
        /// These three hour, minute and second pairs describe the short header form, which
        /// ExtractPBXTimeStamp uses only when the header field contains no space.
        /// </summary>
        timestampHourOffset     = 3,    // Offset, in characters/bytes, to the start of the hour part of the timestamp (an integer).
        timestampHourSize       = 2,    // Size, in characters/bytes, of the hour part of the timestamp (GMT hour).
        timestampMinOffset      = 5,    // Offset, in characters/bytes, to the start of the minute part of the timestamp (an integer).
        timestampMinSize        = 2,    // Size, in characters/bytes, of the minute part of the timestamp (GMT minute).
        timestampSecOffset      = 7,    // Offset, in characters/bytes, to the start of the seconds part of the timestamp.
        timestampSecSize        = 2,    // Size, in characters/bytes, of the seconds part of the timestamp (GMT seconds).
    }

    /// <summary>
    /// Layout of each space-separated section of an MiTAI event header.
    /// </summary>
    enum MiTAIEvtHeaderDateTimeFormat
    {
        /// <summary>
        /// The values are indexes into the header field split on spaces. ExtractPBXTimeStamp reads
        /// all four of them whenever the header has more than one part.
        /// </summary>
        MivbDDMMYYYYDateStamp = 0,   // Day Month Year in the format DDMMYYY
        MivbTimeStamp,               // Timestamp in the format HH:MM:SS.SSS
        MivbHourUtcOffSet,           // UTC Offset in Hours in the format +/-HH
        MivbMinUtcOffSet,            // UTC Offset in Minutes in the format +/-MM
    }

    /// <summary>
    /// Offsets within the first space-separated part of a long-form header. The first three
    /// characters come before the day, so for an eleven-character part the day is characters 3–4,
    /// the month 5–6 and the year 7–10.
    /// </summary>
    enum MivbTimeStampFormat
    {
        TimeStampDayOffset          = 3,    // Offset, in characters/bytes, to the start of the day part of the timestamp (an integer).
        TimeStampDaySize            = 2,    // Size, in characters/bytes, of the day part of the timestamp
        TimeStampMonthOffset        = 5,    // Offset, in characters/bytes, to the start of the month part of the timestamp (an integer).
        TimeStampMonthSize          = 2,    // Size, in characters/bytes, of the month part of the timestamp
        TimeStampYearOffset         = 7,    // Offset, in characters/bytes, to the start of the year part of the timestamp (an integer).
        TimeStampYearSize           = 4     // Size, in characters/bytes, of the year part of the timestamp
    }
    #endregion

    #region PipeDelimitedFormatter class

    /// <summary>
    /// Formats pipe-delimited TAPI events received through the MiTAI interface into specific
    /// event objects.
    /// </summary>
    public static partial class PipeDelimitedFormatter
    {
        #region Private enums

        /// <summary>
        /// Positions of the fields in a pipe-delimited event.
        /// </summary>
        private enum PipeDelimitedOffset
        {
            /// <summary>
            /// Indexes into the event split on '|'. They match the data only after
            /// ExtractServerTime has made sure a server-time field sits at index 1.
            /// </summary>
            Header = 0,
            MitaiServerTime = 1,
            MitaiSeqNumber = 2,
            MitaiEventClass = 3,
            /// <summary>
            /// CallEventFormatter reads this same position through its own MinorEventTypeOffset of
            /// 4 to tell the conference subtypes apart.
            /// </summary>
            PFEventType = 4,
            MitaiDN = 5,
            MitaiHmon = 6,
            /// <summary>
            /// The class formatters take this as their start position. CallEventFormatter and
            /// ACD2PathEventFormatter read a fixed run of leading fields from here before the
            /// cause-specific data.
            /// </summary>
            Payload = 7,
        }

        #endregion

        #region public static methods

        ///<summary>
        ///    This method parses the event header correctly to 
        ///    determine if the event is a CallEvent
        ///</summary>
        ///
        /// <returns> Returns true if event is CallControlEvent</returns>
        /// <param name="input"> The incoming event that requires formatting </param>
        public static bool IsCallControlEvent(string input)
        {
            // Only the character at index 2 is checked, which is the same position Deserialize
            // reads the major message type from. Strings of three characters or fewer return false
            // instead of throwing, and a null input throws on Length.
            if (input.Length > 2 && input[2] == 'y')
                return true;
            else
                return false;
        }

        /// <summary>
        /// Produces a specific CallControlEvent based on the data in the input string.
        /// </summary>
        /// <param name="input">The data to use to create the CallControlEvent.</param>
        /// <returns>A specific CallControlEvent object.</returns>
        public static BaseCallControlEvent Deserialize(string input, int NodeID = -1)
        {
            // Parsing errors from Int32.Parse, uint.Parse, Substring or the class formatters are
            // not handled here; the catch rethrows them unchanged to the caller.
            try
            {
                // Preserving the original input string to set as the raw data of this event.
                string rawData = input;
                // Set only by the Event branch. Every other major type throws, so the method never
                // returns this null on its own.
                BaseCallControlEvent deserializedEvent = null;

                /* Extracting the server timestamp from the incoming string. */
                DateTime serverTimestamp = ExtractServerTime(ref input);

                // The split array is shared by all later steps, and field 0 is the header used for
                // the event timestamp.
                string[] data = input.Split('|');

                // Char.Parse turns the one-character substring into a char, and the cast uses that
                // character's code as the enum value, so the enum member has to equal the
                // character code. An input shorter than three characters throws
                // ArgumentOutOfRangeException here.
                MiTAIMajorMessageTypes messageType = (MiTAIMajorMessageTypes)Char.Parse(input.Substring((int)HeaderFormat.majorMessageTypeOffset, (int)HeaderFormat.majorMessageTypeSize));
                switch (messageType)
                {
                    case MiTAIMajorMessageTypes.Event:
                        int hourUtcOffset = 0;
                        int minuteUtcOffset = 0;

                        // The header yields both the event time and the PBX UTC offset parts. The
                        // offsets start at 0 and stay 0 when the header is the short form or the
                        // offset parts do not parse.
                        DateTime eventTimestamp = ExtractPBXTimeStamp(data[(int)PipeDelimitedOffset.Header], out hourUtcOffset, out minuteUtcOffset);
                        string dn = data[(int)PipeDelimitedOffset.MitaiDN];
                        // uint.Parse throws on an empty, negative or non-numeric monitor field, so
                        // a bad monitor value fails the whole event.
                        uint monitor = uint.Parse(data[(int)PipeDelimitedOffset.MitaiHmon]);

                        // The payload object is built before the header fields are copied onto it,
                        // because its concrete type depends on the event class and minor type.
                        deserializedEvent = DeserializeCallControlEvent(data);
                        deserializedEvent.EventTime = eventTimestamp;
                        deserializedEvent.ServerTime = serverTimestamp;
                        deserializedEvent.HourUtcOffSet = hourUtcOffset;
                        deserializedEvent.MinuteUtcOffSet = minuteUtcOffset;
                        // The DN field may carry two numbers joined by '-', the same layout
                        // BuildDeviceKey produces. Example: "2001-2002" gives DN "2001" and LineDN
                        // "2002", while "2001" alone gives DN "2001" and leaves LineDN unset.
                        string[] dns = dn.Split('-');
                        deserializedEvent.DN = dns[0];
                        if(dns.Length > 1)
                        {
                            deserializedEvent.LineDN = dns[1];
                        }
                        deserializedEvent.Monitor = monitor;
                        deserializedEvent.RawData = rawData;
                        // Defaults to -1 when the caller passes no node ID.
                        deserializedEvent.NodeID = NodeID;
                        int sequenceNumber = -1;
                        // TryParse is used so that a missing or non-numeric sequence field is
                        // tolerated. In that case SequenceNumber keeps whatever value the event
                        // object started with, and the local -1 is never assigned.
                        if (int.TryParse(data[(int) PipeDelimitedOffset.MitaiSeqNumber], out sequenceNumber))
                            deserializedEvent.SequenceNumber = sequenceNumber;
                        break;
                    default:
                        // Only the Event major type is handled by this formatter, so any other
                        // type character is rejected here.
                        throw new ApplicationException("Incorrect Major message type - Please use the correct formatter");
                }
                return deserializedEvent;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace. The catch adds no handling of its
                // own.
                throw;
            }
        }

        /// <summary>
        /// Parses the CallControl event header, instantiates the CallEventHeader resource and extracts the event header
        /// information from a pipe-delimited incoming event.
        /// </summary>
        /// <param name="input">The incoming event that requires formatting</param>
        /// <returns>An instance of EventHeader containing the required header information</returns>
        public static CallControlEventHeader DesearializeHeader(string input)
        {
            try
            {
                // Remains null only on paths that throw, because the Event case always creates a
                // header.
                CallControlEventHeader header = null;

                // The ref argument is the local parameter, so the caller's string is not changed,
                // but the inserted placeholder keeps the indexes used below correct.
                DateTime serverTimestamp = ExtractServerTime(ref input);

                string[] data = input.Split('|');

                // The type character is read from the possibly adjusted string. The insertion
                // happens after the first pipe, so character 2 of the header is the same either
                // way.
                MiTAIMajorMessageTypes messageType = (MiTAIMajorMessageTypes)Char.Parse(input.Substring((int)HeaderFormat.majorMessageTypeOffset, (int)HeaderFormat.majorMessageTypeSize));
                switch (messageType)
                {
                    case MiTAIMajorMessageTypes.Event:
                        int hourUtcOffset = 0;
                        int minuteUtcOffset = 0;
                        header = new CallControlEventHeader();

                        // This uses the same header and DN steps as Deserialize. RawData, NodeID
                        // and the sequence number are not filled here, and the payload is not
                        // parsed.
                        DateTime eventTimestamp = ExtractPBXTimeStamp(data[(int)PipeDelimitedOffset.Header], out hourUtcOffset, out minuteUtcOffset);
                        string dn = data[(int)PipeDelimitedOffset.MitaiDN];
                        // As in Deserialize, a monitor field that is not a valid unsigned integer
                        // throws and the caller gets no header.
                        uint monitor = uint.Parse(data[(int)PipeDelimitedOffset.MitaiHmon]);

                        header.EventTime = eventTimestamp;
                        header.ServerTime = serverTimestamp;
                        header.HourUtcOffSet = hourUtcOffset;
                        header.MinuteUtcOffSet = minuteUtcOffset;
                        /* Extracting the primary and secondary DN (if available) from the
                         * device string */
                        string[] dns = dn.Split('-');
                        // dns always has at least one element, even for an empty DN field, so
                        // index 0 is always present.
                        header.DN = dns[0];
                        if (dns.Length > 1)
                        {
                            header.LineDN = dns[1];
                        }
                        header.Monitor = monitor;
                        break;
                    default:
                        // Other major message types get the same rejection as in Deserialize.
                        throw new ApplicationException("Incorrect Major message type - Please use the correct formatter");
                }
                return header;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the "primary-secondary" key that the DN field uses and SplitDeviceKey reverses. A
        /// missing side is filled from the other: ("1234", null) gives "1234-1234" and ("", "55")
        /// gives "55-55". When both are null or empty the result is "-", because String.Format
        /// writes null as an empty string.
        /// </summary>
        public static string BuildDeviceKey(string primaryDN, string secondaryDN)
        {
            if (String.IsNullOrEmpty(primaryDN) && !String.IsNullOrEmpty(secondaryDN))
                primaryDN = secondaryDN;
            
            if(String.IsNullOrEmpty(secondaryDN) && !String.IsNullOrEmpty(primaryDN))
                secondaryDN = primaryDN;

            return String.Format("{0}-{1}", primaryDN, secondaryDN);
        }

        /// <summary>
        /// This is the inverse of BuildDeviceKey only when neither DN contains '-'. Example:
        /// "1234-1234" gives ["1234","1234"], and "-" gives two empty strings. A null key throws
        /// NullReferenceException.
        /// </summary>
        public static string[] SplitDeviceKey(string deviceKey)
        {
            return deviceKey.Split('-');
        }

        /// <summary>
        /// Reads the second '|' field with the fixed format ddMMyyyy HH:mm:ss.fff under the
        /// invariant culture. It returns DateTime's default value when there is no second field or
        /// the text does not match exactly, and a null input is caught and logged, with the default
        /// returned.
        /// </summary>
        public static DateTime ExtractClassCodeServerTime(string input)
        {
            DateTime serverInfo = new DateTime();
            try
            {
                string[] parsedInput = input.Split('|');

                // With no pipe in the input, Split gives one element, so the parse is skipped and
                // the default value is returned.
                if (parsedInput.Length > 1)
                {
                    // The TryParseExact result is ignored. On failure it sets serverInfo to the
                    // default value, which is what the caller then receives.
                    DateTime.TryParseExact(parsedInput[1], "ddMMyyyy HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture,
                        System.Globalization.DateTimeStyles.None, out serverInfo);
                }
            }
            catch(Exception e)
            {
                // Exceptions are logged and swallowed here, so a caller cannot tell a failure
                // apart from a missing timestamp except by the default value.
                Logger.Log(e);
            }

            return serverInfo;
        }

        /// <summary>
        /// Extracts the server timestamp from the second pipe-delimited field of the input.
        /// If that field is not a valid timestamp, a placeholder timestamp field is inserted
        /// after the first pipe separator.
        /// </summary>
        ///<param name="input"> the incoming event to be formatted </param>
        ///<returns>The parsed server timestamp, or the default DateTime if it could not be parsed</returns> 
        public static DateTime ExtractServerTime(ref string input)
        {
            // Also the value returned when the input has no second field, because the
            // IndexOutOfRangeException from parsedInput[1] is caught and logged below.
            DateTime serverInfo = new DateTime();
            try
            {
                string[] parsedInput = input.Split('|');
                // A null provider means the current culture's date and time patterns are used, so
                // what counts as a timestamp can vary with the thread culture.
                if (!DateTime.TryParse(parsedInput[1], null, System.Globalization.DateTimeStyles.None, out serverInfo))
                {
                    // The placeholder goes right after the first pipe, so fields move up by one
                    // index. Example: "H|A|B" with a non-date A becomes "H|00:00:00.000|A|B",
                    // where A is now at index 2. The method still returns the default DateTime in
                    // that case, not the placeholder time.
                    int indexOfPipeSeparator = input.IndexOf('|');                
                    input = input.Insert(++indexOfPipeSeparator, "00:00:00.000|");
                }
            }
            catch(Exception e)
            {
                // Reached when the input is null or has no '|'. The input is then left as it was,
                // and Deserialize will usually fail later while indexing the split fields.
                Logger.Log(e);
            }

            return serverInfo;
        }
        
        #endregion

        #region Shared methods

        /// <summary>
        /// Parses the content of the input event and extracts global call ID information.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallControlEvent.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which global call ID will be deserialized.</param>
        private static void ExtractGlobalCallId(ICallIdEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // Three fields must remain from startPosition. Otherwise nothing is read and the index
            // does not move, so a trailing helper runs against the same position.
            if (input.Length >= (startPosition + 3))
            {
                // C# evaluates arguments left to right, so the three post-increments pass three
                // consecutive fields in order. Example: with startPosition 11 and 14 fields,
                // fields 11, 12 and 13 are read and startPosition ends at 14.
                deserializedEvent.GlobalCallId = new MiTAIGlobalCallId(input[startPosition++], input[startPosition++], input[startPosition++]);
            }
        }

        /// <summary>
        /// Parses the content of the input event and extracts other device information.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallEvent which must have an OtherDevice.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which other device will be deserialized.</param>
        private static void ExtractOtherDevice(CallEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // Two fields (DN and name) must remain. The values are written into the existing
            // OtherDevice object, which is never created here, so that property must already be
            // non-null.
            if (input.Length >= (startPosition + 2))
            {
                deserializedEvent.OtherDevice.Dn = input[startPosition++];
                deserializedEvent.OtherDevice.Name = input[startPosition++];
            }
        }

        /// <summary>
        /// Parses the content of the input event and extracts third device information.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallEvent which must have a ThirdDevice.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which other device will be deserialized.</param>
        private static void ExtractThirdDevice(CallEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // Same two-field rule as ExtractOtherDevice, writing into the existing ThirdDevice
            // object.
            if (input.Length >= (startPosition + 2))
            {
                deserializedEvent.ThirdDevice.Dn = input[startPosition++];
                deserializedEvent.ThirdDevice.Name = input[startPosition++];
            }
        }

        /// <summary>
        /// Parses the content of the input event and extracts Waiting device information.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallOriginatedEvent.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which other device will be deserialized.</param>
        private static void ExtractWaitingDevice(CallOriginatedEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // Reads a single plain-text field rather than a full device descriptor, unlike the
            // WaitingDevice used in DeserializeCallQueuedEvent.
            if (input.Length > startPosition)
            {
                deserializedEvent.WaitingDevice = input[startPosition++];
            }
        }

        /// <summary>
        /// Parses the content of the input event and extracts information about another ACD group member answering the call.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallClearedEvent.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which event data will be deserialized.</param>
        private static void ExtractCallAnsweredByAnotherGrpMember(CallClearedEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // The guard requires at least two fields from startPosition although only one is
            // consumed. When exactly one field remains, the flag keeps its prior value.
            if (input.Length > (startPosition + 1))
            {
                // 1 means true and any other integer means false. A non-numeric field throws
                // FormatException.
                deserializedEvent.CallAnsweredByAnotherGrpMember = int.Parse(input[startPosition++]) == 1 ? true : false;
            }
        }

        /// <summary>
        /// Parses the content of the input event and extracts the held or holding device.
        /// </summary>
        /// <param name="deserializedEvent">A valid instance of a CallHeldEvent.</param>
        /// <param name="input">The event data to be parsed.</param>
        /// <param name="startPosition">The 0-based index in 'input' array from which event data will be deserialized.</param>
        private static void ExtractHeldOrHoldingDevice(CallHeldEvent deserializedEvent, string[] input, ref int startPosition)
        {
            // EventCause must already be set before this call, because it decides which property
            // the next field belongs to. Causes other than the three below consume no field, so
            // the index passes unchanged to ExtractOtherDevice.
            switch (deserializedEvent.EventCause)
            {
                case CallHeldCause.ConsHold:
                case CallHeldCause.HardHold:
                    {
                        if (input.Length > startPosition)
                        {
                            deserializedEvent.HoldingDevice = input[startPosition++];
                        }
                    }
                    break;
                // For this cause the single field names the held device rather than the holding
                // one.
                case CallHeldCause.HardHoldInvoked:
                    {
                        if (input.Length > startPosition)
                        {
                            deserializedEvent.HeldDevice = input[startPosition++];
                        }
                    }
                    break;
            }
        }

        #endregion

        #region Private static methods

        /// <summary>
        /// Formats a CallControl event into a specific object, based on the received event header data.
        /// </summary>
        /// <param name="input">The incoming event data to be formatted</param>
        private static BaseCallControlEvent DeserializeCallControlEvent(string[] input)
        {
            // Left null only if a class formatter returns null. The default case throws instead.
            BaseCallControlEvent deserializedEvent = null;

            // The event class is read from index 3 of the split event, and a non-numeric value
            // throws FormatException before any dispatch.
            switch ((SXMitaiEventClass)Int32.Parse(input[(int)PipeDelimitedFormatter.PipeDelimitedOffset.MitaiEventClass]))
            {
                case SXMitaiEventClass.CallEventClass:
                    // The call, feature and path formatters start at the payload index of 7. The
                    // group formatter is given only the array.
                    deserializedEvent = CallEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                    break;
                case SXMitaiEventClass.FeatureEventClass:
                    deserializedEvent = FeatureEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                    break;
                case SXMitaiEventClass.ACD2PathEventClass:
                    deserializedEvent = ACD2PathEventFormatter.Deserialize(input, (int)PipeDelimitedOffset.Payload);
                    break;
                case SXMitaiEventClass.ACD2GroupEventClass:
                    deserializedEvent = ACD2GroupEventFormatter.Deserialize(input);
                    break;

                default:
                    // Event classes with no formatter here are rejected, so an unknown class never
                    // yields a partially filled event.
                    throw new ApplicationException("Unknown event class!");
            }

            return deserializedEvent;
        }

        /// <summary>
        /// Supports two header layouts, chosen by whether the header field contains a space. The
        /// long form gives a full date, time and UTC offset, and the short form gives only the
        /// hour, minute and second on year 1, January 1, with both offsets left at 0.
        /// </summary>
        private static DateTime ExtractPBXTimeStamp(string input, out int hourUtcOffset, out int minUtcOffset)
        {
            // The out parameters must be assigned on every path, and the short form has no offset
            // parts, so 0 is the default.
            hourUtcOffset = 0;
            minUtcOffset = 0;

            string[] inputPart = input.Split(' ');
            DateTime timestamp;

            // Only the long form has spaces. It must then have at least four space-separated
            // parts, because parts 2 and 3 are indexed below and a two- or three-part header
            // throws IndexOutOfRangeException.
            if (inputPart.Length > 1)
            {
                string dateStamp = inputPart[(int)MiTAIEvtHeaderDateTimeFormat.MivbDDMMYYYYDateStamp];

                // The date digits follow the first three characters of the part, which hold the
                // header prefix that includes the major message type at character 2. Int32.Parse
                // throws if any of these slices is not numeric.
                int day = Int32.Parse(dateStamp.Substring((int)MivbTimeStampFormat.TimeStampDayOffset, (int)MivbTimeStampFormat.TimeStampDaySize));
                int month = Int32.Parse(dateStamp.Substring((int)MivbTimeStampFormat.TimeStampMonthOffset, (int)MivbTimeStampFormat.TimeStampMonthSize));
                int year = Int32.Parse(dateStamp.Substring((int)MivbTimeStampFormat.TimeStampYearOffset, (int)MivbTimeStampFormat.TimeStampYearSize));

                DateTime tempTimestamp;
                // The TryParseExact result is not checked. When the time part does not match
                // HH:mm:ss.fff, tempTimestamp is DateTime's default value, so the event time falls
                // back to midnight with 0 milliseconds on the parsed date.
                DateTime.TryParseExact(inputPart[(int)MiTAIEvtHeaderDateTimeFormat.MivbTimeStamp], "HH:mm:ss.fff", null, System.Globalization.DateTimeStyles.None, out tempTimestamp);

                int hour = tempTimestamp.Hour;
                int minute = tempTimestamp.Minute;
                int second =tempTimestamp.Second;
                int millisecond = tempTimestamp.Millisecond;

                // Offsets such as "+05" or "-30" parse as signed integers. A part that is not
                // numeric leaves the offset at 0, because TryParse sets its out value to 0 on
                // failure.
                Int32.TryParse(inputPart[(int)MiTAIEvtHeaderDateTimeFormat.MivbHourUtcOffSet], out hourUtcOffset);

                Int32.TryParse(inputPart[(int)MiTAIEvtHeaderDateTimeFormat.MivbMinUtcOffSet], out minUtcOffset);

                // The DateTime constructor throws ArgumentOutOfRangeException for an impossible
                // day or month, so a malformed date fails the whole event. The UTC offsets are
                // returned separately and are not applied to this value.
                timestamp = new DateTime(year, month, day, hour, minute, second, millisecond);
            }
            else
            {
                // The short form assumes each two-character slice at offsets 3, 5 and 7 is
                // numeric. A header shorter than nine characters throws from Substring.
                int hour = Int32.Parse(input.Substring((int)HeaderFormat.timestampHourOffset, (int)HeaderFormat.timestampHourSize));
                int minute = Int32.Parse(input.Substring((int)HeaderFormat.timestampMinOffset, (int)HeaderFormat.timestampMinSize));
                int second = Int32.Parse(input.Substring((int)HeaderFormat.timestampSecOffset, (int)HeaderFormat.timestampSecSize));

                // The fixed year 1, January 1 date marks a time-only value. Callers that compare
                // EventTime across headers of both forms should expect this date.
                timestamp = new DateTime(1, 1, 1, hour, minute, second);
            }

            return timestamp;
        }

        #endregion

        #region CallEventFormatter class
        /// <summary>
        /// Formats the data contained in pipe delimited MiTAI CallEvents into an object.
        /// </summary>
        static class CallEventFormatter
        {
            #region Enums

            enum CallEventFormat
            {
                /// <summary>
                /// Index 8 is the field right after the minor event type, and Deserialize skips it
                /// with a discarded parse. Each event builder reads its cause from here directly
                /// instead of receiving it.
                /// </summary>
                CauseOffset = 8,
                /// <summary>
                /// This is the PFEventType position of the whole event, used only to tell the two
                /// conference event variants apart.
                /// </summary>
                MinorEventTypeOffset = 4,
            }

            #endregion

            #region Static members

            /// <summary>
            /// Maps the numeric state field to EventState. It is filled once by the static
            /// constructor before any Deserialize call, and index 3 is never assigned, so state 3
            /// gives the enum's default value.
            /// </summary>
            private static EventState[] EventStateLookup;

            #endregion

            #region Constructor

            static CallEventFormatter()
            {
                // The static constructor runs before the first access to the class, so the table
                // is always ready when Deserialize indexes it.
                BuildLookupTables();
            }
            #endregion

            #region Public methods

            /// <summary>
            /// Formats the data contained in pipe-delimited MiTAI CallEvents into a CallEvent.
            /// </summary>
            /// <param name="input">The event data to format.</param>
            /// <param name="startPosition">The 0-based index within 'input' to start deserializing data.</param>
            /// <returns>A new CallEvent containing formatted input data.</returns>
            public static CallEvent Deserialize(string[] input, int startPosition)
            {
                CallEvent deserializedEvent = null;
                // i moves through the four fixed leading fields. With startPosition 7, the minor
                // type is at 7, the cause at 8, the state at 9 and the call ID at 10, and the
                // builders receive i = 11.
                int i = startPosition;

                int minorEventType = Int32.Parse(input[i++]);
                // The cause field is parsed only so that a non-numeric value throws and the index
                // moves past it. Each builder rereads it through CauseOffset.
                Int32.Parse(input[i++]);
                int state = Int32.Parse(input[i++]);
                CallID callId = new CallID(Int32.Parse(input[i++]));
                switch ((SXMitaiEventType)minorEventType)
                {
                    case SXMitaiEventType.AccountCodeSetEvent:
                        deserializedEvent = DeserializeAccountCodeSetEvent(input, i);
                        break;

                    case SXMitaiEventType.CallClearedEvent:
                        deserializedEvent = DeserializeCallClearedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallConferencedEvent:
                        // The conference subtype comes from the PFEventType field at index 4, not
                        // from the payload. A subtype other than the two listed leaves
                        // deserializedEvent null, and that null is returned.
                        switch ((PFMitaiConferenceEventType)Int32.Parse(input[(int)CallEventFormat.MinorEventTypeOffset]))
                        {
                            case PFMitaiConferenceEventType.ConferenceFirstMember:
                                deserializedEvent = DeserializeCallConferencedEvent(input, i);
                                break;

                            case PFMitaiConferenceEventType.ConferenceMember:
                                deserializedEvent = DeserializeCallConferenceMemberEvent(input, i);
                                break;
                        }
                        break;

                    case SXMitaiEventType.ConferenceFeatureEvent:
                        deserializedEvent = DeserializeCallConferenceFeatureEvent(input, i);
                        break;

                    case SXMitaiEventType.CallDeliveredEvent:
                        deserializedEvent = DeserializeCallDeliveredEvent(input, i);
                        break;

                    case SXMitaiEventType.CallDivertedEvent:
                        deserializedEvent = DeserializeCallDivertedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallEstablishedEvent:
                        deserializedEvent = DeserializeCallEstablishedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallFailedEvent:
                        deserializedEvent = DeserializeCallFailedEvent(input, i);
                        break;
                    case SXMitaiEventType.CallHeldEvent:
                        deserializedEvent = DeserializeCallHeldEvent(input, i);
                        break;

                    case SXMitaiEventType.CallOriginatedEvent:
                        deserializedEvent = DeserializeCallOriginatedEvent(input, i);
                        break;

                    case SXMitaiEventType.MonitorSetEvent:
                        deserializedEvent = new MonitorSetEvent();
                        (deserializedEvent as MonitorSetEvent).EventCause = (MonitorSetCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                        break;

                    case SXMitaiEventType.CallQueuedEvent:
                        deserializedEvent = DeserializeCallQueuedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallReceivedEvent:
                        deserializedEvent = DeserializeCallReceivedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallRetrievedEvent:
                        deserializedEvent = DeserializeCallRetrievedEvent(input, i);
                        break;

                    case SXMitaiEventType.CallTransferredEvent:
                        deserializedEvent = DeserializeCallTransferredEvent(input, i);
                        break;

                    case SXMitaiEventType.ConferenceHeldEvent:
                        deserializedEvent = DeserializeConferenceHeldEvent(input, i);
                        break;

                    case SXMitaiEventType.DeviceDroppedEvent:
                        deserializedEvent = DeserializeDeviceDroppedEvent(input, i);
                        break;

                    case SXMitaiEventType.ExtensionInUseEvent:
                        deserializedEvent = DeserializeExtensionInUseEvent(input, i);
                        break;

                    case SXMitaiEventType.InServiceEvent:
                        deserializedEvent = DeserializeInServiceEvent(input, i);
                        break;

                    case SXMitaiEventType.OutOfServiceEvent:
                        deserializedEvent = DeserializeOutOfServiceEvent(input, i);
                        break;

                    case SXMitaiEventType.RemotePartyUpdateEvent:
                        deserializedEvent = DeserializeRemotePartyUpdateEvent(input, i);
                        break;

                    case SXMitaiEventType.RoutingDeviceEvent:
                        deserializedEvent = DeserializeRoutingDeviceEvent(input, i);
                        break;

                    case SXMitaiEventType.WorkTimerExpiredEvent:
                        deserializedEvent = DeserializeWorkTimerExpiredEvent(input, i);
                        break;

                    case SXMitaiEventType.ResilientDeviceEvent:
                        deserializedEvent = DeserializeResilientDeviceEvent(input, i);
                        break;

                    case SXMitaiEventType.InformationUpdateEvent:
                        deserializedEvent = DeserializeInformationUpdateEvent(input, i);
                        break;

                    case SXMitaiEventType.GroupEvent:
                        deserializedEvent = DeserializeGroupEvent(input, i);
                        break;
                    default:
                        // Unlike the feature and path formatters, an unknown minor type here
                        // throws instead of returning null.
                        throw new ApplicationException(String.Format("Unrecognized event type - {0}", minorEventType));
                }

                // The null check covers only the unmatched conference subtype, since every other
                // case either builds an object or throws.
                if (deserializedEvent != null)
                {
                    deserializedEvent.CallID = callId;
                    // The state is a raw index into the lookup table. A value below 0 or above 14
                    // throws IndexOutOfRangeException.
                    deserializedEvent.EventState = EventStateLookup[state];
                }

                return deserializedEvent;
            }

            #endregion

            #region Private static methods

            private static AccountCodeSetEvent DeserializeAccountCodeSetEvent(string[] input, int i)
            {
                AccountCodeSetEvent deserializedEvent = new AccountCodeSetEvent();
                deserializedEvent.EventCause = (AccountCodeSetCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                deserializedEvent.AccountCode = input[i++];
                // The account code is taken as is, and the verified flag is true only for 1. Both
                // fields are read without a length check, so a short event throws
                // IndexOutOfRangeException.
                deserializedEvent.AccountCodeVerified = Int32.Parse(input[i++]) == 1 ? true : false;
                return deserializedEvent;
            }

            private static CallClearedEvent DeserializeCallClearedEvent(string[] input, int i)
            {
                CallClearedEvent deserializedEvent = new CallClearedEvent();
                deserializedEvent.EventCause = (CallClearedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // The work-timer field is read unconditionally before the optional trailing
                // groups. Each later helper checks the remaining length itself, so an event can
                // end after any one of them.
                deserializedEvent.IsWorkTimerActive = Int32.Parse(input[i++]) == 1 ? true : false;

                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);
                ExtractCallAnsweredByAnotherGrpMember(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallConferencedEvent DeserializeCallConferencedEvent(string[] input, int i)
            {
                CallConferencedEvent deserializedEvent = new CallConferencedEvent();
                deserializedEvent.EventCause = (CallConferencedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // Three device descriptors come in sequence, and the second must still be parsed
                // so that the index lands on the third. The conference member list starts empty
                // and is not filled from this event.
                deserializedEvent.ConferencingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                MitaiDeviceFormatter.Deserialize(input, ref i); // Not needed - contains Conference ID information
                deserializedEvent.OtherDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                // The member count is read right after the last device descriptor, without a
                // length check.
                deserializedEvent.PartyMemberCount = Int32.Parse(input[i++]);
                deserializedEvent.ConferenceMemberCollection = new List<ConferenceMember>();

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallConferenceMemberEvent DeserializeCallConferenceMemberEvent(string[] input, int i)
            {
                CallConferenceMemberEvent deserializedEvent = new CallConferenceMemberEvent();
                // A member record is a fixed run of eight fields with no length prefix, so the
                // global call ID starts eight fields after i.
                deserializedEvent.ConferenceMemberInfo = MitaiConferenceMemberFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static ConferenceFeatureEvent DeserializeCallConferenceFeatureEvent(string[] input, int i)
            {
                // Returns an empty event with no cause or payload. CallID and EventState are still
                // set by Deserialize.
                return new ConferenceFeatureEvent();
            }

            private static CallDeliveredEvent DeserializeCallDeliveredEvent(string[] input, int i)
            {
                CallDeliveredEvent deserializedEvent = new CallDeliveredEvent();
                deserializedEvent.EventCause = (CallDeliveredCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // The called device comes before the original destination. MitaiDeviceFormatter
                // returns an empty InternalDevice without moving the index when fewer than seven
                // fields remain, so both can be empty objects on a short event.
                deserializedEvent.CalledDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.OriginalDestinationDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallDivertedEvent DeserializeCallDivertedEvent(string[] input, int i)
            {
                CallDivertedEvent deserializedEvent = new CallDivertedEvent();
                deserializedEvent.EventCause = (CallDivertedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // A single destination device descriptor comes before the global call ID.
                deserializedEvent.DestinationDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallEstablishedEvent DeserializeCallEstablishedEvent(string[] input, int i)
            {
                CallEstablishedEvent deserializedEvent = new CallEstablishedEvent();
                deserializedEvent.EventCause = (CallEstablishedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // The connected device comes first and the controller device second, each
                // advancing i by the length given in its own descriptor.
                deserializedEvent.ConnectedDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.ControllerDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static ExtensionInUseEvent DeserializeExtensionInUseEvent(string[] input, int i)
            {
                ExtensionInUseEvent deserializedEvent = new ExtensionInUseEvent();
                deserializedEvent.EventCause = (ExtensionInUseCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // One using-device descriptor comes before the global call ID.
                deserializedEvent.UsingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallFailedEvent DeserializeCallFailedEvent(string[] input, int i)
            {
                CallFailedEvent deserializedEvent = new CallFailedEvent();
                deserializedEvent.EventCause = (CallFailedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // Only the called device is read before the global call ID.
                deserializedEvent.CalledDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallHeldEvent DeserializeCallHeldEvent(string[] input, int i)
            {
                CallHeldEvent deserializedEvent = new CallHeldEvent();
                deserializedEvent.EventCause = (CallHeldCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                // Here the global call ID comes before the cause-dependent device, unlike the
                // other call events, where devices come first. EventCause is set above so
                // ExtractHeldOrHoldingDevice can pick a branch.
                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractHeldOrHoldingDevice(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallOriginatedEvent DeserializeCallOriginatedEvent(string[] input, int i)
            {
                CallOriginatedEvent deserializedEvent = new CallOriginatedEvent();
                deserializedEvent.EventCause = (CallOriginatedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                // The global call ID comes first, then a one-field waiting device and the other
                // and third device pairs, each skipped if too few fields remain.
                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractWaitingDevice(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallQueuedEvent DeserializeCallQueuedEvent(string[] input, int i)
            {
                CallQueuedEvent deserializedEvent = new CallQueuedEvent();
                deserializedEvent.EventCause = (CallQueuedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                // The waiting device here is a full device descriptor rather than the single text
                // field used by CallOriginatedEvent.
                deserializedEvent.WaitingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallReceivedEvent DeserializeCallReceivedEvent(string[] input, int i)
            {
                CallReceivedEvent deserializedEvent = new CallReceivedEvent();
                deserializedEvent.EventCause = (CallReceivedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                // Three descriptors come in a fixed order, then a dialed-digits text field. That
                // text field is read without a length check, so a short event throws after empty
                // devices are returned.
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.OriginalDestinationDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.AcdAgentGroup = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.DialedDigits = input[i++];

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                // The group device comes after the global call ID. When the call ID was absent,
                // this descriptor is read from the same position.
                deserializedEvent.GroupDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallRetrievedEvent DeserializeCallRetrievedEvent(string[] input, int i)
            {
                CallRetrievedEvent deserializedEvent = new CallRetrievedEvent();
                deserializedEvent.EventCause = (CallRetreivedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                // The connected device and the ACD agent group come first, followed by the shared
                // optional trailing fields.
                deserializedEvent.ConnectedDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.AcdAgentGroup = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallTransferredEvent DeserializeCallTransferredEvent(string[] input, int i)
            {
                CallTransferredEvent deserializedEvent = new CallTransferredEvent();
                deserializedEvent.EventCause = (CallTransferredEventCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // Only the work-timer flag and the global call ID are parsed for a transfer. The
                // flag is true only for 1.
                deserializedEvent.IsWorkTimerActive = (Int32.Parse(input[i++]) == 1) ? true : false;

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static ConferenceHeldEvent DeserializeConferenceHeldEvent(string[] input, int i)
            {
                ConferenceHeldEvent deserializedEvent = new ConferenceHeldEvent();
                deserializedEvent.EventCause = (ConferenceHeldCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // One holding-device descriptor comes before the global call ID.
                deserializedEvent.HoldingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static DeviceDroppedEvent DeserializeDeviceDroppedEvent(string[] input, int i)
            {
                DeviceDroppedEvent deserializedEvent = new DeviceDroppedEvent();
                deserializedEvent.EventCause = (DeviceDroppedCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // The dropped device is read first. The work-timer flag then sits wherever the
                // device descriptor's own length field leaves the index.
                deserializedEvent.DroppedDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.IsWorkTimerActive = (Int32.Parse(input[i++]) == 1) ? true : false;
                ExtractGlobalCallId(deserializedEvent, input, ref i);
                ExtractOtherDevice(deserializedEvent, input, ref i);
                ExtractThirdDevice(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static CallEvent DeserializeInServiceEvent(string[] input, int i)
            {
                // Service state events carry only a cause, and the payload index is ignored.
                InServiceEvent deserializedEvent = new InServiceEvent();
                deserializedEvent.EventCause = (InServiceCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                return deserializedEvent;
            }

            private static OutOfServiceEvent DeserializeOutOfServiceEvent(string[] input, int i)
            {
                // Like InServiceEvent, only the cause at index 8 is read.
                OutOfServiceEvent deserializedEvent = new OutOfServiceEvent();
                deserializedEvent.EventCause = (OutServiceCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                return deserializedEvent;
            }

            private static RemotePartyUpdateEvent DeserializeRemotePartyUpdateEvent(string[] input, int i)
            {
                RemotePartyUpdateEvent deserializedEvent = new RemotePartyUpdateEvent();
                // One connected-device descriptor comes before the global call ID.
                deserializedEvent.EventCause = (RemotePartyUpdateCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                deserializedEvent.ConnectedDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static RoutingDeviceEvent DeserializeRoutingDeviceEvent(string[] input, int i)
            {
                RoutingDeviceEvent deserializedEvent = new RoutingDeviceEvent();
                deserializedEvent.EventCause = (RoutingDeviceCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);
                // Three descriptors are read in order: the routing device, the calling device, and
                // the source or destination device.
                deserializedEvent.RoutingDeviceDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref i);
                deserializedEvent.SourceOrDestinationDevice = MitaiDeviceFormatter.Deserialize(input, ref i);

                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static WorkTimerExpiredEvent DeserializeWorkTimerExpiredEvent(string[] input, int i)
            {
                WorkTimerExpiredEvent deserializedEvent = new WorkTimerExpiredEvent();
                // Only the cause is read, and no global call ID is extracted.
                deserializedEvent.EventCause = (WorkTimerExpiredCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                return deserializedEvent;
            }

            private static ResilientDeviceEvent DeserializeResilientDeviceEvent(string[] input, int i)
            {
                ResilientDeviceEvent deserializedEvent = new ResilientDeviceEvent();
                // Only the cause is read, and no global call ID is extracted.
                deserializedEvent.EventCause = (ResilientDeviceCause)Int32.Parse(input[(int)CallEventFormat.CauseOffset]);

                return deserializedEvent;
            }

            private static CallEvent DeserializeInformationUpdateEvent(string[] input, int i)
            {
                // Returns an empty event, and the payload is not parsed.
                return new InformationUpdateEvent();
            }

            internal static GroupEvent DeserializeGroupEvent(string[] input, int i)
            {
                // i is the index just past the call ID, so i - 3 points back to the cause field.
                // With i = 11 from Deserialize this reads index 8, the same field CauseOffset
                // names.
                int eventCause = Int32.Parse(input[i - 3]);

                GroupEvent deserializedEvent = null;

                // Causes not listed here throw, as other unrecognized event types do.
                switch ((GroupEventCause)eventCause)
                {
                    case GroupEventCause.CallAnswered:
                        deserializedEvent = DeserializeGroupCallAnsweredEvent(input, ref i);
                        break;
                    case GroupEventCause.CallDisconnected:
                        deserializedEvent = DeserializeGroupCallDisconnectedEvent(input, ref i);
                        break;
                    case GroupEventCause.CallDistributed:
                        deserializedEvent = DeserializeGroupCallDistributedEvent(input, ref i);
                        break;
                    case GroupEventCause.CallOverflowed:
                        deserializedEvent = DeserializeGroupCallOverflowedEvent(input, ref i);
                        break;
                    case GroupEventCause.CallWaiting:
                        deserializedEvent = DeserializeGroupCallWaitingEvent(input, ref i);
                        break;
                    case GroupEventCause.CallWaitingPartyDisconnected:
                        deserializedEvent = DeserializeGroupCallWaitingPartyDisconnectedEvent(input, ref i);
                        break;
                    default:
                        // Group causes not listed above throw, so every returned GroupEvent has a
                        // concrete subtype.
                        throw new ApplicationException(String.Format("Unrecognized group event cause - {0}", eventCause));
                }

                // The global call ID follows the cause-specific devices. i was passed by ref to
                // the builders, so it already points past them.
                ExtractGlobalCallId(deserializedEvent, input, ref i);

                return deserializedEvent;
            }

            private static GroupCallAnsweredEvent DeserializeGroupCallAnsweredEvent(string[] input, ref int startPosition)
            {
                GroupCallAnsweredEvent deserializedEvent = new GroupCallAnsweredEvent();
                // The calling device comes before the group member device.
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);
                deserializedEvent.GroupMemberDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }

            private static GroupCallDisconnectedEvent DeserializeGroupCallDisconnectedEvent(string[] input, ref int startPosition)
            {
                GroupCallDisconnectedEvent deserializedEvent = new GroupCallDisconnectedEvent();
                // Same two-descriptor layout as the answered case, calling device first.
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);
                deserializedEvent.GroupMemberDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }

            private static GroupCallDistributedEvent DeserializeGroupCallDistributedEvent(string[] input, ref int startPosition)
            {
                GroupCallDistributedEvent deserializedEvent = new GroupCallDistributedEvent();
                // Same two-descriptor layout, with the member that received the call second.
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);
                deserializedEvent.GroupMemberDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }

            private static GroupCallOverflowedEvent DeserializeGroupCallOverflowedEvent(string[] input, ref int startPosition)
            {
                GroupCallOverflowedEvent deserializedEvent = new GroupCallOverflowedEvent();
                // The second descriptor is the overflow device rather than a group member.
                deserializedEvent.CallingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);
                deserializedEvent.GroupOverflowDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }

            private static GroupCallIsWaitingEvent DeserializeGroupCallWaitingEvent(string[] input, ref int startPosition)
            {
                GroupCallIsWaitingEvent deserializedEvent = new GroupCallIsWaitingEvent();
                // Only one descriptor, the waiting device, is read.
                deserializedEvent.GroupWaitingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }

            private static GroupCallWaitingPartyDisconnectedEvent DeserializeGroupCallWaitingPartyDisconnectedEvent(string[] input, ref int startPosition)
            {
                GroupCallWaitingPartyDisconnectedEvent deserializedEvent = new GroupCallWaitingPartyDisconnectedEvent();
                // Only one descriptor, the waiting device, is read.
                deserializedEvent.GroupWaitingDevice = MitaiDeviceFormatter.Deserialize(input, ref startPosition);

                return deserializedEvent;
            }
            #endregion

            #region Private methods

            private static void BuildLookupTables()
            {
                // The array size of 15 covers state values 0 to 14. Index 3 has no entry, so it
                // holds default(EventState).
                EventStateLookup = new EventState[15];
                EventStateLookup[0] = EventState.NilState;
                EventStateLookup[1] = EventState.DeliveredState;
                EventStateLookup[2] = EventState.EstablishedState;
                EventStateLookup[4] = EventState.FailedState;
                EventStateLookup[5] = EventState.HeldState;
                EventStateLookup[6] = EventState.IdleState;
                EventStateLookup[7] = EventState.OriginatedState;
                EventStateLookup[8] = EventState.OutOfServiceState;
                EventStateLookup[9] = EventState.QueuedState;
                EventStateLookup[10] = EventState.ReceivedState;
                EventStateLookup[11] = EventState.UnavailableState;
                EventStateLookup[12] = EventState.FeatureDisabled;
                EventStateLookup[13] = EventState.FeatureEnabled;
                EventStateLookup[14] = EventState.ExtensionInUseState;
            }

            #endregion
        }
        #endregion

        #region FeatureEventFormatter class
        /// <summary>
        /// Formats the data contained in pipe delimited MiTAI FeatureEvents into an object.
        /// </summary>
        static class FeatureEventFormatter
        {
            #region Public methods

            /// <summary>
            /// Formats the data contained in pipe-delimited MiTAI FeatureEvents into a FeatureEvent.
            /// </summary>
            /// <param name="input">The event data to format.</param>
            /// <param name="startPosition">The 0-based index within 'input' to start deserializing data.</param>
            /// <returns>A new FeatureEvent containing formatted input data.</returns>
            public static FeatureEvent Deserialize(string[] input, int startPosition)
            {
                // Feature types not listed below leave this null, and the method returns null
                // instead of throwing.
                FeatureEvent param = null;
                int i = startPosition;

                // With startPosition 7 the feature type is at index 7, and each builder continues
                // from index 8 through the ref index.
                switch ((SXMitaiEventType)(Int32.Parse(input[i++]))) // MiTAI feature event type
                {
                    case SXMitaiEventType.ACDAgentFeatureEvent:
                        param = DeserializeACDAgentFeatureEvent(input, ref i);
                        break;

                    case SXMitaiEventType.ActivateFeatureEvent:
                        param = DeserializeActivateFeatureEvent(input, ref i);
                        break;
                    
                    case SXMitaiEventType.ForwardFeatureEvent:
                        param = DeserializeForwardFeatureEvent(input, ref i);
                        break;
                    
                    case SXMitaiEventType.UserIdFeatureEvent:
                        param = DeserializeUserIDFeatureEvent(input, ref i);
                        break;

                    // ConferenceHeldEvent arriving in the feature class uses the group presence
                    // layout, the same as ElderixGroupPresenceEvent.
                    case SXMitaiEventType.ConferenceHeldEvent:
                    // Both types use the group presence layout.
                    case SXMitaiEventType.ElderixGroupPresenceEvent:
                        param = DeserializeUserGroupPresenceFeatureEvent(input, ref i);
                        break;

                    case SXMitaiEventType.BridgeFeatureEvent:
                        param = DeserializeBridgeFeatureEvent(input, ref i);
                        break;
                }

                return param;
            }

            #endregion

            #region Private methods

            private static BridgeFeatureEvent DeserializeBridgeFeatureEvent(string[] input, ref int startPosition)
            {
                // Object initializers assign in the written order, so the four fields are read in
                // sequence: status, state, actionee, then bridged party. EventType is set
                // explicitly for this event.
                return new BridgeFeatureEvent()
                {
                    BridgeStatus = (BridgeStatus)(Int32.Parse(input[startPosition++])),
                    State = (FeatureState)Int32.Parse((input[startPosition++])),
                    Actionee = input[startPosition++],
                    BridgedParty = input[startPosition++],
                    EventType = EventType.BridgeFeatureEvent
                };
            }

            private static ACDAgentFeatureEvent DeserializeACDAgentFeatureEvent(string[] input, ref int startPosition)
            {
                // The fields are read in order as feature type, state, then agent ID, with no
                // length check.
                return new ACDAgentFeatureEvent()
                {
                    FeatureType = (AgentFeatureType)(Int32.Parse(input[startPosition++])),
                    State = (FeatureState)Int32.Parse((input[startPosition++])),
                    AgentID = input[startPosition++]
                };
            }

            private static ActivateFeatureEvent DeserializeActivateFeatureEvent(string[] input, ref int startPosition)
            {
                ActivateFeatureEvent deserializedEvent = new ActivateFeatureEvent();
                deserializedEvent.FeatureType = (ActivateFeatureType)(Int32.Parse(input[startPosition++]));
                deserializedEvent.State = (FeatureState)Int32.Parse((input[startPosition++]));

                // The make-busy code field is present only for the make-busy feature type. For
                // other types the index stops after the state field.
                if (deserializedEvent.FeatureType == ActivateFeatureType.MakeBusyStateFeature)
                {
                    deserializedEvent.MakeBusyCode = Int32.Parse(input[startPosition++]);
                }

                return deserializedEvent;
            }

            private static ForwardFeatureEvent DeserializeForwardFeatureEvent(string[] input, ref int startPosition)
            {
                return new ForwardFeatureEvent()
                {
                    FeatureType = (CallForwardFeatureType)(Int32.Parse(input[startPosition++])),
                    State = (FeatureState)Int32.Parse((input[startPosition++])),
                    ForwardDestination = input[startPosition++]
                };
            }

            private static FeatureEvent DeserializeUserIDFeatureEvent(string[] input, ref int startPosition)
            {
                UserIDFeatureEvent deserializedEvent = new UserIDFeatureEvent();
                deserializedEvent.FeatureType = (UserIDFeatureType)(Int32.Parse(input[startPosition++]));
                deserializedEvent.State = (FeatureState)Int32.Parse((input[startPosition++]));
                deserializedEvent.HotDeskingUser = input[startPosition++];
                deserializedEvent.RegistrationDN = input[startPosition++];

                // The user-type field is optional. It is read only for the hot-desk user feature
                // and only when at least two fields remain, so a user type in the last field is
                // not read.
                if (deserializedEvent.FeatureType == UserIDFeatureType.HotDeskUserFeature
                    && input.Length > (startPosition + 1))
                {
                    deserializedEvent.UserType = (HotDeskUserType)(Int32.Parse(input[startPosition++]));
                }
                return deserializedEvent;
            }
            private static FeatureEvent DeserializeUserGroupPresenceFeatureEvent(string[] input, ref int startPosition)
            {
                GroupPresenceFeatureEvent deserializedEvent = new GroupPresenceFeatureEvent();
                // The raw feature-type number goes through SetGroupPresenceFeatureType, because
                // values of 1000 and above do not cast straight to the enum.
                SetGroupPresenceFeatureType(Int32.Parse(input[startPosition++]), deserializedEvent);
                deserializedEvent.State = (FeatureState)Int32.Parse((input[startPosition++]));

                int groupsPresent = Int32.Parse((input[startPosition++]));
                // The count must be between 0 and the number of fields left, which keeps an
                // oversized count from allocating a large array. Example: with ten fields and
                // startPosition 6 after the count, counts up to 4 pass.
                if (groupsPresent < 0 || groupsPresent > input.Length - startPosition)
                    throw new ApplicationException(String.Format("Invalid group count - {0}", groupsPresent));
                deserializedEvent.Groups = new string[groupsPresent];
                for (int i = 0; i < groupsPresent; ++i)
                {
                    deserializedEvent.Groups[i] = input[startPosition++];
                }

                // The invoker DN and the second count follow the group list. They are read without
                // a length check, so a count that uses up every remaining field makes these reads
                // throw.
                deserializedEvent.InvokerDN = input[startPosition++];
                deserializedEvent.NumberGroupsPresent = Int32.Parse((input[startPosition++]));

                return deserializedEvent;
            }

            private static void SetGroupPresenceFeatureType(Int32 featureType, GroupPresenceFeatureEvent deserializedEvent)
            {
                // Values below 1000 are cast directly, including values with no named enum member.
                if (featureType < 1000)
                {
                    deserializedEvent.FeatureType = (GroupPresenceFeatureType)featureType;

                    return;
                }

                switch (featureType)
                {
                    case 1007:
                        deserializedEvent.FeatureType = GroupPresenceFeatureType.JoinGroup;
                        break;
                    case 1008:
                        deserializedEvent.FeatureType = GroupPresenceFeatureType.LeaveGroup;
                        break;
                    case 1009:
                        deserializedEvent.FeatureType = GroupPresenceFeatureType.JoinAllAcdGroups;
                        break;
                    case 1010:
                        // 1010 sets nothing, and so does any other value of 1000 or above not
                        // listed here, so FeatureType keeps its initial value.
                        break;
                    case 1011:
                        deserializedEvent.FeatureType = GroupPresenceFeatureType.LeaveAllAcdGroups;
                        break;
                }
            }
            #endregion
        }
        #endregion

        #region ACD2PathEventFormatter class
        /// <summary>
        /// Formats the data contained in pipe delimited MiTAI ACD2PathEvents into an object.
        /// </summary>
        static class ACD2PathEventFormatter
        {
            #region Public methods

            /// <summary>
            /// Formats the data contained in pipe-delimited MiTAI ACD2PathEvents into an ACD2PathEvent.
            /// </summary>
            /// <param name="input">The event data to format.</param>
            /// <param name="startPosition">The 0-based index within 'input' to start deserializing data.</param>
            /// <returns>A new ACD2PathEvent containing formatted input data.</returns>
            public static BaseCallControlEvent Deserialize(string[] input, int startPosition)
            {
                // Path causes not listed in the switch leave this null. The method then returns
                // null and sets no state, call ID or features.
                PathEvent deserializedPathEvent = null;

                int i = startPosition;
                // The class field is read only to move past it. Because startPosition is the
                // payload index, this is a second class value inside the payload.
                int eventClass = Int32.Parse(input[i++]);
                PathEventCause eventCause = (PathEventCause)Int32.Parse(input[i++]);
                // The state is cast straight to EventState, unlike CallEventFormatter, which maps
                // it through a lookup table.
                EventState state = (EventState)Int32.Parse(input[i++]);
                CallID callId = new CallID(Int32.Parse(input[i++]));
                // The features mask may arrive in decimal or hexadecimal, so it goes through
                // ParseAsDecimalOrHex.
                Features featuresAllowed = (Features)(ParseAsDecimalOrHex(input[i++]));

                switch (eventCause)
                {
                    case PathEventCause.Request:
                        deserializedPathEvent = DeserializePathRequestEvent(input, i);
                        break;

                    case PathEventCause.RequestDisconnected:
                        deserializedPathEvent = DeserializePathRequestDisconnectedEvent(input, i);
                        break;

                    case PathEventCause.RequestRerouted:
                        deserializedPathEvent = DeserializePathRequestReroutedEvent(input, i);
                        break;

                    case PathEventCause.RequeueRequest:
                        deserializedPathEvent = DeserializePathRequeueRequestEvent(input, i);
                        break;

                    case PathEventCause.RequeueRequestDisconnected:
                        // The requeue disconnect cause is parsed with the request-disconnected
                        // layout and yields a PathRequestDisconnectedEvent.
                        deserializedPathEvent = DeserializePathRequestDisconnectedEvent(input, i);
                        break;

                    case PathEventCause.RequeueRequestRerouted:
                        // The requeue reroute cause likewise yields a PathRequestReroutedEvent
                        // with its four-device layout.
                        deserializedPathEvent = DeserializePathRequestReroutedEvent(input, i);
                        break;

                    case PathEventCause.InterflowDisconnected:
                        deserializedPathEvent = DeserializePathInterflowDisconnected(input, i);
                        break;

                    case PathEventCause.InterflowRerouted:
                        deserializedPathEvent = DeserializePathInterflowRerouted(input, i);
                        break;

                    case PathEventCause.CallRedirected:
                        deserializedPathEvent = DeserializePathCallRedirected(input, i);
                        break;

                    case PathEventCause.CallQueued:
                        deserializedPathEvent = DeserializePathCallQueued(input, i);
                        break;

                    case PathEventCause.CallQueuedOverflowed:
                        deserializedPathEvent = DeserializePathCallQueuedOverflowed(input, i);
                        break;

                    case PathEventCause.CallQueuedFailed:
                        deserializedPathEvent = DeserializePathCallQueuedFailed(input, i);
                        break;

                    case PathEventCause.CallDelivered:
                        deserializedPathEvent = DeserializePathCallDelivered(input, i);
                        break;

                    case PathEventCause.CallAbandoned:
                        deserializedPathEvent = DeserializePathCallAbandoned(input, i);
                        break;

                    case PathEventCause.RadStarted:
                        deserializedPathEvent = DeserializePathRADStarted(input, i);
                        break;

                    case PathEventCause.ACDCallbackRequested:
                        deserializedPathEvent = DeserializePathCallBackRequested(input, i);
                        break;


                }

                if (deserializedPathEvent != null)
                {
                    deserializedPathEvent.State = state;
                    deserializedPathEvent.CallID = callId;
                    deserializedPathEvent.FeaturesAllowed = featuresAllowed;
                }
                
                return deserializedPathEvent;
            }
            #endregion

            /// <summary>
            /// Tries decimal first and falls back to hexadecimal only on FormatException. Example:
            /// "12" gives 12 and "1A" gives 26. An all-digit value is always read as decimal, so
            /// hex "10" gives 10, not 16.
            /// </summary>
            private static int ParseAsDecimalOrHex(string value)
            {
                try
                {
                    return Int32.Parse(value);
                }
                catch (FormatException)
                {
                    // NumberStyles.HexNumber accepts no "0x" prefix or sign, so such text throws
                    // FormatException here. An OverflowException from either parse is not caught.
                    return Int32.Parse(value, System.Globalization.NumberStyles.HexNumber);
                }
            }

            #region Private methods
            
            private static PathRequestEvent DeserializePathRequestEvent(string[] input, int startingPosition)
            {
                PathRequestEvent deserializedEvent = new PathRequestEvent();
                // The caller device is read before the forwarding device. Each call advances
                // startingPosition by the length given in the descriptor.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdForwardingDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }

            private static PathRequestDisconnectedEvent DeserializePathRequestDisconnectedEvent(string[] input, int startingPosition)
            {
                PathRequestDisconnectedEvent deserializedEvent = new PathRequestDisconnectedEvent();
                // Same two-descriptor layout as the request event.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdForwardingDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }

            private static PathRequestReroutedEvent DeserializePathRequestReroutedEvent(string[] input, int startingPosition)
            {
                PathRequestReroutedEvent deserializedEvent = new PathRequestReroutedEvent();
                // Four descriptors are read in a fixed order before the global call ID.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdForwardingDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.PathUnavailableAnswerPointDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdPathExitDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathRequeueRequestEvent DeserializePathRequeueRequestEvent(string[] input, int startingPosition)
            {
                PathRequeueRequestEvent deserializedEvent = new PathRequeueRequestEvent();
                // The second descriptor here is the agent caller device rather than the forwarding
                // device.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdAgentCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathRequeueRequestDisconnectedEvent DeserializePathRequeueRequestDisconnectedEvent(string[] input, int startingPosition)
            {
                PathRequeueRequestDisconnectedEvent deserializedEvent = new PathRequeueRequestDisconnectedEvent();
                // Only the caller device is read before the global call ID.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathRequeueRequestRerouted DeserializePathRequeueRequestRerouted(string[] input, int startingPosition)
            {
                PathRequeueRequestRerouted deserializedEvent = new PathRequeueRequestRerouted();
                // Same four-descriptor layout as PathRequestReroutedEvent.
                deserializedEvent.AcdCallerDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdForwardingDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.PathUnavailableAnswerPointDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdPathExitDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathInterflowDisconnected DeserializePathInterflowDisconnected(string[] input, int startingPosition)
            {
                // Carries no devices, only the optional global call ID.
                PathInterflowDisconnected deserializedEvent = new PathInterflowDisconnected();

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);
                
                return deserializedEvent;
            }
            private static PathInterflowRerouted DeserializePathInterflowRerouted(string[] input, int startingPosition)
            {
                PathInterflowRerouted deserializedEvent = new PathInterflowRerouted();
                // The interflow device comes before the path exit device.
                deserializedEvent.InterflowDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdPathExitDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallRedirected DeserializePathCallRedirected(string[] input, int startingPosition)
            {
                PathCallRedirected deserializedEvent = new PathCallRedirected();
                // Only the path exit device is read before the global call ID.
                deserializedEvent.AcdPathExitDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallQueued DeserializePathCallQueued(string[] input, int startingPosition)
            {
                PathCallQueued deserializedEvent = new PathCallQueued();
                // Only the agent group device is read before the global call ID.
                deserializedEvent.AcdAgentGroupDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallQueuedOverflowed DeserializePathCallQueuedOverflowed(string[] input, int startingPosition)
            {
                PathCallQueuedOverflowed deserializedEvent = new PathCallQueuedOverflowed();
                // Same single agent-group descriptor as the queued case.
                deserializedEvent.AcdAgentGroupDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallQueuedFailed DeserializePathCallQueuedFailed(string[] input, int startingPosition)
            {
                PathCallQueuedFailed deserializedEvent = new PathCallQueuedFailed();
                // Same single agent-group descriptor as the queued case.
                deserializedEvent.AcdAgentGroupDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallDelivered DeserializePathCallDelivered(string[] input, int startingPosition)
            {
                PathCallDelivered deserializedEvent = new PathCallDelivered();
                // The agent group device comes before the agent device.
                deserializedEvent.AcdAgentGroupDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.AcdAgentDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathCallAbandoned DeserializePathCallAbandoned(string[] input, int startingPosition)
            {
                // Carries no devices, only the optional global call ID.
                PathCallAbandoned deserializedEvent = new PathCallAbandoned();

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }
            private static PathRADStarted DeserializePathRADStarted(string[] input, int startingPosition)
            {
                PathRADStarted deserializedEvent = new PathRADStarted();
                // The queue position is a plain integer field right after the RAD device, read
                // without a length check.
                deserializedEvent.Acd2RadDevice = MitaiDeviceFormatter.Deserialize(input, ref startingPosition);
                deserializedEvent.Acd2QueuePosition = Int32.Parse(input[startingPosition++]);

                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }

            private static PathCallBackRequested DeserializePathCallBackRequested(string[] input, int startingPosition)
            {
                // Carries no devices, only the optional global call ID.
                PathCallBackRequested deserializedEvent = new PathCallBackRequested();
                ExtractGlobalCallId(deserializedEvent, input, ref startingPosition);

                return deserializedEvent;
            }

            #endregion
        }
        #endregion

        #region MiTAIDeviceFormatter class
        /// <summary>
        /// Formats the data contained in pipe delimited MiTAI device data into an object.
        /// </summary>
        static class MitaiDeviceFormatter
        {
            #region Public methods

            /// <summary>
            /// Formats the pipe-delimited MiTAI device data into a device object.
            /// </summary>
            /// <param name="input">The event data to format.</param>
            /// <param name="currentPosition">The 0-based index within 'input' that is the start of next unparsed data.  On return, this 
            /// is the offset to the next unparsed data.</param>
            /// <returns>A new instance of BaseDevice containing formatted device data.  If there are not enough fields left
            /// in the input to hold a device, a new instance of InternalDevice with no data is returned.</returns>
            public static BaseDevice Deserialize(string[] input, ref int currentPosition)
            {
                // Each handled domain assigns this; unknown domains throw before it is used.
                BaseDevice param = null;

                // First, make sure this isn't a placeholder in the event for missing data with range checking. 
                if (currentPosition + 6 >= input.Length)
                    return new InternalDevice();

                // A local index reads the fields, while currentPosition moves only at the end by
                // the length given in the descriptor. When the guard above returns early,
                // currentPosition is left unchanged.
                int i = currentPosition;

                // Pipe delim tokens for the Device Descriptor.
                int nextDevicePosition = Int32.Parse(input[i++]);
                int deviceType = Int32.Parse(input[i++]);
                string dn = input[i++];
                string name = input[i++];
                string dialedDigits = input[i++];
                string advisoryMessage = input[i++];
                int crid = Int32.Parse(input[i++]);
                // The base descriptor is seven fields. ANI and External devices add three more
                // read without a further length check, so those need ten fields from
                // currentPosition.
                switch ((SXMiTAIDeviceDomain)deviceType)
                {
                    case SXMiTAIDeviceDomain.ANI:
                        param = new ANIDevice();

                        ANIDevice deviceAni = (ANIDevice)param;
                        deviceAni.TrunkNumber = input[i++];
                        deviceAni.TrunkName = input[i++];
                        // Only 1 marks the DN as complete, and any other integer means incomplete.
                        deviceAni.IsDNComplete = Int32.Parse(input[i++]) == 1 ? true : false;
                        break;

                    case SXMiTAIDeviceDomain.External:
                        param = new ExternalDevice();

                        ExternalDevice deviceExternal = (ExternalDevice)param;
                        deviceExternal.TrunkNumber = input[i++];
                        deviceExternal.TrunkName = input[i++];
                        deviceExternal.CallingLineCategory = (CallingLineCategory)Int32.Parse(input[i++]);
                        break;

                    case SXMiTAIDeviceDomain.Internal:
                        param = new InternalDevice();
                        break;
                    
                    default:
                        // An unknown domain throws instead of returning a default device, so it
                        // fails the whole event.
                        throw new ApplicationException("Cannot create device - Unrecognized device domain");
                }

                param.Dn = dn;
                param.Name = name;
                param.DialedDigits = dialedDigits;
                param.AdvisoryMessage = advisoryMessage;
                param.CallReferenceID = new CallReferenceID(crid);

                // Example: with currentPosition 11 and a length field of 10, the next read starts
                // at 21. A length field of 0 would leave the index on this same descriptor.
                currentPosition = currentPosition + nextDevicePosition;	// Restoring the pipe delimited input back to its correct position.
                return param;
            }

            #endregion
        }
        #endregion

        #region MiTAIConferenceMemberFormatter class
        /// <summary>
        /// Formats the data contained in pipe delimited MiTAI conference member data into an ConferenceMember.
        /// </summary>
        static class MitaiConferenceMemberFormatter
        {
            #region Public methods

            /// <summary>
            /// Formats the data contained in pipe-delimited MiTAI conference member info into an ConferenceMember.
            /// </summary>
            /// <param name="input">The event data to format.</param>
            /// <param name="currentPosition">The 0-based index within 'input' that is the start of next unparsed data.  On return, this 
            /// is the offset to the next unparsed data.</param>
            /// <returns>A new instance of ConferenceMember containing formatted device data.</returns>
            public static ConferenceMember Deserialize(string[] input, ref int currentPosition)
            {
                // Reads exactly eight fields in initializer order and advances currentPosition by
                // 8, with no length check. A short event throws IndexOutOfRangeException, and a
                // non-numeric device type or call reference throws FormatException.
                return new ConferenceMember()
                {
                    DeviceType = (ConferenceMember.CONFERENCE_DEVICE_TYPE)Int32.Parse(input[currentPosition++]),
                    DN = input[currentPosition++],
                    DeviceName = input[currentPosition++],
                    CallReferenceID = new CallReferenceID(Int32.Parse(input[currentPosition++])),
                    RemoteDeviceExtension = input[currentPosition++],
                    RemoteDeviceName = input[currentPosition++],
                    TotalMemberOnPartyList = input[currentPosition++],
                    MemberID = input[currentPosition++]
                };
            }

            #endregion
        }
        #endregion
    }
    #endregion
}
