/*
 * Tests email routing through queues with account codes: it sets up an email media server, one
 * agent shared by two agent groups, each group behind its own queue, and two account codes. It
 * then feeds every line of a recorded call-record file into the injector and passes the resulting
 * conversation summary to a separate validation method.
 */
using System;
using System.Linq;
using jaltaRen.BAL.DataAnalysis.CallRecordLinking;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Mcc;
using NodeTypeEnum = jaltaRen.BAL.NodeTypes;
using jaltaRen.UnitTests.Common;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.MCC
{
    public partial class MccCdrTests: GenericSipTestBase
    {
        [Test]
        public void AcdEmailWithMultipleConversationWithAccountCode()
        {
            // The same node number ties the server, agent, groups and injected records to one
            // node.
            var nodeNumber = 1;
            // Create EMD SERVER
            MCCMediaServer mediaServer = CreateMccMediaServer(nodeNumber, NodeTypeEnum.MCCEmail);

            MCCAgent mccAgent = CreateMccAgent(nodeNumber, 6001, "Alex","Sample");

            AgentGrp opAg1 = CreateAgentGroup(new Guid("3901A951-763E-405C-A2C9-066E898AD53B"), nodeNumber, "251", "ag1", new[] { mccAgent });
            CreateMccQueue(mediaServer.PKey, "601", "601", "EmailQueue1", new[] { opAg1 });

            // This group holds the same agent as the first, so that agent serves both queues.
            AgentGrp opAg2 = CreateAgentGroup(new Guid("A84E88DA-5411-47DA-B6A0-2BD4957DA2C9"), nodeNumber, "252", "ag1", new[] { mccAgent });
            CreateMccQueue(mediaServer.PKey, "602", "602", "EmailQueue2", new[] { opAg2 });

            CreateAccountCode("25003", "25003", false);
            CreateAccountCode("25002", "25002", false);

            // ReadWrite sharing lets the file open even while another handle has it open for
            // writing.
            using (var file = new System.IO.StreamReader(new System.IO.FileStream(@".\Offboard\CallRecords\AcdEmailWithMultipleConversationWithAccountCode.txt", System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite)))
            {
                while (!file.EndOfStream || file.Peek() > 0)
                {
                    var readLine = file.ReadLine();
                    // ReadLine returns null at end of stream, so this check avoids injecting a
                    // null record.
                    if (readLine != null)
                        InjectMccRecord(readLine, nodeNumber);
                }
            }

            var connectionSummary = GetConversationSummary("");

            // Materialising the summary once gives the validator a list it can index and enumerate
            // repeatedly.
            var conversationDetailSegments = connectionSummary.ToList();
            AcdEmailWithMultipleConversationWithAccountCode_ValidateCDR_Conv1(conversationDetailSegments, "AcdEmailWithMultipleConversationWithAccountCode");
        }

    }
}
