using System;
using System.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using System.IO;
using System.ServiceModel.Security;


namespace DalvoRia
{
    /// <summary>
    /// Serves a finished spreadsheet from the flex report folder, looked up by the FILE query
    /// string value.
    /// </summary>
    public class ReportHandler : IHttpHandler
    {
        private const string mFileNameQueryString = "FILE";

        #region IHttpHandler Members

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Decoded twice, so a name that was URL-encoded twice arrives as plain text before the
            // checks below.
            string fileName = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString[mFileNameQueryString]));

            try
            {
                // Make sure the query string has a valid file name and filename has no path injection
                if (!string.IsNullOrEmpty(fileName) && Path.GetFileName(fileName) == fileName)
                {
                    // Make sure file does not have a '../' in it
                    UtilityCS.AssertSafeName(fileName);

                    string flexDir = Common.FlexDir;
                    // Only bare file names reach this point, so the result always stays inside the
                    // flex folder.
                    string filepath = Path.Combine(flexDir, fileName);

                    if (File.Exists(filepath))
                    {
                        context.Response.ContentType = "application/vnd.ms-excel";
                        // The header uses the client's file name, so the download keeps the name
                        // that was asked for.
                        context.Response.AddHeader("content-disposition", string.Format("attachment;filename={0}", fileName));
                        context.Response.WriteFile(filepath);
                    }
                    else
                    {
                        // Since the WriteFile does not call flush or end, we know if we have made it into 
                        // this else block that we have not yet Written the file.
                        // This means the we can set the http response code
                        context.Response.StatusCode = 404;

                        // Set the message text we will send to the client
                        context.Response.Write("File report does not exist:  " + HttpUtility.HtmlEncode(fileName));
                    }
                }
                else
                {
                    context.Response.StatusCode = 400;
                    context.Response.Write("No report name was specified or it is invalid. You must specify a query string. example http://CCMSERVER/CCMWEB/REPORTHANDLER.ASHX?"
                        + mFileNameQueryString + "=myfile.xls");
                }
            }
            catch (SecurityAccessDeniedException)
            {
                // Access-denied errors get a 500 and are rethrown so the pipeline handles them;
                // other errors are only logged.
                context.Response.StatusCode = 500;
                throw;
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                Logger.Log(Level.Error, "Error processing report {0} {1} ", fileName, ex.ToString());
            }
        }


        #endregion
    }
}
