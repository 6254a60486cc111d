using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.Framework.ContactCenterManagement.Realtime.Common.Messages.SipListener;
using jaltaRen.RTStream;
using jaltaRen.Services.SipBroadcaster;
using jaltaRen.Services.SipBroadcaster.Listener;
using jaltaRen.Services.SipBroadcaster.Reporting;
using jaltaRen.Services.SipBroadcaster.Sip;
using Microsoft.Rtc.Sip;
using Xunit;

namespace jaltaRen.Tests.SipBroadcaster
{
    /// <summary>
    /// 154's broadcast: the requests that the front end hands to the dispatcher go to the message
    /// processor, which records them and publishes the audio ones through the CommunicationsFactory's
    /// RT server (the service's settings port, 5034) to every logged-in real-time client. The client
    /// side is played here on 127.0.0.1 with the stream's own serializers.
    /// </summary>
    public class SipBroadcasterTests
    {
        [Fact]
        public void An_audio_invite_from_the_front_end_reaches_a_logged_in_rt_client_and_a_video_one_does_not()
        {
            var reporting = new CommunicationsFactory();
            var recorded = new MemoryStream();
            var processor = new SipMessageProcessor(reporting, new SipMessageSerializer(recorded));
            try
            {
                using (var socket = new TcpClient())
                {
                    socket.Connect(IPAddress.Loopback, 5034);
                    NetworkStream stream = socket.GetStream();
                    stream.ReadTimeout = 30000;
                    Assert.True(((SrvrConnectionAckMsg)Next(stream, SrvrMsgType.SrvrConnect)).Accepted);
                    Send(stream, new ClientLoginMsg(1, "enterprise", ClientType.eSuperAdvisor));
                    Assert.Equal((int)RTServerReturnCode.Success, ((SrvrAckMsg)Next(stream, SrvrMsgType.Ack)).RC);

                    processor.Enqueue(Invite("call-video", "m=video 5006 RTP/AVP 96"));
                    processor.Enqueue(Invite("call-audio", "m=audio 5004 RTP/AVP 0"));

                    var sip = (SipServerMessage)Next(stream, SrvrMsgType.SipMessage);
                    Assert.Contains("call-audio", sip.Message);
                    Assert.DoesNotContain("call-video", sip.Message);
                }
            }
            finally
            {
                processor.Dispose();
                reporting.Stop();
            }
        }

        [Fact]
        public void A_message_that_cannot_be_recorded_does_not_drop_the_messages_queued_behind_it()
        {
            var reporting = new RecordingReporting();
            var serializer = new HoldingSerializer();
            var processor = new SipMessageProcessor(reporting, serializer);
            try
            {
                // The worker is held on the first message, so the next two are queued behind it
                // and taken as one batch, in the order queued.
                processor.Enqueue(Invite("call-held", "m=audio 5004 RTP/AVP 0"));
                Assert.True(serializer.Holding.WaitOne(30000));
                processor.Enqueue(Invite("call-unrecordable", "m=audio 5004 RTP/AVP 0"));
                Thread.Sleep(500);
                processor.Enqueue(Invite("call-after", "m=audio 5004 RTP/AVP 0"));
                Thread.Sleep(500);
                serializer.Release.Set();

                Assert.True(reporting.AfterPublished.WaitOne(10000));
            }
            finally
            {
                serializer.Release.Set();
                processor.Dispose();
            }
        }

        private static string CallId(SipMessage message)
        {
            return message.GetFirstHeader(Header.StandardHeaderType.CallId).Value;
        }

        private sealed class HoldingSerializer : ISipMessageSerializer
        {
            public readonly ManualResetEvent Holding = new ManualResetEvent(false);
            public readonly ManualResetEvent Release = new ManualResetEvent(false);

            public bool FullSerialization { get; set; }

            public void Serialize(SipMessage sipMessage)
            {
                if (CallId(sipMessage) == "call-held")
                {
                    Holding.Set();
                    Release.WaitOne(30000);
                }
                if (CallId(sipMessage) == "call-unrecordable")
                {
                    throw new IOException("The recording disk is full.");
                }
            }

            public IEnumerable<SipMessage> Deserialize(string filePath)
            {
                throw new NotSupportedException();
            }
        }

        private sealed class RecordingReporting : IReporting
        {
            public readonly ManualResetEvent AfterPublished = new ManualResetEvent(false);

            public void PublishSIPMessage(SipMessage message)
            {
                if (CallId(message) == "call-after")
                {
                    AfterPublished.Set();
                }
            }

            public void Stop()
            {
            }
        }

        private static Request Invite(string callId, string media)
        {
            var request = new Request("INVITE", "sip:2001@127.0.0.1") { Content = "v=0\r\n" + media + "\r\n" };
            request.AllHeaders.Add(new Header(Header.StandardHeaderType.CallId, callId));
            request.AllHeaders.Add(new Header(Header.StandardHeaderType.CSeq, "1 INVITE"));
            return request;
        }

        private static SrvrMsg Next(NetworkStream stream, SrvrMsgType type)
        {
            while (true)
            {
                byte[] header = ReadExactly(stream, 6);
                int length = MsgHeaderSerializer.Deserialize(header, 0).MsgLength;
                SrvrMsg msg = ServerMessageSerializer.Deserialize(ReadExactly(stream, length), 0, length);
                if (msg.MsgType == type) return msg;
            }
        }

        private static void Send(NetworkStream stream, ClientMsg msg)
        {
            byte[] payload = ClientMessageSerializer.Serialize(msg);
            byte[] header = MsgHeaderSerializer.Serialize(new MsgHeader(payload.Length));
            stream.Write(header, 0, header.Length);
            stream.Write(payload, 0, payload.Length);
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            for (int read = 0; read < count; )
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new InvalidOperationException("connection closed");
                read += n;
            }
            return buffer;
        }
    }
}
