using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;

namespace Elderix.RenvoVik.Infrastructure
{
  public static class HttpExtensions
  {
    /// <summary>
    /// Saves multipart uploads to a shared temp folder and returns the non-empty files with real
    /// names.
    /// </summary>
    public static async Task<List<FileInfo>> GetFilesFromUpload(this HttpRequestMessage request)
    {
      List<FileInfo> fileList = new List<FileInfo>();
      string storagePath = Path.Combine(Path.GetTempPath(), "DralelioWebSDKUploads");
      // Create the directory if it doesn't exist.
      if (!Directory.Exists(storagePath))
      {
        // Safe to repeat; CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(storagePath);
      }

      // Setup Multipart Provider
      MultipartFormDataStreamProvider streamProvider = new MultipartFormDataStreamProvider(storagePath);

      // Files are written to disk as a side effect of reading the content.
      await request.Content.ReadAsMultipartAsync(streamProvider);

      foreach (MultipartFileData fileData in streamProvider.FileData)
      {
        // Throws when a part has no content disposition or no file name.
        string clientFilename = fileData.Headers.ContentDisposition.FileName;

        // If the file includes quotation marks, get rid of them before processing
        if (clientFilename.StartsWith("\"") && clientFilename.EndsWith("\""))
        {
          // Quotes are removed only when present at both ends, for example "\"a.txt\"" becomes
          // "a.txt".
          clientFilename = clientFilename.Trim('"');
        }

        // Strip off the path from the filename.
        // The contains check is to ensure this works properly on .Net and Mono environments
        if (clientFilename.Contains(@"/") || clientFilename.Contains(@"\"))
        {
          // Keeps only the last segment, for example "C:\docs\a.txt" becomes "a.txt".
          clientFilename = Path.GetFileName(clientFilename);
        }

        // remove trailing quotation mark
        string storageFileName = Path.GetFileName(fileData.LocalFileName.Trim('"'));
        string storageFilePath = Path.Combine(storagePath, $"{storageFileName}");
        // Empty files and parts named "untitled" or with a blank name are left out and deleted
        // from disk.
        if ((new FileInfo(storageFilePath).Length != 0) && (clientFilename.ToLower() != "untitled") &&
            (clientFilename != ""))
        {
          fileList.Add(new FileInfo(storageFilePath));
        }
        else
        {
          File.Delete(storageFilePath);
        }
      }

      return fileList;
    }
  }
}
