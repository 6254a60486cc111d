using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using jaltaRen.WFM.Controller.Common;
using Xunit;

namespace jaltaRen.Tests.WFM
{
    /// <summary>
    /// The FTP upload of the WFM historical collectors: each period they connect with the
    /// configured user, and a server that takes the connection but refuses the login gives false.
    /// </summary>
    public class FTPManagerTests
    {
        [Fact]
        public void After_a_refused_login_the_next_connect_reaches_the_server_again()
        {
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            int port = ((IPEndPoint)server.LocalEndpoint).Port;
            int accepted = 0;
            Task.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        TcpClient client = server.AcceptTcpClient();
                        Interlocked.Increment(ref accepted);
                        Task.Run(() => RefuseLogin(client));
                    }
                }
                catch (SocketException) { }
                catch (System.ObjectDisposedException) { }
            });
            try
            {
                var ftp = new FTPManager(string.Empty);
                Assert.False(ftp.Connect("localhost", port, "wfm", "wrong"));
                int afterFirst = Volatile.Read(ref accepted);

                Assert.False(ftp.Connect("localhost", port, "wfm", "wrong"));
                Assert.True(SpinWait.SpinUntil(() => Volatile.Read(ref accepted) > afterFirst, 10000));
            }
            finally
            {
                server.Stop();
            }
        }

        private static void RefuseLogin(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    writer.WriteLine("220 Ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        writer.WriteLine(line.StartsWith("USER") ? "530 Login incorrect." : "503 Login first.");
                    }
                }
                catch (IOException) { }
            }
        }
    }
}
