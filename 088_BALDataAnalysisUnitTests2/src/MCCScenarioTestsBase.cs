/*
 * Shared base for MCC multimedia scenario tests. It picks a parser code from the node type, reads
 * record files line by line, and turns each record into a reporting event. Those events are either
 * grouped by global call ID or, for conference and destination-connection records, fed into a
 * conversation tracker that computes multimedia stats. The helpers read mNodeType, statsMgr, the
 * media server stored under key "1" and mCallBible, so these must be set before any helper runs.
 * AssertFacts checks a stats dictionary against an ExpandoObject of expected values and files each
 * expectation in the call bible under a unique key.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using Elderix.DraleLio.Reporting;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MultiMediaFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using jaltaRen.UnitTests.Common;

namespace BAL.DataAnalysis.UnitTests2
{
    [TestFixture]
    public class MCCScenarioTestsBase
    {
        protected StatisticMgr statsMgr;
        protected TestConversationTracker tracker;
        protected YoursiteFactory yf;
        /// <summary>
        /// The helpers look up only the entry with key "1". GetStats casts it with "as", so an
        /// entry of another type gives a null server rather than an exception.
        /// </summary>
        protected ConcurrentDictionary<string, MediaServer> mMediaservers;

        /// <summary>
        /// Decides which parser code GetParserType returns and, through that, how every record line
        /// is parsed.
        /// </summary>
        public NodeTypes mNodeType { get; set; }

        protected Agent mAgt1;
        protected Agent mAgt2;
        protected Agent mAgt3;
        protected Agent mAgt4;

        protected Extn mExt1;
        protected Extn mExt2;
        protected Extn mExt3;
        protected Extn mExt4;

        protected Queue mQueue1;
        protected Queue mQueue2;
        protected Queue mQueue3;
        protected Queue mQueue4;

        /// <summary>
        /// Receives each expectation passed to AssertFacts with a fact type, keyed as
        /// AddToCallBible chooses.
        /// </summary>
        protected CallBible mCallBible;
        protected CallSequencer mSequencer = new CallSequencer();

        /// <summary>
        /// Maps the four MCC node types to their parser codes. Any other node type leaves the
        /// result empty.
        /// </summary>
        protected string GetParserType()
        {
            var parserType = string.Empty;
            switch (mNodeType)
            {
                case NodeTypes.MCCEmail:
                    parserType = "PFEM1";
                    break;
                case NodeTypes.MCCOpenMedia:
                    parserType = "PFOM1";
                    break;
                case NodeTypes.MCCSms:
                    parserType = "PFSM1";
                    break;
                case NodeTypes.MCCWebChat:
                    parserType = "PFCH1";
                    break;
            }

            return parserType;
        }

        /// <summary>
        /// Reads the file at folder/testFile and returns events grouped by GlobalCallID, each list
        /// in file order. Lines that fail to parse or that translate to null are skipped.
        /// </summary>
        protected Dictionary<string, List<DralelioRawReportingEvent>> LinkInteractionEvents(string folder, string testFile)
        {
            var parser = new ALVOTOParser(GetParserType());
            var linkedEvents = new Dictionary<string, List<DralelioRawReportingEvent>>();
            var callevents = new List<DralelioRawReportingEvent>();

            var path = Path.Combine(folder, testFile);
            var file = string.Format(path);
            using (var readr = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // The Peek check keeps reading while characters remain, even if EndOfStream
                // already reports true.
                while (!readr.EndOfStream || readr.Peek() > 0)
                {
                    var rec = readr.ReadLine();

                    // IsNullOrWhiteSpace also covers the empty case, so blank and space-only lines
                    // are both skipped.
                    if (string.IsNullOrEmpty(rec) || string.IsNullOrWhiteSpace(rec)) continue;

                    if (!parser.Parse(rec)) continue;

                    var evt = (DralelioRawReportingEvent)MCCToDralelioReportingEventTranslator.ToDralelioRawReportingEvent(parser);
                    if (evt == null) continue;
                    if (!string.IsNullOrEmpty(evt.GlobalCallID))
                    {
                        // Events of class ConferenceCall are dropped even when they carry a call
                        // ID.
                        if (evt.Class != jaltaRen.CallControl.Events.EventClass.ConferenceCall)
                        {
                            // The first event seen for an ID creates that ID's list.
                            if (!linkedEvents.ContainsKey(evt.GlobalCallID))
                            {
                                linkedEvents.Add(evt.GlobalCallID, new List<DralelioRawReportingEvent>());
                            }

                            linkedEvents[evt.GlobalCallID].Add(evt);
                        }
                    }
                    else
                    {
                        callevents.Add(evt);
                    }
                }
            }

            return linkedEvents;
        }

        /// <summary>
        /// Converts a single record line. It uses node ID 1 and media server "1", the same steps
        /// GetStats applies to each line of a file.
        /// </summary>
        protected DralelioRawReportingEvent ConvertRecord(string record)
        {
            var parser = new ALVOTOParser(GetParserType());
            parser.Parse(record);
            parser.SetNodeID(1);
            var mccrecord = new ALVOTORecord(mMediaservers["1"], statsMgr, parser);
            var eventData = new MCCEventData(mccrecord);
            var ret = eventData.Convert();
            return ret;
        }

        /// <summary>
        /// Reads "&lt;methodName&gt;.txt" from folder (for example folder "Data" with methodName
        /// "Chat1" gives Data/Chat1.txt) and returns the stats of the first call the tracker holds.
        /// </summary>
        protected MultiMediaStats GetStats(string folder, string methodName)
        {
            var path = Path.Combine(folder, string.Format("{0}.txt", methodName));
            var server = mMediaservers["1"] as MCCMediaServer;

            // This local tracker hides the tracker field, so records never reach the field's
            // tracker.
            var tracker = new ConversationTracker(statsMgr);
            using (var readr = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (!readr.EndOfStream || readr.Peek() > 0)
                {
                    var rec = readr.ReadLine();

                    if (string.IsNullOrEmpty(rec) || string.IsNullOrWhiteSpace(rec)) continue;

                    // A fresh parser is built for each line, so no parse state carries over
                    // between records.
                    var parser = new ALVOTOParser(GetParserType());
                    parser.Parse(rec);
                    parser.SetNodeID(1);
                    var mccrecord = new ALVOTORecord(mMediaservers["1"], statsMgr, parser);
                    var eventData = new MCCEventData(mccrecord);
                    var mccEvent = eventData.Convert();
                    if (mccEvent != null)
                    {
                        // Only Conference and DstConn events go into the tracker. Other converted
                        // events are parsed and then discarded.
                        if (mccEvent.Class == jaltaRen.CallControl.Events.EventClass.Conference || mccEvent.Class == jaltaRen.CallControl.Events.EventClass.DstConn)
                        {
                            tracker.AddRecord(server, mccrecord);
                        }
                    }
                }
            }

            // Only the first tracked call is used. If the file yields no qualifying records, the
            // assert below fails before any stats are computed.
            var callByGuid = tracker.CallsByGlobalCallIDs.FirstOrDefault();
            Assert.IsNotNull(callByGuid.Value);
            var ret = callByGuid.Value.CalculateMccStats();
            return ret;
        }

        /// <summary>
        /// Same reading and filtering as GetStats, but returns one stats object per tracked call,
        /// in the order the tracker lists them.
        /// </summary>
        protected List<MultiMediaStats> GetMultiConvStats(string folder, string methodName)
        {
            var rets = new List<MultiMediaStats>();

            var path = Path.Combine(folder, string.Format("{0}.txt", methodName));
            var server = mMediaservers["1"] as MCCMediaServer;

            var tracker = new ConversationTracker(statsMgr);
            using (var readr = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (!readr.EndOfStream || readr.Peek() > 0)
                {
                    var rec = readr.ReadLine();

                    if (string.IsNullOrEmpty(rec) || string.IsNullOrWhiteSpace(rec)) continue;

                    var parser = new ALVOTOParser(GetParserType());
                    parser.Parse(rec);
                    parser.SetNodeID(1);
                    var mccrecord = new ALVOTORecord(mMediaservers["1"], statsMgr, parser);
                    var eventData = new MCCEventData(mccrecord);
                    var mccEvent = eventData.Convert();
                    if (mccEvent != null)
                    {
                        if (mccEvent.Class == jaltaRen.CallControl.Events.EventClass.Conference || mccEvent.Class == jaltaRen.CallControl.Events.EventClass.DstConn)
                        {
                            tracker.AddRecord(server, mccrecord);
                        }
                    }
                }
            }

            foreach (var callByGuid in tracker.CallsByGlobalCallIDs)
            {
                Assert.IsNotNull(callByGuid);
                rets.Add(callByGuid.Value.CalculateMccStats());
            }

            return rets;
        }

        /// <summary>
        /// Checks only that every expected key exists in stats. Values are not compared, and extra
        /// keys in stats are allowed.
        /// </summary>
        protected void AssertMock(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            foreach (var key in ((IDictionary<string, object>)mock).Keys)
            {
                Assert.IsTrue(stats.ContainsKey(key), string.Format("[{0}] ExpandoObject key [{1}] does not exist in the stats dictionary", errMsgHeader, key));
            }
        }

        /// <summary>
        /// Expected values are compared to actual ones as strings. Every mismatch is collected so
        /// that one failure reports them all. Expected keys missing from stats are not detected
        /// here; AssertMock covers that.
        /// </summary>
        protected void AssertFacts(Dictionary<string, string> stats, ExpandoObject mock, string factType, string errMsgHeader)
        {
            if (!string.IsNullOrEmpty(factType))
            {
                AddToCallBible(factType, mock);
            }

            var asDictionary = (IDictionary<string, object>)mock;
            var ok = true;
            var errMsgs = "";
            foreach (var pair in stats)
            {
                if (asDictionary.ContainsKey(pair.Key))
                {
                    // A null expected value turns off the check for that key.
                    if (asDictionary[pair.Key] != null)
                    {
                        var expected = asDictionary[pair.Key].ToString();
                        // The comparison is ordinal string equality, so an expected 5 matches "5"
                        // but not "5.0".
                        if (pair.Value != expected)
                        {
                            ok = false;
                            errMsgs += string.Format("[{0}] [{1}] Expected [{2}] Was [{3}]\n", errMsgHeader, pair.Key, expected, pair.Value);
                        }
                    }
                }
                else
                {
                    // A stat with no expectation must look unset. Null, empty, "0" and "false" in
                    // any case pass. For example, a stat of "2" with no matching key fails.
                    var stringVal = pair.Value == null ? string.Empty : pair.Value.ToString();
                    var okDoodoo = false;
                    if (string.IsNullOrEmpty(stringVal) || stringVal == "0" || stringVal.ToLower() == "false")
                    {
                        okDoodoo = true;
                    }
                    if (!okDoodoo)
                    {
                        ok = false;
                        errMsgs += string.Format("[{0}] Expected field [{1}] to be Null or Empty Was [{2}]\n",
                            errMsgHeader, pair.Key, pair.Value);
                    }
                }
            }

            // Runs once after every pair has been examined, with all collected messages.
            Assert.IsTrue(ok, errMsgs);
        }

        /// <summary>
        /// Files the expectation under factType, adding a number suffix when the name is already
        /// taken.
        /// </summary>
        protected void AddToCallBible(string factType, ExpandoObject mock)
        {
            // Counts only entries with exactly this key. If "Agent" and "Agent2" exist, num is 1,
            // "Agent2" is tried and found taken, and "Agent3" is used.
            var num = mCallBible.Facts.Count(x => x.Key == factType);
            if (num > 0)
            {
                var baseType = factType;
                do
                {
                    factType = string.Format("{0}{1}", baseType, ++num);
                } while (mCallBible.Facts.Any(x => x.Key == factType));
            }

            // The loop above guarantees that factType does not yet exist in Facts.
            mCallBible.Facts.Add(factType, mock);
        }
    }
}
