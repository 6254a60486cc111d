using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using jaltaRen.CallRecording;
using jaltaRen.CallRecording.MIR;
using jaltaRen.CallRecording.Requests;
using Newtonsoft.Json.Linq;
using Xunit;

namespace jaltaRen.Tests.CallRecording
{
    /// <summary>
    /// A manual recording request as the enterprise server hands it on (RecorderController over the
    /// MIR recorder), sent over HTTP to a recorder stand-in on this machine that answers each
    /// recordingControl post with the device's state as the recorder's XML.
    /// </summary>
    public class MirRecorderTests : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        private readonly List<JObject> mPosted = new List<JObject>();
        private readonly int mPort;
        private string mState = "INITIALIZED";
        private string[] mPermitted = { "GETSTATE", "START" };
        private int mStatus = 200;

        public MirRecorderTests()
        {
            var lProbe = new TcpListener(IPAddress.Loopback, 0);
            lProbe.Start();
            mPort = ((IPEndPoint)lProbe.LocalEndpoint).Port;
            lProbe.Stop();
            mListener.Prefixes.Add($"http://127.0.0.1:{mPort}/ASCWebService/rest/");
            mListener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Dispose() => mListener.Close();

        // The recorder stand-in: GETSTATE reports the state, START moves the device to RECORDING,
        // STOP changes nothing; every reply carries mStatus.
        private void Serve()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext lContext;
                try { lContext = mListener.GetContext(); } catch (Exception) { return; }
                var lBody = JObject.Parse(new StreamReader(lContext.Request.InputStream).ReadToEnd());
                lock (mPosted) mPosted.Add(lBody);
                if ((string)lBody["recordingEvent"] == "START")
                {
                    mState = "RECORDING";
                    mPermitted = new[] { "GETSTATE", "STOP" };
                }
                string lXml = "<PhoneApp><currentState>" + mState + "</currentState><deviceExtension>" + lBody["deviceExtension"] +
                    "</deviceExtension><hasCall>true</hasCall><hasRecording>" + (mState == "RECORDING" ? "true" : "false") + "</hasRecording>" +
                    string.Concat(mPermitted.Select(e => "<permittedSubsequentEvent>" + e + "</permittedSubsequentEvent>")) + "</PhoneApp>";
                byte[] lBytes = Encoding.UTF8.GetBytes(lXml);
                lContext.Response.StatusCode = mStatus;
                lContext.Response.ContentType = "application/xml";
                lContext.Response.OutputStream.Write(lBytes, 0, lBytes.Length);
                lContext.Response.Close();
            }
        }

        private MIRRecorder Recorder(string aServer = null, string aUrl = "")
        {
            var lRecorder = new MIRRecorder();
            DataTable lTable = lRecorder.DefaultConnectionData();
            foreach (DataRow lRow in lTable.Rows)
            {
                if ((string)lRow[1] == "RecorderServer") lRow[2] = aServer ?? "127.0.0.1:" + mPort;
                if ((string)lRow[1] == "TracerWebServicesUrl") lRow[2] = aUrl;
            }
            return new MIRRecorder(lTable);
        }

        [Fact]
        public void StartRecording_AsksTheStateThenSendsStartWithTheCredentials()
        {
            new RecorderController(Recorder()).StartRecording(new StartRecordingRequest("2001"));

            Assert.Equal(new[] { "GETSTATE", "START" }, mPosted.Select(b => (string)b["recordingEvent"]).ToArray());
            Assert.All(mPosted, b => Assert.Equal("2001", (string)b["deviceExtension"]));
            Assert.Equal("user", (string)mPosted[1]["user"]);
            Assert.Equal("RECORDING", mState);
        }

        [Fact]
        public void Start_WhenStartIsNotPermitted_SendsNothingAndNamesTheAllowedEvents()
        {
            mPermitted = new[] { "GETSTATE", "STOP" };

            var lResponse = Recorder().Start(new StartRecordingRequest("2001"));

            Assert.Single(mPosted);
            Assert.Contains("GETSTATE, STOP", lResponse.ErrorMessage);
            Assert.False(lResponse.IsRecording);
        }

        [Fact]
        public void Start_WhenAlreadyRecording_ReportsItWithoutSendingStart()
        {
            mState = "RECORDING";

            var lResponse = Recorder().Start(new StartRecordingRequest("2001"));

            Assert.Single(mPosted);
            Assert.True(lResponse.WasRecording);
            Assert.True(lResponse.IsRecording);
        }

        [Fact]
        public void Start_PostsToTheConfiguredWebServicesUrl()
        {
            var lResponse = Recorder("127.0.0.1:1", $"http://127.0.0.1:{mPort}/ASCWebService/rest/").Start(new StartRecordingRequest("2001"));

            Assert.Equal(new[] { "GETSTATE", "START" }, mPosted.Select(b => (string)b["recordingEvent"]).ToArray());
            Assert.True(lResponse.IsRecording);
        }

        [Fact]
        public void Start_WhenTheStateCannotBeRead_AnswersWithAnErrorMessage()
        {
            mStatus = 500;

            var lResponse = Recorder().Start(new StartRecordingRequest("2001"));

            Assert.Single(mPosted);
            Assert.False(string.IsNullOrEmpty(lResponse.ErrorMessage));
        }

        [Fact]
        public void Stop_WhenTheDeviceKeepsRecording_DoesNotReportItStopped()
        {
            mState = "RECORDING";
            mPermitted = new[] { "GETSTATE", "STOP" };

            var lResponse = Recorder().Stop(new StopRecordingRequest("2001"));

            Assert.Equal("STOP", (string)mPosted[1]["recordingEvent"]);
            Assert.False(lResponse.RecordingStopped);
        }
    }
}
