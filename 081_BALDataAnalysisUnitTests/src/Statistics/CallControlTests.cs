/*
 * Sets up an agent and an extension with the same number on node 1, logs the agent in with a
 * record built by sim.CreateACDLogin, and then replays a series of pipe-delimited records for that
 * number through InjectRecord from StatisticTesterBase.
 */
using NUnit.Framework;
using jaltaRen.BAL.DataAnalysis.Stream;
using jaltaRen.Configuration;
using jaltaRen.UnitTests.Common;
using Rhino.Mocks;
using System;

namespace BAL.DataAnalysis.UnitTests.Statistics
{
    [TestFixture]
    public class CallControlTests: StatisticTesterBase
    {
        [Test]
        public void OutboundCallFromAgent()
        {
            // A fixed start time gives the login record a known timestamp that does not depend on
            // the machine clock.
            DateTime start = new DateTime(2014, 6, 5, 14, 54, 0);

            // The agent and the extension share 75233, the same value that appears as the "75233-"
            // field in every record below.
            this.UseAgentAs(agent, "75233");
            this.UseExtensionAs(extn, "75233");
            UseNodeAs(1);

            // The login is injected before the call records, so the agent is already logged in on
            // that extension when they arrive.
            InjectRecord(sim.CreateACDLogin(start, extn.ID, agent.ID));

            // Each record is passed with "1", the same value given to UseNodeAs, and all of them
            // share one trailing identifier field.
            InjectRecord("1", "--y160300|51|1|50|75233-|258719876|3008|158|7|3508|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160301|52|1|49|75233-|258719876|3003|32|1|3508|10|9203|41638|J.Doe|41638||2607|11081|J.Doe|1|7|9204|||41638||0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160303|53|1|49|75233-|258719876|3005|73|2|3508|10|9203|41638|J.Doe|41638||2607|11081|J.Doe|1|10|9203|41638|J.Doe|41638||2607|11081|J.Doe|1|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160316|57|1|50|75233-|258719876|3007|142|5|0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160342|68|1|49|75233-|258719876|3011|234|2|3731|10|9203|41638|J.Doe|||2607|11081|J.Doe|1|7|9204|||||0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160423|73|1|50|75233-|258719876|3007|142|5|0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160429|74|1|49|75233-|258719876|3011|234|2|3373|10|9203|41638|J.Doe|||2607|11081|J.Doe|1|7|9204|||||0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160502|79|1|50|75233-|258719876|3007|142|5|0|E46D64B4D9D4097E2EA4|||");
            InjectRecord("1", "--y160526|84|1|49|75233-|258719876|3011|234|2|3783|10|9203|41638|J.Doe|||2607|11081|J.Doe|1|7|9204|||||0|E46D64B4D9D4097E2EA4|||");
            // From here on the records carry a second identifier alongside the first one.
            InjectRecord("1", "--y160542|86|1|50|75233-|258719876|3008|150|7|3783|E46D64B4D9D4097E3B58|E46D64B4D9D4097E2EA4||");
            InjectRecord("1", "--y160543|87|1|49|75233-|258719876|3003|32|1|3783|10|9203|41119|K.Roe|41119||2050|10590|K.Roe|1|7|9204|||41119||0|E46D64B4D9D4097E3B58|E46D64B4D9D4097E2EA4||");
            InjectRecord("1", "--y160545|88|1|49|75233-|258719876|3005|73|2|3783|10|9203|41119|K.Roe|41119||2050|10590|K.Roe|1|10|9203|41119|K.Roe|41119||2050|10590|K.Roe|1|E46D64B4D9D4097E3B58|E46D64B4D9D4097E2EA4||");
            // The last record lists three identifiers: the two seen so far plus a new one.
            InjectRecord("1", "--y160614|89|1|50|75233-|258719876|3012|238|6|3783|0|E46D64B4D9D4097E3DD0|E46D64B4D9D4097E2EA4|E46D64B4D9D4097E3B58|");
        }
    }
}
