using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using jaltaRen.CallRecording;
using jaltaRen.CallRecording.Calvonia;
using jaltaRen.CallRecording.Requests;
using Xunit;

namespace jaltaRen.Tests.CallRecording
{
    /// <summary>
    /// The Calvonia recorder (CalvoniaWrapper) as its host runs it: with no Tracer web services to be
    /// found it connects over the recorder's ASCII stream, here to a recorder stand-in on this
    /// machine that answers each line with success, or a tag with "No Matching Call".
    /// </summary>
    public class CalvoniaRecorderTests : IDisposable
    {
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<string> mReceived = new List<string>();
        private volatile bool mRejectLogin;
        private volatile bool mCloseAfterLogin;

        public CalvoniaRecorderTests()
        {
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() => mListener.Stop();

        // Fields are prefix~NAME~id~...; a reply is R + prefix~NAME~id~status~message~.
        private void Serve()
        {
            try
            {
                using (TcpClient lClient = mListener.AcceptTcpClient())
                using (var lReader = new StreamReader(lClient.GetStream()))
                using (var lWriter = new StreamWriter(lClient.GetStream()) { AutoFlush = true })
                {
                    string lLine;
                    while ((lLine = lReader.ReadLine()) != null)
                    {
                        lock (mReceived) mReceived.Add(lLine);
                        string[] lFields = lLine.Split('~');
                        bool lNoCall = lFields[1] == "ATTACH_INFO";
                        bool lRejected = mRejectLogin && lFields[1] == "LOGIN";
                        lWriter.Write("R" + lFields[0] + "~" + lFields[1] + "~" + lFields[2] + "~" + (lNoCall ? "F~No Matching Call" : lRejected ? "F~Invalid login" : "S~OK") + "~\r\n");
                        if (mCloseAfterLogin && lFields[1] == "LOGIN") break;
                    }
                }
            }
            catch (Exception) { }
        }

        private CalvoniaWrapper Connected()
        {
            var lRecorder = new CalvoniaWrapper();
            Connect(lRecorder);
            return lRecorder;
        }

        private void Connect(CalvoniaWrapper lRecorder)
        {
            var lProbe = new TcpListener(IPAddress.Loopback, 0);
            lProbe.Start();
            int lClosedPort = ((IPEndPoint)lProbe.LocalEndpoint).Port;
            lProbe.Stop();

            var lData = lRecorder.DefaultConnectionData();
            ConnectionUtil.GetRowsForKeyFrom(lData, "RecorderPort")[0]["Value"] = ((IPEndPoint)mListener.LocalEndpoint).Port;
            ConnectionUtil.GetRowsForKeyFrom(lData, "TracerWebServicesUrl")[0]["Value"] = "http://127.0.0.1:" + lClosedPort + "/TracerWebServices2";
            ConnectionUtil.GetRowsForKeyFrom(lData, "TransactionTimeout")[0]["Value"] = TimeSpan.FromSeconds(10);
            lRecorder.Connect(new ConnectRequest(lData));
        }

        [Fact]
        public void StartRecordingLogsInThenSendsRecdStartForTheExtension()
        {
            using (var lRecorder = Connected())
            {
                new RecorderController(lRecorder).StartRecording(new StartRecordingRequest("2001"));
            }

            lock (mReceived)
            {
                Assert.StartsWith("G~LOGIN~", mReceived[0]);
                Assert.EndsWith("~CalvoniaWrapper~user~password~Y~", mReceived[0]);
                Assert.StartsWith("G~LOGIN~", mReceived[1]);
                Assert.Matches("^C~RECDSTART~[0-9a-f-]{36}~2001~~~~~~~~$", mReceived[2]);
            }
        }

        // The host (RecordedNode.Connect) tries again only while IsConnected is false.
        [Fact]
        public void ConnectWithRejectedCredentialsThrowsAndLeavesTheRecorderDisconnected()
        {
            mRejectLogin = true;
            using (var lRecorder = new CalvoniaWrapper())
            {
                var lError = Assert.Throws<CalvoniaException>(() => Connect(lRecorder));
                Assert.Equal("Invalid login", lError.Message);
                Assert.False(lRecorder.IsConnected);
            }
        }

        [Fact]
        public void RecorderClosingTheConnectionLeavesTheRecorderDisconnected()
        {
            mCloseAfterLogin = true;
            using (var lRecorder = Connected())
            {
                DateTime lDeadline = DateTime.UtcNow.AddSeconds(10);
                while (lRecorder.IsConnected && DateTime.UtcNow < lDeadline) Thread.Sleep(50);
                Assert.False(lRecorder.IsConnected);
            }
        }

        [Fact]
        public void TaggingAnExtensionWithNoCallThrowsCallNotInProgress()
        {
            using (var lRecorder = Connected())
            {
                var lError = Assert.Throws<CallNotInProgressException>(() => lRecorder.TagRecording(new TagRecordingRequest("2001", Guid.NewGuid())));
                Assert.Equal("No Matching Call", lError.Message);
            }
        }
    }
}
