/*
 * Checks how CallSequencer groups individual records into calls, using either raw text lines
 * parsed by SX2KSMDRParser or Rhino Mocks stubs that carry only a time, a duration and two
 * identifiers. Each test builds a fresh sequencer, turns its input into IRecord objects, and
 * passes them through InjectRecords. InjectRecords subscribes OnCallAnalyzed, feeds every record
 * in list order and then calls ProcessRecordStore. OnCallAnalyzed appends each reported call to
 * the shared calls list, which SetUp empties before every test, so the assertions count only the
 * calls produced by that test.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Engine;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.BAL.DataAnalysis.Sequencer;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Common;
using Rhino.Mocks;

namespace jaltaRen.BAL.DataAnalysis
{
    /// <summary>
    /// NUnit runs Init before each test, so the fixture fields never carry state from one test into
    /// the next.
    /// </summary>
    [TestFixture]
    public class CallSequencerTest
    {
        #region Setup/Teardown

        /// <summary>
        /// Declared as StatisticMgr but holds a TestingDeviceMgr. CreateRecords passes it into
        /// every real record.
        /// </summary>
        private StatisticMgr dm;
        /// <summary>
        /// The media server registered under the key "1" in Init. Every parsed record is attached
        /// to it.
        /// </summary>
        private MediaServer media;
        /// <summary>
        /// Collects the calls reported through OnCallAnalyzed. The tests assert on its count and on
        /// the records each call holds.
        /// </summary>
        private List<Call> calls;
        [SetUp]
        public void Init()
        {
            dm = new TestingDeviceMgr();
            // Registers a media server under "1" so that the GetMedia lookup on the next line can
            // find it.
            dm.AddMedia(Guid.NewGuid(), "1", "CallSequencerTest");
            media = dm.GetMedia("1");
            // Stops the test here if the lookup fails, instead of letting CreateRecords build
            // records with a null media server.
            if (media == null)
            {
                throw new Exception("Null Media");
            }
            // A new list per test, so a count such as calls.Count == 1 reflects only the records
            // injected in the current test.
            calls = new List<Call>();
        }

        #endregion

        #region Call Merging tests

        /// <summary>
        /// Eleven raw lines given out of time order (02:33P lines come before 02:32P lines). All of
        /// them must end up in a single call.
        /// </summary>
        [Test]
        public void TestSingleCallSortingRecords()
        {
            string[] input = new string[] {
                " 08/27 02:33P            69998        69998 19032025              T9999          X T9999                001   169998                                  E0011655 A",
                " 08/27 02:33P 0000:04:39 X9999   0009 P005 104 104                X9999                                 003   2095346877           2025               E0011655 B",
                " 08/27 02:33P 0000:04:39 T9999        T2095346877 19015104      A T9999                                 003   169998                                  E0011655 C",
                " 08/27 02:33P 0000:04:39 X9999   0009 T2095346877 P005 19015104   60168                                 001   2095346877           5104               E0011655 D",
                " 08/27 02:32P 0000:00:40 T9999   0004 T2095346877 P002 19015109   69998          X T9999                001   2095346877           5109               G0031491 B E0011655",
                " 08/27 02:32P 0000:00:20 T816    0001 T2095346877 76723 2510 220 S2208           X P002                 003   2095346877           76723              E0033161 A G0031491",
                "-08/27 02:32P 0000:05:28 T816    0004 P002 109 109                T9999                                 003   2095346877           76723              C0032250 A E0033161",
                " 08/27 02:32P            2208         2208 19015109              ST9999          X                      003   32208                                   G0031491 A",
                "-08/27 02:32P 0000:05:26              2208 19015109             AST9999                                 003   32208                                   K0038724 A G0031491",
                " 08/27 02:33P 0000:04:39 T9999   0008 19032025                    T9999                                 001   2095346877           5109               C0016511 A G0031491",
                " 08/27 02:33P 0000:04:39 T9999        69998 19032025            A T9999                                 001   169998                                  E0015448 A E0011655"
            };

            // The lines are also printed to the console so a failing run shows the exact input
            // next to the per-call output from OnCallAnalyzed.
            List<string> records = new List<string>(input);

            Console.WriteLine("INPUT:");
            foreach (var s in records)
            {
                Console.WriteLine(s);
            }
            Console.WriteLine("END INPUT");

            // The same sequencer instance is passed to CreateRecords and to InjectRecords, because
            // each SX2KSMDRRecord is constructed with a reference to it.
            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
            // Besides a single call, every input line must be kept: the call's RecordList has to
            // hold all eleven records, with none dropped and none left in a second call.
            Assert.AreEqual(input.Length, calls[0].RecordList.Count);
        }

        /// <summary>
        /// Sixteen raw lines timed from 05:34P to 05:46P, in mixed order and with several prefix
        /// characters. All sixteen must form one call that holds every record.
        /// </summary>
        [Test]
        public void TestSingleCall2OutputCallBug()
        {
            string[] input = new string[] {
                " 08/21 05:46P            62307        62307 19032024              T9999          X T9999                001   162307                                  C0015478 A",
                "%08/21 05:35P 0000:14:15 T857         T7025578827 19015109      A X9999                                 001   7025578827                              G0012450 B",
                " 08/21 05:36P            60746        60746 19032025              T9999          X T9999                001   160746                                  E0011683 A",
                "%08/21 05:36P 0000:13:36 X9999        60746 19032025            A X9999                                 001   160746                                  C0011432 A E0011683",
                " 08/21 05:46P 0000:03:48 T9999   0003 P004 103 103                T9999                                 001   7025578827           2024               C0015478 B",
                " 08/21 05:46P 0000:03:48 T9999   0003 T7025578827 P004 19015103   64342                                 001   7025578827           5103               C0015478 D",
                "%08/21 05:35P 0000:14:15 T857    0035 P002 109 101 109            T9999                                 001   7025578827           70949              G0012450 A G0016648",
                "%08/21 05:36P 0000:13:36 T9999   0005 19032025                    T9999                                 001   7025578827           5109               E0013638 A G0012450",
                " 08/21 05:34P 0000:00:26 T857    0001 T7025578827 70949 2510 220 S2203           X 2200                 001   7025578827           70949              G0013159 A",
                "%08/21 05:37P 0000:12:42 T9999   0060 P005 104 104                T9999                                 001   7025578827           2025               E0011683 B",
                "-08/21 05:37P 0000:08:51 T9999   0004 T7025578827 P005 19015104   62307          X T9999                001   7025578827           5104               E0011683 D C0015478 ",
                " 08/21 05:35P 0000:00:15 T857    0000 2510 2200                   2201           X P002                 001   7025578827           70949              G0016648 A G0013159",
                "%08/21 05:37P 0000:12:42 X9999        T7025578827 19015104      A X9999                                 001   160746                                  E0011683 C",
                " 08/21 05:35P 0000:00:35 T9999   0006 T7025578827 P002 19015109   60746          X T9999                001   7025578827           5109               G0012450 C E0011683",
                " 08/21 05:46P 0000:03:48 T9999   0002 19032024                    T9999                                 001   7025578827           5104               C0016244 A E0011683",
                " 08/21 05:46P 0000:03:48 X9999        T7025578827 19015103      A X9999                                 001   162307                                  C0015478 C"
            };

            List<string> records = new List<string>(input);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < records.Count; i++)
            {
                Console.WriteLine(records[i]);
            }
            Console.WriteLine("END INPUT");

            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
            Assert.AreEqual(input.Length, calls[0].RecordList.Count);
        }

        /// <summary>
        /// Uses exactly the same sixteen lines in the same order as the previous test and asserts
        /// the same outcome: one call that holds all sixteen records.
        /// </summary>
        [Test]
        public void TestSingleCall2OutputCallBugJamil()
        {
            string[] input = new string[] {
                " 08/21 05:46P            62307        62307 19032024              T9999          X T9999                001   162307                                  C0015478 A",
                "%08/21 05:35P 0000:14:15 T857         T7025578827 19015109      A X9999                                 001   7025578827                              G0012450 B",
                " 08/21 05:36P            60746        60746 19032025              T9999          X T9999                001   160746                                  E0011683 A",
                "%08/21 05:36P 0000:13:36 X9999        60746 19032025            A X9999                                 001   160746                                  C0011432 A E0011683",
                " 08/21 05:46P 0000:03:48 T9999   0003 P004 103 103                T9999                                 001   7025578827           2024               C0015478 B",
                " 08/21 05:46P 0000:03:48 T9999   0003 T7025578827 P004 19015103   64342                                 001   7025578827           5103               C0015478 D",
                "%08/21 05:35P 0000:14:15 T857    0035 P002 109 101 109            T9999                                 001   7025578827           70949              G0012450 A G0016648",
                "%08/21 05:36P 0000:13:36 T9999   0005 19032025                    T9999                                 001   7025578827           5109               E0013638 A G0012450",
                " 08/21 05:34P 0000:00:26 T857    0001 T7025578827 70949 2510 220 S2203           X 2200                 001   7025578827           70949              G0013159 A",
                "%08/21 05:37P 0000:12:42 T9999   0060 P005 104 104                T9999                                 001   7025578827           2025               E0011683 B",
                "-08/21 05:37P 0000:08:51 T9999   0004 T7025578827 P005 19015104   62307          X T9999                001   7025578827           5104               E0011683 D C0015478 ",
                " 08/21 05:35P 0000:00:15 T857    0000 2510 2200                   2201           X P002                 001   7025578827           70949              G0016648 A G0013159",
                "%08/21 05:37P 0000:12:42 X9999        T7025578827 19015104      A X9999                                 001   160746                                  E0011683 C",
                " 08/21 05:35P 0000:00:35 T9999   0006 T7025578827 P002 19015109   60746          X T9999                001   7025578827           5109               G0012450 C E0011683",
                " 08/21 05:46P 0000:03:48 T9999   0002 19032024                    T9999                                 001   7025578827           5104               C0016244 A E0011683",
                " 08/21 05:46P 0000:03:48 X9999        T7025578827 19015103      A X9999                                 001   162307                                  C0015478 C"
            };

            List<string> records = new List<string>(input);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < records.Count; i++)
            {
                Console.WriteLine(records[i]);
            }
            Console.WriteLine("END INPUT");
            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));
            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
            Assert.AreEqual(input.Length, calls[0].RecordList.Count);
        }

        /// <summary>
        /// Two groups of lines that are hours apart must come out as two separate calls.
        /// </summary>
        [Test]
        public void TestTwoCallsRecycledCallIDSortedInput()
        {
            // Three lines between 12:05P and 12:06P. The identifier C0015478 appears here and
            // again in the later group.
            string[] input1 = new string[] {
                " 08/21 12:05P 0000:00:25 T821    0001 T8009908401 77194 2510 220 S2205           X 2200                 001   8009908401           77194              C0013264 A ",
                " 08/21 12:05P 0000:00:25 T821    0001 2510 2200                   2204           X 2200                 001   8009908401           77194              C0015478 A C0013264 ",
                " 08/21 12:06P 0000:00:03 T821    0001 2510 2200                   2212                                  001   8009908401           77194              C0015993 A C0015478" };

            // Sixteen lines between 05:34P and 05:46P, in roughly ascending time order. C0015478
            // reappears in several of them.
            string[] input2 = new string[] {
                " 08/21 05:34P 0000:00:26 T857    0001 T7025578827 70949 2510 220 S2203           X 2200                 001   7025578827           70949              G0013159 A",
                " 08/21 05:35P 0000:00:35 T9999   0006 T7025578827 P002 19015109   60746          X T9999                001   7025578827           5109               G0012450 C E0011683",
                " 08/21 05:35P 0000:00:15 T857    0000 2510 2200                   2201           X P002                 001   7025578827           70949              G0016648 A G0013159",
                " 08/21 05:36P            60746        60746 19032025              T9999          X T9999                001   160746                                  E0011683 A",
                "-08/21 05:37P 0000:08:51 T9999   0004 T7025578827 P005 19015104   62307          X T9999                001   7025578827           5104               E0011683 D C0015478 ",
                "%08/21 05:36P 0000:13:36 T9999   0005 19032025                    T9999                                 001   7025578827           5109               E0013638 A G0012450",
                "%08/21 05:36P 0000:13:36 X9999        60746 19032025            A X9999                                 001   160746                                  C0011432 A E0011683",
                "%08/21 05:37P 0000:12:42 T9999   0060 P005 104 104                T9999                                 001   7025578827           2025               E0011683 B",
                "%08/21 05:35P 0000:14:15 T857    0035 P002 109 101 109            T9999                                 001   7025578827           70949              G0012450 A G0016648",
                "%08/21 05:37P 0000:12:42 X9999        T7025578827 19015104      A X9999                                 001   160746                                  E0011683 C",
                "%08/21 05:35P 0000:14:15 T857         T7025578827 19015109      A X9999                                 001   7025578827                              G0012450 B",
                " 08/21 05:46P            62307        62307 19032024              T9999          X T9999                001   162307                                  C0015478 A",
                " 08/21 05:46P 0000:03:48 T9999   0003 T7025578827 P004 19015103   64342                                 001   7025578827           5103               C0015478 D",
                " 08/21 05:46P 0000:03:48 T9999   0002 19032024                    T9999                                 001   7025578827           5104               C0016244 A E0011683",
                " 08/21 05:46P 0000:03:48 T9999   0003 P004 103 103                T9999                                 001   7025578827           2024               C0015478 B",
                " 08/21 05:46P 0000:03:48 X9999        T7025578827 19015103      A X9999                                 001   162307                                  C0015478 C"
            };

            // The earlier group goes first, so the combined list of nineteen records runs forward
            // in time.
            List<string> records = new List<string>(input1);
            records.AddRange(input2);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < records.Count; i++)
            {
                Console.WriteLine(records[i]);
            }
            Console.WriteLine("END INPUT");
            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));

            Assert.IsNotNull(calls);
            // Only the number of calls is checked here. How the nineteen records are split between
            // the two calls is not asserted.
            Assert.AreEqual(2, calls.Count);
        }

        /// <summary>
        /// Four lines whose trailing identifier pairs form two chains: G0000001/G0000002 with
        /// G0000002/G0000008, and G0000004/G0000005 with G0000004/G0000008. The shared G0000008
        /// ties the chains together, so one call holding all four records is expected.
        /// </summary>
        [Test]
        public void MergeTwoCallsToOneCall()
        {
            string[] input = new string[] {
                " 08/21 05:34P 0000:00:26 T857    0001 T7025578827 70949 2510 220 S2203           X 2200                 001   7025578827           70949              G0000001 A G0000002",
                " 08/21 05:35P 0000:00:35 T9999   0006 T7025578827 P002 19015109   60746          X T9999                001   7025578827           5109               G0000004 A G0000005",
                " 08/21 05:35P 0000:00:15 T857    0000 2510 2200                   2201           X P002                 001   7025578827           70949              G0000002 B G0000008",
                " 08/21 05:36P            60746        60746 19032025              T9999          X T9999                001   160746                                  G0000004 B G0000008"
            };

            List<string> records = new List<string>(input);

            Console.WriteLine("INPUT:");
            for (int i = 0; i < records.Count; i++)
            {
                Console.WriteLine(records[i]);
            }
            Console.WriteLine("END INPUT");
            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
            Assert.AreEqual(input.Length, calls[0].RecordList.Count);
        }

        /// <summary>
        /// Five lines whose trailing pairs form the chains G1-G2-G3 and G4-G5-G6. The fourth line
        /// pairs G1 with G4, which is the only link between the chains, and the test expects a
        /// single call.
        /// </summary>
        [Test]
        public void MergeTwoCallsWithNextRecordKeyOnDestroyedCall()
        {
            List<string> records = new List<string>(new string[] {
                "%08/21 05:36P 0000:13:36 T9999   0005 19032025                    T9999                                 001   7025578827           5109               G0000001 A G0000002",
                "%08/21 05:36P 0000:13:36 X9999        60746 19032025            A X9999                                 001   160746                                  G0000002 A G0000003",
                "%08/21 05:37P 0000:12:42 T9999   0060 P005 104 104                T9999                                 001   7025578827           2025               G0000004 A G0000005",
                "%08/21 05:35P 0000:14:15 T857    0035 P002 109 101 109            T9999                                 001   7025578827           70949              G0000001 B G0000004",
                "%08/21 05:37P 0000:12:42 X9999        T7025578827 19015104      A X9999                                 001   160746                                  G0000005 A G0000006"
            });

            Console.WriteLine("INPUT:");
            for (int i = 0; i < records.Count; i++)
            {
                Console.WriteLine(records[i]);
            }
            Console.WriteLine("END INPUT");
            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(records, target));

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
        }

        /// <summary>
        /// Three records whose identifiers link all of them: G0000002 appears in the first and
        /// third records, and G0000006 appears in the first and second. Their times range from
        /// 00:00A to 05:00P, and the test expects two calls, so identifier links alone are not
        /// enough to make them one call here.
        /// </summary>
        [Test]
        public void UnorderedTwoCallTimeBased()
        {
            // The first record starts at 02:30P and has a 2:30:00 duration, so it ends around
            // 05:00P. The third record is stamped 00:00A.
            List<string> input = new List<string>(new string[] {
                " 08/21 02:30P 0002:30:00 T857    0001 T7025578827 70949 2510 220 S2203           X 2200                 001   7025578827           70949              G0000002 A G0000006",
                " 08/21 05:00P 0000:00:35 T9999   0006 T7025578827 P002 19015109   60746          X T9999                001   7025578827           5109               G0000005 A G0000006",
                " 08/21 00:00A 0000:00:15 T857    0000 2510 2200                   2201           X P002                 001   7025578827           70949              G0000002 B G0000004"
            });

            Console.WriteLine("INPUT:");
            for (int i = 0; i < input.Count; i++)
            {
                Console.WriteLine(input[i]);
            }
            Console.WriteLine("END INPUT");

            var target = new CallSequencer(false);
            InjectRecords(target, CreateRecords(input, target));

            Assert.IsNotNull(calls);
            Assert.AreEqual(2, calls.Count);
            return;
        }

        /// <summary>
        /// Mocked records A at 01:00, B pointing to A at 05:00, and A again at 05:01. Because
        /// identifier A is reused, two calls are expected rather than one.
        /// </summary>
        [Test]
        public void TestTwoCallsMockedRecycle()
        {
            // Each string follows the "time, duration, id, associated id" layout that
            // SequenceParserHelper reads. An empty fourth field means the record has no associated
            // identifier.
            List<IRecord> input = CreateMockRecords(new string[] { "01:00, 0000:00:00, A, ",
                                                                   "05:00, 0000:00:00, B, A",
                                                                   "05:01, 0000:00:00, A,"});
            var target = new CallSequencer(false);
            InjectRecords(target, input);
            Assert.IsNotNull(calls);
            Assert.AreEqual(2, calls.Count);
            return;
        }

        /// <summary>
        /// Sixteen mocked records that reuse the identifier pairs found at the ends of the raw
        /// sixteen-line input, ordered mostly by time. They must form one call.
        /// </summary>
        [Test]
        public void TestOneMockedCallSorted()
        {
            // Trailing spaces such as "C0015478 " are harmless, because SequenceParserHelper trims
            // both identifiers.
            List<IRecord> input = CreateMockRecords(new string[] { "05:34, 0000:00:00, G0013159,",
                                                                   "05:35, 0000:00:00, G0012450, E0011683",
                                                                   "05:35, 0000:00:00, G0016648, G0013159",
                                                                   "05:36, 0000:00:00, E0011683, ",
                                                                   "05:37, 0000:00:00, E0011683, C0015478 ",
                                                                   "05:36, 0000:00:00, E0013638, G0012450",
                                                                   "05:36, 0000:00:00, C0011432, E0011683",
                                                                   "05:37, 0000:00:00, E0011683, ",
                                                                   "05:35, 0000:00:00, G0012450, G0016648",
                                                                   "05:37, 0000:00:00, E0011683, ",
                                                                   "05:35, 0000:00:00, G0012450, ",
                                                                   "05:46, 0000:00:00, C0015478, ",
                                                                   "05:46, 0000:00:00, C0015478, ",
                                                                   "05:46, 0000:00:00, C0016244, E0011683",
                                                                   "05:46, 0000:00:00, C0015478, ",
                                                                   "05:46, 0000:00:00, C0015478, "
            });

            var target = new CallSequencer(false);
            InjectRecords(target, input);

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
        }

        /// <summary>
        /// Same records as the sorted mocked test but shuffled, so arrival order must not change
        /// the outcome of one call.
        /// </summary>
        [Test]
        public void TestOneMockedCallUnSorted()
        {
            List<IRecord> input = CreateMockRecords(new string[] { "05:46, 0000:00:00, C0015478,",
                                                                   "05:35, 0000:00:00, G0012450,",
                                                                   "05:36, 0000:00:00, E0011683,",
                                                                   "05:36, 0000:00:00, C0011432, E0011683",
                                                                   "05:46, 0000:00:00, C0015478, ",
                                                                   "05:46, 0000:00:00, C0015478, ",
                                                                   "05:35, 0000:00:00, G0012450, G0016648",
                                                                   "05:36, 0000:00:00, E0013638, G0012450",
                                                                   "05:34, 0000:00:00, G0013159, ",
                                                                   "05:37, 0000:00:00, E0011683, ",
                                                                   "05:37, 0000:00:00, E0011683, C0015478 ",
                                                                   "05:35, 0000:00:00, G0016648, G0013159",
                                                                   "05:37, 0000:00:00, E0011683, ",
                                                                   "05:35, 0000:00:00, G0012450, E0011683",
                                                                   "05:46, 0000:00:00, C0016244, E0011683",
                                                                   "05:46, 0000:00:00, C0015478, "
            });

            var target = new CallSequencer(false);
            InjectRecords(target, input);

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
        }        

        /// <summary>
        /// Links are 1-2, 4-5, 2-8 and 4-8. The group {1,2,8} and the group {4,5} join only through
        /// the last record, which is stamped 00:01, earlier than the two records before it.
        /// </summary>
        [Test]
        public void TestMockedMergingComplex()
        {
            // Times are minutes after midnight: 00:00, 00:06, 00:09, 00:01. The input is therefore
            // not in time order.
            List<IRecord> input = CreateMockRecords(new string[] { "00:00, 0000:00:00, 1, 2",
                                                                   "00:06, 0000:00:00, 4, 5",
                                                                   "00:09, 0000:00:00, 2, 8",
                                                                   "00:01, 0000:00:00, 4, 8"
            });

            var target = new CallSequencer(false);
            InjectRecords(target, input);

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
        }        

        /// <summary>
        /// Chains 1-2-3 and 4-5-6 are joined by the record that pairs 1 with 4. All five records
        /// must end up in one call.
        /// </summary>
        [Test]
        public void TestMockedMergingComplexWithSecondKeys()
        {
            List<IRecord> input = CreateMockRecords(new string[] { "00:00, 0000:00:00, 1, 2",
                                                                   "00:06, 0000:00:00, 2, 3",
                                                                   "00:09, 0000:00:00, 4, 5",
                                                                   "00:01, 0000:00:00, 1, 4",
                                                                   "00:10, 0000:00:00, 5, 6"
            });

            var target = new CallSequencer(false);
            InjectRecords(target, input);

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
        }        

        /// <summary>
        /// Four lines from 08:49A to 08:50A that must form one call. The call's Duration must not
        /// be negative.
        /// </summary>
        [Test]
        public void TestSortingCallAndCorrectDuration()
        {
            string[] input = new string[] {
                " 08/28 08:49A 0000:00:18 T829    0001 T7046300083 74101 2518 220 S2208           X P003                 003   7046300083           74101              E0032827 A",
                "-08/28 08:50A 0000:07:09 T9999   0009 T7046300083 P003 19015102   66006                                 001   7046300083           5102               C0035044 C",
                "-08/28 08:50A 0000:07:10 T829    0066 P003 102 102                T9999                                 003   7046300083           74101              C0035044 A E0032827",
                "-08/28 08:50A 0000:07:10 T829         T7046300083 19015102      A X9999                                 003   7046300083                              C0035044 B" };

            var target = new CallSequencer(false);
            List<IRecord> records = CreateRecords(new List<string>(input), target);
            InjectRecords(target, records);

            Assert.IsNotNull(calls);
            Assert.AreEqual(1, calls.Count);
            // Only the sign is checked. The test does not compare Duration against any specific
            // expected value.
            Assert.IsTrue(0 <= calls[0].Duration);
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Runs every record through the sequencer in the given list order. The handlers are
        /// subscribed before the first record so that no reported call is missed.
        /// </summary>
        private void InjectRecords(ICallSequencer cs, IList<IRecord> records)
        {
            // Each call the sequencer reports ends up in the fixture's calls list through
            // OnCallAnalyzed.
            cs.ListenOnCallAnalyzedEvents(OnCallAnalyzed);
            cs.ListenOnRecordAnalyzedEvents(OnRecordAnalyzed);
            
            for (int i = 0; i < records.Count; i++)
            {
                // Records are fed one at a time in list order. Tests that pass unsorted input rely
                // on this order to exercise sorting and merging.
                cs.ProcessNewRecord(records[i]);
            }
            // Called once, after every record has been given. The tests look at calls only after
            // this returns.
            cs.ProcessRecordStore();
        }
        private static void OnRecordAnalyzed(object sender, StateMachineEventArgs args)
        {
            
        }
        /// <summary>
        /// Records the call for the test's assertions, then prints a separator and the raw text of
        /// each record in the call.
        /// </summary>
        private void OnCallAnalyzed(object sender, Call call)
        {
            calls.Add(call);
            System.Console.WriteLine("-----");
            // The foreach casts each element to ISMDRRecord. An element of any other type would
            // throw InvalidCastException here.
            foreach(jaltaRen.BAL.DataAnalysis.Interfaces.ISMDRRecord rec in call.RecordList)
            {
                System.Console.WriteLine(rec.Parser.Record);
            }
        }

        /// <summary>
        /// Builds stub records whose parser reports only the values taken from one "time, duration,
        /// id, associated id" string. The result has one record per input string, in the same
        /// order.
        /// </summary>
        private static List<IRecord> CreateMockRecords(string[] records)
        {
            List<IRecord> replyList = new List<IRecord>(records.Length);
            foreach (string recordLine in records)
            {
                // GenerateStub gives simple get/set properties. Read-only members such as CallID
                // are given fixed return values with Stub(...).Return.
                ISMDRParser parser = MockRepository.GenerateStub<ISMDRParser>();
                SequenceParserHelper helper = new SequenceParserHelper(recordLine);
                parser.Stub(p => p.CallID).Return(helper.CallID);
                // An identifier counts as valid exactly when it is non-empty. For example, "01:00,
                // 0000:00:00, A, " gives a valid CallID "A" and an invalid, empty AssocCallID.
                parser.Stub(p => p.IsCallIDValid).Return(!string.IsNullOrEmpty(helper.CallID));
                parser.Stub(p => p.AssocCallID).Return(helper.AssocCallID);
                parser.Stub(p => p.IsAssocCallIDValid).Return(!string.IsNullOrEmpty(helper.AssocCallID));
                // RecordTime and RecordStarted both get the parsed clock time. That time falls on
                // the current date, because the format string has no date part.
                parser.RecordTime = helper.RecordTime;
                parser.RecordStarted = helper.RecordTime;
                // RecordGenerated is the start plus the duration. For example, 01:00 with
                // 0000:05:00 gives 01:05. All mocked inputs here use zero durations, so it equals
                // RecordTime.
                parser.RecordGenerated = helper.RecordTime + helper.CallDuration;
                ISMDRRecord record = MockRepository.GenerateStub<ISMDRRecord>();
                // Each stub record gets its own new MediaServer stub, built with a fresh Guid.
                record.Stub(r => r.Media).Return(MockRepository.GenerateStub<MediaServer>(Guid.NewGuid(), "1", "Media 1", null));
                record.Parser = parser;
                replyList.Add(record);
            }
            return replyList;
        }

        /// <summary>
        /// Parses each raw line with a new SX2KSMDRParser and wraps it in an SX2KSMDRRecord bound
        /// to the fixture's media, device manager and the given sequencer. A line that does not
        /// parse stops the test with that line in the message.
        /// </summary>
        private List<IRecord> CreateRecords(IList<string> records, ICallSequencer target)
        {
            List<IRecord> replyList = new List<IRecord>(records.Count);
            // One matcher instance is shared by every record in the list.
            IRecordMatcher matcher = new SMDRRecordMatcher();
            for (int i = 0; i < records.Count; i++)
            {
                SX2KSMDRParser parser = new SX2KSMDRParser(2006);
                // Throwing here makes a malformed input line fail the test immediately, so such a
                // line never reaches the sequencer.
                if (!parser.Parse(records[i]))
                {
                    throw new Exception("Parsing Error: " + records[i]);
                }
                // The sequencer passed in is the same one that InjectRecords later feeds, so
                // records and sequencer must be created as a pair.
                SX2KSMDRRecord record = new SX2KSMDRRecord(media, dm, target, parser, string.Empty);
                record.RecordMatcher = matcher;
                replyList.Add(record);
            }
            return replyList;
        }

        /// <summary>
        /// Splits a mock record string on commas. The four fields are a 24-hour "HH:mm" time, an
        /// "h:m:s" duration, a call identifier and an associated identifier.
        /// </summary>
        public class SequenceParserHelper
        {
            public DateTime RecordTime {
                get; private set;
            }
            public TimeSpan CallDuration {
                get; private set;
            }
            public string CallID {
                get; private set;
            }
            public string AssocCallID {
                get; private set;
            }
            /// <summary>
            /// Shared separator arrays for String.Split, reused by every instance.
            /// </summary>
            private static char[] COMMA_SEP = new char[] { ',' };
            private static char[] COLON_SEP = new char[] { ':' };

            public SequenceParserHelper(string record)
            {
                // A trailing comma still produces a fourth, empty field. For example, "05:01,
                // 0000:00:00, A," splits into four parts with an empty last part. Fewer than four
                // parts would make the read of parts[3] throw IndexOutOfRangeException.
                string[] parts = record.Split(COMMA_SEP);
                // ParseExact with "HH:mm" needs two-digit hours and minutes, so "05:34" parses but
                // "5:34" throws. A null provider means the current culture is used.
                this.RecordTime = DateTime.ParseExact(parts[0].Trim(), "HH:mm", null);
                string[] durationparts = parts[1].Split(COLON_SEP);
                // Only a duration with at least three colon-separated parts is read. Otherwise
                // CallDuration keeps its default of TimeSpan.Zero.
                if (durationparts.Length > 2)
                {
                    // The parts are not trimmed, but Int32.Parse accepts surrounding whitespace,
                    // so " 0000" becomes 0 and "0002:30:00" becomes 2 hours and 30 minutes.
                    this.CallDuration = new TimeSpan(Int32.Parse(durationparts[0]), Int32.Parse(durationparts[1]), Int32.Parse(durationparts[2]));
                }
                // Both identifiers are trimmed. An empty result is what CreateMockRecords treats
                // as invalid.
                this.CallID = parts[2].Trim();
                this.AssocCallID = parts[3].Trim();
            }
        }
    
        #endregion
	}
}
