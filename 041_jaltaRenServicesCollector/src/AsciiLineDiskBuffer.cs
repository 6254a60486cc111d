using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.Threading;

namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// Line-oriented buffer: the read position counts lines, not bytes, and each file holds at most
	/// maxLines lines before rotation.
	/// </summary>
	public class AsciiLineDiskBuffer : DiskBuffer
	{
		protected int			m_numLines;
		protected int			m_maxLines;

		protected StreamReader	m_reader = null;
		protected StreamWriter	m_writer = null;

		/// <summary>
		/// Both lock waits are 200 ms; on timeout the operation is skipped and only logged.
		/// </summary>
		static private TimeSpan m_writeLockTimeout = TimeSpan.FromMilliseconds(200);
		static private TimeSpan m_readLockTimeout = TimeSpan.FromMilliseconds(200);
		private object m_writerLock = new object();
		private object m_readLock = new object();

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dirName">The name of the directory to use for storing the buffers</param>
		/// <param name="filePrefix">The prefix for the buffer file names</param>
		/// <param name="maxLines">The buffer size in lines of text</param>
		public AsciiLineDiskBuffer(string dirName, string filePrefix, int maxLines) : base(dirName, filePrefix, maxLines)
		{
			m_maxLines	   = maxLines;
		}

		/// <summary>
		/// Byte access does not apply to a line buffer; callers must use WriteLine and ReadLines.
		/// </summary>
		public override void Write(byte[] data, int numberOfBytesToWrite)
		{
			throw new Exception(string.Format("{0} IS NOT IMPLEMENTED", MethodInfo.GetCurrentMethod()));
		}

		public override byte[] Read(int numberOfBytesToRead, out int bytesRead)
		{
			throw new Exception(string.Format("{0} IS NOT IMPLEMENTED", MethodInfo.GetCurrentMethod()));
		}

		/// <summary>
		/// Write a line of text to the buffer.
		/// If the data stream supports vaarying length lines but has a higher than average lines length 
		/// maximum, it would be best to increase the maxLines buffer size appropriately, rather than
		/// splitting the data into multiple lines.
		/// </summary>
		/// <param name="line">the line of text to write</param>
		public void WriteLine(string line)
		{
			try
			{
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				{
					// A null writer means Reset or Close ran; writing again opens a fresh dated
					// file instead of reopening the old one.
					if (m_numLines >= m_maxLines || m_writer == null)
					{
						// Bump the current file name
						InitWriter(true);
					}

					// Only a CRLF ending is recognised; a line ending in a bare LF still gets
					// another line terminator added.
					if (line.EndsWith("\r\n"))
					{
						// Don't add line ending if already included
						m_writer.Write(line);
					}
					else
					{
						m_writer.WriteLine(line);
					}
					// Counted inside the lock, and only once the line has been written.
					m_numLines++;
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain write lock");
			}
		}

		/// <summary>
		/// Read up to the requested number of lines of text from the disk buffer.
		/// </summary>
		/// <returns></returns>
		public string[] ReadLines(int numOfLines, out int linesRead)
		{
			// The array always has numOfLines slots; entries at linesRead and beyond stay null, so
			// callers must use linesRead, not Length.
			string[] lines = new string[numOfLines];

			linesRead = 0;

			// A lock timeout skips that pass without a break, so the loop keeps retrying until the
			// lines are read or the files run out.
			while (linesRead < numOfLines)
			{
				try
				{
					using (var lck = TimedLock.Lock(m_readLock, m_readLockTimeout))
					{
						string str = m_reader.ReadLine();

						// End of file on an older file moves on to the next dated file; end of
						// file on the write file means everything has been read.
						if (str == null) 
						{
							// If we are at the end of the writer file, there is nothing left to read at all
							if (string.Compare(m_readFile, m_writeFile, true) == 0)
							{
								break;
							}
							// Otherwise, advance to the next file and try the read again.
							string tempName = m_readFile;
							// AdvanceReader also deletes every buffer file older than the current
							// read file.
							AdvanceReader();
							// Don't go back around if we can't increment the file
							if (string.Compare(tempName, m_readFile, true) != 0)
							{
								continue;
							}
							break;
						}
						else
						{
							lines[linesRead] = str;
							m_readIndex++;
							linesRead++;
						}
					
					}
				}
				catch (LockTimeoutException)
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain read lock");
				}
			}
			return lines;
		}

		/// <summary>
		/// Close the buffer, freeing the streams
		/// </summary>
		/// 
		public override void Close()
		{
			try
			{
				// State is saved before the streams are closed so a restart resumes at this read
				// position.
				SaveState();
				Reset();
			}
			catch (Exception e)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
			}
		}

		/// <summary>
		/// Reset the read pointer to a specified position.
		/// Used in sending data where write is successful but comfirmation fails. 
		/// </summary>
		/// <param name="readFilename"></param>
		/// <param name="readIndex"></param>
		/// <param name="count"></param>
		public override void ResetReadPosition(string readFilename, int readIndex, int count)
		{
			try
			{
				// TimedLock is taken again inside InitReader and ReadLines; this relies on the
				// lock being re-entrant for the same thread.
				using (var lck = TimedLock.Lock(m_readLock, m_readLockTimeout))
				{
					InitReader(readFilename, readIndex);
					int linesRead;
					// Re-reading count lines moves m_readIndex and possibly m_readFile past data
					// that was sent but not confirmed.
					ReadLines(count, out linesRead);
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain read lock");
			}
		}


		/// <summary>
		/// Move all already sent data to a different location.
		/// Placed as a public method because an external caller cannot go into the disk buffer to do this.
		/// </summary>
		/// 
		public void MoveSentData()
		{
			string sFileName = "";
			try
			{
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				using (var rlck = TimedLock.Lock(m_readLock, m_readLockTimeout))
				{
					// Close files
					if (m_writer != null)
					{
						m_writer.Close();
					}
					if (m_reader != null)
					{
						m_reader.Close();
					}

					// Create SentToEnterpriseServer folder if it does not exist
					// Prefix existing files with SD
					string sSentFilesDir = Path.Combine(m_dir, "SentToEnterpriseServer");
					foreach (string filename in Directory.GetFiles(m_dir))
					{
						// Matches prefix + 14 digits + .txt; the dot is unescaped, so it matches
						// any character.
						Regex r = new Regex("^" + m_filePrefix + "[0-9]{14}.txt$");
						string filebasename = filename.Substring(filename.LastIndexOf("\\") + 1);
						if (r.IsMatch(filebasename))
						{
							if (!Directory.Exists(sSentFilesDir))
							{
								Directory.CreateDirectory(sSentFilesDir);
							}
							sFileName = filebasename;
							File.Move(filename, Path.Combine(sSentFilesDir, "SD_" + filebasename));
						}
					}
				}
			}
			catch (Exception e)
			{
				// If a move fails, the file is renamed SD_ in place so that IsValidBufferFile
				// stops matching it and it is not sent again.
				if (sFileName != "")
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Exception when moving data buffer file {0} to SentToEnterpriseServer Dir. Error: {1}",
						Path.Combine(m_dir, sFileName), e.Message);
					try
					{
						File.Move(Path.Combine(m_dir, sFileName), Path.Combine(m_dir, "SD_" + sFileName));
					}
					catch (Exception e2)
					{
						Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Exception when Changing send data file {0} name. Error: {1}",
							Path.Combine(m_dir, sFileName), e2.Message);
					}
				}
				else
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Exception when try to move data buffer file SentToEnterpriseServer Dir. Error: {0}",e.Message);
				}
			}

			try
			{
				// This runs even when archiving failed, so reading always restarts at line 0 of a
				// new file.
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				using (var rlck = TimedLock.Lock(m_readLock, m_readLockTimeout))
				{
					InitWriter(true);
					m_readFile = m_writeFile;
					m_reader = new StreamReader(new FileStream(m_readFile, FileMode.Open, FileAccess.Read,FileShare.ReadWrite),Encoding.ASCII);
					m_readIndex = 0;
					SaveState();
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Exception when handle already sent data. Error: {0}", e.Message);
			}
		}

		/// <summary>
		/// Reset the buffer, but do NOT touch the files on the disk.
		/// </summary>
		public void Reset()
		{
			// Reset the reader...
			try
			{
				using (var lck = TimedLock.Lock(m_readLock, m_readLockTimeout))
				{
					if (m_reader != null)
					{
						m_reader.Close();
						m_reader = null;
					}
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain read lock");
			}

			// Reset the writer...
			try
			{
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				{
					if (m_writer != null)
					{
						m_writer.Close();
						m_writer = null;
					}
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain write lock");
			}
		}
		
		
		/// <summary>
		/// In the write file, m_readIndex and m_numLines are both line counts; in an older file
		/// there is always data left, or at least a file to move past.
		/// </summary>
		public override bool HasData
		{
			get
			{
				try
				{
					if (string.Compare(m_readFile, m_writeFile, true) != 0)
					{
						// Not in the write file...
						return true;
					}
					else
					{
						return (m_readIndex < m_numLines);
					}
				}
				catch (Exception e)
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
					return false;
				}
			}
		}

		/// <summary>
		/// Called on startup.
		/// Counts the number of records through readLines.
		/// </summary>
		protected void AdjustReader()
		{
			try
			{
				using (var lck = TimedLock.Lock(m_readLock, m_readLockTimeout))
				{
					for (int i=0; i < m_readIndex; i++)
					{
						m_reader.ReadLine();
					}
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain read lock");
			}
		}

		
		/// <summary>
		/// Called on startup.
		/// Counts the number of records through readlines.
		/// </summary>
		protected void AdjustWriter()
		{
			try
			{
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				{
					// Counts the lines already in the reopened write file so rotation at
					// m_maxLines also holds across restarts; the seek to End makes later writes
					// append.
					var readStream = new StreamReader(m_writer.BaseStream);
					String textLine = readStream.ReadLine();
					m_numLines = 0;
					while (textLine != null)
					{
						m_numLines++;
						textLine = readStream.ReadLine();
					}
					m_writer.BaseStream.Seek(0, SeekOrigin.End);
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain write lock");
			}
		}

		/// <summary>
		/// Called from the base constructor before this class's own constructor runs, so m_maxLines
		/// is still 0 at that point.
		/// </summary>
		protected override void InitWriter(bool bForceCreateNew)
		{
			if (bForceCreateNew)
			{
				m_writeFile = GetNormalizedFileName(GetNewWriteFile());
			}
			else
			{
				// Get current write file...
				m_writeFile = GetNormalizedFileName(GetWriteFile());
			}

			try
			{
				using (var lck = TimedLock.Lock(m_writerLock, m_writeLockTimeout))
				{
					if (m_writer != null)
					{
						m_writer.Close();
					}

					// OpenOrCreate together with the seek in AdjustWriter appends to an existing
					// file rather than overwriting it.
					m_writer = new StreamWriter(
						new FileStream(m_writeFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite),
						Encoding.ASCII
						);

					m_writer.AutoFlush = true;

					AdjustWriter();
				}
			}
			catch (LockTimeoutException)
			{
				Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain write lock");
			}
		}

		protected override void InitReader(string readFile, int lineReadIndex)
		{
			// If we can't find this file, we will use the writer initializer
			if (File.Exists(readFile))
			{
				try
				{
					using (var lck = TimedLock.Lock(m_readLock, m_readLockTimeout))
					{
						if (m_reader != null)
						{
							m_reader.Close();
						}
						m_readFile = GetNormalizedFileName(readFile);
						m_readIndex = lineReadIndex;
						m_reader = new StreamReader(new FileStream(m_readFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), Encoding.ASCII);
						// There will be fewer code modifications required if this already exists, though technically we shouldn't need it
						AdjustReader();
					}
				}
				catch (LockTimeoutException)
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "Unable to obtain read lock");
				}
			}
		}

		protected override void InitReader()
		{
			string readFile;
			int readIndex;
			// Attempt to read state file, this makes it so we can resume
			// from where we left off...
			ReadState(out readFile, out readIndex);

			// A missing or deleted state file falls back to the oldest buffer file at line 0;
			// GetReadFile returns null when there is none.
			if (readFile == string.Empty || !File.Exists(readFile))
			{
				readFile = GetReadFile();
				readIndex = 0;
			}

			InitReader(readFile, readIndex);
		}

		protected override void AdvanceReader()
		{
			string[]	fileNames;
			DateTime	dateStamp;

			// progress reading to the next oldest file...
			fileNames = Directory.GetFiles(m_dir);

			ArrayList oldFiles = new ArrayList();
			ArrayList newFiles = new ArrayList();

			DateTime readDateStamp = GetDateFromFile(m_readFile);

			foreach (string file in fileNames)
			{
				FileInfo f = new FileInfo(file);
				if (IsValidBufferFile(f.Name))
				{
					dateStamp = GetDateFromFile(file);

					if (dateStamp < readDateStamp)
					{
						oldFiles.Add(file);
					}
					else if (dateStamp > readDateStamp)
					{
						newFiles.Add(file);
					}
				}
			}

			// Order does not matter here since all these files are deleted; newFiles, however, is
			// sorted so that the nearest newer file comes first.
			oldFiles.Sort();

			// delete any file older than our current one.
			foreach (string file2Delete in oldFiles)
			{
				try
				{
					File.Delete(file2Delete);
				}
				catch (Exception e)
				{
					Logger.Log(Level.Minimum, new Token(typeof(AsciiLineDiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
				}
			}

			if (newFiles.Count > 0)
			{
				// Full paths share the directory and prefix, so an ordinal string sort of the
				// yyyyMMddHHmmss part is chronological.
				newFiles.Sort(null);
				InitReader(newFiles[0] as string, 0);
			}
		}
	}
}
