/*
 * Configures a media server, a SIP node and endpoint, and a queue, then feeds a call-record text
 * file line by line into the conversation event pipeline and checks the queue totals that result.
 * The setup calls run before InjectRecords, and the assertions run only after it returns. Two
 * helpers compare a statistics dictionary with an ExpandoObject of expected values: one checks
 * only that keys exist, the other compares values and lets a missing expectation pass when the
 * stat holds a default.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.AccountCode;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics.DeviceByDevice;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;

namespace BAL.DataAnalysis.UnitTests2
{
    public partial class SIPCallScenarioUnitTest : OffboardTesterBase
    {
        [Test]
        public void DialOutOfQueue_QueueNow()
        {
            ((MediaServer)this.fsMedia1).PBXType = PbxType.CiscoEngineered;
            this.UseNodeAs(2, "10.46.56.38", "");
            AddSIPEndpoint(2, "8100000", "Main");

            SetCurrentQueueAs(ref this.fsQueue1, "8833000", "8833000");

            // The method name doubles as the record file name, so this test reads
            // .\SipCallRecords\DialOutOfQueue_QueueNow.txt.
            string testName = System.Reflection.MethodBase.GetCurrentMethod().Name;
            // Node 2 matches the node and endpoint registered above.
            InjectRecords(testName, 2);

            //Assertions
            Assert.IsTrue(((Queue)this.fsQueue1).QueueTotals.Offered == 1, "DialOutOfQueue_QueueNow Expected Offered = 1 was {0}", ((Queue)this.fsQueue1).QueueTotals.Offered);
            // The single offered call is expected to leave as an interflow and not be counted as
            // abandoned.
            Assert.IsTrue(((Queue)this.fsQueue1).QueueTotals.InterflowCount == 1, "DialOutOfQueue_QueueNow Expected InterflowCount = 1 was {0}", ((Queue)this.fsQueue1).QueueTotals.InterflowCount);
            Assert.IsTrue(((Queue)this.fsQueue1).QueueTotals.AbandonedCount == 0, "DialOutOfQueue_QueueNow Expected AbandonedCount = 0 was {0}", ((Queue)this.fsQueue1).QueueTotals.AbandonedCount);
        }

        /// <summary>
        /// Only key presence is checked; values are not compared, and extra keys in stats are
        /// ignored.
        /// </summary>
        private void AssertMock(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            //Ensure that every key of the ExpandoObject also exists in the stats dictionary
            foreach (var k in ((IDictionary<string, object>)mock).Keys)
            {
                Assert.IsTrue(stats.ContainsKey(k), string.Format("[{0}] ExpandoObject key [{1}] does not exist in the stats dictionary", errMsgHeader,k));
            }
        }
        /// <summary>
        /// Every mismatch is collected before a single assert, so one failure reports each
        /// differing field.
        /// </summary>
        private void AssertFacts(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            var dictMock = (IDictionary<string, object>)mock;
            bool passed = true;
            string message = string.Empty;
            foreach (var skv in stats)
            {
                if (dictMock.ContainsKey(skv.Key))
                {
                    // A null expected value skips the comparison, so any stat value passes for
                    // that key.
                    if (dictMock[skv.Key] != null)
                    {
                        string mockVal = dictMock[skv.Key].ToString();
                        // Comparison is exact string equality against the expected value's
                        // ToString, so an expected bool true gives "True" and a stat of "true"
                        // would fail.
                        if (skv.Value != mockVal)
                        {
                            passed = false;
                            message += string.Format("[{0}] [{1}] Expected [{2}] Was [{3}]\n", errMsgHeader, skv.Key, mockVal, skv.Value);
                        }
                    }
                }
                else
                {
                    bool bypass = false;
                    // Keys with no expectation must look like a default: null, empty, "0" or
                    // "false" in any case pass, while "5" fails.
                    string statVal = skv.Value == null ? string.Empty : skv.Value.ToString();
                    //try to determine if the stats value should default to NULL
                    if (string.IsNullOrEmpty(statVal)
                        || statVal == "0"
                        || statVal.ToLower() == "false")
                    {
                        bypass = true;
                    }
                    if (!bypass)
                    {
                        passed = false;
                        message += string.Format("[{0}] Expected field [{1}] to be Null or Empty Was [{2}]\n", errMsgHeader, skv.Key, skv.Value);
                    }

                }
            }
            Assert.IsTrue(passed, message);
        }
        /// <summary>
        /// Returns the first injected record's id: its line number in the call log file (0 when the
        /// file holds no record).
        /// </summary>
        private int InjectRecords(string testFile, int nodeID)
        {
            int firstRecordId = 0;
            int lineNumber = 0;
            // FileShare.ReadWrite lets the file open even while another handle has it open for
            // writing.
            using (StreamReader sr = new StreamReader(new FileStream(string.Format(@".\SipCallRecords\{0}.txt", testFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (!sr.EndOfStream || sr.Peek() > 0)
                {
                    string record = sr.ReadLine();
                    lineNumber++;
                    if (!string.IsNullOrEmpty(record) && !string.IsNullOrWhiteSpace(record))
                    {
                        if (firstRecordId == 0)
                        {
                            firstRecordId = lineNumber;
                        }
                        InjectConversationEvent(record, nodeID);
                    }
                }
            }
            return firstRecordId;
        }

        /// <summary>
        /// The agent's statistics for one account code in the interval that holds the given time.
        /// </summary>
        private AccountCodeByAgentInterval GetAccountCodeByAgentInterval(ConvAgent agent, VoiceAccCode accountCode, DateTime time)
        {
            return Helper.GetAccountCodeByAgentInterval(agent, accountCode, time);
        }

        private string EscapeIt(string record)
        {
            // Backslashes are doubled before quotes are escaped, so the backslashes added for
            // quotes are not doubled again: a"b\c becomes a\"b\\c.
            return record.Replace(@"\", @"\\").Replace(@"""", @"\""");
        }
    }
}
