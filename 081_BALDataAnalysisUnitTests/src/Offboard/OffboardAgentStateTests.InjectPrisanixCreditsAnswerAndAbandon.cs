/*
 * Replays a fixed script of JSON conversation events into the fixture through
 * InjectConversationEvent, one call per event, always passing 2 as the second argument. Most of
 * the script follows a single GCId: it sets up a parent call, then repeats a round three times in
 * which a child call with a new CId is created under that GCId, interleaved with IsNative events
 * whose ids are short numbers. The calls run strictly in the order written, so that is the order
 * the receiver sees, even where T values go backwards or mix UTC "Z" stamps with stamps carrying
 * an offset. The method keeps no state of its own; every effect goes through
 * InjectConversationEvent.
 */
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests.Offboard
{
    [TestFixture]
    public partial class OffboardAgentStateTests : jaltaRen.UnitTests.Common.OffboardTesterBase
    {
        /// <summary>
        /// Being private, it can only be called from OffboardAgentStateTests, including its other
        /// partial parts. It has no parameters and no return value; a test uses it by calling it
        /// and then checking whatever InjectConversationEvent built up. Each JSON literal is
        /// escaped for C#, so every \" here is a plain quote in the string that gets injected.
        /// Changing one event can shift what later events find, because the calls share the fixture
        /// and run in sequence.
        /// </summary>
        private void InjectPrisanixCreditsAnswerAndAbandon()
        {
            // The opening events have an empty GCId and empty CId, and are keyed only by a sip
            // extension in CId.DId. For extensions 814 and 842 an ET 22 event is paired with an ET
            // 28 event at the same T. Extension 915 gets only the ET 28 event, so the three
            // extensions do not start from identical inputs.
            this.InjectConversationEvent("{\"T\":\"2017-09-04T22:03:18.2009973Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:814@10.60.10.10\"},\"FSCId\":\"\",\"SS\":3}",
                2);

            // The ET 28 form adds one DIds entry of DT 3 that repeats the extension, plus a GRP
            // array holding two ids. The same two GRP ids, in the same order, appear on all three
            // ET 28 events, so all three extensions share the same group list.
            this.InjectConversationEvent("{\"T\":\"2017-09-04T22:03:18.2009973Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:814@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:814@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2ee0b88c-9b17-46c4-ac36-0b37e6127a02\",\"dc880528-c452-41bc-8d80-9741ab85b30b\"]}",
                2);

            // The second extension repeats the ET 22 then ET 28 pattern about two minutes later by
            // T. Only CId.DId and the DIds Id change from the first pair.
            this.InjectConversationEvent("{\"T\":\"2017-09-04T22:05:17.4183848Z\",\"ET\":22,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:842@10.60.10.10\"},\"FSCId\":\"\",\"SS\":3}",
                2);

            // This ET 28 event matches the earlier one apart from the extension and the T value,
            // so any difference in results between 814 and 842 comes from this field alone.
            this.InjectConversationEvent("{\"T\":\"2017-09-04T22:05:17.4183848Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:842@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:842@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2ee0b88c-9b17-46c4-ac36-0b37e6127a02\",\"dc880528-c452-41bc-8d80-9741ab85b30b\"]}",
                2);

            // Extension 915 is introduced with ET 28 only, and there is no ET 22 event for it
            // before this one.
            this.InjectConversationEvent("{\"T\":\"2017-09-04T22:05:34.4849568Z\",\"ET\":28,\"Cause\":120,\"CLD\":{\"GCId\":\"\"},\"CId\":{\"CId\":\"\",\"DId\":\"sip:915@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:915@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3,\"GRP\":[\"2ee0b88c-9b17-46c4-ac36-0b37e6127a02\",\"dc880528-c452-41bc-8d80-9741ab85b30b\"]}",
                2);

            // This is the first event with a non-empty GCId, and CId.CId equals that GCId. These
            // two ids stay the same on every parent-call event that follows. DIds holds four
            // entries of DT 4, 5, 15 and 9, with DT 4 carrying the caller number as both Id and
            // CLID. DS 1 and CD 1 begin the DS sequence for this call.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.504\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":1,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\"}",
                2);

            // This event has the same T as the one before it, but ET is 10 and DS is 3. The DT 15
            // entry now carries a DeviceCallid equal to the GCId, where the previous event left it
            // empty.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.504\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\"}",
                2);

            // This event shares T with the two before it, has Cause 77 and adds an empty
            // ConferenceID key, while its DIds and DS match the previous event. Three events with
            // one identical T make order of injection the only thing that sets their sequence.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.504\",\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\"}",
                2);

            // This event repeats ET 10 and Cause 120 about 80 ms later by T, with the same DIds as
            // before.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.584\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\"}",
                2);

            // On this ET 6 event DIds are reordered so DT 5 comes first, the DT 9 entry is
            // dropped, and DS becomes 16. FSCId, OLLU, SMACId and HostIP are also left out here.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.584\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":16,\"CD\":1,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}",
                2);

            // This is the minimal ET 37 form: Cause 80, an empty CId.CId, a host address as DId,
            // and no CLD or DIds. The same shape appears many times below, and only T changes
            // between copies.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}",
                2);

            // This starts a run of nine ET 36 events for the parent call, one per element name,
            // each carrying a single MI entry with CTSt "CallDetail". Its CT value is a
            // one-element XML document, escaped twice over: \\\" in C# becomes \" in the JSON and
            // then a plain quote in the XML. This first one carries GlobalCallId with the parent
            // GCId as its value.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>c59c891c-5609-40ef-b26d-e94880e9d47f</GlobalCallId>\"}],\"SS\":3}",
                2);

            // The PFANI element carries the caller number, the same value as the DT 4 Id on the
            // parent events.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFANI>00455501234</PFANI>\"}],\"SS\":3}",
                2);

            // The ANI element repeats the caller number, so PFANI and ANI arrive as two separate
            // MI events with equal values.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><ANI>00455501234</ANI>\"}],\"SS\":3}",
                2);

            // The PhoneNumber element carries the caller number again. This is the third element
            // in this run with that value.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PhoneNumber>00455501234</PhoneNumber>\"}],\"SS\":3}",
                2);

            // PFDNIS carries 800, which matches CId.DId on these events.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6416895Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFDNIS>800</PFDNIS>\"}],\"SS\":3}",
                2);

            // From here T advances by about 1 ms, the only step in T inside this nine-event run.
            // DNIS carries 800, the same as PFDNIS.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6426906Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><DNIS>800</DNIS>\"}],\"SS\":3}",
                2);

            // TicketId carries the parent GCId, the same value as the GlobalCallId event that
            // opened this run.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6426906Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>c59c891c-5609-40ef-b26d-e94880e9d47f</TicketId>\"}],\"SS\":3}",
                2);

            // PFCALLERNAME holds the caller number, not a name, and the same is true of the
            // CallerName event that follows.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6426906Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><PFCALLERNAME>00455501234</PFCALLERNAME>\"}],\"SS\":3}",
                2);

            // CallerName is the last of the nine ET 36 events for the parent call.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.6426906Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":3,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><CallerName>00455501234</CallerName>\"}],\"SS\":3}",
                2);

            // This ET 10 event has the same DIds and DS 3 as the earlier one, but it adds a SiteId
            // key. That SiteId appears on every later event of this long form.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.664\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":3,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 12 event has Cause 103, sets IsACD to true and moves DS to 5. It shares T
            // with the ET 10 event just before it.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.664\",\"ET\":12,\"Cause\":103,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"ConferenceID\":\"\",\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker sits between the ET 12 event above and the ET 12 event below.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:04.8917138Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This ET 12 event has Cause 77 and a DIds list of two identical DT 13 entries for
            // 800. It also sets FSCId to the parent GCId. The same shape returns later with Cause
            // 97.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.1427138Z\",\"ET\":12,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This ET 9 event for the parent call switches CId.DId to the sip form of extension
            // 842, with a DT 9 entry Id of "581" and the caller number as DT 4. It opens the first
            // of three rounds that each pair ET 9, ET 3 Cause 39, ET 21, ET 10, ET 37 and a native
            // ET 4.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.3927138Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:842@10.60.10.10\"},\"DIds\":[{\"DT\":9,\"Id\":\"581\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // In this ET 3 event with Cause 39, the DT 5 Id is the plain extension 842, while the
            // ET 9 event above used the sip form.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.6427138Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"842\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This ET 21 event brings a new CId.CId that differs from the GCId, while CLD.GCId
            // stays the parent. Here the DT 4 DeviceCallid is the parent GCId and the DT 5
            // DeviceCallid is the new child id, which is how the two ids are tied together. CD is
            // 2 here, while the parent events use 1.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.744\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"01979058-5340-439a-8000-9ff12c270e2a\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"842\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"01979058-5340-439a-8000-9ff12c270e2a\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"842\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // In this ET 10 event for the child call, DS moves from 1 to 3. The CLID on DT 5 and
            // DT 9 changes from the literal "Outbound Call" to a different display string.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.804\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"01979058-5340-439a-8000-9ff12c270e2a\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"842\",\"CLID\":\"Dana Sample\",\"DeviceCallid\":\"01979058-5340-439a-8000-9ff12c270e2a\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"842\",\"CLID\":\"Dana Sample\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker follows the first child call's ET 10 event.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:05.8947362Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This IsNative event uses a numeric CId ("30405"), equal to its GCId and FSCId, and a
            // T with an explicit offset, where the other events use the "Z" form. There is no
            // field that links it to the GUID-based ids, so only the shared extension 842 and the
            // caller number in DIds connect it to the child call.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:05.8727415+10:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"30405\"},\"CId\":{\"CId\":\"30405\",\"DId\":\"842\"},\"DIds\":[{\"DT\":5,\"Id\":\"842\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"842\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30405\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This ET 37 marker comes about 11 s later by T than the previous non-native event.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:17.1912001Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}",
                2);

            // This repeats the ET 12 shape with two DT 13 entries and FSCId set to the parent, but
            // with Cause 97 in place of 77.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:17.4422001Z\",\"ET\":12,\"Cause\":97,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // On this ET 1 event with Cause 100, both CLD.GCId and CId.CId are the first child id,
            // not the parent GCId. This is also the only kind of event that carries UD "0".
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:17.4422001Z\",\"ET\":1,\"Cause\":100,\"CLD\":{\"GCId\":\"01979058-5340-439a-8000-9ff12c270e2a\"},\"CId\":{\"CId\":\"01979058-5340-439a-8000-9ff12c270e2a\",\"DId\":\"sip:842@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:842@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"UD\":\"0\",\"SS\":3}"
                , 2);

            // This native ET 1 with Cause 105 closes 30405. Converted to UTC, its T falls about
            // 150 ms before the previous event's T, but it is still injected after it.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:17.2862056+10:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30405\"},\"CId\":{\"CId\":\"30405\",\"DId\":\"842\"},\"DIds\":[{\"DT\":5,\"Id\":\"842\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"842\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30405\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // The second round starts here, with the same ET 9 shape as before: DT 9 Id "581", but
            // CId.DId now set to the sip form of extension 915.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:17.7882056Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:915@10.60.10.10\"},\"DIds\":[{\"DT\":9,\"Id\":\"581\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // In this ET 3 event with Cause 39, the DT 5 Id is 915.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:18.0382056Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"915\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This ET 21 event introduces the second child CId for extension 915. DT 4 is again
            // linked to the parent and DT 5 to the new child id.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:18.584\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"915\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"915\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 10 event for the second child sets DS 3 and swaps the CLID literal for a
            // display string, the same as in the first round.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:18.664\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"915\",\"CLID\":\"Jamie Example\",\"DeviceCallid\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"915\",\"CLID\":\"Jamie Example\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker follows the second child call's ET 10 event.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:18.6952721Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This native ET 4 event uses "30406", one higher than the first round's native id.
            // Its DIds list 915 and the caller number.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:18.7002682+10:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"30406\"},\"CId\":{\"CId\":\"30406\",\"DId\":\"915\"},\"DIds\":[{\"DT\":5,\"Id\":\"915\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"915\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30406\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}",
                2);

            // This ET 37 marker comes about 11 s later by T, matching the gap in the first round.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:29.9907774Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}",
                2);

            // This ET 12 event with Cause 97 has the two-DT 13 form. It appears with the same
            // shape and Cause as in the first round.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:30.2417774Z\",\"ET\":12,\"Cause\":97,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This ET 1 event with Cause 100 and UD "0" is keyed by the second child id in both
            // CLD.GCId and CId.CId.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:30.2417774Z\",\"ET\":1,\"Cause\":100,\"CLD\":{\"GCId\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\"},\"CId\":{\"CId\":\"28977ce4-f0c0-4abb-85bd-39032c15006d\",\"DId\":\"sip:915@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:915@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"UD\":\"0\",\"SS\":3}"
                , 2);

            // This native ET 1 with Cause 105 closes 30406. As in the first round, its offset T
            // converts to slightly before the event above it.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:30.1137853+10:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30406\"},\"CId\":{\"CId\":\"30406\",\"DId\":\"915\"},\"DIds\":[{\"DT\":5,\"Id\":\"915\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"915\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30406\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // The third round uses extension 814, and its DT 9 Id is "582", while both earlier
            // rounds used "581".
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:36.3887853Z\",\"ET\":9,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:814@10.60.10.10\"},\"DIds\":[{\"DT\":9,\"Id\":\"582\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // In this ET 3 event with Cause 39, the DT 5 Id is 814.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:36.6387853Z\",\"ET\":3,\"Cause\":39,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"800\"},\"DIds\":[{\"DT\":13,\"Id\":\"800\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This ET 21 event introduces the third child CId, linked to the parent through the DT
            // 4 DeviceCallid.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:37.704\",\"ET\":21,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"814\",\"CLID\":\"Outbound Call\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":1,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker's T is later than the T of the ET 10 event injected next, so by
            // timestamp these two events arrive in reverse order.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:37.7702074Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This ET 10 event for the third child sets DS 3 and the display-string CLID, with the
            // same pattern as the two earlier rounds.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:37.764\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"00455501234\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"Robin Demo\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"814\",\"CLID\":\"Robin Demo\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":3,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker comes after the third child call's ET 10 event.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:38.0212131Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This native ET 4 event uses "30407" for extension 814. Unlike the earlier rounds, no
            // ET 12 and ET 1 pair follows it; the script goes on to a transfer-style sequence
            // instead.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:37.8892146+10:00\",\"ET\":4,\"Cause\":77,\"CLD\":{\"GCId\":\"30407\"},\"CId\":{\"CId\":\"30407\",\"DId\":\"814\"},\"DIds\":[{\"DT\":5,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":3,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30407\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This ET 6 event for the parent has CId.DId set to the plain extension 814, not 800,
            // along with DS 16 and CD 2. Its DT 5 entry carries the third child's DeviceCallid,
            // and the DT 15 entry now has a CLID.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.664\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"814\"},\"DIds\":[{\"DT\":5,\"Id\":\"814\",\"CLID\":\"Robin Demo\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"}],\"DS\":16,\"CD\":2,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}",
                2);

            // On this ET 46 event, CId.CId is the third child and CLD.GCId is the parent.
            // BridgeAId holds the parent id and BridgeBId the child id. Compared with the child's
            // ET 10 event, the CLID values on DT 4 and DT 5 are swapped: DT 4 carries the display
            // string and DT 5 carries the caller number. DS is 15 and CD is 1.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.684\",\"ET\":46,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"814\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"Robin Demo\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"814\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"}],\"DS\":15,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"BridgeBId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker sits between the ET 46 event and the ET 36 run for the child call.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.7813779Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // In this ET 36 event for the third child, CLD.GCId, CId.CId, CId.DId and the DT 3 Id
            // are all the child id. Only two MI elements follow for the child, GlobalCallId and
            // then TicketId, while the parent got nine.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.7813779Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"DIds\":[{\"DT\":3,\"Id\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><GlobalCallId>0cf2c92b-0342-492a-9598-16a2e4787f37</GlobalCallId>\"}],\"SS\":3}",
                2);

            // The TicketId here carries the third child id, matching the GlobalCallId value on the
            // event above.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.7813779Z\",\"ET\":36,\"Cause\":80,\"CLD\":{\"GCId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"DIds\":[{\"DT\":3,\"Id\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"MI\":[{\"CTSt\":\"CallDetail\",\"CT\":\"<?xml version=\\\"1.0\\\" encoding=\\\"utf-16\\\"?><TicketId>0cf2c92b-0342-492a-9598-16a2e4787f37</TicketId>\"}],\"SS\":3}",
                2);

            // This ET 47 event carries the same bridge ids as the ET 46 event, with DS 5.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:40.844\",\"ET\":47,\"Cause\":120,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"814\"},\"DIds\":[{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"Robin Demo\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},{\"DT\":15,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},{\"DT\":9,\"Id\":\"814\",\"CLID\":\"00455501234\",\"DeviceCallid\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"}],\"DS\":5,\"CD\":1,\"FSCId\":\"\",\"OLLU\":\"\",\"IsACD\":true,\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"BridgeAId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"BridgeBId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker follows the ET 47 event.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.0323948Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);

            // This native ET 6 event is for 30407, with DIds DT 9 and DT 5 both set to 814 and DT
            // 4 set to the caller number.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:40.8183778+10:00\",\"ET\":6,\"Cause\":77,\"CLD\":{\"GCId\":\"30407\"},\"CId\":{\"CId\":\"30407\",\"DId\":\"814\"},\"DIds\":[{\"DT\":9,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":5,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":4,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30407\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This ET 1 event with Cause 123 for the third child has no DIds, and its FSCId is the
            // child id. The event two calls below is identical except that its FSCId is empty.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.2833948Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"sip:814@10.60.10.10\"},\"FSCId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"SS\":3}"
                , 2);

            // This ET 3 event with Cause 18 is for the parent and has no DIds. It shares T with
            // the ET 1 events on either side of it.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.2833948Z\",\"ET\":3,\"Cause\":18,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:814@10.60.10.10\"},\"FSCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"SS\":3}",
                2);

            // This duplicate of the ET 1 event with Cause 123 has an empty FSCId, so the receiver
            // gets the same child termination twice with different FSCId values.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.2833948Z\",\"ET\":1,\"Cause\":123,\"CLD\":{\"GCId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\"},\"CId\":{\"CId\":\"0cf2c92b-0342-492a-9598-16a2e4787f37\",\"DId\":\"sip:814@10.60.10.10\"},\"FSCId\":\"\",\"SS\":3}"
                , 2);

            // This ET 38 event with Cause 122 is for the parent. Its T is about 215 ms earlier
            // than the three events injected before it.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.0683778Z\",\"ET\":38,\"Cause\":122,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:814@10.60.10.10\"},\"SS\":3}", 2);

            // This native ET 1 event closes 30407, with a DT 2 entry whose Id is the caller
            // number.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:41.0203956+10:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30407\"},\"CId\":{\"CId\":\"30407\",\"DId\":\"814\"},\"DIds\":[{\"DT\":5,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"00455501234\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30407\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This ET 10 event has a GCId and CId unrelated to the parent or any child, for
            // extensions 837 and 815, with DS 6. It is the only event in the script outside the
            // parent call's id family that is not native.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:41.984\",\"ET\":10,\"Cause\":120,\"CLD\":{\"GCId\":\"7da5655c-57da-40f9-80ae-aa4222f678d9\"},\"CId\":{\"CId\":\"fa238a1c-e67c-46cb-b28c-0823925cc495\",\"DId\":\"837\"},\"DIds\":[{\"DT\":4,\"Id\":\"837\",\"CLID\":\"Chris Tester\",\"DeviceCallid\":\"7da5655c-57da-40f9-80ae-aa4222f678d9\"},{\"DT\":5,\"Id\":\"815\",\"CLID\":\"Pat Placeholder\",\"DeviceCallid\":\"fa238a1c-e67c-46cb-b28c-0823925cc495\"},{\"DT\":15,\"Id\":\"837\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":9,\"Id\":\"815\",\"CLID\":\"Pat Placeholder\",\"DeviceCallid\":\"7da5655c-57da-40f9-80ae-aa4222f678d9\"}],\"DS\":6,\"CD\":2,\"FSCId\":\"\",\"OLLU\":\"\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3,\"SMACId\":\"\",\"HostIP\":\"10.60.10.90\",\"SiteId\":\"c2d9318b-20fa-446d-9340-c01b5b7d3314\"}",
                2);

            // This ET 37 marker is followed immediately by native events for extension 815.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:42.035444Z\",\"ET\":37,\"Cause\":80,\"CId\":{\"CId\":\"\",\"DId\":\"10.60.10.10\"},\"SS\":3}", 2);
            // This native ET 8 event with Cause 105 uses "30404", lower than every earlier native
            // id, with a single DT 10 entry for 815.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:42.0304719+10:00\",\"ET\":8,\"Cause\":105,\"CLD\":{\"GCId\":\"30404\"},\"CId\":{\"CId\":\"30404\",\"DId\":\"815\"},\"DIds\":[{\"DT\":10,\"Id\":\"815\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30404\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This native ET 14 event opens "30408" for 815 with a single DT 15 entry. The final
            // event closes the same id.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:42.0304719+10:00\",\"ET\":14,\"Cause\":77,\"CLD\":{\"GCId\":\"30408\"},\"CId\":{\"CId\":\"30408\",\"DId\":\"815\"},\"DIds\":[{\"DT\":15,\"Id\":\"815\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30408\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This is a second native ET 1 with Cause 105 for 30407. This time DT 2 carries 814,
            // not the caller number, so 30407 is closed twice with different DIds.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:56:42.6364799+10:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30407\"},\"CId\":{\"CId\":\"30407\",\"DId\":\"814\"},\"DIds\":[{\"DT\":5,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"814\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30407\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);

            // This ET 35 event for the parent has CId.DId set to the sip form of 814, and its DIds
            // are a DT 3 entry for that extension plus a DT 1 entry with Id "38".
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:50.1664799Z\",\"ET\":35,\"Cause\":80,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:814@10.60.10.10\"},\"DIds\":[{\"DT\":3,\"Id\":\"sip:814@10.60.10.10\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":1,\"Id\":\"38\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"\",\"SS\":3}",
                2);

            // This ET 38 event with Cause 123 is for the parent. It is the last non-native event
            // in the script.
            this.InjectConversationEvent("{\"T\":\"2017-09-05T05:56:52.9274799Z\",\"ET\":38,\"Cause\":123,\"CLD\":{\"GCId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\"},\"CId\":{\"CId\":\"c59c891c-5609-40ef-b26d-e94880e9d47f\",\"DId\":\"sip:814@10.60.10.10\"},\"SS\":3}", 2);

            // This native ET 1 event with Cause 105 closes 30408 for 815. Its T is about 35 s
            // after the previous event, and it is the last event injected.
            this.InjectConversationEvent("{\"IsNative\":true,\"T\":\"2017-09-05T15:57:27.8846732+10:00\",\"ET\":1,\"Cause\":105,\"CLD\":{\"GCId\":\"30408\"},\"CId\":{\"CId\":\"30408\",\"DId\":\"815\"},\"DIds\":[{\"DT\":5,\"Id\":\"815\",\"CLID\":\"\",\"DeviceCallid\":\"\"},{\"DT\":2,\"Id\":\"815\",\"CLID\":\"\",\"DeviceCallid\":\"\"}],\"FSCId\":\"30408\",\"OIP\":\"10.60.10.10\",\"MT\":2,\"SS\":3}"
                , 2);
        }
    }
}
