/*
 * Writes the files of a folder tree into a new zip archive. CreateZipFile opens the output at
 * compression level 3 and computes how many leading characters to cut from each path.
 * CompressFolder then adds every file of a folder before recursing into its subfolders, so entry
 * names are relative to the starting folder.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace jaltaRen.Framework.ContactCenterManagement.Util
{
    public static class ZipHelper
    {
        public static void CreateZipFile(String zipFile, String folderName)
        {
            // Sets SharpZipLib's process-wide default code page for entry names, which affects
            // later zip operations as well.
            ZipConstants.DefaultCodePage = 850;
            using (var fileStream = File.Create(zipFile))
            {
                using (var s = new ZipOutputStream(fileStream))
                {
                    s.SetLevel(3);
                    // Cuts the folder path plus its separator: for "C:\logs" the offset is 8, so
                    // "C:\logs\a\b.txt" becomes "a\b.txt", which CleanName turns into "a/b.txt".
                    var folderOffset = folderName.Length + (folderName.EndsWith("\\") ? 0 : 1); 
                    CompressFolder(folderName, s, folderOffset);
                    
                    // With IsStreamOwner set, Close also closes the underlying file stream.
                    s.IsStreamOwner = true;
                    s.Close();
                }
            }
        }

        public static void CompressFolder(String path, ZipOutputStream zipStream, Int32 folderOffset)
        {
            var files = Directory.GetFiles(path);

            foreach (var filename in files)
            {
                var fi = new FileInfo(filename);

                var entryName = filename.Substring(folderOffset);
                entryName = ZipEntry.CleanName(entryName);

                var newEntry = new ZipEntry(entryName) {DateTime = fi.LastWriteTime, Size = fi.Length};
                zipStream.PutNextEntry(newEntry);
                
                var buffer = new Byte[4096];
                using (var streamReader = File.OpenRead(filename))
                {
                    StreamUtils.Copy(streamReader, zipStream, buffer);
                }
                zipStream.CloseEntry();
            }
            var folders = Directory.GetDirectories(path);
            foreach (var folder in folders)
            {
                CompressFolder(folder, zipStream, folderOffset);
            }
        }
    }
}
