/*
 * Helpers for the conversation summary tests that check a computed stats dictionary against
 * expected values held in an ExpandoObject, and that feed conversation events from a text file
 * into the test fixture. AssertMock checks only key presence. AssertFacts compares values and
 * collects every mismatch before failing once. InjectRecords passes each non-blank line of
 * "<testFile>.txt" to InjectConversationEvent with the given node ID.
 */
using Csla;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Security.Principal;
using System.Transactions;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    public partial class ConversationSummaryTests : GenericSipTestBase
    {
        #region Helpers

        private void AssertMock(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            // Only the presence of each expected key is asserted; values are not compared, and
            // extra keys in stats are allowed.
            foreach (var k in ((IDictionary<string, object>)mock).Keys)
            {
                Assert.IsTrue(stats.ContainsKey(k), String.Format("[{0}] ExpandoObject key [{1}] does not exist in the stats dictionary", errMsgHeader, k));
            }
        }

        private void AssertFacts(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            // ExpandoObject implements IDictionary<string, object>, so its members can be looked
            // up by name.
            IDictionary<String, object> propertyValues = mock;
            var valid = true;
            var errMsg = "";
            foreach (var stat in stats)
            {
                if (propertyValues.ContainsKey(stat.Key))
                {
                    // An expected value of null means the stat is not checked at all.
                    if (propertyValues[stat.Key] != null)
                    {
                        // The comparison is an ordinal string match, so an int 5 matches "5", but
                        // a bool true becomes "True" and does not match "true".
                        var mockVal = propertyValues[stat.Key].ToString();
                        if (stat.Value != mockVal)
                        {
                            valid = false;
                            errMsg += String.Format("[{0}] [{1}] Expected [{2}] Was [{3}]\n", errMsgHeader, stat.Key, mockVal, stat.Value);
                        }
                    }
                }
                else
                {
                    var isOk = false;
                    var val = stat.Value == null ? String.Empty : stat.Value.ToString();
                    // A stat with no expected entry passes only if it looks like a default: null,
                    // empty, "0", or any casing of "false".
                    if (String.IsNullOrEmpty(val) || val == "0" || val.ToLower() == "false")
                    {
                        isOk = true;
                    }
                    if (!isOk)
                    {
                        valid = false;
                        errMsg += String.Format("[{0}] Expected field [{1}] to be Null or Empty Was [{2}]\n", errMsgHeader, stat.Key, stat.Value);
                    }
                }
            }
            // A single assertion reports all mismatches together.
            Assert.IsTrue(valid, errMsg);
        }

        private void InjectRecords(string testFile, int nodeID)
        {
            using (var sr = new StreamReader(new FileStream(String.Format("{0}.txt", testFile), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                while (!sr.EndOfStream || sr.Peek() > 0)
                {
                    String line = sr.ReadLine();
                    if (!String.IsNullOrEmpty(line) && !String.IsNullOrWhiteSpace(line))
                    {
                        InjectConversationEvent(line, nodeID);
                    }
                }
            }
        }
        #endregion
    }
}
