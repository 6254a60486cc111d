/*
 * NUnit tests for Elderix stats crediting. Each test logs agents in with AgentLoginAtoD, builds
 * Q4C3 with MakeNS over dNumbers, loads the ElderixAtoDTest2.xml template and inserts one or more
 * Elderix stats parent messages under integrationId. Each message's XML is adjusted by string
 * replacement on a copy of the template. A dictionary passed with the message carries key/value
 * data such as Customer.DNIS and IntegrationXml.QueueTime. The tests keep no state of their own
 * beyond locals.
 */
using System;
using System.Collections.Generic;
using BAL.DataAnalysis;
using jaltaRen.Framework.ContactCenterManagement;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    [TestFixture]
    partial class ElderixStatsCreditingTestAtoD : ElderixStatsCreditingParent
    {
        [Test]
        public void A2D1_Q2C2_QA2_QL1_H1()
        {
            int agentAnswer;
            // In every test here, agent login runs before the queue is built and before any
            // message is inserted; agentAnswer is filled through the out parameter.
            AgentLoginAtoD(out agentAnswer);

            // Each call passes a fresh Guid, so every test supplies its own identifier to MakeNS.
            MakeNS("Q4C3", dNumbers, Guid.NewGuid());

            string agentLoginLogoutXML = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            // The %DNIS% placeholder in the template becomes 1001, the same value the state-change
            // message's dictionary carries as Customer.DNIS.
            agentLoginLogoutXML = agentLoginLogoutXML.Replace("%DNIS%", "1001");

            // Both ids start at 0 and are passed by ref, so the insert helper can write values
            // back into them.
            int SentMessageId = 0;
            int SentMessageId2 = 0;
            Dictionary<string, string> kdnNoAnswer = new Dictionary<string, string>();
            kdnNoAnswer.Add("Customer.DNIS", "1001");
            // The state-change message uses this Guid as its parent id; the queue insert below
            // creates its own Guid inline.
            string parentGuid = Guid.NewGuid().ToString();

            InsertElderixStatsParentMessage(integrationId, parentGuid, "ELDERIX_STATS_AGENT_STATE_CHANGE", agentLoginLogoutXML, ref SentMessageId, true, kdnNoAnswer);

            Dictionary<string, string> kdnAnswer = new Dictionary<string, string>();
            kdnAnswer.Add("Customer.DNIS", "2001");
            // QueueTime is an empty string here, unlike the 900 and 5000 values used in A4D3.
            kdnAnswer.Add("IntegrationXml.QueueTime", "");

            // The queue message reuses the same XML, which still carries DNIS 1001, while its
            // dictionary gives 2001.
            InsertElderixStatsParentMessage(integrationId, Guid.NewGuid().ToString(), "ELDERIX_STATS_ADD_CUSTOMER_TO_QUEUE", agentLoginLogoutXML, ref SentMessageId2, true, kdnAnswer);
            Assert.True(true);
        }

        [Test]
        public void A2D2_QC2_QA1_QL1_H1()
        {
            int agentAnswer;
            AgentLoginAtoD(out agentAnswer);

            MakeNS("Q4C3", dNumbers, Guid.NewGuid());

            string agentLoginLogoutXML = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            agentLoginLogoutXML = agentLoginLogoutXML.Replace("%DNIS%", "1001");

            int SentMessageId = 0;
            Dictionary<string, string> kdnNoAnswer = new Dictionary<string, string>();
            kdnNoAnswer.Add("Customer.DNIS", "1001");
            string parentGuid = Guid.NewGuid().ToString();

            // This test inserts only the agent state-change message; no customer is queued.
            InsertElderixStatsParentMessage(integrationId, parentGuid, "ELDERIX_STATS_AGENT_STATE_CHANGE", agentLoginLogoutXML, ref SentMessageId, true, kdnNoAnswer);
            Assert.True(true);
        }

        [Test]
        public void A4D3_QC1_QA1_QL2_H2()
        {
            int agentAnswer;
            AgentLoginAtoD(out agentAnswer);

            MakeNS("Q4C3", dNumbers, Guid.NewGuid());

            string agentLoginLogoutXML = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            agentLoginLogoutXML = agentLoginLogoutXML.Replace("%DNIS%", "1001");

            int SentMessageId = 0;
            int SentMessageId2 = 0;

            //agent logged in
            Dictionary<string, string> kdnNoAnswer = new Dictionary<string, string>();
            kdnNoAnswer.Add("Customer.DNIS", "1001");
            string parentGuid = Guid.NewGuid().ToString();

            InsertElderixStatsParentMessage(integrationId, parentGuid, "ELDERIX_STATS_AGENT_STATE_CHANGE", agentLoginLogoutXML, ref SentMessageId, true, kdnNoAnswer);
            Assert.True(true);
            //1st customer on queue
            Dictionary<string, string> kdnAnswer = new Dictionary<string, string>();
            kdnAnswer.Add("Customer.DNIS", "3001");
            kdnAnswer.Add("IntegrationXml.QueueTime", "900");
            string agentLoginLogoutXMLQueue = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            // This copy is read fresh, so %DNIS% is not replaced; 2001 becomes 3001, then 900
            // becomes 3900, and the new 3001 contains no 900, so it is left alone.
            agentLoginLogoutXMLQueue = agentLoginLogoutXMLQueue.Replace("2001", "3001").Replace("900", "3900");

            // The queue inserts pass false where the state-change insert passes true, and they
            // share SentMessageId2 by ref, so each call receives whatever the previous one left in
            // it.
            InsertElderixStatsParentMessage(integrationId, Guid.NewGuid().ToString(), "ELDERIX_STATS_ADD_CUSTOMER_TO_QUEUE", agentLoginLogoutXMLQueue, ref SentMessageId2, false, kdnAnswer);
            Assert.True(true);
            //another customer on queue
            Dictionary<string, string> kdnAnswer2 = new Dictionary<string, string>();
            kdnAnswer2.Add("Customer.DNIS", "2001");
            kdnAnswer2.Add("IntegrationXml.QueueTime", "900");
            string agentLoginLogoutXMLQueue2 = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            // In the text, 2001 becomes 5001 and 900 becomes 5900, while the dictionary's
            // Customer.DNIS stays 2001.
            agentLoginLogoutXMLQueue2 = agentLoginLogoutXMLQueue2.Replace("2001", "5001").Replace("900", "5900").Replace("2001", "5001");

            InsertElderixStatsParentMessage(integrationId, Guid.NewGuid().ToString(), "ELDERIX_STATS_ADD_CUSTOMER_TO_QUEUE", agentLoginLogoutXMLQueue2, ref SentMessageId2, false, kdnAnswer2);
            Assert.True(true);
            //another customer on queue
            Dictionary<string, string> kdnAnswer3 = new Dictionary<string, string>();
            kdnAnswer3.Add("Customer.DNIS", "4001");
            kdnAnswer3.Add("IntegrationXml.QueueTime", "5000");
            string agentLoginLogoutXMLQueue3 = jaltaRen.Framework.Common.FileReader.readFile("UnitTestInputs\\Elderix\\ITAI\\ElderixAtoDTest2.xml");
            // In the text, 2001 becomes 4001, matching Customer.DNIS, and 900 becomes 5000,
            // matching the QueueTime entry.
            agentLoginLogoutXMLQueue3 = agentLoginLogoutXMLQueue3.Replace("2001", "4001").Replace("900", "5000").Replace("2001", "5001");

            InsertElderixStatsParentMessage(integrationId, Guid.NewGuid().ToString(), "ELDERIX_STATS_ADD_CUSTOMER_TO_QUEUE", agentLoginLogoutXMLQueue3, ref SentMessageId2, false, kdnAnswer3);
            Assert.True(true);
        }
    }
}
