using System;
using System.Collections.Generic;
using System.IO;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector.FtpStreams
{
	/// <summary>
	/// This class encapsulates the FTP-SMDR stream.  Files are automatically pulled
	/// from the FTP server, the data is placed in the correct day/pbx directory for processing
	/// </summary>
	internal class SMDRFTPStream
		: BaseFTPStream
	{
		#region Constructor
		/// <summary>
		/// Public Constructor for the <see cref="SMDRFTPStream"/> class.
		/// </summary>
		public SMDRFTPStream(FTPConnectionInfo connectionInfo, Node parent, RecordFiler filer)
			: base(connectionInfo, parent, filer)
		{
		}

		#endregion Constructor

		#region Methods

		public override void GetData(DateTime startDay, DateTime endDay)
		{
			try
			{
				DateTime oldestLocal, newestLocal;
				GetLocalFilesRange(out oldestLocal, out newestLocal);

				//if we already have a file that goes beyond the end-day then we have data for the timeframe
				if (endDay < newestLocal)
				{
					//do nothing, we have the data
					return;
				}

				TransferFiles(endDay);
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, "{0} {1}", e.Message, e.StackTrace);
			}
		}

		public override void OnFileTransferred(string filename)
		{
			{
				//YYYY/MM/DD
				DateTime dayOfFile = FilenameParser.GetDateFromFilename(filename);

				using (System.IO.StreamReader sr = new System.IO.StreamReader(filename))
				{
					while (sr.Peek() >= 0)
					{
						string record = sr.ReadLine();
						record = record.TrimEnd();

						//rather than just using the correct time of the SMDR, we always use the date of the filename
						//so stray records in our SMDR file are filed by the date of the file
						m_recordFiler.File(record, dayOfFile);
					}
				}
				// The last-file date is saved only after every record has been filed, and before
				// the local copy is deleted.
				m_dateOfLastFileTransferred = dayOfFile;
				m_parentNode.SaveFTPState();
				File.Delete(filename);
			}
		}

		#region Protected Methods

		/// <summary>
		/// Transfers the missing/needed files from the OPS manager
		/// </summary>
		/// <param name="endDay">the latest day of desired data</param>
		protected void TransferFiles(DateTime endDay)
		{
			string remoteDir = "\\" + m_connectionInfo.RemoteDir;
			string localDir = NodeMgr.FtpLocalDataDirectory + "\\" + m_connectionInfo.NetworkElementName;
			m_ftpClient = new FtpClient(this);
			m_ftpClient.Connect(m_connectionInfo.Host, m_connectionInfo.Port, m_connectionInfo.UserName, m_connectionInfo.Password);
			if (m_ftpClient.IsConnected)
			{
				// Only files between the saved last-transfer date and endDay are requested. This
				// keeps data from being collected twice.
				m_ftpClient.ReceiveFilesOlderThan(remoteDir, localDir, m_dateOfLastFileTransferred, endDay, m_timeZoneDifference);
			}
			else
			{
				Logger.Log(Level.Error, "Could not connect to FTP server to download OpsMan SMDR data.  Please verify connection settings");
			}
		}


		protected void GetLocalFilesRange(out DateTime oldestDay, out DateTime newestDay)
		{

			oldestDay = DateTime.MaxValue;
			newestDay = DateTime.MinValue;

			string directory = (m_parentNode.Id < 100 ? string.Format("{0}\\Node_{1}", NodeMgr.DataDirectory, m_parentNode.Id.ToString("00")) :
							string.Format("{0}\\Node_{1}", NodeMgr.DataDirectory, m_parentNode.Id.ToString("0000")));

			if (Directory.Exists(directory))
			{
				// Every S*.txt file must end in a yyyyMMdd date. Otherwise GetDayFromFile throws
				// and GetData logs the error and skips the transfer.
				string[] files = Directory.GetFiles(directory, "S*.txt");
				List<DateTime> dates = new List<DateTime>();
				foreach (string fileName in files)
				{
					DateTime fileDate = GetDayFromFile(fileName);
					dates.Add(fileDate);
				}
				dates.Sort();
				if (dates.Count > 0)
				{
					oldestDay = dates[0];
					newestDay = dates[dates.Count - 1];
				}
			}
		}
		#endregion

		#endregion Methods
	}
}
