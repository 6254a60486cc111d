/*
 * Test helpers that check a string-keyed stats dictionary against an ExpandoObject of expected
 * values. AssertMock checks that every expected key appears in the stats. AssertFacts checks every
 * stats entry: one with an expectation must match its text, and one without must look like a
 * default value.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Dynamic;
using NUnit.Framework;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;


namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests : GenericSipTestBase
    {
        private void AssertMock(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            // Only expected keys are checked here, so extra keys in the stats do not fail.
            foreach (var key in ((IDictionary<string, object>) mock).Keys)
            {
                Assert.IsTrue(stats.ContainsKey(key),
                              string.Format("[{0}] ExpandoObject key [{1}] does not exist in the stats dictionary", errMsgHeader, key));
            }
        }

        private void AssertFacts(Dictionary<string, string> stats, ExpandoObject mock, string errMsgHeader)
        {
            // Failures are collected rather than asserted at once, so one assertion reports every
            // mismatch.
            bool allpass = true;
            string msg = "";

            var m = (IDictionary<string, object>) mock;

            foreach (var fdb in stats)
            {

                if (m.ContainsKey(fdb.Key))
                {
                    // An expected member set to null skips the comparison, so any stats value
                    // passes.
                    if (m[fdb.Key] != null)
                    {
                        string m1 = m[fdb.Key].ToString();
                        // Plain string equality against ToString, so an expected int 5 matches "5"
                        // but not "05".
                        if (fdb.Value != m1)
                        {
                            allpass = false;
                            msg += string.Format("[{0}] [{1}] Expected [{2}] Was [{3}]\n", errMsgHeader, fdb.Key, m1, fdb.Value);
                        }
                    }
                }
                else
                {
                    bool passIfEmpty = false;
                    string vF = fdb.Value == null ? string.Empty : fdb.Value.ToString();
                    // A stat with no expectation passes only as null, empty, "0" or any casing of
                    // "false"; "0.0" fails.
                    if (string.IsNullOrEmpty(vF) || vF == "0" || (vF.ToLower() == "false"))
                    {
                        passIfEmpty = true;
                    }
                    if (!passIfEmpty)
                    {
                        allpass = false;
                        msg += string.Format("[{0}] Expected field [{1}] to be Null or Empty Was [{2}]\n", errMsgHeader, fdb.Key, fdb.Value);
                    }
                }
            }

            Assert.IsTrue(allpass, msg);
        }
    }
}

#pragma warning restore 1591
