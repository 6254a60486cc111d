/*
 * NUnit tests for DeviceMgr, run through a TestingDeviceMgr subclass. They cover registering and
 * updating media servers, getting or creating clusters, finding queues across media servers,
 * loading queue groups from the global dataset, detecting classification codes among AccCodes, and
 * adding a resilient agent a second time. Setup builds a fresh manager before each test, so its
 * collections start empty. TestLoadQueueGroup instead replaces Global.YoursiteDS and builds its
 * own manager, so that global keeps its new value after the test ends.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using jaltaRen.BAL;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using jaltaRen.BAL.DataAnalysis.Statistics;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.UnitTests.Common;


namespace jaltaRen.BAL.DataAnalysis.UnitTests
{
    [TestFixture]
    public class DeviceMgrTest
    {
        /// <summary>
        /// Both delegates fit lookups keyed by a media server ID and a device ID, so one helper
        /// body can test any device type's get and get-or-create methods.
        /// </summary>
        private delegate Device GetCreateDevice(string mediaID, string deviceID);
        private delegate Device GetDevice(string media, string deviceID);

        /// <summary>
        /// Replaced in Setup before every test, so media, codes and agents added by one test never
        /// reach another.
        /// </summary>
        private TestingDeviceMgr dm;

        [SetUp()]
        public void Setup()
        {
            dm = new TestingDeviceMgr();
        }

        [Test()]
        public void TestAddMedia()
        {
            // A new manager holds no media servers, which is why the later count is exactly 1.
            Assert.AreEqual(0, dm.Media.Count);
            Guid pkey = Guid.NewGuid();
            string id = "1";
            string name = "Testing";
            MediaServer newOne = dm.AddMedia(pkey, id, name);
            Assert.IsNotNull(newOne);
            Assert.AreEqual(pkey, newOne.PKey);
            Assert.AreEqual(id, newOne.ID);
            Assert.AreEqual(name, newOne.Name);

            Assert.AreEqual(1, dm.Media.Count);
            Assert.AreSame(newOne, dm.Media[id]);
            Assert.AreSame(newOne, dm.GetMedia(id));
            // The same instance is reachable three ways: by ID through Media, by ID through
            // GetMedia, and by primary key through GetDeviceByPkey.
            Assert.AreSame(newOne, dm.GetDeviceByPkey(pkey));

            // try to update device with new information
            pkey = Guid.NewGuid();
            // Reusing ID "1" with a new key and name updates the existing server instead of adding
            // one. newTwo is the same object as newOne but now carries the new PKey and Name.
            name = "New Testing Name";
            MediaServer newTwo = dm.AddMedia(pkey, id, name);
            Assert.AreSame(newOne, newTwo);
            Assert.AreEqual(pkey,newTwo.PKey);
            Assert.AreEqual(name, newTwo.Name);
        }

        [Test()]
        public void TestGetCluster() 
        {
            string id = "testing";
            // GetCluster only looks up and returns null for an unknown ID. GetCreateCluster
            // creates the cluster on the first call and returns the stored instance on later
            // calls.
            Assert.IsNull(dm.GetCluster(id));
            Cluster c = dm.GetCreateCluster(id);
            Assert.IsNotNull(c);
            Assert.AreEqual(c.ID, id);
            Assert.AreSame(c, dm.GetCluster(id));
            Assert.AreSame(c, dm.GetCreateCluster(id));
        }

        [Test()]
        public void TestGetQueueAnyMediaServer()
        {
            // The private m_NodeType field of each new media server is set to NodeTypes.Site by
            // reflection before any queue is created.
            TypeUtil.SetFieldValue(dm.AddMedia(Guid.NewGuid(), "1", "one"), "m_NodeType", NodeTypes.Site);
            TypeUtil.SetFieldValue(dm.AddMedia(Guid.NewGuid(), "2", "two"), "m_NodeType", NodeTypes.Site);
            TypeUtil.SetFieldValue(dm.AddMedia(Guid.NewGuid(), "3", "three"), "m_NodeType", NodeTypes.Site);

            // Each queue is created under a different server, and its IsCreatedFromStream flag is
            // set to false.
            Queue q1 = dm.GetCreateQueue("1", "P100");
            q1.IsCreatedFromStream = false;
            Queue q2 = dm.GetCreateQueue("2", "P200");
            q2.IsCreatedFromStream = false;
            Queue q3 = dm.GetCreateQueue("3", "P300");
            q3.IsCreatedFromStream = false;

            // Any server ID finds any queue: asking server "3" for P100 still returns q1, which
            // was created under server "1".
            Assert.AreEqual(q1, dm.GetQueueAnyMediaServer("3", q1.ID));
            Assert.AreEqual(q1, dm.GetQueueAnyMediaServer("2", q1.ID));
            Assert.AreEqual(q1, dm.GetQueueAnyMediaServer("1", q1.ID));

            Assert.AreEqual(q2, dm.GetQueueAnyMediaServer("3", q2.ID));
            Assert.AreEqual(q2, dm.GetQueueAnyMediaServer("2", q2.ID));
            Assert.AreEqual(q2, dm.GetQueueAnyMediaServer("1", q2.ID));

            Assert.AreEqual(q3, dm.GetQueueAnyMediaServer("3", q3.ID));
            Assert.AreEqual(q3, dm.GetQueueAnyMediaServer("2", q3.ID));
            Assert.AreEqual(q3, dm.GetQueueAnyMediaServer("1", q3.ID));
        }

        [Test()]
        public void TestLoadQueueGroup()
        {
            YoursiteFactory f = new YoursiteFactory();
            // Load is expected to read this global dataset, so the blank one-node configuration
            // must be filled in before o.Load is called.
            Global.YoursiteDS = f.CreateBlankOneNode();

            List<Guid> qIds = new List<Guid>();
            // Each AddQueue returns the new queue's Guid. All three Guids become members of group
            // "1", which gives the expected member count of 3.
            qIds.Add(f.AddQueue(Global.YoursiteDS, "P100", "10100"));
            qIds.Add(f.AddQueue(Global.YoursiteDS, "P200", "10200"));
            qIds.Add(f.AddQueue(Global.YoursiteDS, "P300", "10300"));
            f.AddQueueGrp(Global.YoursiteDS, "1", qIds.ToArray());

            // A separate manager is used instead of dm, and the cast means Load and GetQueueGrp
            // are called through the DeviceMgr base type.
            DeviceMgr o = (DeviceMgr)new TestingDeviceMgr();
            jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation li = new jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation();
            li.TotalCCPremiumEmployeeLicenses = 100;
            li.IsLicensedForCCNetworkLicense = true;
            li.SetAllocation(new LicenseAllocation());
            o.Load(li);

            QueueGrp q = o.GetQueueGrp("1");
            Assert.IsNotNull(q);
            Assert.AreEqual("1", q.ID);
            Assert.AreEqual(qIds.Count, q.Queues.Count);

            // Remove the group members
            Global.YoursiteDS.tblConfig_QueueGroupMembers.Clear();
            // After the member table is cleared, a second Load keeps group "1" but leaves it with
            // zero queues, so reloading rebuilds membership rather than keeping the old members.
            o.Load(li);
            // Check that the group is now empty
            q = o.GetQueueGrp("1");
            Assert.IsNotNull(q);
            Assert.AreEqual("1", q.ID);
            Assert.AreEqual(0, q.Queues.Count);
        }

        /// <summary>
        /// Perform test on ContainsClassificationCodes
        /// There are no AccCodes in the DeviceMgr
        /// </summary>
        [Test()]
        public void TestContainsClassificationCode_NoAccountCodes()
        {
            Assert.IsFalse(dm.ContainsClassificationCodes(), "The device manager should not contain any classification codes");
        }
        /// <summary>
        /// Perform test on ContainsClassificationCodes
        /// There are only AccCodes in the DeviceMgr
        /// </summary>
        [Test()]
        public void TestContainsClassificationCode_OnlyAccountCodes()
        {
            // Create the AccCodes
            AccCode accCode1 = new AccCode(Guid.NewGuid(), "1", "1", dm, false, Guid.Empty);
            // The fifth constructor argument is the flag these tests vary. It is false for both
            // codes here, so the expected result is false.
            AccCode accCode2 = new AccCode(Guid.NewGuid(), "2", "2", dm, false, Guid.Empty);

            // add the AccCode to DeviceMgr
            dm.AccCodes.Add(Guid.Empty.ToString() + "1", accCode1);
            // Keys are the empty Guid's text followed by the code ID, so the two entries differ
            // only in their suffix.
            dm.AccCodes.Add(Guid.Empty.ToString() + "2", accCode2);
            // test the method
            Assert.IsFalse(dm.ContainsClassificationCodes(), "The device manager should not contain any classification codes");
        }
        /// <summary>
        /// Perform test on ContainsClassificationCodes
        /// There are some classification codes in the DeviceMgr
        /// </summary>
        [Test()]
        public void TestContainsClassificationCode_SomeClassCodes()
        {
            // Create the AccCodes
            AccCode accCode1 = new AccCode(Guid.NewGuid(), "1", "1", dm, false, Guid.Empty);
            // One code with the flag set to true is enough for ContainsClassificationCodes to
            // return true.
            AccCode accCode2 = new AccCode(Guid.NewGuid(), "2", "2", dm, true, Guid.Empty);

            // add the AccCode to DeviceMgr
            dm.AccCodes.Add(Guid.Empty.ToString() + "1", accCode1);
            dm.AccCodes.Add(Guid.Empty.ToString() + "2", accCode2);
            // test the method
            Assert.IsTrue(dm.ContainsClassificationCodes(), "The device manager should contain classification codes");
        }
        /// <summary>
        /// Perform test on ContainsClassificationCodes
        /// There are only classification codes in the DeviceMgr
        /// </summary>
        [Test()]
        public void TestContainsClassificationCode_OnlyClassCodes()
        {
            // Create the AccCodes
            AccCode accCode1 = new AccCode(Guid.NewGuid(), "1", "1", dm, true, Guid.Empty);
            // Both codes have the flag set, and the expected result is still true.
            AccCode accCode2 = new AccCode(Guid.NewGuid(), "2", "2", dm, true, Guid.Empty);

            // add the AccCode to DeviceMgr
            dm.AccCodes.Add(Guid.Empty.ToString() + "1", accCode1);
            dm.AccCodes.Add(Guid.Empty.ToString() + "2", accCode2);
            // test the method
            Assert.IsTrue(dm.ContainsClassificationCodes(), "The device manager should contain classification codes");
        }

        [Test()]
        public void TestAddAgent_AgentChangedToResilient_SameAgentShouldBeOnBothPBXs()
        {
            MediaServer mediaServer = dm.AddMedia(Guid.NewGuid(), "1", "prim");
            MediaServer mediaServer2 = dm.AddMedia(Guid.NewGuid(), "2", "sec");

            // The agent is first registered only on primary server "1".
            VoiceAgent agent = new VoiceAgent(Guid.NewGuid(), mediaServer, "1000", "Agent", dm);
            dm.TestAddAgent(agent);

            // The same agent object is marked resilient and given server "2" as its secondary
            // before it is added again.
            agent.IsResilient = true;
            agent.SecondaryMediaServer = mediaServer2;

            dm.TestAddAgent(agent);
            // DeviceHelper.MakeKey combines a media ID with an agent ID. The second add must file
            // the same agent under the secondary server's key.
            Assert.AreEqual(dm.Agents[DeviceHelper.MakeKey(mediaServer2.ID, agent.ID)], agent);
        }

        #region Helper Methods

        /// <summary>
        /// Checks the lookup contract: get returns null before creation, get-or-create makes a
        /// device with the requested ID, get then returns that same instance, and a second
        /// get-or-create returns it without making a copy. Passing a null mediaLookup skips the
        /// dictionary check.
        /// </summary>
        private static void TestGetDevice(
            string mediaID, string deviceID,
            GetDevice getDevice, GetCreateDevice getCreateDevice,
            System.Collections.IDictionary mediaLookup, string mediaLookupKey)
        {
            Device dev = getDevice(mediaID, deviceID);
            Assert.IsNull(dev, "Obtained device when it shouldn't exist yet");
            dev = getCreateDevice(mediaID, deviceID);
            Assert.IsNotNull(dev, "Failed to create new device");
            Assert.AreEqual(dev.ID, deviceID, "Device that was created and returned has the wrong ID");

            Device dev2 = getDevice(mediaID, deviceID);
            Assert.AreSame(dev, dev2, "Created device not the same as device subsequently retrieved with the same ID");
            if (mediaLookup != null)
            {
                // When a lookup is given, the created device must also be stored in it under
                // mediaLookupKey.
                Assert.AreSame(dev, mediaLookup[mediaLookupKey]);
            }

            Assert.AreSame(dev, getCreateDevice(mediaID, deviceID), "Incorrectly created a new copy of the device");
        }

        #endregion
    }
}
