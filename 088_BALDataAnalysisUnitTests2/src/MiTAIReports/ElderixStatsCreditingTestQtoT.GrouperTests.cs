/*
 * NUnit tests that feed pairs of class-member inputs to CreditMasterSetup and check the counts of
 * the MasterGroup and StatsSplitters members on what it returns. Several tests also print the
 * MasterGroup through PrintThroughMasterGroup, labelled by a line written to TestContext.Progress,
 * so the grouping can be checked by eye. Results are held as dynamic or var, so member names such
 * as MasterGroup are bound when the test runs rather than at compile time. The Order attributes
 * fix the run sequence from 1 to 13 within the fixture.
 */
using NUnit.Framework;
using System.Dynamic;

using System;
using System.Linq.Expressions;
using System.Linq;
using jaltaRen.Framework.ContactCenterManagement;


namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{   


    [TestFixture]
    partial class ElderixStatsCreditingTestQtoT : ElderixStatsCreditingParent
    {
        [Test, Order(1)]
        public void TestSplitGrouper()
        {
            // The result is dynamic, so RecordDictionary and the members read from it below are
            // looked up only when this line runs.
            dynamic rawmastersetup = CreditMasterSetup(rawrawsplitgrouping, rawrawGrouper);

            dynamic grouper = rawmastersetup.RecordDictionary.hldr7eed29d5dcd54e61aae975e73c5a56e1;
            dynamic split = rawmastersetup.RecordDictionary.hldrd34e85e883074ce68b42ab06b40edfef;

            // Exactly one entry is expected in StatsSplitters for this input pair.
            Assert.That(rawmastersetup.StatsSplitters, Has.Count.EqualTo(1));

            var finaloutput = rawmastersetup.MasterGroup;

            // MasterGroup must hold four entries before the positional reads below make sense.
            Assert.That(finaloutput, Has.Count.EqualTo(4));

            // First and Last follow MasterGroup's enumeration order; each takes the
            // RecordDictionary of the entry's Value, not the key.
            var firstgrouper = finaloutput.First().Value.RecordDictionary;
            var secondgrouper = finaloutput.Last().Value.RecordDictionary;
            // These two read keys, not values. With entries k0..k3 in enumeration order,
            // Skip(1).First() gives k1 and Skip(2).First() gives k2, so thirdgrouper is the second
            // key and fourthgrouper the third.
            var thirdgrouper = finaloutput.Keys.Skip(1).First();
            var fourthgrouper = finaloutput.Keys.Skip(2).First();

            Assert.That(firstgrouper, Has.Count.EqualTo(2));
            Assert.That(secondgrouper, Has.Count.EqualTo(2));
            // Has.Length checks the Length of the key itself, for example 5 characters if the key
            // is a string.
            Assert.That(thirdgrouper, Has.Length.EqualTo(5));
            Assert.That(fourthgrouper, Has.Length.EqualTo(1));
        }

        //------------------------------------------------------------

        [Test, Order(2)]
        public void TestAgentGrouper()
        {
            // The calls chain their inputs: rawrawgrouper1 is the second argument of the first
            // call and the first argument of the second. The third and fourth calls use
            // differently named inputs rather than continuing the chain.
            var firstfinaloutput = CreditMasterSetup(rawrawfirstgrouping, rawrawgrouper1);
            var secondfinaloutput = CreditMasterSetup(rawrawgrouper1, rawrawgrouper2);
            var thirdfinaloutput = CreditMasterSetup(rawrawgrouper21, rawrawgrouper3);
            var fourthfinaloutput = CreditMasterSetup(rawrawgrouper31, rawrawgrouper4);

            // TestContext.Progress writes at once, so each label appears ahead of the printout it
            // names even while the test is running.
            TestContext.Progress.WriteLine("FIRST");
            var firstgroupscope = firstfinaloutput.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(firstgroupscope);

            TestContext.Progress.WriteLine("SECOND");
            var secondgroupscope = secondfinaloutput.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(secondgroupscope);

            TestContext.Progress.WriteLine("THIRD");
            var thirdgroupscope = thirdfinaloutput.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(thirdgroupscope);

            TestContext.Progress.WriteLine("FOURTH");
            var fourthgroupscope = fourthfinaloutput.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(fourthgroupscope);

            // The asserts run after all four printouts, so the output is still written when an
            // assert fails. Each pair must give one MasterGroup entry and no StatsSplitters.
            Assert.That(firstfinaloutput.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(firstfinaloutput.StatsSplitters, Has.Count.EqualTo(0));
            Assert.That(secondfinaloutput.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(secondfinaloutput.StatsSplitters, Has.Count.EqualTo(0));
            Assert.That(thirdfinaloutput.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(thirdfinaloutput.StatsSplitters, Has.Count.EqualTo(0));
            Assert.That(fourthfinaloutput.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(fourthfinaloutput.StatsSplitters, Has.Count.EqualTo(0));
        }

        //-----------------------------
        [Test, Order(3)]
        public void TestCalandarGrouper()
        {
            // The first two calls share rawrawgrouper1 and differ only in the first input. The
            // next two use the groupbyday variants of both inputs.
            var testanswer1 = CreditMasterSetup(rawrawfirstgrouping1, rawrawgrouper1);
            var testanswer2 = CreditMasterSetup(rawrawsplitgrouping1, rawrawgrouper1);
            var testanswergrouperfirst = CreditMasterSetup(rawrawfirstgroupinggroupbyday, rawrawgrouper1grouperbyday);
            var testanswergroper2 = CreditMasterSetup(rawrawsplitgroupinggroupbyday, rawrawgrouper1grouperbyday);

            TestContext.Progress.WriteLine("ALPHA");
            var alphagroupscope = testanswer1.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(alphagroupscope);

            TestContext.Progress.WriteLine("BRAVO");
            var bravofirstgroupscope = testanswer2.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(bravofirstgroupscope);

            TestContext.Progress.WriteLine("ALPHADAY");
            var alphagroupingbyday = testanswergrouperfirst.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(alphagroupingbyday);

            TestContext.Progress.WriteLine("BRAVODAY");
            var bravogroupingbyday = testanswergroper2.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(bravogroupingbyday);

            Assert.That(testanswer1.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(testanswer1.StatsSplitters, Has.Count.EqualTo(0));
            Assert.That(testanswer2.MasterGroup, Has.Count.EqualTo(1));
            Assert.That(testanswer2.StatsSplitters, Has.Count.EqualTo(0));
            // With the groupbyday inputs the entry count rises from 1 to 3. Only the split input
            // with the by-day grouper also yields a StatsSplitters entry.
            Assert.That(testanswergrouperfirst.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(testanswergrouperfirst.StatsSplitters, Has.Count.EqualTo(0));
            Assert.That(testanswergroper2.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(testanswergroper2.StatsSplitters, Has.Count.EqualTo(1));
        }

        [Test, Order(4)]
        public void TestQAgentGrouperOneGrouper()
        {
            // Nothing is asserted here, so the test passes unless setup or printing throws.
            dynamic answer = CreditMasterSetup(forqagentgroup, forqonegrouper);

            TestContext.Progress.WriteLine("testanswer");
            var resultscope = answer.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(resultscope);
        }

        [Test, Order(5)]
        public void TestQAgenVisual2Group()
        {
            dynamic answer1 = CreditMasterSetup(TestforQAGROUPINGqagentgroup, TestforAGENTGROUPINGforoneandtwo);

            TestContext.Progress.WriteLine("VISUAL1111");
            var resultscope1 = answer1.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(resultscope1);

            // This input pair must yield seven MasterGroup entries and no StatsSplitters.
            Assert.That(answer1.MasterGroup, Has.Count.EqualTo(7));
            Assert.That(answer1.StatsSplitters, Has.Count.EqualTo(0));
        }

        [Test, Order(6)]
        public void TestQAgentGrouperTwoGrouper()
        {
            // Same first input as test 4 but with forqtwogrouper; four entries are expected.
            dynamic answer1 = CreditMasterSetup(forqagentgroup, forqtwogrouper);

            TestContext.Progress.WriteLine("VISUAL");
            var resultscope1 = answer1.MasterGroup;
            Assert.That(answer1.MasterGroup, Has.Count.EqualTo(4));
            Assert.That(answer1.StatsSplitters, Has.Count.EqualTo(0));
        }

        [Test, Order(7)]
        public void TestCalandarGrouperOneGrouper()
        {
            // Reuses rawrawfirstgrouping1 from test 3, here paired with forqonegrouper, and
            // expects three entries.
            dynamic answer = CreditMasterSetup(rawrawfirstgrouping1, forqonegrouper);

            TestContext.Progress.WriteLine("testanswer");
            var resultscope = answer.MasterGroup;

            Assert.That(answer.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(answer.StatsSplitters, Has.Count.EqualTo(0));
        }

        [Test, Order(8)]
        public void TestCalandarGrouperTwoGrouper()
        {
            // Swapping in forqtwogrouper still gives three entries and no StatsSplitters.
            dynamic answer1 = CreditMasterSetup(rawrawfirstgrouping1, forqtwogrouper);

            TestContext.Progress.WriteLine("VISUALZWEI");
            var resultscope1 = answer1.MasterGroup;
            Assert.That(answer1.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(answer1.StatsSplitters, Has.Count.EqualTo(0));
        }

        [Test, Order(9)]
        public void TestCalandarGrouperOneGrouperDayYear()
        {
            dynamic answer = CreditMasterSetup(rawrawfirstgroupinggroupbyday, forqonegrouper);

            TestContext.Progress.WriteLine("testanswer");
            var resultscope = answer.MasterGroup;

            Assert.That(answer.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(answer.StatsSplitters, Has.Count.EqualTo(0));
            // Keys.First() depends on MasterGroup's enumeration order; the key taken must have
            // Length 8.
            var test = answer.MasterGroup.Keys.First();
            Assert.That(test, Has.Length.EqualTo(8));
        }

        [Test, Order(10)]
        public void TestCalandarGrouperTwoGrouperDayYear()
        {
            dynamic answer1 = CreditMasterSetup(rawrawfirstgroupinggroupbyday, forqtwogrouper);

            TestContext.Progress.WriteLine("VISUALZWEI");
            var resultscope1 = answer1.MasterGroup;

            Assert.That(answer1.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(answer1.StatsSplitters, Has.Count.EqualTo(0));
            var test = answer1.MasterGroup.Keys.First();
            // Reads Length directly from the dynamic key and compares it with Is.EqualTo, which
            // checks the same thing as the Has.Length form in test 9.
            Assert.That(test.Length, Is.EqualTo(8));
        }

        [Test, Order(11)]
        public void TestQSplitVaramappigVisualization()
        {
            // The split by-day input paired with forqonegrouper; this test only prints and asserts
            // nothing.
            dynamic returnval = CreditMasterSetup(rawrawsplitgroupinggroupbyday, forqonegrouper);

            TestContext.Progress.WriteLine("VISUALZWEIQSPLIT");
            var visualminus = returnval.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(visualminus);
        }

        [Test, Order(12)]
        public void TestSplitVaramappigVisualization()
        {
            // Same argument pair as testanswergroper2 in test 3, printed here for inspection only.
            dynamic returnval = CreditMasterSetup(rawrawsplitgroupinggroupbyday, rawrawgrouper1grouperbyday);
            TestContext.Progress.WriteLine("IOOPPP");
            var visual = returnval.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(visual);
        }

        [Test, Order(13)]
        public void TestInjectedMaster()
        {
            // InjectValidationSetup takes only the first input; its result must have Length 3,
            // which matches the three MasterGroup entries expected from the full setup on the same
            // input.
            dynamic grouper = InjectValidationSetup(rawrawsplitgroupinggroupbyday);
            dynamic masterstarter = CreditMasterSetup(rawrawsplitgroupinggroupbyday, rawrawgrouper1grouperbyday);

            TestContext.Progress.WriteLine("NORMAL");

            Assert.That(grouper, Has.Length.EqualTo(3));
            Assert.That(masterstarter.MasterGroup, Has.Count.EqualTo(3));
            Assert.That(masterstarter.StatsSplitters, Has.Count.EqualTo(1));

            // Printing comes after the asserts, so a failed assert stops the test before this
            // output.
            var visual = masterstarter.MasterGroup;
            CommonTestingClass.VisualInspectionOfDictionary.PrintThroughMasterGroup(visual);
        }
    }
}
