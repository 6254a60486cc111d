/*
 * Supplies static helpers for the analysis engine's NUnit tests. Small extension methods build
 * expected label strings and read the call-participant list from an inbox item's XML client info,
 * and a converter turns conversation detail segments into a DataTable or XML file. Most of the
 * file is assertions that compare segments, inbox items, agent states and statistics records one
 * property at a time. Most assertions turn an optional message prefix into "prefix : " and add the
 * checked property's name, and collection overloads pass each segment with "Segment index N" to
 * the single-segment form. NUnit asserts throw at the first mismatch, so later properties in that
 * call go unchecked.
 */
namespace jaltaRen.UnitTests.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Reflection;

    using NUnit.Framework;

    using jaltaRen.BAL.DataAnalysis;
    using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
    using jaltaRen.BAL.DataAnalysis.Devices;
    using jaltaRen.BAL.DataAnalysis.Engine;
    using jaltaRen.BAL.DataAnalysis.Statistics;
    using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
    using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
    using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
    using jaltaRen.BAL.DataAnalysis.Statistics.DNIS;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.AgentData;
    using jaltaRen.BAL.DataAnalysis.Statistics.Mcc.QueueData;
    using jaltaRen.BAL.DataAnalysis.Statistics.Queues;
    using jaltaRen.BAL.DataAnalysis.Statistics.Trunks;

    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.Reflection;

    using jaltaRen.Interfaces;

    using jaltaRen.UnitTests.Common.TestDevices;
    
    using Agent = jaltaRen.BAL.DataAnalysis.Devices.Agent;

    /// <summary>
    /// Static and non-generic because C# only allows extension methods such as Conf, Truncate and
    /// Union in such a class; it declares no fields, so no call here leaves state behind for
    /// another test.
    /// </summary>
    public static class Helper
    {
        /// <summary>
        /// Formats a party count as conference text: 3.Conf() yields "3-Party Conf". No range check
        /// is made, so 0 or a negative count is formatted the same way, for example "0-Party Conf".
        /// </summary>
        public static string Conf(this int i)
        {
            return i + "-Party Conf";
        }

        /// <summary>
        /// Puts the callback marker in front of a name: "Sales".Callback() yields "Callback -
        /// Sales". String concatenation treats a null receiver as empty, so null yields "Callback -
        /// " rather than throwing.
        /// </summary>
        public static string Callback(this string s)
        {
            return "Callback - " + s;
        }

        /// <summary>
        /// Reads the raw CallParticipants value from the item's client info. It returns an empty
        /// string, never null, when there is no client info or the parsed data has no such key;
        /// AssertCallParticipantsEmpty and the list form below depend on that.
        /// </summary>
        public static string GetCallParticipants(this IAgentInboxItem inboxItem)
        {
            // Starts as empty so the null-ClientInfo path falls through to the return with ""
            // instead of null.
            var participants = string.Empty;
            if (inboxItem.ClientInfo != null)
            {
                // Parses the ClientInfo XML into key/value pairs; the other ClientInfo readers in
                // this class use the same call, so the keys looked up there come from the same
                // parse.
                var udfs = ConvMetadata.CreateKeyValueDataFromXMLData(inboxItem.ClientInfo);
                // ContainsKey is checked first so that a missing key gives "" instead of the
                // dictionary indexer's exception.
                participants = udfs.ContainsKey("CallParticipants") ? udfs["CallParticipants"] : string.Empty;
            }

            return participants;
        }

        /// <summary>
        /// Splits the participant string on '|' and drops empty pieces, so "A|B|" gives ["A", "B"],
        /// "A||B" gives ["A", "B"], and an empty string gives an empty list rather than a list
        /// holding one "".
        /// </summary>
        public static List<string> GetCallParticipantsList(this IAgentInboxItem inboxItem)
        {
            return inboxItem.GetCallParticipants().Split('|').Where(x => !string.IsNullOrEmpty(x)).ToList();
        }

        /// <summary>
        /// Only strips commas and keeps the order of the stored name: an agent named "Smith, John"
        /// yields "Smith John".
        /// </summary>
        public static string LastNameFirstName(this Agent agent)
        {
            return agent.Name.Replace(",", string.Empty);
        }

        /// <summary>
        /// Swaps the first two space-separated words of the comma-free name, so the stored "Smith,
        /// John" becomes "Smith John", splits into ["Smith", "John"] and is returned as "John
        /// Smith".
        /// </summary>
        public static string FirstNameLastName(this Agent agent)
        {
            // Expects at least two words after the commas are removed; a one-word name leaves
            // names[1] out of range and the array access throws IndexOutOfRangeException. Words
            // after the second are dropped.
            var names = agent.Name.Replace(",", string.Empty).Split(' ');

            // names[1] is the given name and goes first; the Trim calls clear any leftover
            // whitespace around each word before they are joined with one space.
            return string.Format("{0} {1}", names[1].TrimEnd().TrimStart(), names[0].TrimEnd().TrimStart());
        }

        /// <summary>
        /// Builds a DataTable with one column per public property of the segment type, minus two,
        /// and one row per segment. Three properties are stored as text; the rest keep their own
        /// type, with nullable types unwrapped and nulls written as DBNull. Dump(filePath) uses the
        /// result to write XML.
        /// </summary>
        public static DataTable ConvertToDataTable(this IEnumerable<ConversationDetailSegment> segments)
        {
            // These two properties appear in neither the columns nor the rows; every other
            // descriptor of the type becomes a column.
            var excludedProperties = new[] { "Conversation", "EventData" };
            // Columns named here are typed string and filled from ToString, or for PreviousSegment
            // from the linked segment's UniqueId, instead of keeping the property's own type.
            var segmentsAsStrings = new[] { "ConvType", "SegmentDisposition", "PreviousSegment" };

            // The query is deferred: it is enumerated again for the column loop and once per
            // segment row, each time yielding the same filtered descriptors, so cells line up with
            // the columns made below.
            var properties =
                TypeDescriptor.GetProperties(typeof(ConversationDetailSegment))
                    .Cast<PropertyDescriptor>()
                    .Where(p => !excludedProperties.Contains(p.Name));

            // The table is given a name because DataTable.WriteXml refuses to serialize an unnamed
            // table, which Dump(filePath) would need.
            var dataTable = new DataTable("ConversationDetailSegment");
            foreach (var property in properties)
            {
                // For the text columns the column type is string whatever the property's declared
                // type, so an enum such as the segment type lands as its name text.
                if (segmentsAsStrings.Contains(property.Name))
                {
                    dataTable.Columns.Add(property.Name, typeof(string));
                }
                else
                {
                    // DataColumn does not accept Nullable<T> as a column type, so a DateTime?
                    // property becomes a DateTime column; a null value is later written as DBNull
                    // in it.
                    dataTable.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
                }
            }

            // One row per segment in the order the sequence yields them; an empty sequence gives a
            // table with columns and no rows.
            foreach (var segment in segments)
            {
                // NewRow creates a row with this table's schema but does not add it; it joins the
                // table only at Rows.Add after every cell is set.
                DataRow row = dataTable.NewRow();
                foreach (var property in properties)
                {
                    if (segmentsAsStrings.Contains(property.Name))
                    {
                        // PreviousSegment is a segment reference, so its ToString would not
                        // identify it; the linked segment's UniqueId is written instead.
                        if (property.Name == "PreviousSegment")
                        {
                            // A segment with no predecessor gets an empty string, so the first
                            // segment of a conversation shows a blank PreviousSegment cell rather
                            // than DBNull.
                            row[property.Name] = segment.PreviousSegment != null ? segment.PreviousSegment.UniqueId.ToString() : string.Empty;
                        }
                        else
                        {
                            // For ConvType and SegmentDisposition the value is read, and when not
                            // null read again for ToString; a null value is written as an empty
                            // string.
                            row[property.Name] = property.GetValue(segment) != null ? property.GetValue(segment).ToString() : string.Empty;
                        }
                    }
                    else
                    {
                        // DataRow rejects a plain null for a typed column and needs DBNull.Value,
                        // so a null property value is turned into DBNull here.
                        row[property.Name] = property.GetValue(segment) ?? DBNull.Value;
                    }
                }

                // Adding the row after filling it means a cell whose value does not fit its column
                // type throws during the assignment above, before the row joins the table.
                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        public static void Dump(this IEnumerable<ConversationDetailSegment> segments)
        {
            string[] SegmentFieldsToPrint = { "ConversationId", "ConversationType", "ConversationDisposition", "StartTime", "EndTime", "MediaServerKey", "SegmentStartTime", "SegmentEndTime", "FromAddress", "FromName", "ToKey", "ToName", "OriginatingKey", "OriginatingParty", "AnsweringKey", "AnsweringParty", "AccountCodeKey", "AccountCodeParty", "Note" };
            const string TAB = " ";
            string header = string.Empty;

            SegmentFieldsToPrint.ForEach(c => header += (c + TAB));
            segments.ForEach(s => { });
        }

        public static void Dump(this IEnumerable<ConversationDetailSegment> segments, string filePath)
        {
            // Writes the segments as XML named after the table, using ConvertToDataTable for the
            // schema and rows, so the file has the same columns and text formatting described
            // there.
            ConvertToDataTable(segments).WriteXml(filePath);
        }

        /// <summary>
        /// Walks segments in sequence order and checks that each segment's PreviousSegment is the
        /// segment met before it, skipping any pair where either side has the dropped disposition.
        /// MCC segments with agentInactive disposition are passed over completely and never become
        /// the predecessor.
        /// </summary>
        public static void AssertSegmentLinking(IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            // Null or empty prefix adds nothing; "Case 1" becomes "Case 1 : ", so messages read
            // "Case 1 : Segment index 0 : ...".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Captured by the lambda, so it keeps the last segment that was not skipped from one
            // call of the lambda to the next; it starts null, so the first segment is never
            // compared.
            ConversationDetailSegment previousSegment = null;
            // Advances only when a comparison is made, so the number in a message counts
            // comparisons, not positions in the sequence.
            int index = 0;
            segments.ForEach(
                segment =>
                    {
                        // An MCC agentInactive segment leaves previousSegment untouched, so the
                        // segment after it is checked against the one before it.
                        if (!(segment.EventData is MCCEventData && segment.SegmentDisposition == Disposition.agentInactive))
                        {
                            // Validate Segment Linking
                            if (segment != null && segment.SegmentDisposition != Disposition.dropped
                                && previousSegment != null && previousSegment.SegmentDisposition != Disposition.dropped)
                            {
                                // The expected value is the predecessor found by walking the
                                // sequence, the actual value is the link stored on the segment, so
                                // a mismatch means the stored chain and the sequence order
                                // disagree.
                                Assert.AreEqual(previousSegment, segment.PreviousSegment, string.Format("{0}Segment index {1} : ConversationDetailSegment.PreviousSegment", prefix, index++));
                            }

                            // Dropped segments still become the predecessor, so the segment after
                            // a dropped one is not compared either, because the guard above
                            // rejects a dropped previousSegment.
                            previousSegment = segment;
                        }
                    });
        }

        /// <summary>
        /// Checks that a segment starts at the exact moment the segment before it in the sequence
        /// ended. A pair is skipped when the segment has no stored PreviousSegment, when that
        /// stored predecessor has the conferenceCompleted disposition, or when the segment itself
        /// is agentInactive.
        /// </summary>
        public static void AssertSegmentTimeLinking(IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Holds the previous segment in sequence order, not the stored PreviousSegment link;
            // the end time compared comes from this variable.
            ConversationDetailSegment previousSegment = null;
            // Like the linking check, this index grows only when a comparison is made.
            int index = 0;
            segments.ForEach(
                segment =>
                    {
                        // For example segments A (10:00:00–10:00:30) then B with a stored
                        // predecessor and disposition other than agentInactive: B's start must be
                        // 10:00:30. If B's stored predecessor is a conferenceCompleted segment,
                        // the pair is not compared.
                        if (segment.PreviousSegment != null && previousSegment != null && segment.PreviousSegment.SegmentDisposition != Disposition.conferenceCompleted && segment.SegmentDisposition != Disposition.agentInactive)
                        {
                            // An exact DateTime equality with no tolerance, unlike the start/end
                            // helpers below that allow one second.
                            Assert.AreEqual(
                                    previousSegment.SegmentEndTime,
                                    segment.SegmentStartTime,
                                    string.Format("{0}Segment index {1} : ConversationDetailSegment.SegmentStartTime != PreviousSegment.SegmentEndTime ", prefix, index++));
                        }

                        // Updated for every segment, skipped ones included, so each comparison
                        // uses the segment just before in sequence order.
                        previousSegment = segment;
                    });
        }

        /// <summary>
        /// Takes the expected conversation id from the first segment and checks all of them against
        /// it. An empty sequence makes First throw InvalidOperationException, and the sequence is
        /// enumerated twice, once for First and once for the checks.
        /// </summary>
        public static void AssertSegmentId(IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            AssertSegmentId(segments.First().ConvId, segments, messagePrefix);
        }

        /// <summary>
        /// The collection form numbers the segments from 0 and passes "prefix : Segment index N" as
        /// the single-segment prefix; with "Case 1" the message becomes "Case 1 : Segment index 2 :
        /// ConversationDetailSegment.ConvId".
        /// </summary>
        public static void AssertSegmentId(string expectedConvId, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            // The index is incremented inside the lambda's argument list, so each segment gets its
            // own number even though the lambda runs once per segment.
            segments.ForEach(
                segment => AssertSegmentId(expectedConvId, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        /// <summary>
        /// Compares ConvId with the expected id; the collection overloads above end here.
        /// </summary>
        public static void AssertSegmentId(string expectedConvId, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expectedConvId, segment.ConvId, string.Format("{0}ConversationDetailSegment.ConvId", prefix));
        }

        /// <summary>
        /// Checks that every segment carries the same Note text; the single form below does the
        /// comparison.
        /// </summary>
        public static void AssertSegmentNote(string expectedNote, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentNote(expectedNote, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        /// <summary>
        /// Note is compared as plain text, so an empty expected string only matches an empty note.
        /// </summary>
        public static void AssertSegmentNote(string expectedNote, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expectedNote, segment.Note, string.Format("{0}ConversationDetailSegment.Note", prefix));
        }

        /// <summary>
        /// Same as the string form, but the expected note is an MCCHandledStatus, turned into text
        /// by the single form below.
        /// </summary>
        public static void AssertSegmentNote(MCCHandledStatus expectedNote, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentNote(expectedNote, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentNote(MCCHandledStatus expectedNote, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The note holds the status's integer value as decimal text, so the expected enum is
            // cast to int and formatted: a member whose value is 3 must appear as "3", not as its
            // name.
            Assert.AreEqual(((int)expectedNote).ToString(), segment.Note, string.Format("{0}ConversationDetailSegment.Note", prefix));
        }

        /// <summary>
        /// Checks call type and segment disposition of every segment against one expected pair.
        /// </summary>
        public static void AssertSegmentType(CallType expectedCallType, Disposition expectedDisposition, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentType(expectedCallType, expectedDisposition, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        /// <summary>
        /// The call type is checked first, so when both differ only the ConvType failure is
        /// reported.
        /// </summary>
        public static void AssertSegmentType(CallType expectedCallType, Disposition expectedDisposition, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expectedCallType, segment.ConvType, string.Format("{0}ConversationDetailSegment.ConvType", prefix));
            Assert.AreEqual(expectedDisposition, segment.SegmentDisposition, string.Format("{0}ConversationDetailSegment.SegmentDisposition", prefix));
        }

        /// <summary>
        /// Checks that every segment of a conversation carries the same conversation start and end
        /// times, each allowed to differ by up to one second.
        /// </summary>
        public static void AssertSegmentConvStartEnd(DateTime expectedConvStartTime, DateTime expectedConvEndTime, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentConvStartEnd(expectedConvStartTime, expectedConvEndTime, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentConvStartEnd(DateTime expectedConvStartTime, DateTime expectedConvEndTime, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Within(1).Seconds accepts any value from one second before to one second after, so
            // an expected 10:00:00 passes for 09:59:59.4 and for 10:00:00.9.
            Assert.That(segment.ConvStartTime, Is.EqualTo(expectedConvStartTime).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.ConvStartTime", prefix));
            Assert.That(segment.ConvEndTime, Is.EqualTo(expectedConvEndTime).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.ConvEndTime", prefix));
        }

        /// <summary>
        /// Checks every segment's conversation length, computed from its own start and end times.
        /// </summary>
        public static void AssertSegmentConvDuration(TimeSpan expectedConvDuration, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentConvDuration(expectedConvDuration, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentConvDuration(TimeSpan expectedConvDuration, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Both times are cut to whole seconds before subtracting, then compared within one
            // second. Start 10:00:00.9 and end 10:00:05.2 become 10:00:00 and 10:00:05, giving 5 s
            // although the raw difference is 4.3 s.
            Assert.That(segment.ConvEndTime.Truncate(10000000) - segment.ConvStartTime.Truncate(10000000), Is.EqualTo(expectedConvDuration).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.ConvEndTime - ConversationDetailSegment.ConvStartTime", prefix));
        }

        /// <summary>
        /// Checks every segment against one expected segment start and end, each within one second.
        /// </summary>
        public static void AssertSegmentStartEnd(DateTime expectedSegmentStartTime, DateTime expectedSegmentEndTime, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentStartEnd(expectedSegmentStartTime, expectedSegmentEndTime, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentStartEnd(DateTime expectedSegmentStartTime, DateTime expectedSegmentEndTime, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            
            // Start and end are checked separately, so a segment shifted by 1.5 s fails on its
            // start before its end is looked at.
            Assert.That(segment.SegmentStartTime, Is.EqualTo(expectedSegmentStartTime).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.SegmentStartTime", prefix));
            Assert.That(segment.SegmentEndTime, Is.EqualTo(expectedSegmentEndTime).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.SegmentEndTime", prefix));
        }

        /// <summary>
        /// Checks every segment's own length, from SegmentStartTime to SegmentEndTime.
        /// </summary>
        public static void AssertSegmentDuration(TimeSpan expectedSegmentDuration, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentDuration(expectedSegmentDuration, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentDuration(TimeSpan expectedSegmentDuration, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Same whole-second truncation as the conversation duration check: a segment from
            // 10:00:10.8 to 10:00:12.1 counts as 2 s (10 to 12), which is then compared within one
            // second.
            Assert.That(segment.SegmentEndTime.Truncate(10000000) - segment.SegmentStartTime.Truncate(10000000), Is.EqualTo(expectedSegmentDuration).Within(1).Seconds, string.Format("{0}ConversationDetailSegment.SegmentEndTime - ConversationDetailSegment.SegmentStartTime", prefix));
        }

        /// <summary>
        /// Checks that every segment used the given media id.
        /// </summary>
        public static void AssertSegmentMedia(Guid expectedMedia, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => Assert.AreEqual(expectedMedia, segment.Media, string.Format("{0}Segment index {1} : ConversationDetailSegment.Media", prefix, index++)));
        }

        public static void AssertSegmentMedia(Guid expectedMedia, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            Assert.AreEqual(expectedMedia, segment.Media, string.Format("{0}ConversationDetailSegment.Media", prefix));
        }

        /// <summary>
        /// Checks To name and id and From name and address on every segment.
        /// </summary>
        public static void AssertSegmentToFrom(string expectedToName, Guid expectedToId, string expectedFromName, string expectedFromAddress, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentToFrom(expectedToName, expectedToId, expectedFromName, expectedFromAddress, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentToFrom(string expectedToName, Guid expectedToId, string expectedFromName, string expectedFromAddress, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The From address is checked first, then From name, To name and To id, so the first
            // mismatch in that order is the one reported.
            Assert.AreEqual(expectedFromAddress, segment.FromAddress, string.Format("{0}ConversationDetailSegment.FromAddress", prefix));
            Assert.AreEqual(expectedFromName, segment.FromName, string.Format("{0}ConversationDetailSegment.FromName", prefix));
            Assert.AreEqual(expectedToName, segment.ToName, string.Format("{0}ConversationDetailSegment.ToName", prefix));
            Assert.AreEqual(expectedToId, segment.ToId, string.Format("{0}ConversationDetailSegment.ToId", prefix));
        }

        /// <summary>
        /// Checks the originating and answering parties of every segment; the single form skips
        /// answering values for external outbound segments.
        /// </summary>
        public static void AssertSegmentAnsweringOriginating(Guid expectedAnsweringId, string expectedAnsweringParty, Guid expectedOriginatingId, string expectedOriginatingParty, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentAnsweringOriginating(expectedAnsweringId, expectedAnsweringParty, expectedOriginatingId, expectedOriginatingParty, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentAnsweringOriginating(Guid expectedAnsweringId, string expectedAnsweringParty, Guid expectedOriginatingId, string expectedOriginatingParty, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The originating pair is checked on every segment, whatever its disposition; the
            // message also shows the disposition and the party that was found.
            Assert.AreEqual(expectedOriginatingParty, segment.OriginatingParty, string.Format("{0}ConversationDetailSegment.OriginatingParty [{1}] was [{2}]", prefix, segment.SegmentDisposition, segment.OriginatingParty));
            Assert.AreEqual(expectedOriginatingId, segment.OriginatingId, string.Format("{0}ConversationDetailSegment.OriginatingId [{1}] was [{2}]", prefix, segment.SegmentDisposition, segment.OriginatingParty));

            // For an externalOutbound segment the method returns after the originating checks, so
            // its answering party and id may hold anything.
            if (segment.SegmentDisposition == Disposition.externalOutbound)
            {
                return;
            }

            // For all other dispositions the answering party and answering id must both match.
            Assert.AreEqual(expectedAnsweringParty, segment.AnsweringParty, string.Format("{0}ConversationDetailSegment.AnsweringParty [{1}] was [{2}]", prefix, segment.SegmentDisposition, segment.OriginatingParty));
            Assert.AreEqual(expectedAnsweringId, segment.AnsweringId, string.Format("{0}ConversationDetailSegment.AnsweringId [{1}] was [{2}]", prefix, segment.SegmentDisposition, segment.OriginatingParty));
        }

        /// <summary>
        /// Checks the account code key and reporting text of every segment.
        /// </summary>
        public static void AssertSegmentAccountCode(Guid expectedAccountCodePkey, string expectedAccountCodeReporting, IEnumerable<ConversationDetailSegment> segments, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            int index = 0;

            segments.ForEach(
                segment => AssertSegmentAccountCode(expectedAccountCodePkey, expectedAccountCodeReporting, segment, string.Format("{0}Segment index {1}", prefix, index++)));
        }

        public static void AssertSegmentAccountCode(Guid expectedAccountCodePkey, string expectedAccountCodeReporting, ConversationDetailSegment segment, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The key is compared before the reporting text, so a segment with both wrong reports
            // only AccountCodePkey.
            Assert.AreEqual(expectedAccountCodePkey, segment.AccountCodePkey, string.Format("{0}ConversationDetailSegment.AccountCodePkey", prefix));
            Assert.AreEqual(expectedAccountCodeReporting, segment.AccountCodeReporting, string.Format("{0}ConversationDetailSegment.AccountCodeReporting", prefix));
        }

        /// <summary>
        /// Compares the item's participant list with the expected participants, each turned into
        /// text by its ToString, in both directions, so order is ignored. Counts are not: expected
        /// [A, A] with actual [A] passes because each side's entries are only looked up in the
        /// other.
        /// </summary>
        public static void AssertCallParticipants(IAgentInboxItem inboxItem, string messagePrefix = "", params CallParticipant[] participants)
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            // Comes from GetCallParticipantsList, so empty entries are already removed and a
            // missing ClientInfo gives an empty list.
            List<string> actual = inboxItem.GetCallParticipantsList();
            List<string> expected = participants.Select(p => p.ToString()).ToList();
            // First pass: every expected participant must appear in the actual list.
            expected.ForEach(
                e =>
                Assert.Contains(e, actual, string.Format("{0}AssertCallParticipants Expected Participant Not Present {1}", prefix, e)));
            // Second pass: any actual participant not expected fails, so extra participants are
            // caught as well as missing ones.
            actual.ForEach(
                a =>
                Assert.Contains(
                    a,
                    expected,
                    string.Format("{0}AssertCallParticipants Actual Participants Contains Additional Participants {1}", prefix, a)));
        }

        /// <summary>
        /// Searches the raw participant string for each expected text and removes it after a match.
        /// Through overload resolution, a call with one or two strings after the item binds to the
        /// whole-string form below; this form is reached only with three or more, the first being
        /// the message prefix.
        /// </summary>
        public static void AssertCallParticipants(IAgentInboxItem inboxItem, string messagePrefix = "", params string[] participants)
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            // The raw '|'-joined text, not the split list, so a match may be any substring of it.
            string actual = inboxItem.GetCallParticipants();

            participants.ToList().ForEach(
                expectedParticipant =>
                    {
                        // Fails when the expected text is not found in what remains of the string.
                        Assert.IsTrue(
                            actual.Contains(expectedParticipant),
                            string.Format("{0}AssertCallParticipants Expected Participant Not Present {1}", prefix, expectedParticipant));
                        // Replace removes every occurrence, so passing the same participant twice
                        // fails on the second even when it appears twice in the actual text;
                        // participants not passed are never reported.
                        actual = actual.Replace(expectedParticipant, string.Empty);
                    });
        }

        /// <summary>
        /// Requires the raw CallParticipants text to equal the expected string exactly, including
        /// the order and '|' separators; a missing key or missing ClientInfo compares as "".
        /// </summary>
        public static void AssertCallParticipants(IAgentInboxItem inboxItem, string expected, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            var participants = GetCallParticipants(inboxItem);

            Assert.AreEqual(expected, participants, string.Format("{0}AssertCallParticipants", prefix));
        }

        /// <summary>
        /// Passes when the item has no participant text: no ClientInfo, no CallParticipants key, or
        /// an empty value.
        /// </summary>
        public static void AssertCallParticipantsEmpty(IAgentInboxItem inboxItem, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // GetCallParticipants returns "" rather than null in these cases, so the Null branch
            // of the constraint is never what makes it pass.
            Assert.That(GetCallParticipants(inboxItem), Is.Null.Or.Empty, string.Format("{0}AssertCallParticipants", prefix));
        }

        /// <summary>
        /// Checks the agent's overriding state and its current available state together.
        /// </summary>
        public static void AssertAgentState(Agent agent, AgentStates agentState, AgentAvailableState availableState, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The state comes from GetOverridingState, not a stored field, so the agent's
            // overriding state must equal the expected one.
            Assert.AreEqual(agentState, agent.GetOverridingState(), string.Format("{0}AssertAgentState.GetOverridingState", prefix));
            // The available state is read from AgentNow and checked after the overriding state, so
            // it is only seen when that first check passes.
            Assert.AreEqual(availableState, agent.AgentNow.AvailableState, string.Format("{0}AssertAgentState.AvailableState", prefix));
        }

        /// <summary>
        /// Compares the trunk period figures of two records, counts and durations alike, each under
        /// its own message name. Only the listed properties are checked; any other property of the
        /// record is ignored.
        /// </summary>
        public static void AssertTrunkInterval(VoiceTrunkByPeriodData expected, VoiceTrunkByPeriodData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // TrunkPerformanceByPeriod
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}TrunkPerformanceByPeriod.ACDCount", prefix));
            // Each line compares one property by NUnit's equality; the first difference throws and
            // stops the method, so fix failures from the top.
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}TrunkPerformanceByPeriod.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}TrunkPerformanceByPeriod.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}TrunkPerformanceByPeriod.AbandonCount", prefix));
            Assert.AreEqual(expected.BusyPeak1, actual.BusyPeak1, string.Format("{0}TrunkPerformanceByPeriod.BusyPeak1", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}TrunkPerformanceByPeriod.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}TrunkPerformanceByPeriod.NonACDDuration", prefix));
            Assert.AreEqual(expected.NonACDTimeToAns, actual.NonACDTimeToAns, string.Format("{0}TrunkPerformanceByPeriod.NonACDTimeToAns", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}TrunkPerformanceByPeriod.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}TrunkPerformanceByPeriod.OutDuration", prefix));
            Assert.AreEqual(expected.TimeToAbd, actual.TimeToAbd, string.Format("{0}TrunkPerformanceByPeriod.TimeToAbd", prefix));
        }

        /// <summary>
        /// Compares a queue-by-DNIS record against the test-side expected type, property by
        /// property with matching names. When a test property has a different numeric type, NUnit's
        /// AreEqual still compares the values numerically, so 5 and 5L are equal.
        /// </summary>
        public static void AssertDnisByQueue(TestQueueByDNISData expected, QueueByDNISData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // QueueByDNISData
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}QueueByDNISData.AbandonCount", prefix));
            // Each comparison's message names the statistic with the type prefix QueueByDNISData,
            // so the first failing figure is identified by name.
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}QueueByDNISData.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}QueueByDNISData.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDMaxTimeToAns, actual.ACDMaxTimeToAns, string.Format("{0}QueueByDNISData.ACDMaxTimeToAns", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueByDNISData.InterflowCount", prefix));
            Assert.AreEqual(expected.MaxTimeToAbnd, actual.MaxTimeToAbnd, string.Format("{0}QueueByDNISData.MaxTimeToAbnd", prefix));
            Assert.AreEqual(expected.MaxTimeToInterflow, actual.MaxTimeToInterflow, string.Format("{0}QueueByDNISData.MaxTimeToInterflow", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueByDNISData.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueByDNISData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueByDNISData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}QueueByDNISData.ShortAbandonCount", prefix));

            // The three total time-to figures (abandon, answer, interflow) are compared as summed
            // values.
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueByDNISData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueByDNISData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}QueueByDNISData.TotalTTInt", prefix));

            // UnavailableCount is the last figure checked, so it is only seen when all the others
            // match.
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}QueueByDNISData.UnavailableCount", prefix));
        }

        /// <summary>
        /// Compares a DNIS interval record against the test-side expected type, one property at a
        /// time, the answered-by buckets, IVR figures, agent and waiting extremes, terminations and
        /// totals.
        /// </summary>
        public static void AssertDnisInterval(TestDNISIntervalData expected, DNISIntervalData actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // DNISIntervalData
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}DNISIntervalData.AbandonCount", prefix));
            // Messages use the prefix "DNISIntervalData." followed by the property name, so each
            // failure names the figure that differed.
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}DNISIntervalData.ACDCount", prefix));
            // The four AnsBy counts are separate buckets, compared one by one; a call counted in
            // the wrong bucket fails on that bucket's line.
            Assert.AreEqual(expected.AnsBy1Count, actual.AnsBy1Count, string.Format("{0}DNISIntervalData.AnsBy1Count", prefix));
            Assert.AreEqual(expected.AnsBy2Count, actual.AnsBy2Count, string.Format("{0}DNISIntervalData.AnsBy2Count", prefix));
            Assert.AreEqual(expected.AnsBy3Count, actual.AnsBy3Count, string.Format("{0}DNISIntervalData.AnsBy3Count", prefix));
            Assert.AreEqual(expected.AnsBy4Count, actual.AnsBy4Count, string.Format("{0}DNISIntervalData.AnsBy4Count", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}DNISIntervalData.InterflowCount", prefix));
            Assert.AreEqual(expected.IVROffered, actual.IVROffered, string.Format("{0}DNISIntervalData.IVROffered", prefix));
            Assert.AreEqual(expected.IVRTerminated, actual.IVRTerminated, string.Format("{0}DNISIntervalData.IVRTerminated", prefix));
            Assert.AreEqual(expected.IVRTalk, actual.IVRTalk, string.Format("{0}DNISIntervalData.IVRTalk", prefix));
            // Minimum and maximum agents and the two MaxCW/MaxLW peaks are compared as plain
            // values, with no tolerance.
            Assert.AreEqual(expected.MaxAgents, actual.MaxAgents, string.Format("{0}DNISIntervalData.MaxAgents", prefix));
            Assert.AreEqual(expected.MaxCW, actual.MaxCW, string.Format("{0}DNISIntervalData.MaxCW", prefix));
            Assert.AreEqual(expected.MaxLW, actual.MaxLW, string.Format("{0}DNISIntervalData.MaxLW", prefix));
            Assert.AreEqual(expected.MinAgents, actual.MinAgents, string.Format("{0}DNISIntervalData.MinAgents", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}DNISIntervalData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}DNISIntervalData.MKBDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}DNISIntervalData.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDTalk, actual.NonACDTalk, string.Format("{0}DNISIntervalData.NonACDTalk", prefix));
            Assert.AreEqual(expected.NonACDTTAns, actual.NonACDTTAns, string.Format("{0}DNISIntervalData.NonACDTTAns", prefix));
            // Occupancy is compared with AreEqual and no tolerance, so whatever type it has must
            // match exactly.
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}DNISIntervalData.Occupancy", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}DNISIntervalData.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}DNISIntervalData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}DNISIntervalData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortACDCount, actual.ShortACDCount, string.Format("{0}DNISIntervalData.ShortACDCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}DNISIntervalData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}DNISIntervalData.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TerminatingAutoAtt, actual.TerminatingAutoAtt, string.Format("{0}DNISIntervalData.TerminatingAutoAtt", prefix));
            Assert.AreEqual(expected.TerminatingVoiceMail, actual.TerminatingVoiceMail, string.Format("{0}DNISIntervalData.TerminatingVoiceMail", prefix));
            Assert.AreEqual(expected.TerminatingAgent, actual.TerminatingAgent, string.Format("{0}DNISIntervalData.TerminatingAgent", prefix));
            Assert.AreEqual(expected.TerminatingExtension, actual.TerminatingExtension, string.Format("{0}DNISIntervalData.TerminatingExtension", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}DNISIntervalData.TotalTalk", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}DNISIntervalData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}DNISIntervalData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}DNISIntervalData.TotalTTInt", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}DNISIntervalData.UnavailableCount", prefix));
        }

        /// <summary>
        /// Compares two agent interval records of the same type property by property: ACD,
        /// external, internal and outbound counts and durations, account-code counts, conference,
        /// transfer and requeue counts.
        /// </summary>
        public static void AssertVoiceAgentInterval(AgentInterval expected, AgentInterval actual, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // AgentInterval
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentInterval.ACDCount", prefix));
            // The ACD count with an account code is compared separately from the plain ACD count,
            // so both must be set in the expected record.
            Assert.AreEqual(expected.ACDCountWithAccountCode, actual.ACDCountWithAccountCode, string.Format("{0}AgentInterval.ACDCountWithAccountCode", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentInterval.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}AgentInterval.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}AgentInterval.AbandonCount", prefix));
            Assert.AreEqual(expected.ConfCount, actual.ConfCount, string.Format("{0}AgentInterval.ConfCount", prefix));
            // External and internal figures each have their own ACD, non-ACD and outbound count
            // and duration, all compared separately.
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}AgentInterval.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}AgentInterval.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.ExternalNonACDCount, actual.ExternalNonACDCount, string.Format("{0}AgentInterval.ExternalNonACDCount", prefix));
            Assert.AreEqual(expected.ExternalNonACDDuration, actual.ExternalNonACDDuration, string.Format("{0}AgentInterval.ExternalNonACDDuration", prefix));
            Assert.AreEqual(expected.ExternalOutCount, actual.ExternalOutCount, string.Format("{0}AgentInterval.ExternalOutCount", prefix));
            Assert.AreEqual(expected.ExternalOutDuration, actual.ExternalOutDuration, string.Format("{0}AgentInterval.ExternalOutDuration", prefix));
            // Inbound and outbound account code counts are two separate checks.
            Assert.AreEqual(expected.InboundAccountCodesCount, actual.InboundAccountCodesCount, string.Format("{0}AgentInterval.InboundAccountCodesCount", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}AgentInterval.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}AgentInterval.InternalACDDuration", prefix));
            Assert.AreEqual(expected.InternalNonACDCount, actual.InternalNonACDCount, string.Format("{0}AgentInterval.InternalNonACDCount", prefix));
            Assert.AreEqual(expected.InternalNonACDDuration, actual.InternalNonACDDuration, string.Format("{0}AgentInterval.InternalNonACDDuration", prefix));
            Assert.AreEqual(expected.InternalOutCount, actual.InternalOutCount, string.Format("{0}AgentInterval.InternalOutCount", prefix));
            Assert.AreEqual(expected.InternalOutDuration, actual.InternalOutDuration, string.Format("{0}AgentInterval.InternalOutDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}AgentInterval.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}AgentInterval.NonACDDuration", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}AgentInterval.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}AgentInterval.OutDuration", prefix));
            Assert.AreEqual(expected.OutboundAccountCodesCount, actual.OutboundAccountCodesCount, string.Format("{0}AgentInterval.OutboundAccountCodesCount", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentInterval.RequeueCount", prefix));
            Assert.AreEqual(expected.ShortOutCount, actual.ShortOutCount, string.Format("{0}AgentInterval.ShortOutCount", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}AgentInterval.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TransInCount, actual.TransInCount, string.Format("{0}AgentInterval.TransInCount", prefix));
            Assert.AreEqual(expected.TransOutCount, actual.TransOutCount, string.Format("{0}AgentInterval.TransOutCount", prefix));
        }

        /// <summary>
        /// Compares an MCC agent period record with the test-side expected type: completed,
        /// handled, hold, ringing, idle and make-busy figures, log-ins and log-outs, reply and
        /// requeue counts, transfer and account-code counts.
        /// </summary>
        public static void AssertMccAgentInterval(TestMCCAgentByPeriodData expected, MCCAgentByPeriodData actual, string messagePrefix = "")
        {
            // Same prefix rule as elsewhere: an empty prefix gives messages that start directly
            // with "MCCAgentByPeriodData.".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // MCCAgentInterval
            Assert.AreEqual(expected.CompletedCount, actual.CompletedCount, string.Format("{0}MCCAgentByPeriodData.CompletedCount", prefix));
            // Duration figures whose names end in Secs are compared as given, with no tolerance.
            Assert.AreEqual(expected.CompletedTotalDurationSecs, actual.CompletedTotalDurationSecs, string.Format("{0}MCCAgentByPeriodData.CompletedTotalDurationSecs", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}MCCAgentByPeriodData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDurationSecs, actual.DNDDurationSecs, string.Format("{0}MCCAgentByPeriodData.DNDDurationSecs", prefix));
            Assert.AreEqual(expected.HandledCount, actual.HandledCount, string.Format("{0}MCCAgentByPeriodData.HandledCount", prefix));
            Assert.AreEqual(expected.HandledTotalDurationSecs, actual.HandledTotalDurationSecs, string.Format("{0}MCCAgentByPeriodData.HandledTotalDurationSecs", prefix));
            Assert.AreEqual(expected.HoldCount, actual.HoldCount, string.Format("{0}MCCAgentByPeriodData.HoldCount", prefix));
            Assert.AreEqual(expected.HoldRecall, actual.HoldRecall, string.Format("{0}MCCAgentByPeriodData.HoldRecall", prefix));
            Assert.AreEqual(expected.HoldTotalDuration, actual.HoldTotalDuration, string.Format("{0}MCCAgentByPeriodData.HoldTotalDuration", prefix));
            Assert.AreEqual(expected.IdleDurationSecs, actual.IdleDurationSecs, string.Format("{0}MCCAgentByPeriodData.IdleDurationSecs", prefix));
            // Junk and the reply counts are compared like every other count, with no grouping.
            Assert.AreEqual(expected.Junk, actual.Junk, string.Format("{0}MCCAgentByPeriodData.Junk", prefix));
            Assert.AreEqual(expected.LogInsThisInterval, actual.LogInsThisInterval, string.Format("{0}MCCAgentByPeriodData.LogInsThisInterval", prefix));
            Assert.AreEqual(expected.LogOutsThisInterval, actual.LogOutsThisInterval, string.Format("{0}MCCAgentByPeriodData.LogOutsThisInterval", prefix));
            Assert.AreEqual(expected.MakeBusyCount, actual.MakeBusyCount, string.Format("{0}MCCAgentByPeriodData.MakeBusyCount", prefix));
            Assert.AreEqual(expected.MakeBusyDurationSecs, actual.MakeBusyDurationSecs, string.Format("{0}MCCAgentByPeriodData.MakeBusyDurationSecs", prefix));
            Assert.AreEqual(expected.NoReplyNeeded, actual.NoReplyNeeded, string.Format("{0}MCCAgentByPeriodData.NoReplyNeeded", prefix));
            Assert.AreEqual(expected.RepliedCount, actual.RepliedCount, string.Format("{0}MCCAgentByPeriodData.RepliedCount", prefix));
            Assert.AreEqual(expected.RequeuedCount, actual.RequeuedCount, string.Format("{0}MCCAgentByPeriodData.RequeuedCount", prefix));
            Assert.AreEqual(expected.RingingCount, actual.RingingCount, string.Format("{0}MCCAgentByPeriodData.RingingCount", prefix));
            Assert.AreEqual(expected.RingingDuration, actual.RingingDuration, string.Format("{0}MCCAgentByPeriodData.RingingDuration", prefix));
            // Shift is compared as a single value on this record.
            Assert.AreEqual(expected.Shift, actual.Shift, string.Format("{0}MCCAgentByPeriodData.Shift", prefix));
            Assert.AreEqual(expected.ShortHandledCount, actual.ShortHandledCount, string.Format("{0}MCCAgentByPeriodData.ShortHandledCount", prefix));
            Assert.AreEqual(expected.SystemMakeBusyCount, actual.SystemMakeBusyCount, string.Format("{0}MCCAgentByPeriodData.SystemMakeBusyCount", prefix));
            Assert.AreEqual(expected.SystemMakeBusyDurationSecs, actual.SystemMakeBusyDurationSecs, string.Format("{0}MCCAgentByPeriodData.SystemMakeBusyDurationSecs", prefix));
            Assert.AreEqual(expected.TransferredToAnotherAgentCount, actual.TransferredToAnotherAgentCount, string.Format("{0}MCCAgentByPeriodData.TransferredToAnotherAgentCount", prefix));
            Assert.AreEqual(expected.TransferredToAnotherQueueCount, actual.TransferredToAnotherQueueCount, string.Format("{0}MCCAgentByPeriodData.TransferredToAnotherQueueCount", prefix));
            Assert.AreEqual(expected.TransferredToThisAgentCount, actual.TransferredToThisAgentCount, string.Format("{0}MCCAgentByPeriodData.TransferredToThisAgentCount", prefix));
            Assert.AreEqual(expected.ValidAccountCodeCount, actual.ValidAccountCodeCount, string.Format("{0}MCCAgentByPeriodData.ValidAccountCodeCount", prefix));
            Assert.AreEqual(expected.ValidMkBusytCodeCount, actual.ValidMkBusytCodeCount, string.Format("{0}MCCAgentByPeriodData.ValidMkBusytCodeCount", prefix));
        }

        /// <summary>
        /// Compares an MCC agent-by-queue interval with the test-side expected type: account codes,
        /// completed, handled, hold, offered, reply, requeue and time-to-answer figures.
        /// </summary>
        public static void AssertMccAgentByQueue(TestMCCAgentByQueueIntervalData expected, MCCAgentByQueueIntervalData actual, string messagePrefix = "")
        {
            // Messages read "prefix : MCCAgentByQueueIntervalData.Name".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // MCCAgentByQueue
            Assert.AreEqual(expected.AccountCodes, actual.AccountCodes, string.Format("{0}MCCAgentByQueueIntervalData.AccountCodes", prefix));
            // Counts and their durations in seconds are paired lines, each checked separately.
            Assert.AreEqual(expected.Completed, actual.Completed, string.Format("{0}MCCAgentByQueueIntervalData.Completed", prefix));
            Assert.AreEqual(expected.CompletedDurationSecs, actual.CompletedDurationSecs, string.Format("{0}MCCAgentByQueueIntervalData.CompletedDurationSecs", prefix));
            Assert.AreEqual(expected.Handled, actual.Handled, string.Format("{0}MCCAgentByQueueIntervalData.Handled", prefix));
            Assert.AreEqual(expected.HandledTotalDurationSecs, actual.HandledTotalDurationSecs, string.Format("{0}MCCAgentByQueueIntervalData.HandledTotalDurationSecs", prefix));
            Assert.AreEqual(expected.Hold, actual.Hold, string.Format("{0}MCCAgentByQueueIntervalData.Hold", prefix));
            Assert.AreEqual(expected.HoldDurationSecs, actual.HoldDurationSecs, string.Format("{0}MCCAgentByQueueIntervalData.HoldDurationSecs", prefix));
            Assert.AreEqual(expected.Junk, actual.Junk, string.Format("{0}MCCAgentByQueueIntervalData.Junk", prefix));
            Assert.AreEqual(expected.NoReplyNeeded, actual.NoReplyNeeded, string.Format("{0}MCCAgentByQueueIntervalData.NoReplyNeeded", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}MCCAgentByQueueIntervalData.Offered", prefix));
            Assert.AreEqual(expected.RepliedCount, actual.RepliedCount, string.Format("{0}MCCAgentByQueueIntervalData.RepliedCount", prefix));
            Assert.AreEqual(expected.Requeued, actual.Requeued, string.Format("{0}MCCAgentByQueueIntervalData.Requeued", prefix));
            Assert.AreEqual(expected.ShortDurationCount, actual.ShortDurationCount, string.Format("{0}MCCAgentByQueueIntervalData.ShortDurationCount", prefix));
            // Time-to-answer before the service threshold and the spam variants are four separate
            // figures here.
            Assert.AreEqual(expected.TimeToAnswerBeforeServiceThresholdTime, actual.TimeToAnswerBeforeServiceThresholdTime, string.Format("{0}MCCAgentByQueueIntervalData.TimeToAnswerBeforeServiceThresholdTime", prefix));
            Assert.AreEqual(expected.TimeToAnswerSpam, actual.TimeToAnswerSpam, string.Format("{0}MCCAgentByQueueIntervalData.TimeToAnswerSpam", prefix));
            Assert.AreEqual(expected.TimeToAnswerSpamBeforeServiceThresholdTime, actual.TimeToAnswerSpamBeforeServiceThresholdTime, string.Format("{0}MCCAgentByQueueIntervalData.TimeToAnswerSpamBeforeServiceThresholdTime", prefix));
            Assert.AreEqual(expected.TimeToAnswerTotalDurationSecs, actual.TimeToAnswerTotalDurationSecs, string.Format("{0}MCCAgentByQueueIntervalData.TimeToAnswerTotalDurationSecs", prefix));
        }

        /// <summary>
        /// Compares only four figures of an agent-by-queue record: ACD count, ACD duration, ACD
        /// time to answer and requeue count; any other property is not checked.
        /// </summary>
        public static void AssertAgentByQueue(AgentByQueueData expected, AgentByQueueData actual, string messagePrefix = "")
        {
            // These four are the same figures AssertQueuePerfAndByMember maps onto the queue
            // record.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // agentByQueue
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}agentByQueue.ACDCount", prefix));
            // ACD duration and ACD time to answer are compared as stored, with no tolerance.
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}agentByQueue.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}agentByQueue.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}agentByQueue.RequeueCount", prefix));
        }

        /// <summary>
        /// Compares an agent-by-device interval record of the same type on both sides: account
        /// code, ACD, callback, DND, hold, requeue, make-busy, offered, rejected and work-timer
        /// figures.
        /// </summary>
        public static void AssertAgentByDeviceInterval(AgentByDeviceIntervalData expected, AgentByDeviceIntervalData actual, string messagePrefix = "")
        {
            // The existing comment says agentByExtension, but messages use the type name
            // AgentByDeviceIntervalData.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // agentByExtension
            Assert.AreEqual(expected.AcctCodeCount, actual.AcctCodeCount, string.Format("{0}AgentByDeviceIntervalData.AcctCodeCount", prefix));
            // Account code count and duration come first, then the ACD figures including total and
            // maximum time to answer.
            Assert.AreEqual(expected.AcctCodeDuration, actual.AcctCodeDuration, string.Format("{0}AgentByDeviceIntervalData.AcctCodeDuration", prefix));
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentByDeviceIntervalData.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentByDeviceIntervalData.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDTotalTTA, actual.ACDTotalTTA, string.Format("{0}AgentByDeviceIntervalData.ACDTotalTTA", prefix));
            Assert.AreEqual(expected.ACDMaxTTA, actual.ACDMaxTTA, string.Format("{0}AgentByDeviceIntervalData.ACDMaxTTA", prefix));
            // Callback answered, handled, queue-pegged and total talk time are four separate
            // checks.
            Assert.AreEqual(expected.CallbackAnswered, actual.CallbackAnswered, string.Format("{0}AgentByDeviceIntervalData.CallbackAnswered", prefix));
            Assert.AreEqual(expected.CallbackHandled, actual.CallbackHandled, string.Format("{0}AgentByDeviceIntervalData.CallbackHandled", prefix));
            Assert.AreEqual(expected.CallbackQueuePegged, actual.CallbackQueuePegged, string.Format("{0}AgentByDeviceIntervalData.CallbackQueuePegged", prefix));
            Assert.AreEqual(expected.CallbackTotalTalkTime, actual.CallbackTotalTalkTime, string.Format("{0}AgentByDeviceIntervalData.CallbackTotalTalkTime", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}AgentByDeviceIntervalData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}AgentByDeviceIntervalData.DNDDuration", prefix));
            Assert.AreEqual(expected.HoldACDCount, actual.HoldACDCount, string.Format("{0}AgentByDeviceIntervalData.HoldACDCount", prefix));
            Assert.AreEqual(expected.HoldACDDuration, actual.HoldACDDuration, string.Format("{0}AgentByDeviceIntervalData.HoldACDDuration", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentByDeviceIntervalData.RequeueCount", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}AgentByDeviceIntervalData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}AgentByDeviceIntervalData.MKBDuration", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}AgentByDeviceIntervalData.Offered", prefix));
            Assert.AreEqual(expected.Rejected, actual.Rejected, string.Format("{0}AgentByDeviceIntervalData.Rejected", prefix));
            Assert.AreEqual(expected.WTCount, actual.WTCount, string.Format("{0}AgentByDeviceIntervalData.WTCount", prefix));
            Assert.AreEqual(expected.WTDuration, actual.WTDuration, string.Format("{0}AgentByDeviceIntervalData.WTDuration", prefix));
        }

        /// <summary>
        /// Compares an account-code-by-queue interval record of the same type on both sides: ACD
        /// figures, interflow and abandon counts and times, offered, requeue and service counts.
        /// </summary>
        public static void AssertAccountCodeByQueueInterval(AccountCodeByQueueInterval expected, AccountCodeByQueueInterval actual, string messagePrefix = "")
        {
            // Messages name the type AccountCodeByQueueInterval and the property.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // accountCodeByQueue
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AccountCodeByQueueInterval.ACDCount", prefix));
            // Maximum, per-call and total time to answer are each checked, so all three must be
            // set in the expected record.
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AccountCodeByQueueInterval.ACDDuration", prefix));
            Assert.AreEqual(expected.ACDMaxTimeToAns, actual.ACDMaxTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDMaxTimeToAns", prefix));
            Assert.AreEqual(expected.ACDTimeToAns, actual.ACDTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDTimeToAns", prefix));
            Assert.AreEqual(expected.ACDTotalTimeToAns, actual.ACDTotalTimeToAns, string.Format("{0}AccountCodeByQueueInterval.ACDTotalTimeToAns", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}AccountCodeByQueueInterval.InterflowCount", prefix));
            // Long and short abandon counts are separate figures, as are their times.
            Assert.AreEqual(expected.LongAbndCount, actual.LongAbndCount, string.Format("{0}AccountCodeByQueueInterval.LongAbndCount", prefix));
            Assert.AreEqual(expected.MaxTimeToAbnd, actual.MaxTimeToAbnd, string.Format("{0}AccountCodeByQueueInterval.MaxTimeToAbnd", prefix));
            Assert.AreEqual(expected.MaxTimeToInterflow, actual.MaxTimeToInterflow, string.Format("{0}AccountCodeByQueueInterval.MaxTimeToInterflow", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}AccountCodeByQueueInterval.Offered", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AccountCodeByQueueInterval.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}AccountCodeByQueueInterval.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbndCount, actual.ShortAbndCount, string.Format("{0}AccountCodeByQueueInterval.ShortAbndCount", prefix));
            Assert.AreEqual(expected.TotalTimeToInterflow, actual.TotalTimeToInterflow, string.Format("{0}AccountCodeByQueueInterval.TotalTimeToInterflow", prefix));
            Assert.AreEqual(expected.TotalTimeToLongAbnd, actual.TotalTimeToLongAbnd, string.Format("{0}AccountCodeByQueueInterval.TotalTimeToLongAbnd", prefix));
        }

        /// <summary>
        /// Compares only the ACD count and ACD duration of an account-code-by-agent interval.
        /// </summary>
        public static void AssertAccountCodeByAgentInterval(AccountCodeByAgentInterval expected, AccountCodeByAgentInterval actual, string messagePrefix = "")
        {
            // Pairs with GetAccountCodeByAgentInterval, which fetches the actual record.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // accountCodeByAgentInterval
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AccountCodeByAgentInterval.ACDCount", prefix));
            // The duration is compared as stored, with no tolerance.
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AccountCodeByAgentInterval.ACDDuration", prefix));
        }

        /// <summary>
        /// Compares eight figures of an account code interval: count and duration in total, for
        /// ACD, for non-ACD and for outbound calls.
        /// </summary>
        public static void AssertAccountCodeInterval(VoiceAccCodeInterval expected, VoiceAccCodeInterval actual, string messagePrefix = "")
        {
            // Messages start with "AssertAccountCodeInterval." rather than the record's type name.
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // accountCodeInterval
            Assert.AreEqual(expected.AccountCodeACDCount, actual.AccountCodeACDCount, string.Format("{0}AssertAccountCodeInterval.AccountCodeACDCount", prefix));
            // The ACD, non-ACD and outbound pairs are listed by name; the overall count and
            // duration are checked separately and not derived from them.
            Assert.AreEqual(expected.AccountCodeACDDuration, actual.AccountCodeACDDuration, string.Format("{0}AssertAccountCodeInterval.AccountCodeACDDuration", prefix));
            Assert.AreEqual(expected.AccountCodeCount, actual.AccountCodeCount, string.Format("{0}AssertAccountCodeInterval.AccountCodeCount", prefix));
            Assert.AreEqual(expected.AccountCodeDuration, actual.AccountCodeDuration, string.Format("{0}AssertAccountCodeInterval.AccountCodeDuration", prefix));
            Assert.AreEqual(expected.AccountCodeNonACDCount, actual.AccountCodeNonACDCount, string.Format("{0}AssertAccountCodeInterval.AccountCodeNonACDCount", prefix));
            Assert.AreEqual(expected.AccountCodeNonACDDuration, actual.AccountCodeNonACDDuration, string.Format("{0}AssertAccountCodeInterval.AccountCodeNonACDDuration", prefix));
            Assert.AreEqual(expected.AccountCodeOutboundCount, actual.AccountCodeOutboundCount, string.Format("{0}AssertAccountCodeInterval.AccountCodeOutboundCount", prefix));
            Assert.AreEqual(expected.AccountCodeOutboundDuration, actual.AccountCodeOutboundDuration, string.Format("{0}AssertAccountCodeInterval.AccountCodeOutboundDuration", prefix));
        }

        /// <summary>
        /// Compares an agent's shift-day totals with the test-side expected type: ACD and average
        /// ACD figures, DND, external and hold breakdowns, make-busy, occupancy, outbound, requeue,
        /// ringing, shift and work-timer figures.
        /// </summary>
        public static void AssertAgentShiftDayTotals(TestAgentShiftDayTotals expected, AgentShiftDayTotals actual, string messagePrefix = "")
        {
            // Messages read "prefix : AgentShiftDayTotals.Name".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // agentShiftDayTotals
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}AgentShiftDayTotals.ACDCount", prefix));
            Assert.AreEqual(expected.ACDDuration, actual.ACDDuration, string.Format("{0}AgentShiftDayTotals.ACDDuration", prefix));
            // The average ACD duration is compared as stored, not recomputed from count and
            // duration here.
            Assert.AreEqual(expected.AvgACDDuration, actual.AvgACDDuration, string.Format("{0}AgentShiftDayTotals.AvgACDDuration", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}AgentShiftDayTotals.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}AgentShiftDayTotals.DNDDuration", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}AgentShiftDayTotals.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}AgentShiftDayTotals.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.ExternalNonACDCount, actual.ExternalNonACDCount, string.Format("{0}AgentShiftDayTotals.ExternalNonACDCount", prefix));
            Assert.AreEqual(expected.ExternalNonACDDuration, actual.ExternalNonACDDuration, string.Format("{0}AgentShiftDayTotals.ExternalNonACDDuration", prefix));
            Assert.AreEqual(expected.ExternalOutboundCount, actual.ExternalOutboundCount, string.Format("{0}AgentShiftDayTotals.ExternalOutboundCount", prefix));
            Assert.AreEqual(expected.ExternalOutboundDuration, actual.ExternalOutboundDuration, string.Format("{0}AgentShiftDayTotals.ExternalOutboundDuration", prefix));
            Assert.AreEqual(expected.HoldACDCount, actual.HoldACDCount, string.Format("{0}AgentShiftDayTotals.HoldACDCount", prefix));
            Assert.AreEqual(expected.HoldACDDuration, actual.HoldACDDuration, string.Format("{0}AgentShiftDayTotals.HoldACDDuration", prefix));
            Assert.AreEqual(expected.HoldNonACDCount, actual.HoldNonACDCount, string.Format("{0}AgentShiftDayTotals.HoldNonACDCount", prefix));
            Assert.AreEqual(expected.HoldNonACDDuration, actual.HoldNonACDDuration, string.Format("{0}AgentShiftDayTotals.HoldNonACDDuration", prefix));
            Assert.AreEqual(expected.HoldOutCount, actual.HoldOutCount, string.Format("{0}AgentShiftDayTotals.HoldOutCount", prefix));
            Assert.AreEqual(expected.HoldOutDuration, actual.HoldOutDuration, string.Format("{0}AgentShiftDayTotals.HoldOutDuration", prefix));
            // The last credited and logged-in-not-present durations are compared like the counts,
            // with no tolerance.
            Assert.AreEqual(expected.LastCreditedDuration, actual.LastCreditedDuration, string.Format("{0}AgentShiftDayTotals.LastCreditedDuration", prefix));
            Assert.AreEqual(expected.LoggedInNotPresentDuration, actual.LoggedInNotPresentDuration, string.Format("{0}AgentShiftDayTotals.LoggedInNotPresentDuration", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}AgentShiftDayTotals.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}AgentShiftDayTotals.MKBDuration", prefix));
            Assert.AreEqual(expected.NonACDCount, actual.NonACDCount, string.Format("{0}AgentShiftDayTotals.NonACDCount", prefix));
            Assert.AreEqual(expected.NonACDDuration, actual.NonACDDuration, string.Format("{0}AgentShiftDayTotals.NonACDDuration", prefix));
            // Occupancy is compared with AreEqual and no tolerance.
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}AgentShiftDayTotals.Occupancy", prefix));
            Assert.AreEqual(expected.OutCount, actual.OutCount, string.Format("{0}AgentShiftDayTotals.OutCount", prefix));
            Assert.AreEqual(expected.OutDuration, actual.OutDuration, string.Format("{0}AgentShiftDayTotals.OutDuration", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}AgentShiftDayTotals.RequeueCount", prefix));
            Assert.AreEqual(expected.RingingACDCount, actual.RingingACDCount, string.Format("{0}AgentShiftDayTotals.RingingACDCount", prefix));
            Assert.AreEqual(expected.RingingACDDuration, actual.RingingACDDuration, string.Format("{0}AgentShiftDayTotals.RingingACDDuration", prefix));
            Assert.AreEqual(expected.ShiftDuration, actual.ShiftDuration, string.Format("{0}AgentShiftDayTotals.ShiftDuration", prefix));
            Assert.AreEqual(expected.ShortACDCount, actual.ShortACDCount, string.Format("{0}AgentShiftDayTotals.ShortACDCount", prefix));
            Assert.AreEqual(expected.WTCount, actual.WTCount, string.Format("{0}AgentShiftDayTotals.WTCount", prefix));
            Assert.AreEqual(expected.WTDuration, actual.WTDuration, string.Format("{0}AgentShiftDayTotals.WTDuration", prefix));
        }

        /// <summary>
        /// Compares queue totals with the test-side expected type, covering whole-day figures and
        /// their 15-minute and 60-minute window variants, percentages, averages and current
        /// unavailable counts.
        /// </summary>
        public static void AssertQueueTotals(TestQueueTotalsData expected, QueueTotalsData actual, string messagePrefix = "")
        {
            // Messages read "prefix : QueueTotals.Name".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // QueueTotals
            Assert.AreEqual(expected.Abandoned_15Min, actual.Abandoned_15Min, string.Format("{0}QueueTotals.Abandoned_15Min", prefix));
            // Every windowed figure has a _15Min and a _60Min property, each compared separately.
            Assert.AreEqual(expected.Abandoned_60Min, actual.Abandoned_60Min, string.Format("{0}QueueTotals.Abandoned_60Min", prefix));
            Assert.AreEqual(expected.ASA_15Min, actual.ASA_15Min, string.Format("{0}QueueTotals.ASA_15Min", prefix));
            Assert.AreEqual(expected.ASA_60Min, actual.ASA_60Min, string.Format("{0}QueueTotals.ASA_60Min", prefix));
            // Percentages and averages are compared as stored, not recomputed from the counts
            // here, with no tolerance.
            Assert.AreEqual(expected.AbandonPercent, actual.AbandonPercent, string.Format("{0}QueueTotals.AbandonPercent", prefix));
            Assert.AreEqual(expected.AbandonedCount, actual.AbandonedCount, string.Format("{0}QueueTotals.AbandonedCount", prefix));
            Assert.AreEqual(expected.AbandonedPerc_15Min, actual.AbandonedPerc_15Min, string.Format("{0}QueueTotals.AbandonedPerc_15Min", prefix));
            Assert.AreEqual(expected.AbandonedPerc_60Min, actual.AbandonedPerc_60Min, string.Format("{0}QueueTotals.AbandonedPerc_60Min", prefix));
            Assert.AreEqual(expected.Ans1Count, actual.Ans1Count, string.Format("{0}QueueTotals.Ans1Count", prefix));
            Assert.AreEqual(expected.Ans1Percent, actual.Ans1Percent, string.Format("{0}QueueTotals.Ans1Percent", prefix));
            Assert.AreEqual(expected.Ans2Count, actual.Ans2Count, string.Format("{0}QueueTotals.Ans2Count", prefix));
            Assert.AreEqual(expected.Ans2Percent, actual.Ans2Percent, string.Format("{0}QueueTotals.Ans2Percent", prefix));
            Assert.AreEqual(expected.Ans3Count, actual.Ans3Count, string.Format("{0}QueueTotals.Ans3Count", prefix));
            Assert.AreEqual(expected.Ans3Percent, actual.Ans3Percent, string.Format("{0}QueueTotals.Ans3Percent", prefix));
            Assert.AreEqual(expected.Ans4Count, actual.Ans4Count, string.Format("{0}QueueTotals.Ans4Count", prefix));
            Assert.AreEqual(expected.Ans4Percent, actual.Ans4Percent, string.Format("{0}QueueTotals.Ans4Percent", prefix));
            Assert.AreEqual(expected.AnswerPercent, actual.AnswerPercent, string.Format("{0}QueueTotals.AnswerPercent", prefix));
            Assert.AreEqual(expected.AnswerPercent_15Min, actual.AnswerPercent_15Min, string.Format("{0}QueueTotals.AnswerPercent_15Min", prefix));
            Assert.AreEqual(expected.AnswerPercent_60Min, actual.AnswerPercent_60Min, string.Format("{0}QueueTotals.AnswerPercent_60Min", prefix));
            Assert.AreEqual(expected.Answered, actual.Answered, string.Format("{0}QueueTotals.Answered", prefix));
            Assert.AreEqual(expected.Answered_15Min, actual.Answered_15Min, string.Format("{0}QueueTotals.Answered_15Min", prefix));
            Assert.AreEqual(expected.Answered_60Min, actual.Answered_60Min, string.Format("{0}QueueTotals.Answered_60Min", prefix));
            Assert.AreEqual(expected.AverageAbandon, actual.AverageAbandon, string.Format("{0}QueueTotals.AverageAbandon", prefix));
            Assert.AreEqual(expected.AverageSpeedOfAnswer, actual.AverageSpeedOfAnswer, string.Format("{0}QueueTotals.AverageSpeedOfAnswer", prefix));
            Assert.AreEqual(expected.AvgAbn_15Min, actual.AvgAbn_15Min, string.Format("{0}QueueTotals.AvgAbn_15Min", prefix));
            Assert.AreEqual(expected.AvgAbn_60Min, actual.AvgAbn_60Min, string.Format("{0}QueueTotals.AvgAbn_60Min", prefix));
            Assert.AreEqual(expected.AvgIntf_15Min, actual.AvgIntf_15Min, string.Format("{0}QueueTotals.AvgIntf_15Min", prefix));
            Assert.AreEqual(expected.AvgIntf_60Min, actual.AvgIntf_60Min, string.Format("{0}QueueTotals.AvgIntf_60Min", prefix));
            Assert.AreEqual(expected.AvgTalkTime, actual.AvgTalkTime, string.Format("{0}QueueTotals.AvgTalkTime", prefix));
            Assert.AreEqual(expected.AvgTalk_15Min, actual.AvgTalk_15Min, string.Format("{0}QueueTotals.AvgTalk_15Min", prefix));
            Assert.AreEqual(expected.AvgTalk_60Min, actual.AvgTalk_60Min, string.Format("{0}QueueTotals.AvgTalk_60Min", prefix));
            Assert.AreEqual(expected.CurrentUnavailable, actual.CurrentUnavailable, string.Format("{0}QueueTotals.CurrentUnavailable", prefix));
            Assert.AreEqual(expected.DialOutOfQueue, actual.DialOutOfQueue, string.Format("{0}QueueTotals.DialOutOfQueue", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}QueueTotals.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}QueueTotals.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueTotals.InterflowCount", prefix));
            Assert.AreEqual(expected.Interflowed_15Min, actual.Interflowed_15Min, string.Format("{0}QueueTotals.Interflowed_15Min", prefix));
            Assert.AreEqual(expected.Interflowed_60Min, actual.Interflowed_60Min, string.Format("{0}QueueTotals.Interflowed_60Min", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}QueueTotals.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}QueueTotals.InternalACDDuration", prefix));
            // The Last15Minutes and LastHour ACD and service figures are separate properties from
            // the _15Min/_60Min ones and are checked as well.
            Assert.AreEqual(expected.Last15MinutesExternalACDCount, actual.Last15MinutesExternalACDCount, string.Format("{0}QueueTotals.Last15MinutesExternalACDCount", prefix));
            Assert.AreEqual(expected.Last15MinutesExternalACDDuration, actual.Last15MinutesExternalACDDuration, string.Format("{0}QueueTotals.Last15MinutesExternalACDDuration", prefix));
            Assert.AreEqual(expected.Last15MinutesInternalACDCount, actual.Last15MinutesInternalACDCount, string.Format("{0}QueueTotals.Last15MinutesInternalACDCount", prefix));
            Assert.AreEqual(expected.Last15MinutesInternalACDDuration, actual.Last15MinutesInternalACDDuration, string.Format("{0}QueueTotals.Last15MinutesInternalACDDuration", prefix));
            Assert.AreEqual(expected.Last15MinutesServiceCount, actual.Last15MinutesServiceCount, string.Format("{0}QueueTotals.Last15MinutesServiceCount", prefix));
            Assert.AreEqual(expected.LastHourExternalACDCount, actual.LastHourExternalACDCount, string.Format("{0}QueueTotals.LastHourExternalACDCount", prefix));
            Assert.AreEqual(expected.LastHourExternalACDDuration, actual.LastHourExternalACDDuration, string.Format("{0}QueueTotals.LastHourExternalACDDuration", prefix));
            Assert.AreEqual(expected.LastHourInternalACDCount, actual.LastHourInternalACDCount, string.Format("{0}QueueTotals.LastHourInternalACDCount", prefix));
            Assert.AreEqual(expected.LastHourInternalACDDuration, actual.LastHourInternalACDDuration, string.Format("{0}QueueTotals.LastHourInternalACDDuration", prefix));
            Assert.AreEqual(expected.LastHourServiceCount, actual.LastHourServiceCount, string.Format("{0}QueueTotals.LastHourServiceCount", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueTotals.Offered", prefix));
            Assert.AreEqual(expected.Offered_15Min, actual.Offered_15Min, string.Format("{0}QueueTotals.Offered_15Min", prefix));
            Assert.AreEqual(expected.Offered_60Min, actual.Offered_60Min, string.Format("{0}QueueTotals.Offered_60Min", prefix));
            Assert.AreEqual(expected.ReQueued_15Min, actual.ReQueued_15Min, string.Format("{0}QueueTotals.ReQueued_15Min", prefix));
            Assert.AreEqual(expected.ReQueued_60Min, actual.ReQueued_60Min, string.Format("{0}QueueTotals.ReQueued_60Min", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueTotals.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueTotals.ServiceCount", prefix));
            Assert.AreEqual(expected.ServicePercent, actual.ServicePercent, string.Format("{0}QueueTotals.ServicePercent", prefix));
            Assert.AreEqual(expected.ServicePercent_15Min, actual.ServicePercent_15Min, string.Format("{0}QueueTotals.ServicePercent_15Min", prefix));
            Assert.AreEqual(expected.ServicePercent_60Min, actual.ServicePercent_60Min, string.Format("{0}QueueTotals.ServicePercent_60Min", prefix));
            Assert.AreEqual(expected.ShortAbandonedCount, actual.ShortAbandonedCount, string.Format("{0}QueueTotals.ShortAbandonedCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}QueueTotals.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TTAns_15Min, actual.TTAns_15Min, string.Format("{0}QueueTotals.TTAns_15Min", prefix));
            Assert.AreEqual(expected.TTAns_60Min, actual.TTAns_60Min, string.Format("{0}QueueTotals.TTAns_60Min", prefix));
            Assert.AreEqual(expected.TotalMkb, actual.TotalMkb, string.Format("{0}QueueTotals.TotalMkb", prefix));
            Assert.AreEqual(expected.TotalOccupancy, actual.TotalOccupancy, string.Format("{0}QueueTotals.TotalOccupancy", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueTotals.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueTotals.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}QueueTotals.TotalTalk", prefix));
            Assert.AreEqual(expected.TotalUnavailable, actual.TotalUnavailable, string.Format("{0}QueueTotals.TotalUnavailable", prefix));
            Assert.AreEqual(expected.TotalWorktimer, actual.TotalWorktimer, string.Format("{0}QueueTotals.TotalWorktimer", prefix));
            Assert.AreEqual(expected.Unavailable_15Min, actual.Unavailable_15Min, string.Format("{0}QueueTotals.Unavailable_15Min", prefix));
            Assert.AreEqual(expected.Unavailable_60Min, actual.Unavailable_60Min, string.Format("{0}QueueTotals.Unavailable_60Min", prefix));
        }

        /// <summary>
        /// Compares an MCC queue period record with the test-side expected type: abandon, ACD and
        /// answered-by figures, callbacks, completion and handling by agent group, hold, interflow,
        /// agent extremes, make-busy, reply, requeue, talk, transfer and work-timer figures.
        /// </summary>
        public static void AssertMccQueueByPeriodData(TestMccQueueByPeriodData expected, MCCQueueByPeriodData actual, string messagePrefix = "")
        {
            // Messages read "prefix : MCCQueueByPeriodData.Name".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // MCCQueueByPeriodData
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}MCCQueueByPeriodData.AbandonCount", prefix));
            // The list runs mostly alphabetically, so the reported failure is the first differing
            // figure in that order.
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}MCCQueueByPeriodData.ACDCount", prefix));
            Assert.AreEqual(expected.AgentsTotalAvailableMannedTimeSecs, actual.AgentsTotalAvailableMannedTimeSecs, string.Format("{0}MCCQueueByPeriodData.AgentsTotalAvailableMannedTimeSecs", prefix));
            Assert.AreEqual(expected.AnsACDByAgentCount, actual.AnsACDByAgentCount, string.Format("{0}MCCQueueByPeriodData.AnsACDByAgentCount", prefix));
            Assert.AreEqual(expected.AnsACDByAgentDuration, actual.AnsACDByAgentDuration, string.Format("{0}MCCQueueByPeriodData.AnsACDByAgentDuration", prefix));
            Assert.AreEqual(expected.AnsBy1Count, actual.AnsBy1Count, string.Format("{0}MCCQueueByPeriodData.AnsBy1Count", prefix));
            Assert.AreEqual(expected.AnsBy2Count, actual.AnsBy2Count, string.Format("{0}MCCQueueByPeriodData.AnsBy2Count", prefix));
            Assert.AreEqual(expected.AnsBy3Count, actual.AnsBy3Count, string.Format("{0}MCCQueueByPeriodData.AnsBy3Count", prefix));
            Assert.AreEqual(expected.AnsBy4Count, actual.AnsBy4Count, string.Format("{0}MCCQueueByPeriodData.AnsBy4Count", prefix));
            Assert.AreEqual(expected.AnsweredByNotAnAgentInDB, actual.AnsweredByNotAnAgentInDB, string.Format("{0}MCCQueueByPeriodData.AnsweredByNotAnAgentInDB", prefix));
            Assert.AreEqual(expected.CallbackAbandoned, actual.CallbackAbandoned, string.Format("{0}MCCQueueByPeriodData.CallbackAbandoned", prefix));
            Assert.AreEqual(expected.CallbackAnswered, actual.CallbackAnswered, string.Format("{0}MCCQueueByPeriodData.CallbackAnswered", prefix));
            Assert.AreEqual(expected.CallbackHandled, actual.CallbackHandled, string.Format("{0}MCCQueueByPeriodData.CallbackHandled", prefix));
            Assert.AreEqual(expected.CallbackMaxRetriesExceeded, actual.CallbackMaxRetriesExceeded, string.Format("{0}MCCQueueByPeriodData.CallbackMaxRetriesExceeded", prefix));
            Assert.AreEqual(expected.CallbackNew, actual.CallbackNew, string.Format("{0}MCCQueueByPeriodData.CallbackNew", prefix));
            Assert.AreEqual(expected.CallbackOffered, actual.CallbackOffered, string.Format("{0}MCCQueueByPeriodData.CallbackOffered", prefix));
            Assert.AreEqual(expected.CallbackQueuePegged, actual.CallbackQueuePegged, string.Format("{0}MCCQueueByPeriodData.CallbackQueuePegged", prefix));
            Assert.AreEqual(expected.CallbackRejected, actual.CallbackRejected, string.Format("{0}MCCQueueByPeriodData.CallbackRejected", prefix));
            Assert.AreEqual(expected.CallbackRequeued, actual.CallbackRequeued, string.Format("{0}MCCQueueByPeriodData.CallbackRequeued", prefix));
            Assert.AreEqual(expected.CallbackShortAbandon, actual.CallbackShortAbandon, string.Format("{0}MCCQueueByPeriodData.CallbackShortAbandon", prefix));
            Assert.AreEqual(expected.CallbackTotalTalkTime, actual.CallbackTotalTalkTime, string.Format("{0}MCCQueueByPeriodData.CallbackTotalTalkTime", prefix));
            Assert.AreEqual(expected.Completed, actual.Completed, string.Format("{0}MCCQueueByPeriodData.Completed", prefix));
            Assert.AreEqual(expected.CompletedDurationSecs, actual.CompletedDurationSecs, string.Format("{0}MCCQueueByPeriodData.CompletedDurationSecs", prefix));
            Assert.AreEqual(expected.ContinuingFromAnExistingCase, actual.ContinuingFromAnExistingCase, string.Format("{0}MCCQueueByPeriodData.ContinuingFromAnExistingCase", prefix));
            Assert.AreEqual(expected.DeliveredToQueue, actual.DeliveredToQueue, string.Format("{0}MCCQueueByPeriodData.DeliveredToQueue", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}MCCQueueByPeriodData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}MCCQueueByPeriodData.DNDDuration", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}MCCQueueByPeriodData.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}MCCQueueByPeriodData.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.Handled, actual.Handled, string.Format("{0}MCCQueueByPeriodData.Handled", prefix));
            // Handling by first, second, third and fourth agent group and by agents not tied to
            // the queue are separate counts.
            Assert.AreEqual(expected.HandledByFirstOrUnKnownAgentGroup, actual.HandledByFirstOrUnKnownAgentGroup, string.Format("{0}MCCQueueByPeriodData.HandledByFirstOrUnKnownAgentGroup", prefix));
            Assert.AreEqual(expected.HandledByFourthAgentGroup, actual.HandledByFourthAgentGroup, string.Format("{0}MCCQueueByPeriodData.HandledByFourthAgentGroup", prefix));
            Assert.AreEqual(expected.HandledByNotAnAgentAssocToThisQueue, actual.HandledByNotAnAgentAssocToThisQueue, string.Format("{0}MCCQueueByPeriodData.HandledByNotAnAgentAssocToThisQueue", prefix));
            Assert.AreEqual(expected.HandledBySecondAgentGroup, actual.HandledBySecondAgentGroup, string.Format("{0}MCCQueueByPeriodData.HandledBySecondAgentGroup", prefix));
            Assert.AreEqual(expected.HandledByThirdAgentGroup, actual.HandledByThirdAgentGroup, string.Format("{0}MCCQueueByPeriodData.HandledByThirdAgentGroup", prefix));
            Assert.AreEqual(expected.HandledTotalDurationSecs, actual.HandledTotalDurationSecs, string.Format("{0}MCCQueueByPeriodData.HandledTotalDurationSecs", prefix));
            Assert.AreEqual(expected.HoldACDByAgentCount, actual.HoldACDByAgentCount, string.Format("{0}MCCQueueByPeriodData.HoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.HoldACDByAgentDuration, actual.HoldACDByAgentDuration, string.Format("{0}MCCQueueByPeriodData.HoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.HoldDurationSecs, actual.HoldDurationSecs, string.Format("{0}MCCQueueByPeriodData.HoldDurationSecs", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}MCCQueueByPeriodData.InterflowCount", prefix));
            Assert.AreEqual(expected.InterflowDuration, actual.InterflowDuration, string.Format("{0}MCCQueueByPeriodData.InterflowDuration", prefix));
            Assert.AreEqual(expected.InterflowedTotalDurationSecs, actual.InterflowedTotalDurationSecs, string.Format("{0}MCCQueueByPeriodData.InterflowedTotalDurationSecs", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}MCCQueueByPeriodData.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}MCCQueueByPeriodData.InternalACDDuration", prefix));
            Assert.AreEqual(expected.Junk, actual.Junk, string.Format("{0}MCCQueueByPeriodData.Junk", prefix));
            // The Last and Max/Min agent and waiting figures are snapshot and extreme values,
            // compared as plain numbers.
            Assert.AreEqual(expected.LastAgentsAvailable, actual.LastAgentsAvailable, string.Format("{0}MCCQueueByPeriodData.LastAgentsAvailable", prefix));
            Assert.AreEqual(expected.LastCallsWaiting, actual.LastCallsWaiting, string.Format("{0}MCCQueueByPeriodData.LastCallsWaiting", prefix));
            Assert.AreEqual(expected.LastLongestWaiting, actual.LastLongestWaiting, string.Format("{0}MCCQueueByPeriodData.LastLongestWaiting", prefix));
            Assert.AreEqual(expected.MaxAgents, actual.MaxAgents, string.Format("{0}MCCQueueByPeriodData.MaxAgents", prefix));
            Assert.AreEqual(expected.MaxAgentsActive, actual.MaxAgentsActive, string.Format("{0}MCCQueueByPeriodData.MaxAgentsActive", prefix));
            Assert.AreEqual(expected.MaxAgentsIdle, actual.MaxAgentsIdle, string.Format("{0}MCCQueueByPeriodData.MaxAgentsIdle", prefix));
            Assert.AreEqual(expected.MaxAgentsLoggedIn, actual.MaxAgentsLoggedIn, string.Format("{0}MCCQueueByPeriodData.MaxAgentsLoggedIn", prefix));
            Assert.AreEqual(expected.MaxAgentsMkBusy, actual.MaxAgentsMkBusy, string.Format("{0}MCCQueueByPeriodData.MaxAgentsMkBusy", prefix));
            Assert.AreEqual(expected.MaxAgentsSystemMkBusy, actual.MaxAgentsSystemMkBusy, string.Format("{0}MCCQueueByPeriodData.MaxAgentsSystemMkBusy", prefix));
            Assert.AreEqual(expected.MaxCW, actual.MaxCW, string.Format("{0}MCCQueueByPeriodData.MaxCW", prefix));
            Assert.AreEqual(expected.MaxLW, actual.MaxLW, string.Format("{0}MCCQueueByPeriodData.MaxLW", prefix));
            Assert.AreEqual(expected.MaxWaiting, actual.MaxWaiting, string.Format("{0}MCCQueueByPeriodData.MaxWaiting", prefix));
            Assert.AreEqual(expected.MaxWaitingTimeInSecs, actual.MaxWaitingTimeInSecs, string.Format("{0}MCCQueueByPeriodData.MaxWaitingTimeInSecs", prefix));
            Assert.AreEqual(expected.MinAgents, actual.MinAgents, string.Format("{0}MCCQueueByPeriodData.MinAgents", prefix));
            Assert.AreEqual(expected.MinAgentsLoggedIn, actual.MinAgentsLoggedIn, string.Format("{0}MCCQueueByPeriodData.MinAgentsLoggedIn", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}MCCQueueByPeriodData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}MCCQueueByPeriodData.MKBDuration", prefix));
            Assert.AreEqual(expected.NoReply, actual.NoReply, string.Format("{0}MCCQueueByPeriodData.NoReply", prefix));
            Assert.AreEqual(expected.NumberOfExtensionAnsweredDIDCalls, actual.NumberOfExtensionAnsweredDIDCalls, string.Format("{0}MCCQueueByPeriodData.NumberOfExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.NumberOfExtensionExternalOutboundCalls, actual.NumberOfExtensionExternalOutboundCalls, string.Format("{0}MCCQueueByPeriodData.NumberOfExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}MCCQueueByPeriodData.Occupancy", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}MCCQueueByPeriodData.Offered", prefix));
            Assert.AreEqual(expected.ReadingTimeToAnswerSecs, actual.ReadingTimeToAnswerSecs, string.Format("{0}MCCQueueByPeriodData.ReadingTimeToAnswerSecs", prefix));
            Assert.AreEqual(expected.RepliedToCount, actual.RepliedToCount, string.Format("{0}MCCQueueByPeriodData.RepliedToCount", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}MCCQueueByPeriodData.RequeueCount", prefix));
            Assert.AreEqual(expected.ReQueued, actual.ReQueued, string.Format("{0}MCCQueueByPeriodData.ReQueued", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}MCCQueueByPeriodData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}MCCQueueByPeriodData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.ShortDurationCount, actual.ShortDurationCount, string.Format("{0}MCCQueueByPeriodData.ShortDurationCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}MCCQueueByPeriodData.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionAnsweredDIDCalls, actual.TotalDurationSecsExtensionAnsweredDIDCalls, string.Format("{0}MCCQueueByPeriodData.TotalDurationSecsExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionExternalOutboundCalls, actual.TotalDurationSecsExtensionExternalOutboundCalls, string.Format("{0}MCCQueueByPeriodData.TotalDurationSecsExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}MCCQueueByPeriodData.TotalTalk", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}MCCQueueByPeriodData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}MCCQueueByPeriodData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}MCCQueueByPeriodData.TotalTTInt", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCount, actual.TransferredToAgentACDCount, string.Format("{0}MCCQueueByPeriodData.TransferredToAgentACDCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCountViaACDRT, actual.TransferredToAgentACDCountViaACDRT, string.Format("{0}MCCQueueByPeriodData.TransferredToAgentACDCountViaACDRT", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDDuration, actual.TransferredToAgentACDDuration, string.Format("{0}MCCQueueByPeriodData.TransferredToAgentACDDuration", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentCount, actual.TransferredToAgentHoldACDByAgentCount, string.Format("{0}MCCQueueByPeriodData.TransferredToAgentHoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentDuration, actual.TransferredToAgentHoldACDByAgentDuration, string.Format("{0}MCCQueueByPeriodData.TransferredToAgentHoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.TransferredToAnotherAgent, actual.TransferredToAnotherAgent, string.Format("{0}MCCQueueByPeriodData.TransferredToAnotherAgent", prefix));
            Assert.AreEqual(expected.TransferredToAnotherQueue, actual.TransferredToAnotherQueue, string.Format("{0}MCCQueueByPeriodData.TransferredToAnotherQueue", prefix));
            Assert.AreEqual(expected.TransferredToNotAgentCount, actual.TransferredToNotAgentCount, string.Format("{0}MCCQueueByPeriodData.TransferredToNotAgentCount", prefix));
            Assert.AreEqual(expected.TransferredToNotAnAgentOrQueue, actual.TransferredToNotAnAgentOrQueue, string.Format("{0}MCCQueueByPeriodData.TransferredToNotAnAgentOrQueue", prefix));
            Assert.AreEqual(expected.TransferredToThisQueue, actual.TransferredToThisQueue, string.Format("{0}MCCQueueByPeriodData.TransferredToThisQueue", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}MCCQueueByPeriodData.UnavailableCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentCount, actual.WkTimerByAgentCount, string.Format("{0}MCCQueueByPeriodData.WkTimerByAgentCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentDuration, actual.WkTimerByAgentDuration, string.Format("{0}MCCQueueByPeriodData.WkTimerByAgentDuration", prefix));
        }

        /// <summary>
        /// Compares a voice queue period record with the test-side expected type, with mostly the
        /// same property names as the MCC queue check but without the MCC-only figures.
        /// </summary>
        public static void AssertVoiceQueueByPeriodData(TestQueueByPeriodData expected, QueueByPeriodData actual, string messagePrefix = "")
        {
            // Messages read "prefix : QueueByPeriodData.Name".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // QueueByPeriodData
            Assert.AreEqual(expected.ACDCount, actual.ACDCount, string.Format("{0}QueueByPeriodData.ACDCount", prefix));
            // ACD and abandon counts come first; the AnsBy buckets, callbacks, DND, hold and
            // interflow follow.
            Assert.AreEqual(expected.AbandonCount, actual.AbandonCount, string.Format("{0}QueueByPeriodData.AbandonCount", prefix));
            Assert.AreEqual(expected.AnsACDByAgentCount, actual.AnsACDByAgentCount, string.Format("{0}QueueByPeriodData.AnsACDByAgentCount", prefix));
            Assert.AreEqual(expected.AnsACDByAgentDuration, actual.AnsACDByAgentDuration, string.Format("{0}QueueByPeriodData.AnsACDByAgentDuration", prefix));
            Assert.AreEqual(expected.AnsBy1Count, actual.AnsBy1Count, string.Format("{0}QueueByPeriodData.AnsBy1Count", prefix));
            Assert.AreEqual(expected.AnsBy2Count, actual.AnsBy2Count, string.Format("{0}QueueByPeriodData.AnsBy2Count", prefix));
            Assert.AreEqual(expected.AnsBy3Count, actual.AnsBy3Count, string.Format("{0}QueueByPeriodData.AnsBy3Count", prefix));
            Assert.AreEqual(expected.AnsBy4Count, actual.AnsBy4Count, string.Format("{0}QueueByPeriodData.AnsBy4Count", prefix));
            Assert.AreEqual(expected.AnsweredByNotAnAgentInDB, actual.AnsweredByNotAnAgentInDB, string.Format("{0}QueueByPeriodData.AnsweredByNotAnAgentInDB", prefix));
            Assert.AreEqual(expected.CallbackAbandoned, actual.CallbackAbandoned, string.Format("{0}QueueByPeriodData.CallbackAbandoned", prefix));
            Assert.AreEqual(expected.CallbackAnswered, actual.CallbackAnswered, string.Format("{0}QueueByPeriodData.CallbackAnswered", prefix));
            Assert.AreEqual(expected.CallbackHandled, actual.CallbackHandled, string.Format("{0}QueueByPeriodData.CallbackHandled", prefix));
            Assert.AreEqual(expected.CallbackMaxRetriesExceeded, actual.CallbackMaxRetriesExceeded, string.Format("{0}QueueByPeriodData.CallbackMaxRetriesExceeded", prefix));
            Assert.AreEqual(expected.CallbackNew, actual.CallbackNew, string.Format("{0}QueueByPeriodData.CallbackNew", prefix));
            Assert.AreEqual(expected.CallbackOffered, actual.CallbackOffered, string.Format("{0}QueueByPeriodData.CallbackOffered", prefix));
            Assert.AreEqual(expected.CallbackRejected, actual.CallbackRejected, string.Format("{0}QueueByPeriodData.CallbackRejected", prefix));
            Assert.AreEqual(expected.CallbackRequeued, actual.CallbackRequeued, string.Format("{0}QueueByPeriodData.CallbackRequeued", prefix));
            Assert.AreEqual(expected.CallbackShortAbandon, actual.CallbackShortAbandon, string.Format("{0}QueueByPeriodData.CallbackShortAbandon", prefix));
            Assert.AreEqual(expected.CallbackTotalTalkTime, actual.CallbackTotalTalkTime, string.Format("{0}QueueByPeriodData.CallbackTotalTalkTime", prefix));
            Assert.AreEqual(expected.DNDCount, actual.DNDCount, string.Format("{0}QueueByPeriodData.DNDCount", prefix));
            Assert.AreEqual(expected.DNDDuration, actual.DNDDuration, string.Format("{0}QueueByPeriodData.DNDDuration", prefix));
            Assert.AreEqual(expected.ExternalACDCount, actual.ExternalACDCount, string.Format("{0}QueueByPeriodData.ExternalACDCount", prefix));
            Assert.AreEqual(expected.ExternalACDDuration, actual.ExternalACDDuration, string.Format("{0}QueueByPeriodData.ExternalACDDuration", prefix));
            Assert.AreEqual(expected.HoldACDByAgentCount, actual.HoldACDByAgentCount, string.Format("{0}QueueByPeriodData.HoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.HoldACDByAgentDuration, actual.HoldACDByAgentDuration, string.Format("{0}QueueByPeriodData.HoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.InterflowCount, actual.InterflowCount, string.Format("{0}QueueByPeriodData.InterflowCount", prefix));
            Assert.AreEqual(expected.InterflowDuration, actual.InterflowDuration, string.Format("{0}QueueByPeriodData.InterflowDuration", prefix));
            Assert.AreEqual(expected.InternalACDCount, actual.InternalACDCount, string.Format("{0}QueueByPeriodData.InternalACDCount", prefix));
            Assert.AreEqual(expected.InternalACDDuration, actual.InternalACDDuration, string.Format("{0}QueueByPeriodData.InternalACDDuration", prefix));
            // The Last figures are values at the end of the period, compared as given.
            Assert.AreEqual(expected.LastAgentsAvailable, actual.LastAgentsAvailable, string.Format("{0}QueueByPeriodData.LastAgentsAvailable", prefix));
            Assert.AreEqual(expected.LastCallsWaiting, actual.LastCallsWaiting, string.Format("{0}QueueByPeriodData.LastCallsWaiting", prefix));
            Assert.AreEqual(expected.LastLongestWaiting, actual.LastLongestWaiting, string.Format("{0}QueueByPeriodData.LastLongestWaiting", prefix));
            Assert.AreEqual(expected.MKBCount, actual.MKBCount, string.Format("{0}QueueByPeriodData.MKBCount", prefix));
            Assert.AreEqual(expected.MKBDuration, actual.MKBDuration, string.Format("{0}QueueByPeriodData.MKBDuration", prefix));
            Assert.AreEqual(expected.MaxAgents, actual.MaxAgents, string.Format("{0}QueueByPeriodData.MaxAgents", prefix));
            Assert.AreEqual(expected.MaxCW, actual.MaxCW, string.Format("{0}QueueByPeriodData.MaxCW", prefix));
            Assert.AreEqual(expected.MaxLW, actual.MaxLW, string.Format("{0}QueueByPeriodData.MaxLW", prefix));
            Assert.AreEqual(expected.MinAgents, actual.MinAgents, string.Format("{0}QueueByPeriodData.MinAgents", prefix));
            Assert.AreEqual(expected.NumberOfExtensionAnsweredDIDCalls, actual.NumberOfExtensionAnsweredDIDCalls, string.Format("{0}QueueByPeriodData.NumberOfExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.NumberOfExtensionExternalOutboundCalls, actual.NumberOfExtensionExternalOutboundCalls, string.Format("{0}QueueByPeriodData.NumberOfExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.Offered, actual.Offered, string.Format("{0}QueueByPeriodData.Offered", prefix));
            Assert.AreEqual(expected.Occupancy, actual.Occupancy, string.Format("{0}QueueByPeriodData.Occupancy", prefix));
            Assert.AreEqual(expected.RequeueCount, actual.RequeueCount, string.Format("{0}QueueByPeriodData.RequeueCount", prefix));
            Assert.AreEqual(expected.ServiceCount, actual.ServiceCount, string.Format("{0}QueueByPeriodData.ServiceCount", prefix));
            Assert.AreEqual(expected.ShortAbandonCount, actual.ShortAbandonCount, string.Format("{0}QueueByPeriodData.ShortAbandonCount", prefix));
            Assert.AreEqual(expected.ShortTalkCount, actual.ShortTalkCount, string.Format("{0}QueueByPeriodData.ShortTalkCount", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionAnsweredDIDCalls, actual.TotalDurationSecsExtensionAnsweredDIDCalls, string.Format("{0}QueueByPeriodData.TotalDurationSecsExtensionAnsweredDIDCalls", prefix));
            Assert.AreEqual(expected.TotalDurationSecsExtensionExternalOutboundCalls, actual.TotalDurationSecsExtensionExternalOutboundCalls, string.Format("{0}QueueByPeriodData.TotalDurationSecsExtensionExternalOutboundCalls", prefix));
            Assert.AreEqual(expected.TotalTTAbd, actual.TotalTTAbd, string.Format("{0}QueueByPeriodData.TotalTTAbd", prefix));
            Assert.AreEqual(expected.TotalTTAns, actual.TotalTTAns, string.Format("{0}QueueByPeriodData.TotalTTAns", prefix));
            Assert.AreEqual(expected.TotalTTInt, actual.TotalTTInt, string.Format("{0}QueueByPeriodData.TotalTTInt", prefix));
            Assert.AreEqual(expected.TotalTalk, actual.TotalTalk, string.Format("{0}QueueByPeriodData.TotalTalk", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCount, actual.TransferredToAgentACDCount, string.Format("{0}QueueByPeriodData.TransferredToAgentACDCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDCountViaACDRT, actual.TransferredToAgentACDCountViaACDRT, string.Format("{0}QueueByPeriodData.TransferredToAgentACDCountViaACDRT", prefix));
            Assert.AreEqual(expected.TransferredToAgentACDDuration, actual.TransferredToAgentACDDuration, string.Format("{0}QueueByPeriodData.TransferredToAgentACDDuration", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentCount, actual.TransferredToAgentHoldACDByAgentCount, string.Format("{0}QueueByPeriodData.TransferredToAgentHoldACDByAgentCount", prefix));
            Assert.AreEqual(expected.TransferredToAgentHoldACDByAgentDuration, actual.TransferredToAgentHoldACDByAgentDuration, string.Format("{0}QueueByPeriodData.TransferredToAgentHoldACDByAgentDuration", prefix));
            Assert.AreEqual(expected.TransferredToNotAgentCount, actual.TransferredToNotAgentCount, string.Format("{0}QueueByPeriodData.TransferredToNotAgentCount", prefix));
            Assert.AreEqual(expected.UnavailableCount, actual.UnavailableCount, string.Format("{0}QueueByPeriodData.UnavailableCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentCount, actual.WkTimerByAgentCount, string.Format("{0}QueueByPeriodData.WkTimerByAgentCount", prefix));
            Assert.AreEqual(expected.WkTimerByAgentDuration, actual.WkTimerByAgentDuration, string.Format("{0}QueueByPeriodData.WkTimerByAgentDuration", prefix));
        }

        /// <summary>
        /// Checks a device's public properties by name against expected int values given in a
        /// dictionary. A key that names no property fails with the key and the device name; each
        /// matching property is then read from the device and compared.
        /// </summary>
        public static void AssertDevice(Dictionary<string, int> dictionary, object device, string name)
        {
            // Read once before the loop; the same property list serves every dictionary entry.
            var properties = device.GetPublicProperties();
            // Entries are visited one at a time, and an assert failing on one entry stops the
            // rest.
            dictionary.ForEach(kvp => 
                {
                    // The All test is true only when no property has this name, which is the case
                    // for a misspelt key.
                    if (properties.All(property => property.Name != kvp.Key))
                    {
                        // Assert.Fail throws, so the comparison line below does not run for a
                        // missing property.
                        Assert.Fail("The property {0} in the dictionary did not exist on the device {1}", kvp.Key, name);
                    }

                    // The value is boxed, and NUnit compares numbers by value across numeric
                    // types, so a long property holding 5 matches an expected 5. When more than
                    // one property has the name, each must match.
                    properties.Where(property => property.Name == kvp.Key).ForEach(property => Assert.AreEqual(kvp.Value, property.GetValue(device), string.Format("The value of {0} on device {1} was not as expected.", kvp.Key, name)));
                });
        }

        /// <summary>
        /// Checks a queue's period figures against one agent's queue figures, mapped to the queue's
        /// property names; it passes only when the queue totals equal that agent's.
        /// </summary>
        public static void AssertQueuePerfAndByMember(QueueByPeriodData queuePerf, AgentByQueueData queueByAgent, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            
            // ACDCount and RequeueCount map to the same names; the agent's ACDDuration must equal
            // the queue's TotalTalk and ACDTimeToAns the queue's TotalTTAns. With agent
            // ACDDuration 120, TotalTalk must be 120.
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    { "ACDCount", queueByAgent.ACDCount },
                    { "TotalTalk", queueByAgent.ACDDuration },
                    { "TotalTTAns", queueByAgent.ACDTimeToAns },
                    { "RequeueCount", queueByAgent.RequeueCount }
                }, 
                queuePerf, 
                string.Format("{0}Queue Perf vs Queue By Agent", prefix));
        }

        /// <summary>
        /// Same mapping as above, but the agent figures come from a voice agent interval instead of
        /// an agent-by-queue record.
        /// </summary>
        public static void AssertQueuePerfAndAgentPerf(QueueByPeriodData queuePerf, VoiceAgentInterval agentPerf, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            
            // Reuses AssertDevice, so a queue property renamed away from "TotalTalk" or
            // "TotalTTAns" fails as missing rather than silently passing.
            Helper.AssertDevice(
                new Dictionary<string, int>
                {
                    { "ACDCount", agentPerf.ACDCount },
                    { "TotalTalk", agentPerf.ACDDuration },
                    { "TotalTTAns", agentPerf.ACDTimeToAns },
                    { "RequeueCount", agentPerf.RequeueCount }
                }, 
                queuePerf, 
                string.Format("{0}Queue Perf vs Agent Perf", prefix));
        }

        /// <summary>
        /// Uses the one address for To name, To address, From name and From address alike, then
        /// defers to the full form with every other argument passed through.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string address, Guid? queueId, int? transferCount, bool? classCodeRequired, string messagePrefix = "", string messageId = "")
        {
            // Eleven arguments with a bool? in the ninth place fit only the full form just below.
            AssertInboxItem(inboxItem, state, address, address, address, address, queueId, transferCount, classCodeRequired, messagePrefix, messageId);
        }

        /// <summary>
        /// Checks a non-null item's state, then each of the other fields only when a value is
        /// given: a null string or a nullable with no value skips that field. The message id is
        /// skipped when null or empty.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string toName, string toAddress, string fromName, string fromAddress, Guid? queueId, int? transferCount, bool? classCodeRequired, string messagePrefix = "", string messageId = "")
        {
            // Same prefix rule: "Step 3" gives messages such as "Step 3 : Inbox Item State".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Checked first so a null item fails here with a clear message instead of throwing
            // NullReferenceException on the State read below.
            Assert.IsNotNull(inboxItem, string.Format("{0}Agent Inbox Item is null", prefix));
            // The state is always compared; no null argument can skip it.
            Assert.AreEqual(state, inboxItem.State, string.Format("{0}Inbox Item State", prefix));
            
            // Only null skips the name; an empty string is compared, so passing "" requires an
            // empty To name.
            if (toName != null)
            {
                Assert.AreEqual(toName, inboxItem.ToName, string.Format("{0}Inbox Item To Name", prefix));
            }

            if (toAddress != null)
            {
                Assert.AreEqual(toAddress, inboxItem.ToAddress, string.Format("{0}Inbox Item To Address", prefix));
            }

            if (fromName != null)
            {
                Assert.AreEqual(fromName, inboxItem.FromName, string.Format("{0}Inbox Item From Name", prefix));
            }

            if (fromAddress != null)
            {
                Assert.AreEqual(fromAddress, inboxItem.FromAddress, string.Format("{0}Inbox Item From Address", prefix));
            }

            // For the nullable arguments HasValue decides, so passing null for queueId,
            // transferCount or classCodeRequired leaves those fields unchecked.
            if (queueId.HasValue)
            {
                Assert.AreEqual(queueId, inboxItem.QueueID, string.Format("{0}Inbox Item Queue ID", prefix));
            }

            // A transfer count of 0 is a value and is compared; only null skips it.
            if (transferCount.HasValue)
            {
                Assert.AreEqual(transferCount, inboxItem.TransferCount, string.Format("{0}Inbox Item Transfer Count", prefix));
            }

            if (classCodeRequired.HasValue)
            {
                Assert.AreEqual(classCodeRequired, inboxItem.ClassCodeRequired, string.Format("{0}Inbox Item Class Code Required", prefix));
            }
         
            // IsNullOrEmpty is used here, unlike the name checks, so the default "" also skips the
            // message id.
            if (!string.IsNullOrEmpty(messageId))
            {
                Assert.AreEqual(messageId, inboxItem.MessageID, string.Format("{0}MessageIds do not match", prefix));
            }
        }

        /// <summary>
        /// Checks an inbox item by its owner's side: the owning device's name and id as To name
        /// and To address, the other party's name and phone as From name and From address, and
        /// the queue. The item keeps no priority or missed flag, so those are not compared.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string ownerDeviceKey, string ownerDeviceId, string ownerName, string ownerPhone, Guid? queue, int? priority, bool? missed = null)
        {
            AssertInboxItem(inboxItem, state, ownerDeviceKey, ownerDeviceId, ownerName, ownerPhone, queue, null, null);
        }

        /// <summary>
        /// Checks the user-defined fields parsed from the item's client info. Each optional
        /// argument is compared only when given, while the From address and From name are always
        /// compared with PFANI and PFCALLERNAME.
        /// </summary>
        public static void AssertInboxItemClientInfo(IAgentInboxItem inboxItem, string recievingAgent, string recievingExtn, string sendingAgent, string sendingExtn, string transferInitiator, bool? isConference, string participants, string messagePrefix = "")
        {
            // Messages read "prefix : Inbox Item ...".
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The parsed dictionary feeds every check below; an item without ClientInfo is handed
            // to the parser as is.
            var udfs = ConvMetadata.CreateKeyValueDataFromXMLData(inboxItem.ClientInfo);

            // Fails when the parse gave no dictionary.
            Assert.IsNotNull(udfs, string.Format("{0}Agent Inbox Item ClientInfo is null", prefix));

            // Only when a conference flag is given is IsConference read.
            if (isConference.HasValue)
            {
                // A bool? with a value formats as "True" or "False", so true must be stored as
                // "True".
                Assert.AreEqual(isConference.ToString(), udfs["IsConference"], string.Format("{0}Inbox Item Conference", prefix));
            }

            // The dictionary indexer is used directly, so a key missing from the client info
            // throws KeyNotFoundException instead of failing the assertion with its message.
            if (recievingAgent != null)
            {
                Assert.AreEqual(recievingAgent, udfs["ReceivingAgent"], string.Format("{0}Inbox Item Recieving Agent", prefix));
            }

            if (recievingExtn != null)
            {
                Assert.AreEqual(recievingExtn, udfs["ReceivingExtension"], string.Format("{0}Inbox Item Recieveing Extension", prefix));
            }

            if (sendingAgent != null)
            {
                Assert.AreEqual(sendingAgent, udfs["SendingAgent"], string.Format("{0}Inbox Item Sending Agent", prefix));
            }

            if (sendingExtn != null)
            {
                Assert.AreEqual(sendingExtn, udfs["SendingExtension"], string.Format("{0}Inbox Item Sending Extension", prefix));
            }

            // A transfer initiator passes when it matches the first ';' field of any '|' entry of
            // TransferInitiators.
            if (transferInitiator != null)
            {
                // Stays false unless the loop finds a match, so an empty initiator list fails the
                // assertion below.
                var found = false;
                // "101;x|102;y" gives the entries "101;x" and "102;y"; with transferInitiator
                // "102" the second matches and the loop stops.
                foreach (var initiator in udfs["TransferInitiators"].Split('|'))
                {
                    // Only the text before the first ';' is compared; an entry with no ';' is
                    // compared whole.
                    if (initiator.Split(';')[0] == transferInitiator)
                    {
                        found = true;
                        break;
                    }
                }

                // Compared with true so a missing initiator fails with the transfer initiator
                // message.
                Assert.AreEqual(true, found, string.Format("{0}Inbox Item Transfer Initiator", prefix));
            }

            // Skipped when participants is null or empty.
            if (!string.IsNullOrEmpty(participants))
            {
                // Both lists are sorted, so order is ignored: "B|A" and "A|B" both become A, B.
                var expected = participants.Split('|').ToList().OrderBy(p => p);
                // The raw value is split without removing empty pieces, so a trailing '|' leaves
                // an empty entry that the expected text must also produce.
                var actual = udfs["CallParticipants"].Split('|').ToList().OrderBy(p => p);

                // NUnit compares the two sequences element by element, counts included, so "A|A|B"
                // does not equal "A|B".
                Assert.AreEqual(expected, actual, string.Format("{0}Inbox Item Call Participants", prefix));
            }

            // Always checked: the item's From address must equal PFANI and its From name
            // PFCALLERNAME, whether or not any optional argument was given.
            Assert.AreEqual(inboxItem.FromAddress, udfs["PFANI"], string.Format("{0}Inbox Item ANI ", prefix));
            Assert.AreEqual(inboxItem.FromName, udfs["PFCALLERNAME"], string.Format("{0}Inbox Item ANI ", prefix));
        }

        /// <summary>
        /// Compares caller name, caller number and dialled digits from an agent's current data.
        /// </summary>
        public static void AssertAgentNowCallDetails(AgentNowData actual, string CallerName, string CallerNumber, string DialedDigits, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // Fields are compared in the order name, number, digits, each exactly.
            Assert.AreEqual(CallerName, actual.CallerName, string.Format("{0}AgentNowData.CallerName", prefix));
            Assert.AreEqual(CallerNumber, actual.CallerNumber, string.Format("{0}AgentNowData.CallerNumber", prefix));
            Assert.AreEqual(DialedDigits, actual.DialedDigits, string.Format("{0}AgentNowData.DialedDigits", prefix));
        }

        /// <summary>
        /// Checks that the agent's current event state and start time match both on the agent and
        /// on its employee record, so the two must agree.
        /// </summary>
        public static void AssertDeviceNowState(Agent actual, AgentStates expectedState, DateTime expectedEventStartTime, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);

            // The state is compared exactly; the start time on the next line allows one second
            // either way.
            Assert.AreEqual(expectedState, actual.AgentNow.EventState, string.Format("{0}AgentNow.EventState", prefix));
            // Written with expected and actual swapped in the constraint, which does not change
            // the result because Within is symmetric.
            Assert.That(expectedEventStartTime, Is.EqualTo(actual.AgentNow.EventStartedAt).Within(1).Seconds, string.Format("{0}AgentNow.EventStartedAt", prefix));
            // The employee record is checked after the agent record, so a difference on the agent
            // side is reported first.
            Assert.AreEqual(expectedState, actual.Employee.EmployeeNow.EventState, string.Format("{0}Employee.EmployeeNow.EventState", prefix));
            Assert.That(expectedEventStartTime, Is.EqualTo(actual.Employee.EmployeeNow.EventStartedAt).Within(1).Seconds, string.Format("{0}Employee.EmployeeNow.EventStartedAt", prefix));
        }

        /// <summary>
        /// Checks that the client info holds neither callback key; a key that is present fails even
        /// when its value is empty.
        /// </summary>
        public static void AssertInboxItemCallbackDetailsNull(IAgentInboxItem inboxItem, string messagePrefix = "")
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            // Parsed like the other client-info readers; the checks only test for keys.
            Dictionary<string, string> udfs = ConvMetadata.CreateKeyValueDataFromXMLData(inboxItem.ClientInfo);
            // Presence is tested with ContainsKey, so the value itself is never read.
            Assert.IsFalse(udfs.ContainsKey("CallbackPreferredDateTime"),
                string.Format("{0}IAgentInboxItem.CallbackPreferredDateTime", prefix));
            Assert.IsFalse(udfs.ContainsKey("CallbackTimeReceived"),
                string.Format("{0}IAgentInboxItem.CallbackTimeReceived", prefix));
        }

        /// <summary>
        /// Requires every given agent to be available and to have an empty inbox; calling with no
        /// agents passes.
        /// </summary>
        public static void AssertIfNotIdle(params ConvAgent[] agents)
        {
            // The first agent that fails stops the loop, so later agents are not checked.
            foreach (var agent in agents)
            {
                // The actual state is put into the message through NUnit's format arguments.
                Assert.IsTrue(agent.GetOverridingState() == AgentStates.Available, "Agent should have been Idle but was {0}", agent.GetOverridingState());
                // The inbox count is read twice, once for the test and once for the message.
                Assert.IsTrue(agent.Inbox.Items.Count == 0, "Inbox should be 0 but was {0}", agent.Inbox.Items.Count);
            }
        }

        /// <summary>
        /// Returns the account code's interval for the given date, looked up by the account code's
        /// own interval data.
        /// </summary>
        public static VoiceAccCodeInterval GetAccountCodeByInterval(VoiceAccCode classCode, DateTime date)
        {
            // Whatever GetCreateAccCodeInterval returns is passed back unchanged; pair the result
            // with AssertAccountCodeInterval.
            return classCode.IntervalData.GetCreateAccCodeInterval(date);
        }

        /// <summary>
        /// Checks that a '|'-separated list of "initiator;device" pairs has an entry whose first
        /// field equals the initiator looked for.
        /// </summary>
        public static void AssertHoldInitiator(string holdInitatorHeldDevicePair, string holdInitiatorToFind, string messagePrefix)
        {
            string prefix = string.IsNullOrEmpty(messagePrefix) ? string.Empty : string.Format("{0} : ", messagePrefix);
            var exists = false;
            // "201;300|202;301" gives "201;300" and "202;301"; looking for "202" matches the
            // second and stops.
            foreach (var initiator in holdInitatorHeldDevicePair.Split('|'))
            {
                // Only the part before the first ';' is compared.
                if (initiator.Split(';')[0] == holdInitiatorToFind)
                {
                    exists = true;
                    break;
                }
            }

            // Compared with true; the message names the inbox item field the check came from.
            Assert.AreEqual(true, exists, string.Format("{0}Inbox Item Transfer Initiator", prefix));
        }

        /// <summary>
        /// Rounds a time down to a multiple of the resolution in ticks, keeping its DateTimeKind;
        /// the duration checks pass 10,000,000, which is one second at 100 ns per tick.
        /// </summary>
        public static DateTime Truncate(this DateTime date, long resolution)
        {
            // A time ending in .750 s has 7,500,000 ticks past the second, and subtracting them
            // gives the whole second. A resolution of 0 makes the long modulo throw
            // DivideByZeroException.
            return new DateTime(date.Ticks - (date.Ticks % resolution), date.Kind);
        }

        /// <summary>
        /// Adds one item to a sequence as a set union, so duplicates are dropped: {1, 2, 2} with 3
        /// gives 1, 2, 3, and {1, 2} with 2 gives 1, 2.
        /// </summary>
        public static IEnumerable<T> Union<T>(this IEnumerable<T> source, T item)
        {
            // Binds to Enumerable.Union rather than to itself, since inferring this method's T
            // would need it to be both T and IEnumerable<T>; the result is therefore deferred and
            // uses the default equality comparer.
            return source.Union(Enumerable.Repeat(item, 1));
        }

        /// <summary>
        /// The six-string form with the transfer count optional and the class code not checked.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string toName, string toAddress, string fromName, string fromAddress, Guid? queueId, int? transferCount = null)
        {
            AssertInboxItem(inboxItem, state, toName, toAddress, fromName, fromAddress, queueId, transferCount, null);
        }

        /// <summary>
        /// The remote party is the From name, the assignee the From address and the device the
        /// queue. No inbox item field holds privacy, so isPrivate is not compared.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string toName, string toAddress, string remoteParty, string assignee, Guid? deviceGuid, bool isPrivate)
        {
            AssertInboxItem(inboxItem, state, toName, toAddress, remoteParty, assignee, deviceGuid, null, null);
        }

        /// <summary>
        /// Checks state and the To/From names and addresses only.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string toName, string toAddress, string fromName, string fromAddress)
        {
            AssertInboxItem(inboxItem, state, toName, toAddress, fromName, fromAddress, null, null, null);
        }

        /// <summary>
        /// The form that names the agent whose inbox item is checked; the name leads the message.
        /// </summary>
        public static void AssertInboxItemCallbackDetailsNull(IAgentInboxItem inboxItem, string agentName, string messagePrefix = "")
        {
            // A call with only the item and one string binds to the earlier overload, which takes
            // it as the prefix; this form is reached with three arguments. "Ann" and "step 2" give
            // the prefix "Ann : step 2".
            AssertInboxItemCallbackDetailsNull(inboxItem, string.IsNullOrEmpty(messagePrefix) ? agentName : string.Format("{0} : {1}", agentName, messagePrefix));
        }

        /// <summary>
        /// The queue's statistics for one account code in the interval that holds the given time;
        /// GetCreateInterval is not public, so it is called by name.
        /// </summary>
        public static AccountCodeByQueueInterval GetAccountCodeByQueueInterval(jaltaRen.BAL.DataAnalysis.Devices.Queue queue, VoiceAccCode accountCode, DateTime time)
        {
            var data = queue.DeviceByDeviceManager.GetCreateData(accountCode);
            // The as cast yields null if the invoked method returns another type or null, so a
            // null here fails later asserts with NullReferenceException rather than a cast error.
            return TypeUtil.Invoke(data, "GetCreateInterval", new object[] { time }) as AccountCodeByQueueInterval;
        }

        /// <summary>
        /// The agent's statistics for one account code in the interval that holds the given time.
        /// </summary>
        public static AccountCodeByAgentInterval GetAccountCodeByAgentInterval(Agent agent, VoiceAccCode accountCode, DateTime time)
        {
            var data = agent.DeviceByDeviceMgr.GetCreateData(accountCode);
            // Same lookup as for the queue, starting from the agent's device-by-device manager; a
            // result of another type becomes null through the as cast.
            return TypeUtil.Invoke(data, "GetCreateInterval", new object[] { time }) as AccountCodeByAgentInterval;
        }

        /// <summary>
        /// The six-string form with the transfer count, its three last arguments named by its callers
        /// (their order keeps it apart from the class-code form). The inbox item keeps no conference
        /// display flag, state display or reason code, so those are not compared.
        /// </summary>
        public static void AssertInboxItem(IAgentInboxItem inboxItem, InboxItemState state, string toName, string toAddress, string fromName, string fromAddress, Guid? queueId, int? transferCount, string stateDisplay, string reasonCode, bool? displayConference)
        {
            AssertInboxItem(inboxItem, state, toName, toAddress, fromName, fromAddress, queueId, transferCount, null);
        }
    }
}
