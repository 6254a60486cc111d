using System;

namespace jaltaRen.Net.Sockets
{
	/// <summary>
	/// Data holds exactly Length bytes, copied from the client's receive buffer.
	/// </summary>
	public class DataEventArgs
		: EventArgs
	{
		protected byte[] m_data;
		protected int m_length;

		/// <summary>
		/// The received data
		/// </summary>
		public byte[] Data
		{
			get { return m_data; }
		}

		/// <summary>
		/// Length of the received data
		/// </summary>
		public int Length
		{
			get { return m_length; }
		}

		public DataEventArgs( byte[] data, int length )
		{
			m_data = data;
			m_length = length;
		}
	}
}
