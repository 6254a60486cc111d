using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;


namespace Elderix.DralelioConfig.Models
{
    public static class HttpExtensions
    {
        /// <summary>
        /// Processes http multipart form upload into typed files that have been saved to a temporary directory
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public static async Task<List<FileInfo>> GetFilesFromUpload(this HttpRequestMessage request)
        {
            var fileList = new List<FileInfo>();

            //create a storage path in the temp folder
            String storagePath = Path.Combine(Path.GetTempPath(), "DralelioWebSDKUploads");
            if (!Directory.Exists(storagePath))
            {
                Directory.CreateDirectory(storagePath);
            }

            //workaround for path issue with the FormData extension that has resulted in "Illegal characters in path" exceptions
            var streamProvider = new MultipartFormDataStreamProvider(storagePath);
            await request.Content.ReadAsMultipartAsync(streamProvider);


            
            foreach (MultipartFileData fileData in streamProvider.FileData)
            {

                string oracleFileName = fileData.Headers.ContentDisposition.FileName;
                
                //fix for "\ \ implementation in ORACLE
                //This code will always be required to at the very least convert for Desktop Client.
                if (oracleFileName.StartsWith("\"") && oracleFileName.EndsWith("\""))
                {
                    oracleFileName = oracleFileName.Trim('"');
                }

                if (oracleFileName.Contains(@"/") || oracleFileName.Contains(@"\"))
                {
                    oracleFileName = Path.GetFileName(oracleFileName);
                }
           

                String stagedFileName = Path.GetFileName(fileData.LocalFileName.Trim('"')); 
                String stagedFilePath = Path.Combine(storagePath, stagedFileName);

                //Continue to add only the staged files created by Web SDK. MultiPartFormData Stream Provider provides a Zero Length file along with Uploaded files.
                if ((new FileInfo(stagedFilePath).Length != 0) && (oracleFileName.ToLower() != "untitled") && (oracleFileName != ""))
                {
                    //we return the full path to the file to the caller to allow them to move, rename, etc.
                    fileList.Add(new FileInfo(stagedFilePath));
                }
                else
                {
                    File.Delete(stagedFilePath);
                }

            }


            return fileList;
        }
    }
}
