/*
 * Replays scripted sequences of raw records through InjectRecord and checks, at fixed checkpoints,
 * the state that agents and extensions report through GetOverridingState.
 * AdditionalInitializaitons builds the configuration the tests depend on: three agents numbered
 * 2201 to 2203 under the value "2", all linked to one group, which is linked to one queue. Init,
 * which NUnit runs before every test, looks up those three agents with the same "2" and numbers
 * and stores them in Agent1 to Agent3. Each test must inject its records in the given order,
 * because every assertion reads the state left by all the records injected before it.
 */
using System;
using jaltaRen.UnitTests.Common;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Statistics.Agents;
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis;

namespace BAL.DataAnalysis.UnitTests.Conferences
{
    /// <summary>
    /// StatisticTesterBase declares the overridden Init and AdditionalInitializaitons. The members
    /// yf, m_stats, InjectRecord, extn, extn2 and extn3 used here are not declared in this class.
    /// </summary>
    [TestFixture()]
    class Conferences : StatisticTesterBase
    {
        /// <summary>
        /// Each add call returns a Guid that is kept only so the link calls below can refer to the
        /// same items. The link calls must therefore stay after the adds that produce their ids.
        /// </summary>
        public override void AdditionalInitializaitons()
        {
            // Init looks up the agents with the same "2" and the numbers 2201, 2202 and 2203 used
            // here. The two places must change together, or Init's IsNotNull assertions will have
            // no matching agent to find.
            Guid agentId1 = yf.AddAgent(Global.YoursiteDS, 2201, true, false, "2");           
            // The second and third agents differ from the first only in their number, so any
            // behaviour the tests expect to differ between Agent1, Agent2 and Agent3 comes from
            // the injected records, not from this setup.
            Guid agentId2 = yf.AddAgent(Global.YoursiteDS, 2202, true, false, "2");
            Guid agentId3 = yf.AddAgent(Global.YoursiteDS, 2203, true, false, "2");
            // The group id returned here is the one that all three link calls and the queue link
            // use. Any new agent that should share the queue must be linked to this same id.
            Guid agentGroupId = yf.AddAgentGroup(Global.YoursiteDS, 302, 0);
            Guid queueId = yf.AddQueue(Global.YoursiteDS, "P403", "4002");
            // All three agent ids go into the single group. The last call then attaches that group
            // to the queue with the value 1, so the queue reaches the agents only through the
            // group.
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId1, agentGroupId);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId2, agentGroupId);
            yf.AddAgentToAgentGroup(Global.YoursiteDS, agentId3, agentGroupId);
            yf.AddAgentGroupToQueue(Global.YoursiteDS, agentGroupId, queueId, 1);
        }

        /// <summary>
        /// Init reassigns these before every test, so a test never sees an agent object stored by
        /// an earlier test. They are typed VoiceAgent because Init casts the lookup results to that
        /// type.
        /// </summary>
        protected VoiceAgent Agent1;
        protected VoiceAgent Agent2;
        protected VoiceAgent Agent3;

        [SetUp]
        public override void Init()
        {
            // base.Init runs before the lookups. The lookups read m_stats, which this class never
            // assigns, so base.Init must stay first.
            base.Init();
            
            // If the lookup returns an object that is not a VoiceAgent, the explicit cast throws
            // InvalidCastException. A null result passes the cast and is caught by the IsNotNull
            // assertion that follows. Either way setup fails, and so does every test in the
            // fixture.
            Agent1 = (VoiceAgent)m_stats.GetAgentByReportingDN("2", "2201");
            Assert.IsNotNull(Agent1);
            // Same lookup for 2202. Its non-null check must pass before the third lookup runs,
            // because a failed NUnit assertion stops the method at that point.
            Agent2 = (VoiceAgent)m_stats.GetAgentByReportingDN("2", "2202");
            Assert.IsNotNull(Agent2);
            // Same lookup for 2203. Agent3 is assigned here, but none of the tests below read it.
            Agent3 = (VoiceAgent)m_stats.GetAgentByReportingDN("2", "2203");
            Assert.IsNotNull(Agent3);
        }

        /// <summary>
        /// Runs a long sequence of records through the single-argument InjectRecord overload only.
        /// The expected states of extn, extn2 and extn3 are checked at several points along the
        /// way.
        /// </summary>
        [Test()]
        public void ExtensionsConferenceTest()
        {
            // The first five records lead to the first checkpoint. Moving any of them after the
            // assertions below would change which state those assertions see.
            InjectRecord("--y151317|29|1|50|1000-|181160676|3008|158|7|17|0111218BC9D8000425B7|||");
            InjectRecord("--y151318|30|1|49|1500-|181167460|3010|197|10|18|7|9204|1000|Test Extension 1|1500||17|7|9204|||1500||0|7|9204|||||0|1500|0111218BC9D8000425B7|||7|9204|||1500||0|");
            InjectRecord("--y151318|31|1|49|1000-|181160676|3003|32|1|17|7|9204|1500|Test Extension 2|1500||18|7|9204|||1500||0|0111218BC9D8000425B7|||");
            InjectRecord("26H1513211500          00");
            InjectRecord("27I1513211000          00");
            // First checkpoint. extn is expected to be Outbound, extn2 NonACD, and extn3 still
            // Available. This same triple opens the two transfer tests as well.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            // These two records and the short record after them are expected to move extn2 alone,
            // from NonACD to NonACDHold. The next checkpoint confirms that extn and extn3 keep
            // their earlier states.
            InjectRecord("--y151319|32|1|49|1500-|181167460|3005|78|2|18|7|9204|1000|Test Extension 1|1500||17|7|9204|1500|Test Extension 2|1500||0|0111218BC9D8000425B7|||");
            InjectRecord("--y151319|33|1|49|1000-|181160676|3005|73|2|17|7|9204|1500|Test Extension 2|1500||18|7|9204|1500|Test Extension 2|1500||18|0111218BC9D8000425B7|||");
            InjectRecord("33N1513251500          00");
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            // This one record is enough to move extn from Outbound to OutboundHold, so its effect
            // is asserted immediately, before any later record can change it.
            InjectRecord("--y151323|34|1|50|1000-|181160676|3007|133|5|17|0111218BC9D8000425B7|||");
            Assert.AreEqual(AgentStates.OutboundHold, extn.GetOverridingState());
            // The records from here until the next assertion are not checked one by one. A mistake
            // in how any of them is handled shows up only at the later checkpoints.
            InjectRecord("--y151323|35|1|50|1500-|181167460|3008|150|7|18|0111218BC9D800042631|0111218BC9D8000425B7||");
            InjectRecord("--y151329|36|1|49|2000-|181174244|3010|197|10|19|7|9204|1500|Test Extension 2|2000||18|7|9204|||2000||0|7|9204|||||0|2000|0111218BC9D800042631|||7|9204|||2000||0|");
            InjectRecord("--y151329|37|1|49|1500-|181167460|3003|32|1|18|7|9204|2000|Test Extension 3|2000||19|7|9204|||2000||0|0111218BC9D800042631|0111218BC9D8000425B7||");
            InjectRecord("41H1513332000          00");
            InjectRecord("--y151331|38|1|49|2000-|181174244|3005|78|2|19|7|9204|1500|Test Extension 2|2000||18|7|9204|2000|Test Extension 3|2000||0|0111218BC9D800042631|||");
            InjectRecord("--y151331|39|1|49|1500-|181167460|3005|73|2|18|7|9204|2000|Test Extension 3|2000||19|7|9204|2000|Test Extension 3|2000||19|0111218BC9D800042631|0111218BC9D8000425B7||");
            InjectRecord("47O1513381500          00");
            InjectRecord("--y151335|40|1|50|2000-|181174244|3007|133|5|19|0111218BC9D800042631|||");
            InjectRecord("--y151335|41|1|50|1500-|181167460|3008|150|7|18|0111218BC9D800042724|0111218BC9D800042631||");
            // From here, each longer record is followed by three shorter ones that carry the
            // counter values 1, 2 and 3 in their trailing fields. Three such groups follow.
            InjectRecord("--y151339|42|1|52|1500-|181167460|3002|18|2|18|7|9204|1500|Test Extension 2|||0|7|9204|1500|Test Extension 2|||0|3|0111218BC9D800042724|0111218BC9D8000425B7|0111218BC9D800042631|");
            InjectRecord("--y151339|43|1|53|1500-|181167460|3002|18|2|18|9212|1500|Test Extension 2|18|||3|1|");
            InjectRecord("--y151339|44|1|53|1500-|181167460|3002|18|2|18|9212|2000|Test Extension 3|19|||3|2|");
            InjectRecord("--y151339|45|1|53|1500-|181167460|3002|18|2|18|9212|1000|Test Extension 1|17|||3|3|");
            InjectRecord("--y151339|46|1|52|2000-|181174244|3002|13|2|19|7|9204|1500|Test Extension 2|||18|7|9204|2000|Test Extension 3|||0|3|0111218BC9D800042724|0111218BC9D800042631||");
            InjectRecord("--y151339|47|1|53|2000-|181174244|3002|13|2|19|9212|1500|Test Extension 2|18|||3|1|");
            InjectRecord("--y151339|48|1|53|2000-|181174244|3002|13|2|19|9212|2000|Test Extension 3|19|||3|2|");
            InjectRecord("--y151339|49|1|53|2000-|181174244|3002|13|2|19|9212|1000|Test Extension 1|17|||3|3|");
            InjectRecord("--y151339|50|1|52|1000-|181160676|3002|13|2|17|7|9204|1500|Test Extension 2|||18|7|9204|1000|Test Extension 1|||0|3|0111218BC9D800042724|0111218BC9D8000425B7||");
            // This assertion sits between the third longer record and its three followers. It
            // expects extn to be Outbound both before those followers and, in the check further
            // down, after them.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            InjectRecord("--y151339|51|1|53|1000-|181160676|3002|13|2|17|9212|1500|Test Extension 2|18|||3|1|");
            InjectRecord("--y151339|52|1|53|1000-|181160676|3002|13|2|17|9212|2000|Test Extension 3|19|||3|2|");
            InjectRecord("--y151339|53|1|53|1000-|181160676|3002|13|2|17|9212|1000|Test Extension 1|17|||3|3|");
            // Final checkpoint. extn is still Outbound and extn3 has moved from Available to
            // NonACD. extn2 is not asserted at the end of this test.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn3.GetOverridingState());
        }

        /// <summary>
        /// Starts with records laid out the same way as the conference test, and repeats its first
        /// three checkpoints. The sequence then takes a different path before the final checkpoint.
        /// </summary>
        [Test()]
        public void ExtensionsSupervisedTransfer()
        {
            InjectRecord("--y170313|96|1|50|1000-|181160676|3008|158|7|23|0111218BC9D8000628FA|||");
            InjectRecord("--y170314|97|1|49|1500-|181167460|3010|197|10|24|7|9204|1000|Test Extension 1|1500||23|7|9204|||1500||0|7|9204|||||0|1500|0111218BC9D8000628FA|||7|9204|||1500||0|");
            InjectRecord("--y170314|98|1|49|1000-|181160676|3003|32|1|23|7|9204|1500|Test Extension 2|1500||24|7|9204|||1500||0|0111218BC9D8000628FA|||");
            InjectRecord("56H1703181500          00");
            InjectRecord("57I1703181000          00");
            // Same expected triple as the first checkpoint of the conference test: Outbound,
            // NonACD and Available.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            InjectRecord("--y170317|99|1|49|1500-|181167460|3005|78|2|24|7|9204|1000|Test Extension 1|1500||23|7|9204|1500|Test Extension 2|1500||0|0111218BC9D8000628FA|||");
            InjectRecord("--y170317|01|1|49|1000-|181160676|3005|73|2|23|7|9204|1500|Test Extension 2|1500||24|7|9204|1500|Test Extension 2|1500||24|0111218BC9D8000628FA|||");
            InjectRecord("60N1703211500          00");
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            InjectRecord("--y170319|02|1|50|1000-|181160676|3007|133|5|23|0111218BC9D8000628FA|||");
            // As in the conference test, one record moves extn to OutboundHold, and this is
            // asserted right after it.
            Assert.AreEqual(AgentStates.OutboundHold, extn.GetOverridingState());
            // The records from here until the final checkpoint are not checked in between. The end
            // states are the only evidence of how they were handled.
            InjectRecord("--y170319|03|1|50|1500-|181167460|3008|150|7|24|0111218BC9D800062972|0111218BC9D8000628FA||");
            InjectRecord("--y170321|04|1|49|2000-|181174244|3010|197|10|25|7|9204|1500|Test Extension 2|2000||24|7|9204|||2000||0|7|9204|||||0|2000|0111218BC9D800062972|||7|9204|||2000||0|");
            InjectRecord("--y170322|05|1|49|1500-|181167460|3003|32|1|24|7|9204|2000|Test Extension 3|2000||25|7|9204|||2000||0|0111218BC9D800062972|0111218BC9D8000628FA||");
            InjectRecord("66H1703262000          00");
            InjectRecord("--y170324|06|1|49|2000-|181174244|3005|78|2|25|7|9204|1500|Test Extension 2|2000||24|7|9204|2000|Test Extension 3|2000||0|0111218BC9D800062972|||");
            InjectRecord("--y170325|07|1|49|1500-|181167460|3005|73|2|24|7|9204|2000|Test Extension 3|2000||25|7|9204|2000|Test Extension 3|2000||25|0111218BC9D800062972|0111218BC9D8000628FA||");
            // The sequence departs from the conference test here. This record has an extra
            // trailing character compared with the short records before it, and only three more
            // records follow it before the final checkpoint.
            InjectRecord("80J1703381500          002");
            InjectRecord("--y170337|08|1|50|1500-|181167460|3012|238|6|24|0|0111218BC9D800062AD6|0111218BC9D8000628FA|0111218BC9D800062972|");
            InjectRecord("--y170337|09|1|49|1000-|181160676|3005|97|2|23|7|9204|2000|Test Extension 3|||25|7|9204|1500|Test Extension 2|||0|0111218BC9D800062AD6|0111218BC9D8000628FA||");
            InjectRecord("--y170337|10|1|49|2000-|181174244|3005|97|2|25|7|9204|1000|Test Extension 1|1500||23|7|9204|1500|Test Extension 2|1500||0|0111218BC9D800062AD6|0111218BC9D800062972||");
            // Final checkpoint. extn stays Outbound, extn2 goes back to Available, and extn3 ends
            // as NonACD.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn3.GetOverridingState());
        }

        /// <summary>
        /// Shares its opening records and first three checkpoints with the supervised transfer
        /// test. It expects the same end states after a differently ordered sequence.
        /// </summary>
        [Test()]
        public void ExtensionsBlindTransfer()
        {
            InjectRecord("--y173026|93|1|50|1000-|181160676|3008|158|7|44|0111218BC9D80006A899|||");
            InjectRecord("--y173026|94|1|49|1500-|181167460|3010|197|10|45|7|9204|1000|Test extension 1|1500||44|7|9204|||1500||0|7|9204|||||0|1500|0111218BC9D80006A899|||7|9204|||1500||0|");
            InjectRecord("--y173026|95|1|49|1000-|181160676|3003|32|1|44|7|9204|1500|Test extension 2|1500||45|7|9204|||1500||0|0111218BC9D80006A899|||");
            InjectRecord("31H1730291500          00");
            InjectRecord("32I1730291000          00");
            // Same opening triple as the other extension tests.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            InjectRecord("--y173026|96|1|49|1500-|181167460|3005|78|2|45|7|9204|1000|Test extension 1|1500||44|7|9204|1500|Test extension 2|1500||0|0111218BC9D80006A899|||");
            InjectRecord("--y173026|97|1|49|1000-|181160676|3005|73|2|44|7|9204|1500|Test extension 2|1500||45|7|9204|1500|Test extension 2|1500||45|0111218BC9D80006A899|||");
            InjectRecord("35N1730311500          00");
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACDHold, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn3.GetOverridingState());
            InjectRecord("--y173029|98|1|50|1000-|181160676|3007|133|5|44|0111218BC9D80006A899|||");
            // One record again moves extn to OutboundHold before anything else is injected.
            Assert.AreEqual(AgentStates.OutboundHold, extn.GetOverridingState());
            InjectRecord("--y173029|99|1|50|1500-|181167460|3008|150|7|45|0111218BC9D80006A8D5|0111218BC9D80006A899||");
            InjectRecord("--y173041|01|1|49|2000-|181174244|3010|197|10|46|7|9204|1500|Test extension 2|2000||45|7|9204|||2000||0|7|9204|||||0|2000|0111218BC9D80006A8D5|||7|9204|||2000||0|");
            InjectRecord("--y173041|02|1|49|1500-|181167460|3003|32|1|45|7|9204|2000|Test extension 3|2000||46|7|9204|||2000||0|0111218BC9D80006A8D5|0111218BC9D80006A899||");
            // This short record with the extra trailing character comes after only two records of
            // the second leg. In the supervised transfer test, the matching record comes after
            // more of that leg has been injected.
            InjectRecord("77J1731121500          002");
            // The four records after it mix longer records for the three parties with one short
            // record. Their relative order is part of what this test exercises.
            InjectRecord("--y173110|03|1|49|1000-|181160676|3003|56|1|44|7|9204|2000|Test extension 3|1500||46|7|9204|1500|Test extension 2|1500||0|0111218BC9D80006AC07|0111218BC9D80006A899||");
            InjectRecord("--y173110|04|1|49|2000-|181174244|3010|217|10|46|7|9204|1000|Test extension 1|1500||44|7|9204|1500|Test extension 2|1500||0|7|9204|||||0|1500|0111218BC9D80006AC07|0111218BC9D80006A8D5||7|9204|1500|Test extension 2|1500||0|");
            InjectRecord("--y173110|05|1|50|1500-|181167460|3012|238|6|45|0|0111218BC9D80006AC07|0111218BC9D80006A899|0111218BC9D80006A8D5|");
            InjectRecord("81H1731152000          00");
            InjectRecord("--y173112|06|1|49|2000-|181174244|3005|78|2|46|7|9204|1000|Test extension 1|1500||44|7|9204|2000|Test extension 3|1500||0|0111218BC9D80006AC07|||");
            InjectRecord("--y173114|07|1|49|1000-|181160676|3005|73|2|44|7|9204|2000|Test extension 3|1500||46|7|9204|2000|Test extension 3|1500||46|0111218BC9D80006AC07|||");
            // The end states match the supervised transfer test. Both orderings must therefore
            // leave extn Outbound, extn2 Available and extn3 NonACD.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.Available, extn2.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn3.GetOverridingState());
        }

        /// <summary>
        /// Uses the two-argument InjectRecord overload with "1" or "2" as the first argument. It
        /// checks Agent1 and Agent2 from Init rather than the extn fields, taking Agent2 through a
        /// series of states one checkpoint at a time.
        /// </summary>
        [Test()]
        public void TFS218706()
        {
            // Both flags are set before any record is injected, so every record in this test is
            // processed with both agents marked as hotdesking. Agent3 is left unchanged.
            Agent1.IsHotdesking = true;
            Agent2.IsHotdesking = true;
            Agent2.GetOverridingState();
            // Two records passed with "2" lead to the first checkpoint.
            InjectRecord("2", "90A1011571500   2202   00");
            InjectRecord("2", "92Q1011584020000010000");

            // Agent2 is expected to be Available after those two records and before any of the
            // records marked as the call.
            Assert.AreEqual(AgentStates.Available, Agent2.GetOverridingState());

            // The trailing comments label this block. After it, Agent2 is expected to be in ACD
            // state.
            InjectRecord("1", "--y101309|43|1|50|1101-|185418132|3008|158|7|153|0111218BC9D8003362AC|||");//call
            InjectRecord("2", "65T101310P402   2202   00");//login to queue
            InjectRecord("2", "--y101309|44|4|50|4002-|185294844|3030|357|10|154|0|7|9204|1101|Test Agent 1|4002||153|7|9204|||||0|0111218BC9D8003362AC|||");
            InjectRecord("2", "--y101309|45|1|49|2202-|185345300|3010|385|10|154|7|9204|1101|Test Agent 1|4002||153|7|9204|4002||4002||0|7|9204|3002|AgentGroup - 3002|4002||0|4002|0111218BC9D8003362AC|||7|9204|4002||4002||0|");
            InjectRecord("2", "--y101309|46|4|53|4002-|185294844|3030|293|6|154|0|7|9204|3002|AgentGroup - 3002|||0|7|9204|2202|Test Agent 2|||154|0111218BC9D8003362AC|||");
            // The only record in this block passed with "1" other than the first one. It sits
            // between records passed with "2", and the order across the two values is kept exactly
            // as written.
            InjectRecord("1", "--y101309|47|1|49|1101-|185418132|3003|32|1|153|7|9204|4002||4002||154|7|9204|||4002||0|0111218BC9D8003362AC|||");
            InjectRecord("2", "71G101315P402   2202   00");

            Assert.AreEqual(AgentStates.ACD, Agent2.GetOverridingState());

            // The next four records, alternating between "1" and "2", are expected to move Agent2
            // from ACD to ACDHold.
            InjectRecord("1", "72I1013151101          00");
            InjectRecord("2", "--y101314|48|1|49|2202-|185345300|3005|78|2|154|7|9204|1101|Test Agent 1|4002||153|7|9204|2202|Test Agent 2|4002||0|0111218BC9D8003362AC|||");
            InjectRecord("1", "--y101314|49|1|49|1101-|185418132|3005|73|2|153|7|9204|2202|Test Agent 2|4002||154|7|9204|2202|Test Agent 2|4002||154|0111218BC9D8003362AC|||");
            InjectRecord("2", "78N1013212202   2202   00");

            Assert.AreEqual(AgentStates.ACDHold, Agent2.GetOverridingState());

            // These three records are followed by no assertion. Their effect is checked only
            // through the consult state two checkpoints later.
            InjectRecord("1", "--y101320|50|1|50|1101-|185418132|3007|133|5|153|0111218BC9D8003362AC|||");
            InjectRecord("2", "--y101320|51|1|50|2202-|185345300|3007|142|5|0|0111218BC9D8003362AC|||");
            InjectRecord("1", "--y101320|52|1|50|1101-|185418132|3007|137|5|153|0111218BC9D8003362AC|||");

            InjectRecord("2", "--y101349|53|1|49|2202-|185345300|3010|201|10|155|7|9204|1101|Test Agent 1|4002||153|7|9204|4002||4002||0|7|9204|||||0|4002|0111218BC9D8003362AC|||7|9204|4002||4002||0|");
            InjectRecord("1", "--y101349|54|1|49|1101-|185418132|3003|32|1|153|7|9204|2202|Test Agent 2|4002||155|7|9204|||4002||0|0111218BC9D8003362AC|||");
            InjectRecord("2", "19O1014012202   2202   00");

            // After the two longer records and the short record, Agent2 is expected to be
            // OnAcdCallConsult.
            Assert.AreEqual(AgentStates.OnAcdCallConsult, Agent2.GetOverridingState());

            // Three more records move Agent2 from consult to OnAcdCallTransfer.
            InjectRecord("2", "--y101359|55|1|49|2202-|185345300|3005|78|2|155|7|9204|1101|Test Agent 1|4002||153|7|9204|2202|Test Agent 2|4002||0|0111218BC9D8003362AC|||");
            InjectRecord("1", "--y101359|56|1|49|1101-|185418132|3005|73|2|153|7|9204|2202|Test Agent 2|4002||155|7|9204|2202|Test Agent 2|4002||155|0111218BC9D8003362AC|||");
            InjectRecord("2", "61L1014422202   2202   00");

            Assert.AreEqual(AgentStates.OnAcdCallTransfer, Agent2.GetOverridingState());

            // The five records up to the next checkpoint include one with free text after the
            // numbers. Together they are expected to return Agent2 to Available.
            InjectRecord("2", "62J1014421101          002");
            InjectRecord("2", "--y101440|57|1|49|2202-|185345300|3001|10|6|155|1|0111218BC9D8003362AC|||");
            InjectRecord("1", "--y101441|58|1|49|1101-|185418132|3001|5|6|153|0|0111218BC9D8003362AC|||");
            InjectRecord("2", "--m1014502202   2202   0010.47.24.40:60764ak2             User Action");
            InjectRecord("2", "73M1014512202   2202   00");

            Assert.AreEqual(AgentStates.Available, Agent2.GetOverridingState());

            // The next three records lead to the first check on Agent1 in this test, which is
            // expected to be Available.
            InjectRecord("2", "--y101450|59|1|50|2202-|185345300|3018|322|6|0|");
            InjectRecord("1", "--y101507|60|1|50|1101-|185418132|3017|278|11|0|");
            InjectRecord("2", "91A1015081101   2201   00");

            Assert.AreEqual(AgentStates.Available, Agent1.GetOverridingState());

            // A single record with no assertion after it. The hotdesking part that follows starts
            // from whatever state it leaves.
            InjectRecord("2", "--y101507|64|1|50|2201-|185336364|3015|270|6|0|");

            //Hotdesking!
            InjectRecord("2", "--y101523|67|1|50|2201-|185336364|3008|158|7|159|0111218BC9D800336D2C|||");
            // Every record from here on is passed with "2", including those that name Test Agent
            // 1.
            InjectRecord("2", "--y101523|68|1|49|2202-|185345300|3010|197|10|160|7|9204|2201|Test Agent 1|2202||159|7|9204|||2202||0|7|9204|||||0|2202|0111218BC9D800336D2C|||7|9204|||2202||0|");
            InjectRecord("2", "--y101523|69|1|49|2201-|185336364|3003|32|1|159|7|9204|2202|Test Agent 2|2202||160|7|9204|||2202||0|0111218BC9D800336D2C|||");
            InjectRecord("2", "31H1015402202   2202   00");
            InjectRecord("2", "32I1015402201   2201   00");
            // The same Outbound and NonACD pair that extn and extn2 show at the start of the
            // extension tests, reached here by Agent1 and Agent2 with hotdesking set.
            Assert.AreEqual(AgentStates.Outbound, Agent1.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, Agent2.GetOverridingState());

            InjectRecord("2", "--y101539|70|1|49|2202-|185345300|3005|78|2|160|7|9204|2201|Test Agent 1|2202||159|7|9204|2202|Test Agent 2|2202||0|0111218BC9D800336D2C|||");
            InjectRecord("2", "--y101539|71|1|49|2201-|185336364|3005|73|2|159|7|9204|2202|Test Agent 2|2202||160|7|9204|2202|Test Agent 2|2202||160|0111218BC9D800336D2C|||");
            InjectRecord("2", "40N1015472202   2202   00");

            // After three more records, Agent2 is expected to be NonACDHold, just as extn2 is at
            // the matching point of the extension tests.
            Assert.AreEqual(AgentStates.NonACDHold, Agent2.GetOverridingState());

            InjectRecord("2", "--y101546|72|1|50|2201-|185336364|3007|133|5|159|0111218BC9D800336D2C|||");

            // One record moves Agent1 to OutboundHold and is checked immediately.
            Assert.AreEqual(AgentStates.OutboundHold, Agent1.GetOverridingState());

            // The seven records up to the last assertion have no checkpoints of their own.
            InjectRecord("2", "--y101546|73|1|50|2202-|185345300|3007|142|5|0|0111218BC9D800336D2C|||");
            InjectRecord("2", "--y101546|74|1|50|2201-|185336364|3007|137|5|159|0111218BC9D800336D2C|||");
            InjectRecord("2", "--y101616|75|1|49|2202-|185345300|3010|201|10|161|7|9204|2201|Test Agent 1|2202||159|7|9204|||2202||0|7|9204|||||0|2202|0111218BC9D800336D2C|||7|9204|||2202||0|");
            InjectRecord("2", "--y101616|76|1|49|2201-|185336364|3003|32|1|159|7|9204|2202|Test Agent 2|2202||161|7|9204|||2202||0|0111218BC9D800336D2C|||");
            InjectRecord("2", "77O1016242202   2202   00");

            InjectRecord("2", "--y101623|77|1|49|2202-|185345300|3005|78|2|161|7|9204|2201|Test Agent 1|2202||159|7|9204|2202|Test Agent 2|2202||0|0111218BC9D800336D2C|||");
            InjectRecord("2", "--y101623|78|1|49|2201-|185336364|3005|73|2|159|7|9204|2202|Test Agent 2|2202||161|7|9204|2202|Test Agent 2|2202||161|0111218BC9D800336D2C|||");

            // The test ends with Agent2 expected to be NonACD again. Agent1's final state is not
            // asserted.
            Assert.AreEqual(AgentStates.NonACD, Agent2.GetOverridingState());
        }

        /// <summary>
        /// Mixes the single-argument overload with the "2" overload, using "2" for the records that
        /// name 2202. Only the end states of extn, Agent2 and extn3 are asserted.
        /// </summary>
        [Test()]
        public void TFS169426_NonACD()
        {
            // No checkpoint follows any of the records until the very end. Every intermediate
            // state is taken on trust, and only the final triple is checked.
            InjectRecord("--y152433|06|1|50|1000-|193218868|3008|158|7|291|0111218BC9D80039166C|||");
            InjectRecord("2", "--y152434|07|1|49|2202-|193147252|3010|197|10|292|7|9204|1101|Test Agent 1|2202||291|7|9204|||2202||0|7|9204|||||0|2202|0111218BC9D80039166C|||7|9204|||2202||0|");
            InjectRecord("--y152434|08|1|49|1000-|193218868|3003|32|1|291|7|9204|2202|Test Agent 2|2202||292|7|9204|||2202||0|0111218BC9D80039166C|||");
            InjectRecord("2", "48H1524382202   2202   00");

            InjectRecord("49I1524381000          00");
            InjectRecord("--y152437|09|1|49|2202-|193147252|3005|78|2|292|7|9204|1000|Test Agent 1|2202||291|7|9204|2202|Test Agent 2|2202||0|0111218BC9D80039166C|||");
            InjectRecord("--y152438|10|1|49|1000-|193218868|3005|73|2|291|7|9204|2202|Test Agent 2|2202||292|7|9204|2202|Test Agent 2|2202||292|0111218BC9D80039166C|||");
            InjectRecord("2", "51N1524392202   2202   00");
            
            InjectRecord("--y152438|11|1|50|1000-|193218868|3007|133|5|291|0111218BC9D80039166C|||");
            InjectRecord("2", "--y152438|12|1|50|2202-|193147252|3008|150|7|292|0111218BC9D8003916CB|0111218BC9D80039166C||");
            InjectRecord("--y152444|13|1|49|2000-|193233228|3010|197|10|293|7|9204|2202|Test Agent 2|2000||292|7|9204|||2000||0|7|9204|||||0|2000|0111218BC9D8003916CB|||7|9204|||2000||0|");
            InjectRecord("2", "--y152444|14|1|49|2202-|193147252|3003|32|1|292|7|9204|2000|Test Agent 3|2000||293|7|9204|||2000||0|0111218BC9D8003916CB|0111218BC9D80039166C||");
            InjectRecord("59H1524462000          00");
            InjectRecord("--y152445|15|1|49|2000-|193233228|3005|78|2|293|7|9204|2202|Test Agent 2|2000||292|7|9204|2000|Test Agent 3|2000||0|0111218BC9D8003916CB|||");
            InjectRecord("2", "--y152445|16|1|49|2202-|193147252|3005|73|2|292|7|9204|2000|Test Agent 3|2000||293|7|9204|2000|Test Agent 3|2000||293|0111218BC9D8003916CB|0111218BC9D80039166C||");
            InjectRecord("2", "64O1524512202   2202   00");
            InjectRecord("--y152450|17|1|50|2000-|193233228|3007|133|5|293|0111218BC9D8003916CB|||");
            InjectRecord("2", "--y152450|18|1|50|2202-|193147252|3008|150|7|292|0111218BC9D8003917B3|0111218BC9D8003916CB||");
            // This is the same kind of four-record groups seen in the conference test, here three
            // groups long. The first group is passed with "2".
            InjectRecord("2", "--y152451|19|1|52|2202-|193147252|3002|18|2|292|7|9204|2202|Test Agent 2|||0|7|9204|2202|Test Agent 2|||0|3|0111218BC9D8003917B3|0111218BC9D80039166C|0111218BC9D8003916CB|");
            InjectRecord("2", "--y152451|20|1|53|2202-|193147252|3002|18|2|292|9212|2202|Test Agent 2|292|||3|1|");
            InjectRecord("2", "--y152451|21|1|53|2202-|193147252|3002|18|2|292|9212|2000|Test Agent 3|293|||3|2|");
            InjectRecord("2", "--y152451|22|1|53|2202-|193147252|3002|18|2|292|9212|1000|Test Agent 1|291|||3|3|");
            InjectRecord("--y152452|23|1|52|2000-|193233228|3002|13|2|293|7|9204|2202|Test Agent 2|||292|7|9204|2000|Test Agent 3|||0|3|0111218BC9D8003917B3|0111218BC9D8003916CB||");
            InjectRecord("--y152452|24|1|53|2000-|193233228|3002|13|2|293|9212|2202|Test Agent 2|292|||3|1|");
            InjectRecord("--y152452|25|1|53|2000-|193233228|3002|13|2|293|9212|2000|Test Agent 3|293|||3|2|");
            InjectRecord("--y152452|26|1|53|2000-|193233228|3002|13|2|293|9212|1000|Test Agent 1|291|||3|3|");
            InjectRecord("--y152452|27|1|52|1000-|193218868|3002|13|2|291|7|9204|2202|Test Agent 2|||292|7|9204|1101|Test Agent 1|||0|3|0111218BC9D8003917B3|0111218BC9D80039166C||");
            InjectRecord("--y152452|28|1|53|1000-|193218868|3002|13|2|291|9212|2202|Test Agent 2|292|||3|1|");
            InjectRecord("--y152452|29|1|53|1000-|193218868|3002|13|2|291|9212|2000|Test Agent 3|293|||3|2|");
            InjectRecord("--y152452|30|1|53|1000-|193218868|3002|13|2|291|9212|1000|Test Agent 1|291|||3|3|");

            // Final checkpoint. Agent2 is checked where the extension tests would check extn2, and
            // it is expected to be NonACD alongside extn Outbound and extn3 NonACD.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, Agent2.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn3.GetOverridingState());
        }

        /// <summary>
        /// Follows the same overall shape as the NonACD variant, but its opening records mention
        /// 4002, the same string that AdditionalInitializaitons passes to AddQueue. The end
        /// expectation for Agent2 changes accordingly.
        /// </summary>
        [Test()]
        public void TFS169426_ACD()
        {
            // As in the NonACD variant, records naming 2202 are passed with "2" and the rest use
            // the single-argument overload.
            InjectRecord("--y155936|20|1|50|1000-|193218868|3008|158|7|312|0111218BC9D80039BABD|||");
            InjectRecord("2", "91T155938P402   2202   00");
            InjectRecord("--y155936|21|4|50|4002-|193091444|3030|357|10|313|0|7|9204|1000|Test Agent 1|4002||312|7|9204|||||0|0111218BC9D80039BABD|||");
            InjectRecord("2", "--y155936|22|1|49|2202-|193147252|3010|385|10|313|7|9204|1000|Test Agent 1|4002||312|7|9204|4002||4002||0|7|9204|3002|AgentGroup - 3002|4002||0|4002|0111218BC9D80039BABD|||7|9204|4002||4002||0|");
            InjectRecord("--y155936|23|4|53|4002-|193091444|3030|293|6|313|0|7|9204|3002|AgentGroup - 3002|||0|7|9204|2202|Test Agent 2|||313|0111218BC9D80039BABD|||");
            InjectRecord("--y155936|24|1|49|1000-|193218868|3003|32|1|312|7|9204|4002||4002||313|7|9204|||4002||0|0111218BC9D80039BABD|||");
            InjectRecord("2", "96G155942P402   2202   00");
            InjectRecord("97I1559421000          00");
            InjectRecord("2", "--y155940|25|1|49|2202-|193147252|3005|78|2|313|7|9204|1000|Test Agent 1|4002||312|7|9204|2202|Test Agent 2|4002||0|0111218BC9D80039BABD|||");
            InjectRecord("--y155940|26|1|49|1000-|193218868|3005|73|2|312|7|9204|2202|Test Agent 2|4002||313|7|9204|2202|Test Agent 2|4002||313|0111218BC9D80039BABD|||");
            InjectRecord("2", "04N1559482202   2202   00");
            InjectRecord("--y155946|27|1|50|1000-|193218868|3007|133|5|312|0111218BC9D80039BABD|||");
            InjectRecord("2", "--y155947|28|1|50|2202-|193147252|3008|150|7|313|0111218BC9D80039BB93|0111218BC9D80039BABD||");
            InjectRecord("--y155951|29|1|49|2000-|193233228|3010|197|10|314|7|9204|2202|Test Agent 2|2000||313|7|9204|||2000||0|7|9204|||||0|2000|0111218BC9D80039BB93|||7|9204|||2000||0|");
            InjectRecord("2", "--y155951|30|1|49|2202-|193147252|3003|32|1|313|7|9204|2000|Test Agent 3|2000||314|7|9204|||2000||0|0111218BC9D80039BB93|0111218BC9D80039BABD||");
            InjectRecord("12H1559552000          00");
            InjectRecord("--y155953|31|1|49|2000-|193233228|3005|78|2|314|7|9204|2202|Test Agent 2|2000||313|7|9204|2000|Test Agent 3|2000||0|0111218BC9D80039BB93|||");
            InjectRecord("2", "--y155953|32|1|49|2202-|193147252|3005|73|2|313|7|9204|2000|Test Agent 3|2000||314|7|9204|2000|Test Agent 3|2000||314|0111218BC9D80039BB93|0111218BC9D80039BABD||");
            InjectRecord("2", "14O1559562202   2202   00");
            InjectRecord("--y155954|33|1|50|2000-|193233228|3007|133|5|314|0111218BC9D80039BB93|||");
            InjectRecord("2", "--y155955|34|1|50|2202-|193147252|3008|150|7|313|0111218BC9D80039BC33|0111218BC9D80039BB93||");
            // The three closing groups of four records match the NonACD variant in layout, so any
            // difference in the end state comes from the earlier records.
            InjectRecord("2", "--y155955|35|1|52|2202-|193147252|3002|18|2|313|7|9204|2202|Test Agent 2|||0|7|9204|2202|Test Agent 2|||0|3|0111218BC9D80039BC33|0111218BC9D80039BABD|0111218BC9D80039BB93|");
            InjectRecord("2", "--y155955|36|1|53|2202-|193147252|3002|18|2|313|9212|2202|Test Agent 2|313|||3|1|");
            InjectRecord("2", "--y155955|37|1|53|2202-|193147252|3002|18|2|313|9212|2000|Test Agent 3|314|||3|2|");
            InjectRecord("2", "--y155955|38|1|53|2202-|193147252|3002|18|2|313|9212|1000|Test Agent 1|312|||3|3|");
            InjectRecord("--y155955|39|1|52|2000-|193233228|3002|13|2|314|7|9204|2202|Test Agent 2|||313|7|9204|2000|Test Agent 3|||0|3|0111218BC9D80039BC33|0111218BC9D80039BB93||");
            InjectRecord("--y155955|40|1|53|2000-|193233228|3002|13|2|314|9212|2202|Test Agent 2|313|||3|1|");
            InjectRecord("--y155955|41|1|53|2000-|193233228|3002|13|2|314|9212|2000|Test Agent 3|314|||3|2|");
            InjectRecord("--y155955|42|1|53|2000-|193233228|3002|13|2|314|9212|1000|Test Agent 1|312|||3|3|");
            InjectRecord("--y155955|43|1|52|1000-|193218868|3002|13|2|312|7|9204|2202|Test Agent 2|||313|7|9204|1000|Test Agent 1|||0|3|0111218BC9D80039BC33|0111218BC9D80039BABD||");
            InjectRecord("--y155955|44|1|53|1000-|193218868|3002|13|2|312|9212|2202|Test Agent 2|313|||3|1|");
            InjectRecord("--y155955|45|1|53|1000-|193218868|3002|13|2|312|9212|2000|Test Agent 3|314|||3|2|");
            InjectRecord("--y155955|46|1|53|1000-|193218868|3002|13|2|312|9212|1000|Test Agent 1|312|||3|3|");
            // extn and extn3 end in the same states as in the NonACD variant, while Agent2 is
            // expected to be ACD instead of NonACD. No intermediate checkpoint exists, so an error
            // anywhere in the sequence shows up only here.
            Assert.AreEqual(AgentStates.Outbound, extn.GetOverridingState());
            Assert.AreEqual(AgentStates.ACD, Agent2.GetOverridingState());
            Assert.AreEqual(AgentStates.NonACD, extn3.GetOverridingState());
        }
    }
}
