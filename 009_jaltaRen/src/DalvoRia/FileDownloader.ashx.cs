/*
 * Serves a file from one of a fixed set of configured folders as an HTTP download, taking the file
 * name and folder from the query string. ProcessRequest decodes both values twice. It requires the
 * file name to carry no directory part and the folder to equal a configured entry exactly. It then
 * checks that the folder and the combined path exist before writing the file as an attachment. Bad
 * names give 400, a missing folder or file gives 404, and any exception sets 500 and is rethrown.
 */
using System;
using System.Web;
using jaltaRen.Common;
using System.IO;
using System.Collections.Generic;

namespace DalvoRia
{
    /// <summary>
    /// Summary description for FileDownloader
    /// </summary>
    public class FileDownloader : IHttpHandler
    {
        private const string mFileName = "FILE";
        private const string mFolderName = "FOLDER";
        /// <summary>
        /// Query-string keys read by ProcessRequest; the content type key is optional and falls
        /// back to application/octet-stream.
        /// </summary>
        private const string mContentType = "CONTENTTYPE";

        //Sample URL
        private readonly string mSample = "http://serverip/ZENVAFENWeb/FileDownloader.ASHX?file=myfile.xls?folder=\\Reporting\\rdlLocation\\&contentType=text/plain;";
        //----safe folders directory
        private readonly List<string> mSafeFolders = new List<string> {jaltaRen.BAL.Settings.Common.BackupDir, 
        jaltaRen.BAL.Settings.Common.ReportingDir, jaltaRen.BAL.Settings.Common.FlexDir, jaltaRen.BAL.Settings.Common.FlexibleReportsRDLDir};

        public bool IsReusable
        {
            get
            {
                // Every field is const or readonly and never changed, so one instance can be
                // shared across requests.
                return true;
            }
        }


        // Added validations for directory traversal security.  

        public void ProcessRequest(HttpContext context)
        {
            String asfilename, asFolder;
            // Two decodes turn a twice-encoded value such as "%252F" first into "%2F" and then
            // into "/", so the checks below see the fully decoded text.
            asfilename = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mFileName]));
            asFolder = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mFolderName]));
            try
            {
                // Path.GetFileName keeps only the part after the last separator, so "sub\\a.xls"
                // fails this test and gets 400, as does a missing or empty file or folder.
                if (!string.IsNullOrEmpty(asfilename) && !string.IsNullOrEmpty(asFolder) && Path.GetFileName(asfilename) == asfilename) //ensure filename is not being hacked
                {
                    UtilityCS.AssertSafeName(asfilename);

                    // List.Contains compares strings exactly and case-sensitively, so the folder
                    // must match a configured directory string character for character.
                    if (!mSafeFolders.Contains(asFolder))
                    {
                        throw new System.ServiceModel.Security.SecurityAccessDeniedException("Folder access denied");
                    }
                    UtilityCS.AssertSafePath(asFolder);
                    
                    if (Directory.Exists(asFolder))
                    {
                        String lsfile;
                        lsfile = Path.Combine(asFolder, asfilename);
                        // A folder that exists but lacks the file gives 404.
                        if (File.Exists(lsfile) && lsfile.StartsWith(asFolder))
                        {
                            //send file to client
                            context.Response.ContentType = string.IsNullOrEmpty(context.Request.QueryString[mContentType]) ? "application/octet-stream" : context.Request.QueryString[mContentType];
                            context.Response.AddHeader("content-disposition",
                                                       string.Format("attachment;filename={0}", asfilename));
                            context.Response.WriteFile(lsfile);
                        }
                        else
                        {
                            context.Response.StatusCode = 404;
                            context.Response.Write("File does not exist. " + lsfile);
                        }
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                        context.Response.Write("Folder does not exist " + asFolder);
                    }
                }
                else
                {
                    context.Response.StatusCode = 400;
                    context.Response.Write("File name is invalid.");
                }
            }
            catch (Exception)
            { 
                // The status is set before the rethrow, and the exception still propagates to the
                // ASP.NET pipeline.
                context.Response.StatusCode = 500;
                throw;
            }
        }

      
    }
}
