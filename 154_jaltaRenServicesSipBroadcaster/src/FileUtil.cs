/*
 * Cleans up dated raw SIP data in one directory in two passes. The first zips text data files
 * older than a cut-off day and removes their raw copies. The second deletes zip archives older
 * than a cut-off. Both entry points list the directory, keep only names that isValidRawData
 * accepts, and build a RawSipFile from each path to read the day that is compared with the
 * cut-off. The compression pass leaves the work to RawSipFile.Compress and collects a per-file
 * report that the caller logs. A missing directory only produces a warning, and for compression a
 * count of zero.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Services.SipBroadcaster
{
    public static class FileUtil
    {
        #region Methods
        /// <summary>
        /// Returns how many .txt files CompressDataFiles handed to Compress, counted through its
        /// ref parameter, or 0 when the directory is missing. Exceptions other than
        /// FileNotFoundException from the compression loop are not caught here and reach the
        /// caller.
        /// </summary>
        public static int CompressRawDataFilesForDirectory(string dataDir, DateTime earliestDate)
        {           
            int fileCount = 0;

            if (Directory.Exists(dataDir))
            {
                var compressed = CompressDataFiles(earliestDate, dataDir, ref fileCount);

                Logger.Log(Level.Info, string.Format("CompressRawDataFiles in directory {0} completed. {1} files were compressed.", dataDir, fileCount, compressed));
                Logger.Log(Level.Info, string.Format("CompressRawDataFiles {0} ", compressed));
            }
            else
            {
                Logger.Log(Level.Warning, string.Format("The directory {0} does not exist.", dataDir));
            }

            return fileCount;
        }

        public static void DeleteZippedSipDataFiles(string dataDir, DateTime earliestDate)
        {
            int fileCount = 0;

            if (Directory.Exists(dataDir))
            {
                // Only .zip files are considered, and each must still pass the raw-file name
                // check. A name beginning with 'd', or without eight date digits after its first
                // character, is skipped.
                var files = Directory.GetFiles(dataDir, "*.zip");

                var info = new StringBuilder();
                info.Append(string.Format("Found {0} files in {1}", files.Length.ToString(), dataDir));

                foreach (var file in files)
                {
                    try
                    {
                        if (isValidRawData(file))
                        {
                            var f = new RawSipFile(file);
                            // The comparison is strictly earlier, so an archive whose day equals
                            // earliestDate is kept. RawSipFile parses the day from the full path,
                            // so a path without a Node_ folder throws in its constructor and lands
                            // in the general catch below.
                            if (f.Day < earliestDate)
                            {
                                info.Append(string.Format("The file - {0} - will be deleted. It is earlier than {1}", file, earliestDate.ToString()));
                                File.Delete(file);
                                fileCount += 1;
                            }
                            info.Append(Environment.NewLine);
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        info.Append(string.Format("FileNotFoundException while trying to delete file {0}", file));
                    }
                    catch (Exception ex)
                    {
                        // An error on one file is logged and the loop moves on to the next,
                        // whereas the compression pass rethrows.
                        Logger.Log(Level.Warning, string.Format("Failed to delete zipped Sip files {0} Error: {1}", file, ex.ToString()));                        
                    }
                }

                Logger.Log(Level.Info, string.Format("DeleteZippedSipDataFiles in {0} completed. {1} files were deleted.", dataDir, fileCount));
                Logger.Log(Level.Info, info.ToString());
            }
            else
            {
                Logger.Log(Level.Warning, string.Format("The directory {0} does not exist.", dataDir));
            }
        }

        /// <summary>
        /// Rejects any name starting with 'd' in either case. Otherwise the eight characters after
        /// the first must parse as yyyyMMdd. A name shorter than nine characters makes Substring
        /// throw, which is logged and counts as invalid.
        /// </summary>
        private static bool isValidRawData(string fileName)
        {
            bool isSipFile = true;
            try
            {
                var f = new FileInfo(fileName);
                // SIP json files begin with a 'D'
                if (f.Name.ToLower().StartsWith("d"))
                {
                    return false;
                }
                // SIP legacy data files are in this format pYYYMMDD so we will try to parse the name to determine if there is a valid date in it
                DateTime d;
                // For a name made of 'p', eight digits of a real date and '.txt', Substring(1, 8)
                // takes just the digits, so the extension is never examined here.
                isSipFile = DateTime.TryParseExact(f.Name.Substring(1, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out d);
            }
            catch (Exception ex)
            {
                isSipFile = false;
                Logger.Log(Level.Warning, "isValidRawData failed {0} {1}", fileName, ex);
            }
            return isSipFile;
        }

        private static StringBuilder CompressDataFiles(DateTime earliestDate, string dataDir, ref int count)
        {
            // Only .txt files are listed, so archives written by earlier runs are not picked up
            // again.
            var files = Directory.GetFiles(dataDir, "*.txt");

            var info = new StringBuilder();
            info.Append("Found " + files.Length.ToString() + " files in " + dataDir);
            info.Append(Environment.NewLine);

            for (int i = 0; i < files.Length; ++i)
            {
                try
                {
                    var file = files[i];
                    if (isValidRawData(files[i]))
                    {
                        var f = new RawSipFile(file);
                        if (f.Day < earliestDate)
                        {
                            info.Append("The file - " + file + " - will be compressed. It is earlier than " + earliestDate.ToString());
                            // Passing true lets Compress delete the raw file once the archive
                            // tests good. It keeps the raw file when its day is today.
                            f.Compress(true);
                            count += 1;
                        }
                        else
                        {
                            info.Append("The file - " + file + " - was not compressed. It is newer than " + earliestDate.ToString());
                        }

                        info.Append(Environment.NewLine);
                    }
                }
                catch (FileNotFoundException ex)
                {
                    // Compress throws this when neither the raw file nor its archive exists. The
                    // file is recorded and the loop continues.
                    info.Append("FileNotFoundException while trying to compress file " + ex.ToString());
                }
                catch (Exception)
                {
                    // Any other failure ends the loop and propagates to
                    // CompressRawDataFilesForDirectory, so later files are left for another run.
                    throw;
                }
            }

            return info;
        }
        #endregion
    }
}
