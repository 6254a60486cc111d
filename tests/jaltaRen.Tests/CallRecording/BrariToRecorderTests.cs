using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BrariTo.Interop;
using BrariTo.RAI;
using BrariTo.RAI.Sync;
using jaltaRen.CallRecording.BrariTo;
using jaltaRen.CallRecording.Requests;
using Xunit;

namespace jaltaRen.Tests.CallRecording
{
    /// <summary>
    /// A tag request through the RAI recorder (JaltaRenRecorder over RecorderConnection), sent to a
    /// recorder stand-in on 127.0.0.1:1401 (the port RaiSocket dials) that speaks the RBSI framing:
    /// it accepts any login, tells the event connection that a call started recording on the
    /// extension, and records the tag it is sent.
    /// </summary>
    public class BrariToRecorderTests : IDisposable
    {
        private const uint CallId = 4711;
        private readonly TcpListener mListener = new TcpListener(IPAddress.Loopback, 1401);
        private readonly List<byte[]> mTags = new List<byte[]>();
        private readonly List<TcpClient> mClients = new List<TcpClient>();
        private volatile bool mSilent;

        public BrariToRecorderTests()
        {
            mListener.Start();
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            mListener.Stop();
            lock (mClients) mClients.ForEach(c => c.Close());
        }

        private void Accept()
        {
            while (true)
            {
                TcpClient lClient;
                try { lClient = mListener.AcceptTcpClient(); } catch (Exception) { return; }
                lock (mClients) mClients.Add(lClient);
                new Thread(() => Serve(lClient)) { IsBackground = true }.Start();
            }
        }

        // Each request is answered with the reply ID (the RSI nibble) and a result word: nonzero
        // (a masked result) for the login, zero for the rest; a subscription is followed by the
        // start of a recording on extension 2001.
        private void Serve(TcpClient aClient)
        {
            try
            {
                var lStream = aClient.GetStream();
                var lReader = new BinaryReader(lStream);
                var lWriter = new BinaryWriter(lStream);
                while (true)
                {
                    uint lId = lReader.ReadUInt32();
                    byte[] lData = lReader.ReadBytes(lReader.ReadUInt16());
                    if (lId == RBSI.CSI_TAG_PFYRE_CALL) lock (mTags) mTags.Add(lData);
                    if (mSilent) continue;
                    Write(lWriter, (lId & ~RBSI.SI_DIR_MASK) | RBSI.RSI, lId == RBSI.CSI_SUBSCRIBE_EVENTS
                        ? new RBSI.SID_SUBSCRIBE_EVENTS().StructToByteArray() : BitConverter.GetBytes(lId == RBSI.CSI_LOGIN ? 1 : 0));
                    if (lId == RBSI.CSI_SUBSCRIBE_EVENTS)
                    {
                        var lEvent = new RBSI.SID_CALLEVENT2
                        {
                            CallID = CallId, DeviceID = 7, ItemText = "2001",
                            Time = RecorderInteropHelper.DateTimeToExtDandT(DateTime.Now),
                            StartTime = RecorderInteropHelper.DateTimeToExtDandT(DateTime.Now),
                        };
                        Write(lWriter, RBSI.ESI_CALL_START_RECORDING, lEvent.StructToByteArray());
                    }
                }
            }
            catch (Exception) { }
        }

        private static void Write(BinaryWriter aWriter, uint aId, byte[] aData)
        {
            aWriter.Write(aId);
            aWriter.Write((ushort)aData.Length);
            aWriter.Write(aData);
            aWriter.Flush();
        }

        [Fact]
        public void TagRecording_OnARecordedExtension_SendsTheTagForItsCall()
        {
            using (var lRecorder = new JaltaRenRecorder())
            {
                DataTable lTable = lRecorder.DefaultConnectionData();
                lTable.Rows[0]["Value"] = "127.0.0.1";
                lRecorder.Connect(new ConnectRequest(lTable));
                Guid lCallId = Guid.NewGuid();

                for (int i = 0; i < 100 && !lRecorder.IsConnected; i++) Thread.Sleep(100);
                Thread.Sleep(500);
                var lResponse = lRecorder.TagRecording(new TagRecordingRequest("2001", lCallId));

                for (int i = 0; i < 100 && mTags.Count == 0; i++) Thread.Sleep(100);
                Assert.NotEqual(Guid.Empty, lResponse.SegmentId);
                byte[] lTag;
                lock (mTags) lTag = Assert.Single(mTags);
                Assert.Equal(CallId, BitConverter.ToUInt32(lTag, 0));
                string lText = Encoding.ASCII.GetString(lTag);
                Assert.Contains(lCallId.ToString(), lText);
                Assert.Contains(lResponse.SegmentId.ToString(), lText);
            }
        }

        // A second Disconnect, after the first has dropped the sync connection, completes.
        [Fact]
        public void Disconnect_CalledTwice_Completes()
        {
            using (var lRecorder = new JaltaRenRecorder())
            {
                DataTable lTable = lRecorder.DefaultConnectionData();
                lTable.Rows[0]["Value"] = "127.0.0.1";
                lRecorder.Connect(new ConnectRequest(lTable));
                for (int i = 0; i < 100 && !lRecorder.IsConnected; i++) Thread.Sleep(100);

                lRecorder.Disconnect();
                lRecorder.Disconnect();
            }
        }

        [Fact]
        public void SyncConnect_WhenTheRecorderNeverAnswersTheLogin_ReturnsFalseAfterTheTimeout()
        {
            mSilent = true;
            using (var lConnection = new SyncRaiConnection("127.0.0.1", "user", "pass", TimeSpan.FromSeconds(1), RaiLoginType.Basic))
            {
                Task<bool> lConnect = Task.Run(() => lConnection.Connect());

                Assert.True(lConnect.Wait(TimeSpan.FromSeconds(20)), "Connect still waiting for a login answer");
                Assert.False(lConnect.Result);
            }
        }
    }
}
