/*
 * Finds and compresses per-media raw data files on disk through the RawDataFile type.
 * GetRawDataFile describes one file for a media, stream type and day, and can include its
 * compressed bytes. CompressRawDataFilesForMedia compresses each valid text file in a media's
 * directory dated before a cutoff. It and addToList filter names through isValidRawData, and
 * addToList fills the shared, lazily created FileNames list that maps days to short file names.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.EnterpriseServices.Reporting.Data.Types;

namespace jaltaRen.EnterpriseServices.Reporting.Data
{
    internal sealed class RawDataFileUtil
    {
        private static SortedList<DateTime, string> m_FileNames;
        /// <summary>
        /// Shared by all callers; after it is set to null, the next get creates a fresh empty list,
        /// so the getter never returns null.
        /// </summary>
        public static SortedList<DateTime, string> FileNames
        {
            get
            {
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

        public static Types.RawDataFile GetRawDataFile(SummarizeMedia media, StreamTypes type, DateTime date)
        {
            return GetRawDataFile(media, type, date, false);
        }

        /// <summary>
        /// The returned description always carries media, date and mapped stream type; the path and
        /// compressed bytes are filled in only when a matching file exists.
        /// </summary>
        public static Types.RawDataFile GetRawDataFile(SummarizeMedia media, StreamTypes type, DateTime date, Boolean returnFilePathOnly)
        {
            StreamTypes raw_type = StreamTypes.Unknown;
            // Only ACD, SMDR, TRAFFIC and RawOAI pass through as themselves; any other stream type
            // becomes Unknown before the file lookup.
            switch (type)
            {
                case StreamTypes.ACD:
                    raw_type = StreamTypes.ACD;
                    break;
                case StreamTypes.SMDR:
                    raw_type = StreamTypes.SMDR;
                    break;
                case StreamTypes.TRAFFIC:
                    raw_type = StreamTypes.TRAFFIC;
                    break;
                case StreamTypes.RawOAI:
                    raw_type = StreamTypes.RawOAI;
                    break;
                default:
                    raw_type = StreamTypes.Unknown;
                    break;
            }

            Types.RawDataFile rtn_value = new Types.RawDataFile();
            rtn_value.SummarizeMedia = media;
            rtn_value.Date = date;
            rtn_value.StreamType = raw_type;

            RawDataFile rawData = new RawDataFile( media.ID.ToString(), raw_type, date );
            // RawDataFile reports a missing file as an empty FileName, and that is the only
            // existence test used here.
            if( rawData.FileName == String.Empty )
            {
                rtn_value.RawDataExists = false;
            }
            else
            {
                rtn_value.RawDataExists = true;
                rtn_value.FullName = rawData.FileName;
                if (returnFilePathOnly == false)
                {
                    // A zip made for the current or previous day is deleted once read; zips for
                    // older days stay on disk.
                    Boolean deleteZip = rawData.IsCurrentDay || rawData.IsPreviousDay;

                    string zippedFile = rawData.Compress();
                    rtn_value.CompressedData = File.ReadAllBytes(zippedFile);
                    if (deleteZip)
                    {
                        File.Delete(zippedFile);
                    }
                }
            }
            return rtn_value;
        }

        /// <summary>
        /// Returns how many files were passed to Compress(true), or 0 when the media directory is
        /// missing, which is logged as a warning.
        /// </summary>
        public static int CompressRawDataFilesForMedia(SummarizeMedia media, DateTime earliestDate)
        {
            int numFilesCompressed = 0;
            string storageDir = RawDataFile.GetDataDir("" + media.ID);
            if (Directory.Exists(storageDir))
            {
                // Only .txt files are considered, and of those only names that isValidRawData
                // accepts.
                string[] files = Directory.GetFiles(storageDir, "*.txt");
                StringBuilder sb = new StringBuilder();
                sb.Append("Found " + files.Length + " files in " + storageDir);
                for (int i = 0; i < files.Length; i++)
                {
                    // A missing file is noted in the report and the loop moves on; any other
                    // exception is rethrown, which stops the loop and skips the summary log.
                    try
                    {
                        if (isValidRawData(files[i]))
                        {
                            RawDataFile rows = new RawDataFile(files[i]);
                            // Strictly earlier, so a file whose day equals earliestDate stays
                            // uncompressed.
                            if (rows.Day < earliestDate)
                            {
                                sb.Append("The file - " + files[i] + " - will be compressed. It is earlier than " + earliestDate.ToString());
                                rows.Compress(true);
                                numFilesCompressed++;
                            }
                            else
                            {
                                sb.Append("The file - " + files[i] + " - was not compressed. It is newer than " + earliestDate.ToString());
                            }
                            sb.Append(Environment.NewLine);

                        }
                    }
                    catch (FileNotFoundException fnfe)
                    {
                        sb.Append("FileNotFoundException while trying to compress file " + fnfe.ToString());
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
                Logger.Log(Level.INFO, "CompressRawDataFiles for media {0} completed. {1} files were compressed.\n\n{2}", media.Name, numFilesCompressed, sb);
            }
            else
            {
                Logger.Log(Level.WARN, "The directory for media {0} ID {1} does not exist. {2}", media.Name, media.ID, storageDir);
            }
            return numFilesCompressed;
        }

        /// <summary>
        /// Adds only the first file seen for each day; later files with the same day are ignored,
        /// and files that fail to load are logged and skipped.
        /// </summary>
        private static void addToList(string[] fileNames)
        {
            for (int i = 0; i < fileNames.Length; i++)
            {
                string file = fileNames[i];
                if (isValidRawData(file))
                {
                    try
                    {
                        RawDataFile rows = new RawDataFile(file);
                        if (!FileNames.ContainsKey(rows.Day))
                        {
                            FileNames.Add(rows.Day, rows.ShortFileName);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log(Level.ERROR, "ESData: RawDataFileUtil {0}", e.Message);
                    }
                }
            }
        }

        private static bool isValidRawData(string fileName)
        {
            bool rtn_value = true;
            try
            {
                FileInfo fi = new FileInfo(fileName);

                //Raw data does not start with the letter D.
                if (fi.Name.ToLower().StartsWith("d"))
                {
                    return false;
                }

                // Reads the eight characters after the first as the day, so a name shorter than
                // nine characters makes Substring throw, and the catch turns that into false with
                // a warning.
                string day = fi.Name.Substring(1, 8);
                DateTime testDate;
                // The null provider means current-culture formatting; the result is false when
                // those characters don't form a real yyyyMMdd day.
                rtn_value = DateTime.TryParseExact(day, "yyyyMMdd", null,
                                            System.Globalization.DateTimeStyles.None, out testDate);
            }
            catch (Exception e)
            {
                rtn_value = false;
                Logger.Log( Level.WARN, "isValidRawData failed {0} {1}", fileName, e );
            }
            return rtn_value;
        }
    }
}
