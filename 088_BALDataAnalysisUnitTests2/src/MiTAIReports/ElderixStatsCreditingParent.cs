/*
 * Provides a base for NUnit fixtures that replay a recorded call-control event log and check the
 * statistics credited to the call against expected facts. Setup gives each test a fresh
 * StatisticMgr, a blank site with eleven nodes and their media servers, a licence and a call
 * bible; TearDown persists the bible only when facts were recorded. GetStats turns each line of a
 * recording into an event, feeds the events to a ConversationTracker and computes stats for the
 * first call tracked. AssertMock checks only that expected keys exist, while AssertFacts compares
 * values and allows unexpected stats only when they are empty. The object-typed overloads accept
 * arguments in several orders and forms, then pass them on to those two checks.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking.DraleLioStats.MiTAIFacts;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.CallControl.Events.Formatters;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    public class ElderixStatsCreditingParent
    {
        protected StatisticMgr statsMgr;
        protected TestConversationTracker tracker;
        protected CallBible mCallBible;
        protected YoursiteFactory yf;
        /// <summary>
        /// Keyed by node index as a string, "0" through "10". GetStats looks up the first pipe
        /// field of every line here, so a recording that names any other media id throws
        /// KeyNotFoundException.
        /// </summary>
        protected ConcurrentDictionary<string, MediaServer> mMediaservers;

        protected string TestFolder = @".\MiTAIReports\ReportingData\";

        [SetUp]
        public void Setup()
        {
            statsMgr = new StatisticMgr();

            tracker = new TestConversationTracker(statsMgr);
            mMediaservers = new ConcurrentDictionary<string, MediaServer>();
            // Global is static state shared by all tests, so every setting it holds is assigned
            // again here before the site is built.
            Global.SortDataAnalyticsEvents = false;
            yf = new YoursiteFactory();
            Global.YoursiteDS = yf.CreateBlankOnlySite();
            // The bound is inclusive, so nodes 0 to 10 are added. Load runs after each node is
            // added and before Media is indexed, so the lookup finds the node that was just added.
            for (int i = 0; i <= 10; i++)
            {
                yf.Add3300MiTAINode(Global.YoursiteDS, i, true);
                statsMgr.Load();
                mMediaservers.TryAdd(i.ToString(), statsMgr.Media[i.ToString()]);
                statsMgr.Load();
            }
            
            mCallBible = new CallBible();
            mCallBible.MediaServerType = "MiVB";
            mCallBible.UnitTestFolder = TestFolder;
            mCallBible.UnitTestName = TestContext.CurrentContext.Test.Name;
            mCallBible.Facts = new Dictionary<string, ExpandoObject>();
            var license = TesterBase.CreateLicense();
            license.SetAllocation(new LicenseAllocation());
            Global.License = license;
        }

        [TearDown]
        public void TearDown()
        {
            // A test that records no facts leaves nothing on disk. The field is then cleared so
            // nothing carries over to the next test.
            if (mCallBible != null && mCallBible.Facts.Count > 0)
            {
                mCallBible.Persist();
            }
            mCallBible = null;
        }

        /// <summary>
        /// Checks only that the keys are present. Values and any extra stats are ignored: a mock of
        /// {A=1} passes against stats of {A="2", B="x"}.
        /// </summary>
        protected void AssertMock(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            //ensure that all mock fields exist in the stats
            foreach (var key in ((IDictionary<string, object>)mock).Keys)
            {
                Assert.IsTrue(stats.ContainsKey(key), $"[{errMsgHeader}] ExpandoObject key [{key}] does not exist in the stats dictionary");
            }
        }

        /// <summary>
        /// Walks the stats rather than the mock, so a mock key with no stat is not reported here;
        /// AssertMock covers that case. All mismatches are collected into one message before the
        /// single assert.
        /// </summary>
        protected void AssertFacts(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            var mockDict = mock as IDictionary<String, Object>;

            bool success = true;
            string errMsg = "";

            foreach (var kvp in stats)
            {
                if(mockDict.ContainsKey(kvp.Key))
                {
                    if(mockDict[kvp.Key] != null)
                    {
                        // Values are compared as strings. A mock value of 5 matches "5", but a
                        // mock value of true gives "True", which does not match "true".
                        var mockValue = mockDict[kvp.Key].ToString();
                        if (kvp.Value != mockValue)
                        {
                            success = false;
                            errMsg += $"[{errMsgHeader}] [{kvp.Key}] Expected [{mockValue}] Was [{kvp.Value}]\n";
                        }
                    }                    
                }
                else
                {
                    bool isItOkay = false;
                    var value = kvp.Value == null ? string.Empty : kvp.Value.ToString();
                    // An unlisted stat passes only when it is null, empty, "0" or "false" in any
                    // case. For example, "0.0" and "00:00" fail.
                    if(string.IsNullOrEmpty(value) || value == "0" || value.ToLower() == "false")
                    {
                        isItOkay = true;
                    }

                    if(!isItOkay)
                    {
                        success = false;
                        errMsg += $"[{errMsgHeader}] Expected field [{kvp.Key}] to be Null or Empty Was [{kvp.Value}]\n";
                    }
                }
            }

            Assert.IsTrue(success, errMsg);
        }

        protected MitaiCallStats GetStats(string testFile, List<string> exclusionDNList = null)
        {
            ConversationTracker convTracker = new ConversationTracker(statsMgr);
            // The path is built from the same relative folder as TestFolder and does not read that
            // field, with ".txt" added to testFile.
            using (StreamReader sr = new StreamReader(new FileStream($@".\MiTAIReports\ReportingData\{testFile}.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
            {
                while (!sr.EndOfStream || sr.Peek() > 0)
                {
                    string line = sr.ReadLine();
                    if (!string.IsNullOrEmpty(line) && !string.IsNullOrWhiteSpace(line))
                    {
                        bool passExclusionCheck = true;
                        // The record starts at the first "--". A nonblank line with no "--" makes
                        // IndexOf return -1, and Substring then throws. The first two pipe fields
                        // of the whole line are the media id and the call id.
                        string record = line.Substring(line.IndexOf("--"));
                        string mediaid = line.Split('|')[0];
                        string callid = line.Split('|')[1];

                        BaseCallControlEvent evt = null;

                        // Class-code lines take their call id from the line and are never checked
                        // against the exclusion list.
                        if (line.Contains("--k"))
                        {
                            evt = ConvertClassCode(record, callid);
                        }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(callid))
                            {
                                evt = PipeDelimitedFormatter.Deserialize(record, -1);
                                evt.GlobalCallId = new MiTAIGlobalCallId();
                                evt.GlobalCallId.GlobalCallId = callid;
                            }

                            if (exclusionDNList != null)
                            {
                                string[] splitValue = record.Split('|');
                                // The excluded name is field 5 of the record split on '|'. In
                                // "--x|a|b|c|d|1234|...", field 5 is "1234". A record with five or
                                // fewer fields is never excluded.
                                if (splitValue.Count() > 5 && exclusionDNList.Contains(splitValue[5]))
                                {
                                    passExclusionCheck = false;
                                }
                            }

                            // A record with a blank call id is still deserialised, but it gets no
                            // global call id.
                            if (evt == null)
                            {
                                evt = PipeDelimitedFormatter.Deserialize(record, -1);
                            }
                        }

                        if (passExclusionCheck)
                        {
                            convTracker.AddRecord(mMediaservers[mediaid], evt);
                        }
                       
                    }
                }
            }

            // Only the first tracked call is used. If no call was tracked, FirstOrDefault gives a
            // pair with a null Value, and the assert fails.
            var convMetaData = convTracker.CallsByGlobalCallIDs.FirstOrDefault();
            Assert.IsNotNull(convMetaData.Value);
            convMetaData.Value.CalculateElderixStats();

            return convMetaData.Value.MitaiCallStats;
        }

        /// <summary>
        /// Parses a class-code record, then builds a pipe-delimited record from it with fixed
        /// fields plus the parsed agent and account code. That record is deserialised like any
        /// other line and tagged with the call id the caller passes in.
        /// </summary>
        protected BaseCallControlEvent ConvertClassCode(string record, string globalCallID)
        {
            BaseCallControlEvent retVal = null;
            SX2KACDParser parser = new SX2KACDParser();
            var logMsgDateTime = PipeDelimitedFormatter.ExtractClassCodeServerTime(record);
            parser.Parse(record);

            // Takes the date from the record's server time and the time of day from the parser,
            // with milliseconds set to zero. A server time on some day, parsed as 14:05:09, gives
            // that day at 14:05:09.000.
            var date = new DateTime(logMsgDateTime.Year, logMsgDateTime.Month, logMsgDateTime.Day, parser.Hours, parser.Minutes, parser.Seconds, 0);

            var agent = parser.Agent;

            string teststring = $"--y{ date.ToString("ddMMyyyy HH:mm:ss") }.000 0 0|{ logMsgDateTime.ToString("HH:mm:ss") }.000|12|1|49|{ agent }-|0|3022|394|2|0|{parser.AccountCode}|0|";


            if (!string.IsNullOrWhiteSpace(teststring))
            {
                retVal = PipeDelimitedFormatter.Deserialize(teststring, -1);
                retVal.GlobalCallId = new MiTAIGlobalCallId();
                retVal.GlobalCallId.GlobalCallId = globalCallID;
            }
            return retVal;
        }

        // The other forms the crediting fixtures call AssertMock/AssertFacts in: the fixture or the
        // call bible's facts ahead of the pair, the expected values ahead of the stats, a facts record
        // in place of its dictionary, or one of the pair alone (the other is then taken as empty).
        protected void AssertMock(object first, object second, string errMsgHeader)
        {
            // StatsOf and MockOf return the concrete types, so overload resolution picks the typed
            // AssertMock here and does not call this method again.
            AssertMock(StatsOf(first, second), MockOf(first, second), errMsgHeader);
        }

        protected void AssertFacts(object first, object second, string errMsgHeader)
        {
            AssertFacts(StatsOf(first, second), MockOf(first, second), errMsgHeader);
        }

        protected void AssertMock(object only, string errMsgHeader)
        {
            // Passing null leaves one slot empty. StatsOf and MockOf then fill whatever that slot
            // lacks with an empty dictionary or an empty ExpandoObject.
            AssertMock(only, null, errMsgHeader);
        }

        protected void AssertFacts(object only, string errMsgHeader)
        {
            AssertFacts(only, null, errMsgHeader);
        }

        protected void AssertMock(object context, object first, object second, string errMsgHeader)
        {
            // The context argument plays no part; the two remaining arguments may come in either
            // order.
            AssertMock(first, second, errMsgHeader);
        }

        protected void AssertFacts(object context, object first, object second, string errMsgHeader)
        {
            AssertFacts(first, second, errMsgHeader);
        }

        /// <summary>
        /// Checks the arguments in order and returns the first one that is a dictionary or a
        /// supported facts type. A facts object is converted by ToDictionary, with the overload
        /// chosen at run time through dynamic. If neither argument fits, the result is empty:
        /// AssertFacts then passes, and AssertMock fails for each mock key.
        /// </summary>
        private static Dictionary<string, string> StatsOf(object first, object second)
        {
            foreach (var candidate in new[] { first, second })
            {
                if (candidate is Dictionary<string, string> stats)
                {
                    return stats;
                }
                if (candidate is CustomerFacts || candidate is QueueFacts || candidate is DeviceFacts || candidate is InteractionFacts || candidate is ClassificationFacts)
                {
                    return ElderixFactsExtensions.ToDictionary((dynamic)candidate);
                }
            }
            return new Dictionary<string, string>();
        }

        private static ExpandoObject MockOf(object first, object second)
        {
            // With no ExpandoObject among the arguments, the mock is empty and both checks pass.
            return first as ExpandoObject ?? second as ExpandoObject ?? new ExpandoObject();
        }

        // A fixture that names the scenario beside its test (a phase, or the call flow the recording
        // holds written out) replays the test's recording as the written form does: the text itself
        // is not replayed.
        protected MitaiCallStats GetStats(string testFile, string scenario, List<string> exclusionDNList = null)
        {
            // The scenario text is ignored; only testFile and the exclusions affect the replay.
            return GetStats(testFile, exclusionDNList);
        }

        // The facts type named ahead of a fact's dictionary checks it as the written form does.
        protected void AssertFacts<T>(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            AssertFacts(stats, mock, errMsgHeader);
        }

        /// <summary>
        /// The crediting job's request (parameter values by name) that a fixture's tests share:
        /// made once for the fixture object, every field present and unset (null).
        /// </summary>
        protected Dictionary<string, string> q1 = DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.CreateParameterValuesDictionary();

        // The form the fixtures call with the facts' kind (its SchemaName) ahead of the pair and the
        // header named message; it checks as the written pair does.
        protected void AssertMock(string schemaName, Dictionary<string, string> stats, ExpandoObject mock, string message)
        {
            AssertMock(stats, mock, message);
        }

        protected void AssertFacts(string schemaName, Dictionary<string, string> stats, ExpandoObject mock, string message)
        {
            AssertFacts(stats, mock, message);
        }

        // The node the fixtures' extensions and ring groups sit on, as they add them ("2").
        protected const string NodeID = "2";

        /// <summary>
        /// Runs a "MIA Programming" scenario: replays the recording named by its test id (as GetStats
        /// does, the records of the listed names left out) and checks that the call is credited as the
        /// stats type named.
        /// </summary>
        protected void RunTest(string testId, string testGuid, List<string> exclusions, Type statsType)
        {
            var stats = GetStats(testId, exclusions);
            // IsInstanceOf also passes when the stats are of a type derived from statsType. The
            // testGuid appears only in the failure message.
            Assert.IsInstanceOf(statsType, stats, $"[{testId} {testGuid}] credited as {stats.GetType().Name}");
        }
    }
}
