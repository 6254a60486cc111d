using System;
using System.Collections.Generic;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting.Data
{
	/// <summary>
	/// Summary description for RawDataFileUtil.
	/// </summary>
	internal sealed class RawDataFileUtil
	{
		/// <summary>
		/// This represents a array of filenames that will be stored serverside and must be 
		/// downloaded clientside
		/// </summary>
		private static SortedList<DateTime, string> m_FileNames = null;

		/// <summary>
		/// This represents a array of filenames that will be stored serverside and must be 
		/// downloaded clientside
		/// </summary>
		public static SortedList<DateTime, string> FileNames
		{
			get
			{
				// Created lazily, so the getter never returns null, even after the setter was
				// given null.
				if (m_FileNames == null)
				{
					m_FileNames = new SortedList<DateTime, string>();
				}
				
				return m_FileNames;
			}
			set
			{
				m_FileNames = value;
			}

		}

		/// <summary>
		/// Will get all the raw data from each file for the requested date
		/// </summary>
		/// <param name="media">SummarizeMedia for which to get files.</param>
		/// <param name="type">Type of raw data to get.</param>
		/// <param name="date">Date for which to get the data.</param>
		/// <returns>A RawDataFile object.</returns>
		public static Types.RawDataFile GetRawDataFile(SummarizeMedia media, StreamTypes type, System.DateTime date)
		{
			// Reads and compresses the data, not just the path.
			return GetRawDataFile(media, type, date, false);
		}

		/// <summary>
		/// Will get all the raw data from each file for the requested date
		/// </summary>
		/// <param name="media">SummarizeMedia for which to get files.</param>
		/// <param name="type">Type of raw data to get.</param>
		/// <param name="date">Date for which to get the data.</param>
		/// <param name="returnFilePathOnly">Return only the path for the requested file.</param>
		/// <returns>A RawDataFile object.</returns>
		public static Types.RawDataFile GetRawDataFile(SummarizeMedia media, StreamTypes type, System.DateTime date, bool returnFilePathOnly)
		{
			StreamTypes streamType = StreamTypes.Unknown;
			// Any type other than ACD, SMDR, TRAFFIC or ConversationEvents is mapped to Unknown
			// before the lookup.
			switch(type)
			{
				case StreamTypes.ACD:
					streamType = StreamTypes.ACD;
					break;
				case StreamTypes.SMDR:
					streamType = StreamTypes.SMDR;
					break;
				case StreamTypes.TRAFFIC:
					streamType = StreamTypes.TRAFFIC;
					break;
				case StreamTypes.ConversationEvents:
					streamType = StreamTypes.ConversationEvents;
					break;
				default:
					streamType = StreamTypes.Unknown;
					break;
			}

			Types.RawDataFile file = new Types.RawDataFile();
			file.SummarizeMedia = media;
			file.Date = date;
			file.StreamType = streamType;

			RawDataFile dayEarlier = new RawDataFile(media.ID.ToString(), streamType, date);
			// An empty FileName means no raw file exists for this media, type and date; FullName
			// and CompressedData stay unset.
			if (dayEarlier.FileName == String.Empty)
			{
				file.RawDataExists = false;
			}
			else
			{
				file.RawDataExists = true;
				file.FullName = dayEarlier.FileName;

				// With returnFilePathOnly set, only FullName is filled and nothing is compressed
				// or read.
				if (!returnFilePathOnly)
				{
					// Read before Compress so the check reflects the uncompressed file's day.
					var dayEarlierIsToday = dayEarlier.IsCurrentDay || dayEarlier.IsPreviousDay;
					var compressedFilename = dayEarlier.Compress();
					// The whole zip is held in memory, so memory use grows with file size.
					file.CompressedData = File.ReadAllBytes(compressedFilename);
					// Zips for the current or previous day are deleted after reading, since that
					// data may still grow; older zips stay on disk for reuse.
					if (dayEarlierIsToday)
					{
						File.Delete(compressedFilename);
					}
				}
			}

			return file;
		}

		/// <summary>
		/// Compresses raw data files for the given media that are earlier than the specified date.
		/// </summary>
		/// <param name="media">SummarizeMedia for which to get files.</param>
		/// <param name="earliestDate">The date before which the files will be compressed.</param>
		/// <returns>Number of files compressed.</returns>
		public static int CompressRawDataFilesForMedia(SummarizeMedia media, DateTime earliestDate)
		{
			int fileCount = 0;

			String dataDir = RawDataFile.GetDataDir(media.ID.ToString());
			if (Directory.Exists(dataDir))
			{
				// count starts at zero here, so the value logged and returned is only this run's
				// total.
				var logMsg = CompressDataFiles(earliestDate, dataDir, ref fileCount);

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, String.Format("CompressRawDataFiles for media {0} completed. {1} files were compressed.", media.Name, fileCount));
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, String.Format("CompressRawDataFiles {0}", logMsg));
			}
			else
			{
				// A missing directory is logged as a warning and returns 0 rather than throwing.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, String.Format("The directory for media {0} ID {1} does not exist. {2}", media.Name, media.ID, dataDir));
			}

			return fileCount;
		}

        /// <summary>
        /// Compress the raw data files in a directory
        /// </summary>
        /// <param name="dataDir">Directory to compress</param>
        /// <param name="earliestDate">The date before which the files will be compressed.</param>
        /// <returns>Number of files compressed.</returns>
        public static int CompressRawDataFilesForDirectory(String dataDir, DateTime earliestDate)
        {
            int fileCount = 0;
            
            if (Directory.Exists(dataDir))
            {
                var logMsg = CompressDataFiles(earliestDate, dataDir, ref fileCount);

                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information,
                    String.Format("CompressRawDataFiles in directory {0} completed. {1} files were compressed.", dataDir, fileCount));
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information,
                    String.Format("CompressRawDataFiles {0} ", logMsg));
            }
            else
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning,
                    String.Format("The directory {0} does not exist.", dataDir));
            }

            return fileCount;
            }

		/// <summary>
		/// Deletes zipped Sip data files in the given directory that are earlier than the specified date.
		/// </summary>
		/// <param name="dataDir">Directory with the Sip Data files.</param>
		/// <param name="earliestDate">The date before which the files will be deleted.</param>
		public static void DeleteZippedSipDataFiles(string dataDir, DateTime earliestDate)
		{
			int fileCount = 0;

			if (Directory.Exists(dataDir))
			{
				String [] files = Directory.GetFiles(dataDir, "*.zip");
				var logMsg = new System.Text.StringBuilder();
				logMsg.Append($"Found {files.Length} files in {dataDir}");
				
				for (int i = 0; i < files.Length; i++)
				{
					try
					{
						if (isValidRawData(files[i]))
						{
							RawDataFile file = new RawDataFile(files[i]);
							// Strictly earlier: a file dated exactly earliestDate is kept.
							if (file.Day < earliestDate)
							{
								logMsg.Append($"The file - {files[i]} - will be deleted. It is earlier than {earliestDate}");
								File.Delete(files[i]);
								fileCount++;
							}
							
							// Files that fail the name check get no line in the log.
							logMsg.Append(Environment.NewLine);
						}
					}
					catch (FileNotFoundException)
					{
						logMsg.Append($"FileNotFoundException while trying to delete file {files[i]}");
					}
					catch (Exception e)
					{
						jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, String.Format("Failed to delete zipped Sip files {0} Error: {1}", files[i], e.ToString()));
					}
				}

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, String.Format("DeleteZippedSipDataFiles in {0} completed. {1} files were deleted.", dataDir, fileCount));
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, logMsg.ToString());
			}
			else
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, String.Format("The directory {0} does not exist.", dataDir));
			}
		}
	

		/// <summary>
		/// Returns true if the file is sip, traffic or taa raw data
		/// </summary>
		/// <param name="fileName">Filename to validate.</param>
		/// <returns>True if the filename is valid raw data.</returns>
		private static bool isValidRawData(String fileName)
		{
			bool valid = true;

			try
			{
                FileInfo fi = new FileInfo(fileName);
				// A name starting with "d" or "D" is rejected before any date parsing, so such
				// files are never compressed or deleted here.
				if(fi.Name.ToLower().StartsWith("d"))
				{
					return false;
				}

				DateTime converted;
                // Characters 1 to 8 of the name must form a yyyyMMdd date; for example
                // "x20240115.txt" passes. A name shorter than nine characters makes Substring
                // throw, which the catch turns into false plus a warning.
                valid = System.DateTime.TryParseExact(fi.Name.Substring(1, 8), "yyyyMMdd", null,
                                                    System.Globalization.DateTimeStyles.None, out converted);
                
			}
			catch (Exception ex)
			{
				// Any failure counts as invalid, so the callers skip the file instead of stopping.
				valid = false;
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "isValidRawData failed {0} {1}", fileName, ex);
			}

			return valid;
		}
        
		/// <summary>
		/// Compresses every valid .txt file in dataDir dated before earliestDate, adding each
		/// compressed file to count, and returns a per-file log. count is passed by reference so
		/// callers get both the count and the log.
		/// </summary>
		static private System.Text.StringBuilder CompressDataFiles(DateTime earliestDate, String dataDir, ref int count)
		{
			String [] files = Directory.GetFiles(dataDir, "*.txt");
			var logMsg = new System.Text.StringBuilder();
			logMsg.Append("Found " + files.Length.ToString() + " files in " + dataDir);
			logMsg.Append(Environment.NewLine);
			for (int i = 0; i < files.Length; i++)
			{
				try
				{
					if (isValidRawData(files[i]))
					{
						RawDataFile file = new RawDataFile(files[i]);
						// Strictly earlier, as in deletion: a file on earliestDate itself is left
						// alone.
						if (file.Day < earliestDate)
						{
							logMsg.Append("The file - " + files[i] + " - will be compressed. It is earlier than " + earliestDate.ToString());
							file.Compress(true);
							count++;
						}
						else
						{
							logMsg.Append("The file - " + files[i] + " - was not compressed. It is newer than " + earliestDate.ToString());
						}
						logMsg.Append(Environment.NewLine);
					}
				}
				catch (FileNotFoundException fex)
				{
					logMsg.Append("FileNotFoundException while trying to compress file " + fex.ToString());
				}
				catch (Exception)
				{
					throw;
				}
			}

			return logMsg;
		}

		/// <summary>
		/// Compresses Call Control EventLog files that are older than the earlieast date.
		/// </summary>
		/// <param name="earliestDate">The date before which the files will be compressed.</param>
		/// <returns>Number of files compressed.</returns>
		public static int CompressCallControlEventLogs(DateTime earliestDate)
		{
			int fileCount = 0;

			// Event logs live in a fixed subfolder of the root data directory, not per media.
			String dataDir = RawDataFile.GetRootDataDir() + @"\CallControlEventLog";
			if (Directory.Exists(dataDir))
			{
				String [] files = Directory.GetFiles(dataDir, "*.txt");
				System.Text.StringBuilder logMsg = new System.Text.StringBuilder();
				logMsg.Append("Found " + files.Length.ToString() + " files in " + dataDir + "\n");

				for (int i = 0; i < files.Length; i++)
				{
					try
					{
						
						// The second argument selects event-log parsing of the name; no
						// isValidRawData check is made here, so any .txt file is tried.
						RawDataFile file = new RawDataFile(files[i], true);
						if (file.Day < earliestDate)
						{
							logMsg.Append("The file - " + files[i] + " - will be compressed. It is earlier than " + earliestDate.ToString() + "\n");
							file.Compress(true);
							fileCount++;
						}
						else
						{
							logMsg.Append("The file - " + files[i] + " - was not compressed. It is newer than " + earliestDate.ToString() + "\n");
						}
						// Each entry already ends in "\n", so this adds a blank line between
						// entries.
						logMsg.Append(Environment.NewLine);
			
					}
					catch (FileNotFoundException fex)
					{
						logMsg.Append("FileNotFoundException while trying to compress file " + fex.ToString() + "\n");
					}
					catch (Exception)
					{
						throw;
					}
				}

				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Information, "CompressCallControlEventLogs completed. " + fileCount + " files were compressed.\n\n" + logMsg);
			}
			else
			{
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "The directory CallControlEventLog does not exist. " + dataDir);
			}
	
			return fileCount;
		}		
	}
}
