using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.VT100TrafficLib
{
	/// <summary>
	/// Logs in to a node's VT100 terminal port, reads the traffic report text that it sends until
	/// the node closes the session or stays quiet, and saves it as one file in DestinationFolder.
	/// Written from moduleVT100, its only caller. Telnet option requests are refused.
	/// </summary>
	public sealed class VT100TrafficTransportAgent : IDisposable
	{
		private const int CONNECT_TIMEOUT = 15000;
		private const int IDLE_TIMEOUT = 10000;
		private const byte IAC = 255;

		private TcpClient m_client;

		public string Host { get; set; }
		public int Port { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public string DestinationFolder { get; set; }

		/// <summary>
		/// Throws when the node can't be reached or sends nothing, so that the caller retries it.
		/// </summary>
		public void Process()
		{
			m_client = new TcpClient();
			if(!m_client.ConnectAsync(Host, Port).Wait(CONNECT_TIMEOUT))
			{
				throw new IOException(string.Format("VT100 connect to {0}:{1} timed out", Host, Port));
			}
			NetworkStream stream = m_client.GetStream();
			stream.ReadTimeout = IDLE_TIMEOUT;

			if(!string.IsNullOrEmpty(Login))
			{
				SendLine(stream, Login);
				SendLine(stream, Password ?? string.Empty);
			}

			StringBuilder text = new StringBuilder();
			byte[] buffer = new byte[4096];
			while(true)
			{
				int count;
				try
				{
					count = stream.Read(buffer, 0, buffer.Length);
				}
				catch(IOException)
				{
					break;		// quiet for IDLE_TIMEOUT: the report is complete
				}
				if(count <= 0)
				{
					break;
				}
				AppendText(stream, text, buffer, count);
			}

			if(text.Length == 0)
			{
				throw new IOException(string.Format("No traffic data received from {0}:{1}", Host, Port));
			}

			Directory.CreateDirectory(DestinationFolder);
			string file = Path.Combine(DestinationFolder, string.Format("Traffic_{0:yyyyMMddHHmmss}.txt", DateTime.Now));
			File.WriteAllText(file, text.ToString());
			Logger.Log(this, Level.Info, "VT100 traffic from {0}:{1} saved to {2} ({3} chars)", Host, Port, file, text.Length);
		}

		private static void SendLine(NetworkStream stream, string line)
		{
			byte[] data = Encoding.ASCII.GetBytes(line + "\r\n");
			stream.Write(data, 0, data.Length);
		}

		/// <summary>
		/// Appends the printable text, answers telnet DO/WILL with WONT/DONT and drops VT100 escape
		/// sequences (ESC [ ... letter).
		/// </summary>
		private static void AppendText(NetworkStream stream, StringBuilder text, byte[] buffer, int count)
		{
			for(int i = 0; i < count; ++i)
			{
				byte b = buffer[i];
				if(b == IAC && i + 2 < count && buffer[i + 1] >= 251)
				{
					byte reply = (byte)(buffer[i + 1] == 253 ? 252 : buffer[i + 1] == 251 ? 254 : 0);
					if(reply != 0)
					{
						stream.Write(new byte[] { IAC, reply, buffer[i + 2] }, 0, 3);
					}
					i += 2;
				}
				else if(b == 27 && i + 1 < count && buffer[i + 1] == (byte)'[')
				{
					i += 2;
					while(i < count && !char.IsLetter((char)buffer[i]))
					{
						++i;
					}
				}
				else if(b == '\n' || b == '\r' || b == '\t' || (b >= 32 && b < 127))
				{
					text.Append((char)b);
				}
			}
		}

		public void Dispose()
		{
			if(m_client != null)
			{
				m_client.Close();
				m_client = null;
			}
		}
	}
}
