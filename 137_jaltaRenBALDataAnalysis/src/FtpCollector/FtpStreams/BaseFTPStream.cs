using System;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector.FtpStreams
{
	internal abstract class BaseFTPStream
		: IDisposable
	{
		#region Member Variables
		/// <summary>
		/// Has this object been disposed?
		/// </summary>
		protected bool m_disposed = false;

		/// <summary>
		/// the connection info
		/// </summary>
		protected FTPConnectionInfo m_connectionInfo;

		/// <summary>
		/// the ftp client instance
		/// </summary>
		protected FtpClient m_ftpClient;

		/// <summary>
		/// the node instance
		/// </summary>
		protected Node m_parentNode = null;

		/// <summary>
		/// the time zone difference between the local PC and the server containing the data
		/// The 'File System Date' + this difference = 'Local Pc's Date'
		/// </summary>
		protected TimeSpan m_timeZoneDifference;


		/// <summary>
		/// the date that the last file was transferred
		/// </summary>
		protected DateTime m_dateOfLastFileTransferred;


		protected RecordFiler m_recordFiler;

		#endregion Member Variables

		#region Properties

		public abstract void GetData(DateTime startDay, DateTime endDay);
		public abstract void OnFileTransferred(string filename);


		/// <summary>
		/// Gets the parent node
		/// </summary>
		public Node ParentNode
		{
			get
			{
				return m_parentNode;
			}
		}

		/// <summary>
		/// gets or sets the date of the last file that was transferred
		/// </summary>
		public DateTime DateOfLastFileTransferred
		{
			get
			{
				return m_dateOfLastFileTransferred;
			}
			set
			{
				m_dateOfLastFileTransferred = value;
			}
		}

		/// <summary>
		/// gets the time zone difference between the local PC and the server containing the data
		/// </summary>
		public TimeSpan TimeZoneDifference
		{
			get
			{
				return m_timeZoneDifference;
			}
		}


		#endregion Properties

		#region Contructor

		/// <summary>
		/// Constructor for the <see cref="BaseFTPStream"/> class.
		/// </summary>
		protected BaseFTPStream(FTPConnectionInfo connectionInfo, Node parent, RecordFiler filer)
		{
			m_connectionInfo = connectionInfo;
			m_parentNode = parent;
			m_recordFiler = filer;
			// Zero offset: server file dates are treated as local time.
			m_timeZoneDifference = new TimeSpan(0);
		}

		#endregion Contructor

		#region Methods



		/// <summary>
		/// gets the date from a file
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		protected DateTime GetDayFromFile(string file)
		{
			// Takes the 8 characters before the 4-character extension. For example "S20240315.txt"
			// gives 2024, 03, 15. A name without that shape throws.
			int dateStartIndex = file.Length - (Node.TRAFFIC_LOCAL_DATE_PORTION_SIZE + Node.TRAFFIC_FILE_NAME_EXTENSION.Length);
			string smdrDate = file.Substring(dateStartIndex, Node.TRAFFIC_LOCAL_DATE_PORTION_SIZE);

			string year = smdrDate.Substring(0, 4);
			string month = smdrDate.Substring(4, 2);
			string day = smdrDate.Substring(6, 2);

			return new DateTime(int.Parse(year), int.Parse(month), int.Parse(day));
		}


		#endregion Methods

		#region IDisposable Members
		/// <summary>
		/// Disposes resources used by this instance
		/// </summary>
		public void Dispose()
		{
			if (!m_disposed)
			{
				Cleanup();
				GC.SuppressFinalize(this);
				m_disposed = true;
			}
		}

		protected virtual void Cleanup()
		{
			if (m_recordFiler != null)
			{
				m_recordFiler.Dispose();
			}
		}
		#endregion
	}
}
