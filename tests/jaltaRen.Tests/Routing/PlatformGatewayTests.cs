using System.Collections.Generic;
using Elderix.PlatformGateway.BlueStar.Parser;
using Elderix.PlatformGateway.Common;
using Elderix.PlatformGateway.CSTA;
using Elderix.PlatformGateway.Messaging;
using Elderix.PlatformGateway.Freeswitch.Commands;
using Elderix.PlatformGateway.Freeswitch.Parser;
using Elderix.PlatformGateway.Utils;
using Xunit;

namespace jaltaRen.Tests.Routing
{
    /// <summary>
    /// The platform gateway's event socket side without a switch: SocketDataParser joins the
    /// chunks read from the socket into messages, and the commands turn the switch's reply text
    /// into a CommandReply the platform connection reads; the CSTA (ECMA-323) messages go to and
    /// from XML through EntityBase.
    /// </summary>
    public class PlatformGatewayTests
    {
        [Fact]
        public void Parser_joins_a_split_event_and_a_command_reply_into_messages()
        {
            var parser = new SocketDataParser();
            var messages = new List<PlainEventMsg>();
            parser.ParsedData += messages.Add;

            const string body = "Event-Name: CHANNEL_ANSWER\nUnique-ID: abc\n\n";
            parser.Parse("Content-Length: " + body.Length + "\nContent-Type: text/event-plain\n\n" + body.Substring(0, 20));
            Assert.Empty(messages);
            parser.Parse(body.Substring(20) + "Content-Type: command/reply\nReply-Text: +OK accepted\n\n");

            Assert.Equal(2, messages.Count);
            Assert.Equal(SocketDataParser.cTextEventPlain, messages[0].Type);
            Assert.Equal(body, messages[0].Body);
            Assert.Equal(SocketDataParser.cCommandReply, messages[1].Type);
            Assert.Equal("Reply-Text: +OK accepted\n\n", messages[1].Body);
        }

        [Fact]
        public void Command_replies_map_to_success_or_failure()
        {
            var auth = new AuthCommand("secret");
            Assert.Equal(RETURN_CODE.FAILURE, auth.CreateReply("Reply-Text: -ERR invalid").ReturnCode);
            Assert.Equal(RETURN_CODE.SUCCESS, auth.CreateReply("Reply-Text: +OK accepted").ReturnCode);
            Assert.Equal("auth <password>", auth.ToString());

            var api = new ApiCmd("uuid_getvar", "abc foo");
            Assert.Equal(RETURN_CODE.FAILURE, api.CreateReply("-ERR No such channel!").ReturnCode);
            Assert.Equal("-ERR No such channel!", api.CmdReply.ReplyMessage);

            var filter = new FilterFSEventCommand("nixevent", "HEARTBEAT");
            Assert.Equal(RETURN_CODE.FAILURE, filter.CreateReply("Reply-Text: -ERR invalid event").ReturnCode);
            Assert.Equal(RETURN_CODE.SUCCESS, filter.CreateReply("Reply-Text: +OK").ReturnCode);
        }

        [Fact]
        public void Presence_parser_gives_the_notify_that_follows_an_ok_in_the_same_read()
        {
            var parser = new BlustarSocketDataParser();
            var messages = new List<PlainEventMsg>();
            parser.ParsedData += messages.Add;

            parser.Parse("SIP/2.0 200 OK\r\nContent-Length: 0\r\n\r\nNOTIFY sip:a SIP/2.0\r\n\r\n<presence entity=\"sip:a\"></presence>");

            Assert.Equal(2, messages.Count);
            Assert.Equal(BlustarSocketDataParser.SipNotify, messages[1].Type);
        }

        [Fact]
        public void Error_replies_give_a_failure_return_code()
        {
            Assert.Equal(RETURN_CODE.FAILURE, FSHelper.GetReturnCode("-ERR No such channel!"));
            Assert.Equal(RETURN_CODE.FAILURE, FSHelper.GetReturnCode("Reply-Text: -ERR invalid"));
            Assert.Equal(RETURN_CODE.SUCCESS, FSHelper.GetReturnCode("Reply-Text: +OK"));
        }

        [Fact]
        public void Csta_event_reads_from_xml_and_a_wrong_document_is_refused()
        {
            const string xml = "<ConnectionClearedEvent xmlns=\"http://www.ecma-international.org/standards/ecma-323/csta/ed6\">" +
                "<monitorCrossRefID>42</monitorCrossRefID><cause>normalClearing</cause><localConnectionInfo>hold</localConnectionInfo>" +
                "</ConnectionClearedEvent>";

            Assert.True(ConnectionClearedEvent.Deserialize(xml, out var cleared, out var error), error?.ToString());
            Assert.Equal("42", cleared.MonitorCrossRefID);
            Assert.Equal(EventCause.normalClearing, cleared.Cause);
            Assert.Equal(LocalConnectionState.hold, cleared.LocalConnectionInfo);

            var again = ConnectionClearedEvent.Deserialize(cleared.Serialize());
            Assert.Equal(EventCause.normalClearing, again.Cause);
            Assert.True(again.LocalConnectionInfoSpecified);

            Assert.False(ConnectionClearedEvent.Deserialize("<MakeCall/>", out var none, out error));
            Assert.Null(none);
            Assert.NotNull(error);
        }
    }
}
