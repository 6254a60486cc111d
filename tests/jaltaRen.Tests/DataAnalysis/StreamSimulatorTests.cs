using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using jaltaRen.BAL.DataAnalysis.Simulation;
using Xunit;

namespace jaltaRen.Tests.DataAnalysis
{
    /// <summary>
    /// 302's simulated PBX as SimMediaMgr runs a TCP media: its TCPSimStream serves the SMDR and ACD
    /// streams on the ports of the node's comport settings, and a record injected into either
    /// reaches every connected collector, SMDR as a CRLF line and ACD framed in STX/ETX.
    /// </summary>
    public class StreamSimulatorTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static byte[] Receive(TcpClient client, Func<bool> inject, int count)
        {
            var stream = client.GetStream();
            stream.ReadTimeout = 500;
            var buffer = new byte[count];
            int read = 0;
            // The server accepts on its own thread: inject until the connected collector has a copy.
            for (int tries = 0; tries < 40 && read == 0; tries++)
            {
                Assert.True(inject());
                try { read = stream.Read(buffer, 0, count); } catch (System.IO.IOException) { }
            }
            while (read > 0 && read < count)
            {
                read += stream.Read(buffer, read, count - read);
            }
            return buffer;
        }

        [Fact]
        public void Injected_records_reach_the_collectors_on_the_simulated_streams()
        {
            int smdrPort = FreePort(), acdPort = FreePort();
            var sim = new TCPSimStream(7, "tcp;127.0.0.1:" + smdrPort + ";", "tcp;127.0.0.1:" + acdPort + ";");
            Assert.True(sim.Load());
            try
            {
                using (var smdr = new TcpClient("127.0.0.1", smdrPort))
                using (var acd = new TcpClient("127.0.0.1", acdPort))
                {
                    const string record = "03/05 10:15P 0002:30 2001  5551234";
                    byte[] line = Receive(smdr, () => sim.InjectPrimary(record), record.Length + 2);
                    Assert.Equal(record + "\r\n", Encoding.ASCII.GetString(line));

                    const string acdRecord = "A 2001 1001";
                    byte[] frame = Receive(acd, () => sim.InjectSecondary(acdRecord), acdRecord.Length + 2);
                    Assert.Equal(2, frame[0]);
                    Assert.Equal(acdRecord, Encoding.ASCII.GetString(frame, 1, acdRecord.Length));
                    Assert.Equal(3, frame[frame.Length - 1]);
                }
            }
            finally
            {
                sim.UnLoad();
            }
        }

        [Fact]
        public void Load_reports_a_port_in_use_and_still_serves_the_other_stream()
        {
            int smdrPort = FreePort();
            var busy = new TcpListener(IPAddress.Loopback, 0);
            busy.Start();
            int acdPort = ((IPEndPoint)busy.LocalEndpoint).Port;
            var sim = new TCPSimStream(7, "tcp;127.0.0.1:" + smdrPort + ";", "tcp;127.0.0.1:" + acdPort + ";");
            try
            {
                Assert.False(sim.Load());
                Assert.False(sim.AcdServer.IsListening);
                Assert.True(sim.SmdrServer.IsListening);
            }
            finally
            {
                sim.UnLoad();
                busy.Stop();
            }
        }
    }
}
