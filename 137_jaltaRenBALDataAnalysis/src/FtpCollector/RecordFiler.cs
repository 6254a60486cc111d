/*
 * Writes SMDR records into per-day text files under the node's Node_ folder in DataDirectory. File
 * parses each record to find its day, and InitWriter keeps one append-mode writer open, switching
 * files only when the day changes. Records that alternate between days close and reopen files at
 * each change, but appending keeps the earlier lines. Records that fail to parse are filed under
 * the anchor date with a marker line, and when the media has no SMDR parser, File writes nothing.
 */
using System;
using System.IO;
using System.Text;

using jaltaRen.BAL.DataAnalysis.Interfaces;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.BAL.DataAnalysis.FtpCollector
{
	internal class RecordFiler
		: IDisposable
	{
		#region Member Variables
		/// <summary>
		/// Has this object been disposed?
		/// </summary>
		protected bool m_disposed = false;

		protected Node m_node = null;
		protected ISMDRParser m_smdrParser = null;
		protected DateTime m_currentDay;
		protected StreamWriter m_currentWriter = null;

		protected string m_filePrefix = null;
		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Public Constructor for the RecordFiler class.
		/// </summary>
		public RecordFiler(Node node)
		{
			m_node = node;
			BAL.DataAnalysis.ObjectLinker.MediaObjectLinker mediaObjLinker = m_node.NodeMgr.ObjectLinkerMgr.GetMediaByID(m_node.Id);
			// A primary parser that is not an ISMDRParser leaves m_smdrParser null, which makes
			// File a no-op.
			m_smdrParser = mediaObjLinker.PrimaryParser as ISMDRParser;
			// This gives names such as S plus yyyyMMdd plus .txt, the pattern that
			// GetLocalFilesRange searches for; TrafficFiler replaces the prefix with T.
			m_filePrefix = "S";
		}
		#endregion Constructor

		#region Methods

		public DateTime CurrentDay
		{
			get
			{
				return m_currentDay;
			}
		}
		public virtual void File(string record, DateTime anchorDate)
		{
			if (m_smdrParser != null)
			{
				// The parser is given the anchor's year before each parse.
				m_smdrParser.Year = anchorDate.Year;
				if (m_smdrParser.Parse(record))
				{
					// A record dated more than one day after the anchor is moved back one year.
					// With the anchor on January 2, a parsed December 30 in the anchor's year lies
					// ahead and becomes the previous December 30, while a record on January 3 is
					// not later than anchor plus one day and is kept as is.
					DateTime dt = (m_smdrParser.RecordTime.Date > anchorDate.Date.AddDays(1) ? m_smdrParser.RecordTime.AddYears(-1) : m_smdrParser.RecordTime);
					InitWriter(dt);
					if (m_currentWriter != null)
					{
						m_currentWriter.WriteLine(record);
					}
				}
				else
				{
					// Unparsed records are still written, under the anchor day with an error line
					// and an [X] prefix, so they stay visible in that day's file.
					InitWriter(anchorDate);
					if (m_currentWriter != null)
					{
						m_currentWriter.WriteLine("INFO----***FTP ERROR*** Parsing Error! ");
						m_currentWriter.WriteLine("[X] " + record);
					}
				}
			}
		}

		protected string GetFilePrefix()
		{
			return m_filePrefix;
		}

		protected void InitWriter(DateTime dt)
		{

			// The time of day is dropped so that every record of one calendar day maps to the same
			// file.
			DateTime tempDatetime = new DateTime(dt.Year, dt.Month, dt.Day);

			if ((m_currentWriter == null) || (m_currentDay != tempDatetime))
			{
				try
				{
					if (m_currentWriter != null)
					{
						m_currentWriter.Close();
						m_currentWriter = null;
					}

					//determine filename and path
					string filename = GetFilePrefix() + tempDatetime.ToString("yyyyMMdd") + ".txt";
					string directory = (m_node.Id < 100 ? string.Format("{0}\\Node_{1}", NodeMgr.DataDirectory, m_node.Id.ToString("00")) :
						string.Format("{0}\\Node_{1}", NodeMgr.DataDirectory, m_node.Id.ToString("0000")));

					if (!Directory.Exists(directory))
					{
						Directory.CreateDirectory(directory);
					}

					m_currentDay = tempDatetime;
					string filePath = string.Format("{0}\\{1}", directory, filename);
					// Appending lets an existing day file gain new records instead of being
					// replaced, and AutoFlush writes each line through at once.
					m_currentWriter = new StreamWriter(filePath, true, Encoding.UTF8, 4096);
					m_currentWriter.AutoFlush = true;
				}
				catch (Exception exception)
				{
					// After a failure the writer stays null, so File skips the record and the next
					// call tries again to open a file.
					Logger.Log(Level.Error, "{0} {1}", exception.Message, exception.StackTrace);
				}
			}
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
			if (m_currentWriter != null)
			{
				m_currentWriter.Close();
				m_currentWriter = null;
			}
		}

		#endregion
	}
}
