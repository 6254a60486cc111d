using System;
using System.Collections;
using System.IO;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Services.Collector
{
	/// <summary>
	/// Byte-oriented rotating buffer of files named prefix + yyyyMMddHHmmss + .txt; BufferState.dat
	/// keeps the read file and offset for resume.
	/// </summary>
	public class DiskBuffer
	{
		protected int		   m_bufferSize	  = 0;
		protected int		   m_readIndex	  = 0;

		protected FileStream   m_readFileStream	 = null;
		protected FileStream   m_writeFileStream = null;

		protected string	   c_FileNameExtension		= ".txt";
		protected string	   c_BufferStateFileName	= "BufferState";

		protected string	   m_readFile = string.Empty;
		protected string	   m_writeFile = string.Empty;
		protected string	   m_dir = string.Empty;
		protected string	   m_filePrefix = string.Empty;

		/// <summary>
		/// DiskBuffer constructor
		/// </summary>
		/// <param name="dirName">Directory where buffer files should be stored</param>
		/// <param name="filePrefix">The prefix to append to every buffer filename</param>
		/// <param name="bufferSize">Size (in bytes) of the buffer</param>
		public DiskBuffer(string dirName, string filePrefix, int bufferSize)
		{
			m_dir = dirName;
			m_filePrefix = filePrefix;
			m_bufferSize = bufferSize;
			// The order matters: the directory must exist before files are listed, and the writer
			// must be set before the reader compares against m_writeFile.
			InitDir();		
			InitWriter(false);
			InitReader();
		}

		public string ReadFilename
		{
			get
			{
				return m_readFile;
			}
		}

		public int ReadIndex
		{
			get
			{
				return m_readIndex;
			}
		}

		/// <summary>
		/// Write the specified series of bytes to the DiskBuffer
		/// </summary>
		/// <param name="data">data to be written to the disk buffer</param>
		/// <param name="numberOfBytesToWrite">the count of bytes from the data to write</param>
		public virtual void Write(byte[] data, int numberOfBytesToWrite)
		{
			int		  writeLength;
			int		  length;

			// Check how much we should have to Write without going over a file size...
			writeLength = m_bufferSize - (int) (m_writeFileStream.Position);

			if (writeLength < 0)
			{
				writeLength = 0;
			}

			if (numberOfBytesToWrite <= writeLength)
			{
				m_writeFileStream.Write(data, 0, numberOfBytesToWrite);
			}
			else
			{
				// ok, we're going to have to split our data between
				// two files...
				if (writeLength > 0)
				{
					m_writeFileStream.Write(data, 0, writeLength);
				}

				// If rotation happens within the same second, the new name equals the current one
				// and OpenOrCreate reopens that same file.
				InitWriter(true);
				length = numberOfBytesToWrite - writeLength;
				m_writeFileStream.Write(data, (int)writeLength, length);
			}
			m_writeFileStream.Flush();
		}

		public virtual byte[] Read(int numberOfBytesToRead, out int bytesRead)
		{
			int			bytesWeCanRead;
			byte[]		buffer;
			int			length;

			buffer = new byte[numberOfBytesToRead];
			bytesRead = 0;
			length = 0;

			// Attempt to fill the buffer completely...
			while (bytesRead < numberOfBytesToRead)
			{
				bytesWeCanRead = numberOfBytesToRead - bytesRead;
				// Reads in chunks of at most 4096 bytes.
				if (bytesWeCanRead > 4096)
				{
					bytesWeCanRead = 4096;
				}
					
				length = m_readFileStream.Read(buffer, bytesRead, bytesWeCanRead);

				if (length == 0)
				{
					// If we are at the end of the writer file, there is nothing left to read at all
					if (string.Compare(m_readFile, m_writeFile, true) == 0)
					{
						break;
					}

					// Otherwise, advance to the next file and try the read again.
					string tempName = m_readFile;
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
					m_readIndex += length;
					bytesRead += length;
				}
			}
			return buffer;
		}

		public virtual void Close()
		{
			try
			{
				SaveState();

				// Reset the reader...
				if (m_readFileStream != null)
				{
					m_readFileStream.Close();
					m_readFileStream = null;
				}

				// Reset the writer...
				if (m_writeFileStream != null)
				{
					m_writeFileStream.Close();
					m_writeFileStream = null;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// This is used by Write paths when Write is successful but confirmation fails, so we need to reset
		/// the read path to where we posted the data. That's kind of screwy, but that's
		/// what this function does.
		/// </summary>
		/// <param name="readFilename"></param>
		/// <param name="readIndex"></param>
		/// <param name="count"></param>
		public virtual void ResetReadPosition(string readFilename, int readIndex, int count)
		{
			InitReader(readFilename, readIndex);
			Read(count, out _); // Values needed are populated in m_readIndex
		}

		public void SaveState()
		{
			try
			{
				// FileMode.Create truncates the file, so only the latest position is kept; a crash
				// during the write can leave a truncated file that ReadState then rejects.
				using (var f = new BinaryWriter(File.Open(m_dir + "\\" + m_filePrefix + c_BufferStateFileName + ".dat", FileMode.Create)))
				{
					f.Write(m_readFile);
					f.Write(m_readIndex);
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Minimum, "Collector - DiskBuffer - SaveState(). Failed to save the buffer state. This might cause data problems {0}", e);
			}
		}

		public virtual bool HasData
		{
			get
			{
				try
				{
					long position;

					if (string.Compare(m_readFile, m_writeFile, true) != 0)
					{
						// Not in the write file...
						return true;
					}

					position = m_writeFileStream.Position;
					// m_readIndex is a byte offset here, so it is compared with the writer's byte
					// position.
					return (m_readIndex < position);
				}
				catch (Exception e)
				{
					Logger.Log(Level.Minimum, new Token(typeof(DiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
					return false;
				}
			}
		}

		protected void InitDir()
		{
			// Ensure that our directory exists..
			if (!Directory.Exists(m_dir))
			{
				Directory.CreateDirectory(m_dir);
			}
		}

		protected string GetNewWriteFile()
		{
			string			timeStamp;

			// Resolution is one second; two files created within the same second get the same
			// name.
			timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
			return (m_dir + "\\" + m_filePrefix + timeStamp + c_FileNameExtension);
		}

		protected string GetWriteFile()
		{
			string[]		fileNames;
			string			fileToRead;
			DateTime		dateStamp;
			DateTime		newestDateStamp;
			fileNames			= Directory.GetFiles(m_dir);
			newestDateStamp		= DateTime.MinValue;
			fileToRead			= null;

			foreach (string file in fileNames)
			{
				FileInfo f = new FileInfo(file);
				if (IsValidBufferFile(f.Name))
				{
					dateStamp = GetDateFromFile(file);
					if (dateStamp > newestDateStamp)
					{
						newestDateStamp = dateStamp;
						fileToRead = file;
					}
				}
			}

			// Bail if we can't locate any suitable files...
			if (fileToRead == null)
			{
				fileToRead = GetNewWriteFile();
			}

			return (fileToRead);
		}

		protected string GetReadFile()
		{
			string[]		fileNames;
			string			fileToRead;
			DateTime		dateStamp;
			DateTime		oldestDateStamp;

			fileNames		= Directory.GetFiles(m_dir);
			oldestDateStamp	= DateTime.MaxValue;
			fileToRead		= null;

			foreach (string file in fileNames)
			{
				FileInfo f = new FileInfo(file);
				if (IsValidBufferFile(f.Name))
				{
					dateStamp = GetDateFromFile(file);
					if (dateStamp < oldestDateStamp)
					{
						oldestDateStamp = dateStamp;
						fileToRead = file;
					}
				}
			}

			return (fileToRead);
		}

		protected bool IsValidBufferFile(string fileName)
		{
			// 18 = 14 timestamp digits + ".txt"; the digits themselves are not checked, so
			// GetDateFromFile can throw on such a name.
			return (fileName.StartsWith(m_filePrefix) && fileName.EndsWith(c_FileNameExtension) && (fileName.Substring(m_filePrefix.Length).Length == 18));
		}

		protected DateTime GetDateFromFile(string file)
		{
			int			startIndex;
			string		baseName;
			string		year, month, day, hour, minute, second;

			// Takes the 14 characters before ".txt" from the end of the full path; for example,
			// "...X20240102030405.txt" parses to 2024-01-02 03:04:05.
			startIndex = file.Length - 18;
			baseName = file.Substring(startIndex, 14);

			year	= baseName.Substring(0, 4);
			month	= baseName.Substring(4, 2);
			day		= baseName.Substring(6, 2);
			hour	= baseName.Substring(8, 2);
			minute	= baseName.Substring(10, 2);
			second	= baseName.Substring(12, 2);

			// Format YYYYMMDDHHNNSS
			return (new DateTime(int.Parse(year), int.Parse(month), int.Parse(day), int.Parse(hour), int.Parse(minute), int.Parse(second)));
		}

		protected virtual void InitWriter(bool bForceCreateNew)
		{
			// We create a new filename when we always want to start a new file...
			// reasons this might be used:
			// 1) the existing filename is too large and needs rotating
			// 2) the buffer is not properly initialized...
			if (bForceCreateNew)
			{
				m_writeFile = GetNormalizedFileName(GetNewWriteFile());
			}
			else
			{
				// Get current write file...
				m_writeFile = GetNormalizedFileName(GetWriteFile());
			}

			if (m_writeFileStream != null)
			{
				m_writeFileStream.Close();
			}

			// Seems we need to check deleteaccess so we can clean up nodes in NBNDataSender.vb
			m_writeFileStream = new FileStream(m_writeFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
			m_writeFileStream.Seek(0, SeekOrigin.End);
		}

		protected virtual void InitReader(string readFile, int readIndex)
		{
			// If we can't find this file, we will use the writer initializer
			if (File.Exists(readFile))
			{
				if (m_readFileStream != null)
				{
					m_readFileStream.Close();
				}
				m_readFile = GetNormalizedFileName(readFile);
				m_readIndex = readIndex;
				m_readFileStream = new FileStream(m_readFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				// Resumes at the saved byte offset.
				m_readFileStream.Seek(m_readIndex, SeekOrigin.Begin);
			}
		}

		protected virtual void InitReader()
		{
			string readFile;
			int readIndex;
			// Attempt to read state file, this makes it so we can resume
			// from where we left off...
			ReadState(out readFile, out readIndex);

			// Compares only against string.Empty; the state holds full normalized paths.
			if (readFile == string.Empty || !File.Exists(readFile))
			{
				readFile = GetReadFile();
				readIndex = 0;
			}

			InitReader(readFile, readIndex);
		}

		/// <summary>
		/// Deletes files older than the current read file, since they are fully consumed, then
		/// moves to the next newer one; it stays put when there is none.
		/// </summary>
		protected virtual void AdvanceReader()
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

			oldFiles.Sort();

			// delete any file older tahn our current one.
			foreach (string file2Delete in oldFiles)
			{
				try
				{
					File.Delete(file2Delete);
				}
				catch (Exception e)
				{
					Logger.Log(Level.Minimum, new Token(typeof(DiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
				}
			}

			if (newFiles.Count > 0)
			{
				newFiles.Sort(null);
				InitReader(newFiles[0] as string, 0);
			}
		}

		protected void ReadState(out string readFile, out int readIndex)
		{
			try
			{
				readFile = string.Empty;
				readIndex = 0;
				var file = m_dir + "\\" + m_filePrefix + c_BufferStateFileName + ".dat";
				if (File.Exists(file))
				{
					using (var r = new BinaryReader(File.Open(file, FileMode.Open)))
					{
						readFile = r.ReadString();
						readIndex = r.ReadInt32();
					}
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Minimum, "Collector - DiskBuffer - ReadState() - failed to read buffer state; resetting the buffer. This might cause data problems {0}", e);
				readFile = string.Empty;
				readIndex = 0;
			}
		}

		protected string GetNormalizedFileName(string fileName)
		{
			string	  normalizedFileName = string.Empty;

			try
			{
				normalizedFileName = (new FileInfo(fileName)).FullName;
			}
			catch (Exception e)
			{
				Logger.Log(Level.Minimum, new Token(typeof(DiskBuffer)), "{0} {1}", e.Message, e.StackTrace);
				normalizedFileName = fileName;
			}
			return (normalizedFileName);
		}
	}
}
