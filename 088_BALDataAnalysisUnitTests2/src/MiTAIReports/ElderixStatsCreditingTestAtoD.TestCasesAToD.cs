using NUnit.Framework;
using System.Dynamic;
using System.Linq;
using jaltaRen.UnitTests.Common;
using jaltaRen.Configuration;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Test methods share the inherited q1 parameter dictionary, so each Set case mutates state
    /// that later cases see unless they overwrite it.
    /// </summary>
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {

        #region TestCasesAToD


        /// <summary>
        /// Order(0) only ranks methods within NUnit's ordering; several Set and Test methods share
        /// the same order value, so their relative sequence is not fixed by these attributes.
        /// </summary>
        [Test, Order(0)]
        public void SetAllEmpty()
        {
            //to set empty values for all fields not set

            if (q1["StartCallDate"] == null)
                q1["StartCallDate"] = "1-Jan-2018";

            // Dates are only filled in when still null, so values set by another case are kept.
            if (q1["EndCallDate"] == null)
                q1["EndCallDate"] = "31-Jan-2018";

        }

        //** Test Cases A***/

        [Test, Order(0)]
        public void SetOneAtoDCall()
        {
            //All calls in between Start and End Date

            //to set the required values

            q1["StartCallDate"] = "1-Jan-2016";
            q1["EndCallDate"] = "1-Jan-2018";

        }

        [Test, Order(1)]
        public void TestOneAtoDCall()
        {

            // The expected 32 is 22 known calls plus 10 toll-free calls, as the inline note
            // records.
            Assert.AreEqual(32, CountItems());//22 that we know plus  10 tollFree calls

            Assert.AreEqual(6, CountCreditableCalls(), "Creditable Calls");

        }

        [Test, Order(0)]
        public void SetSecondAtoDCall()
        {
            //All calls in between Start and End Date
            //except one where extreme are 3'o clock and use insert


            //to set the required values

            q1["StartCallDate"] = "1-Jan-2018";
            q1["EndCallDate"] = "2-Jan-2018";

            // The time window is 3:00 AM to 3:00 PM; per the case note, calls exactly at the 3
            // o'clock extremes are the ones under test.
            q1["StartTime"] = "3:00 AM";
            q1["EndTime"] = "3:00 PM";

        }

        [Test, Order(1)]
        public void TestSecondAtoDCall()
        {
            SetSecondAtoDCall();

            Assert.AreEqual("3", DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.InterpretFromParameterValuesDictionary(q1, "Num Of Calls"));
            // The interpreter returns formatted strings, so the expected duration includes
            // thousands separators.
            Assert.AreEqual("9,000,000", DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.InterpretFromParameterValuesDictionary(q1, "Call Duration (sec)"));

        }

        [Test, Order(0)]
        public void SetThirdAtoDCall()
        {
            //All inserts to be filtered out

            //to set the required values

            q1["StartCallDate"] = "2-Jan-2018";
            q1["EndCallDate"] = "05-Jan-2018";

            q1["StartTime"] = "3:00 AM";
            q1["EndTime"] = "3:00 PM";

        }

        [Test, Order(1)]
        public void TestThirdAtoDCall()
        {
            SetThirdAtoDCall();

            Assert.AreEqual("3", DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.InterpretFromParameterValuesDictionary(q1, "Num Of Calls"));
            // The same call count as the previous case is expected, but with zero duration and no
            // creditable calls once inserts are filtered out.
            Assert.AreEqual("0", DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.InterpretFromParameterValuesDictionary(q1, "Call Duration (sec)"));

            Assert.AreEqual(0, CountCreditableCalls(), "Creditable Calls");

        }

        //** Test Cases B***/

        [Test, Order(0)]
        public void SetFourthAtoDCall()
        {
            //Last half call in crediting period can be included and
            // backdated call be excluded

            //to set the required values

            q1["StartCallDate"] = "1-Jul-2018";
            q1["EndCallDate"] = "31-Jul-2018";

            q1["StartTime"] = "3:00 AM";
            q1["EndTime"] = "3:00 PM";

        }

        [Test, Order(00)]
        public void TestFourthAtoDCall()
        {
        }

        //** Test Cases C***/

        [Test, Order(0)]
        public void SetFifthAtoDCall()
        {
            //Remove set call included flag from an earlier call

            //to set the required values

            q1["StartCallDate"] = "2-Jan-2018";
            q1["EndCallDate"] = "05-Jan-2018";

            // The inserted record is added after the dates are set and before the duration
            // filters, which are then applied to it.
            insertSesam(q1, elderix, 18000, 100, 200);

            q1["StartTime"] = "3:00 AM";
            q1["EndTime"] = "3:00 PM";

            q1["MinCallDuration"] = "30";
            q1["MinCallDurationUnit"] = "Min";

            // An empty MaxCallDuration leaves only the 30-minute minimum as the duration filter.
            q1["MaxCallDuration"] = "";
            q1["MaxCallDurationUnit"] = "Min";

            IpName = Numbers.Lucier;

        }

        [Test, Order(01)]
        public void TestFifthAtoDCall()
        {
        }

        //** Test Cases D***/
        [Test, Order(111)]
        public void SetSixthAtoDCall()
        {
            //Filter for high volume users wiith any call above default duration
            // de-actiates them

            //to set the required values

            q1["StartCallDate"] = "1-Apr-2018";
            // 31-Apr is not a real calendar date; the value is passed as given.
            q1["EndCallDate"] = "31-Apr-2018";

            q1["MinCallDuration"] = "";
            q1["MinCallDurationUnit"] = "Min";
            q1["MaxCallDuration"] = "";
            q1["MaxCallDurationUnit"] = "Min";

            // 30 * 60 gives 1800 seconds, the runtime maximum call duration for this case.
            jaltaRen.Configuration.Configuration.Instance.AddToRuntimeConfiguration(ConfigurationParameters.ElderixStatsCreditingMaximumDurationOfCallInSeconds, ((30 * 60).ToString()));

            IpName = "";

            q1["StartTime"] = "3:00 AM";
            q1["EndTime"] = "3:00 PM";

        }

        [Test, Order(112)]
        public void TestSixthAtoDCall()
        {
            // The runtime setting is removed here so the 1800-second maximum does not carry into
            // other tests.
            jaltaRen.Configuration.Configuration.Instance.RemoveFromRuntimeConfiguration(ConfigurationParameters.ElderixStatsCreditingMaximumDurationOfCallInSeconds);
        }

        #endregion
    }
}
