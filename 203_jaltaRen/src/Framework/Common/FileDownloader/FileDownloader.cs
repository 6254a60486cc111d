/*
 * Fetches a file over HTTP from a server-side handler, using the current Windows credentials. Each
 * public method passes the server address through formatServer, which turns it into a format
 * string for the handler URL, and then fills in the URL-encoded file, folder and content type.
 * DownloadFile returns the body as text and turns known error responses into exceptions.
 * DownloadFileAsStream wraps that text in a stream, while DownloadFileAsByteArray reads the raw
 * body with no such checks.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace jaltaRen.Framework.Common.FileDownloader
{
    public class FileDownloader
    {
        //file,folder,content
        private const string query = "FileDownloader.ashx?file={0}&folder={1}&contentType={2}";

        public string DownloadFile(string httpServer, string folder, string file, string content)
        {
            string result = string.Empty;
            httpServer = formatServer(httpServer);

            // The placeholders are filled in order: {0} is the file, {1} the folder and {2} the
            // content, matching the query template.
            string downloadPath = string.Format(httpServer, WebUtility.UrlEncode(file), WebUtility.UrlEncode(folder), WebUtility.UrlEncode(content));

            var uri = new Uri(downloadPath);
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.UseDefaultCredentials = true;

            request.Headers.Add("content-disposition", string.Format("attachment;filename={0}", file));

            WebResponse response = request.GetResponse();
            // When the response's final URI path is this error page (compared in lower case), the
            // response is closed and an empty string is returned instead of the page.
            if (response.ResponseUri.LocalPath.ToLower() == "/ccmweb/errors/unhandlederror.htm")
            {
                response.Close();
                return string.Empty;
            }

            using (var resStream = new StreamReader(response.GetResponseStream()))
            {
                result = resStream.ReadToEnd();

                // Error text at the start of the body, matched case-insensitively, becomes an
                // exception; any other body is returned whole.
                if (result.ToUpper().StartsWith("FOLDER DOES NOT EXIST"))
                {
                    throw new DirectoryNotFoundException(result);
                }

                if (result.ToUpper().StartsWith("FILE DOES NOT EXIST"))
                {
                    throw new FileNotFoundException(result);
                }
            }

            return result;
        }


        public MemoryStream DownloadFileAsStream(string httpServer, string folder, string file, string content)
        {
            // The downloaded text is re-encoded as ASCII, so each non-ASCII character becomes '?'
            // in the stream.
            var resultString = DownloadFile(httpServer, folder, file, content);

            // convert string to stream
            var byteArray = Encoding.ASCII.GetBytes(resultString);
            var memStream = new MemoryStream(byteArray);
            return memStream;

        }

        public byte[] DownloadFileAsByteArray(string httpServer, string folder, string file, string content)
        {
            var buffer = new byte[4096];
            httpServer = formatServer(httpServer);
            string downloadPath = string.Format(httpServer, WebUtility.UrlEncode(file), WebUtility.UrlEncode(folder), WebUtility.UrlEncode(content));

            var uri = new Uri(downloadPath);
            WebRequest request = WebRequest.Create(uri);
            request.UseDefaultCredentials = true;

            byte[] result;
            using (WebResponse response = request.GetResponse())
            {
                using (Stream responseStream = response.GetResponseStream())
                {
                    using (var memStream = new MemoryStream())
                    {
                        int count;
                        // Copies the body in chunks of up to 4096 bytes until Read returns 0; the
                        // final write with a count of zero adds nothing.
                        do
                        {
                            count = responseStream.Read(buffer, 0, buffer.Length);
                            memStream.Write(buffer, 0, count);

                        } while (count != 0);

                        result = memStream.ToArray();
                    }
                }
            }

            return result;
        }

        private string formatServer(string value)
        {
            if (value.Contains("ZENVAFENWeb"))
            {
                if (!value.EndsWith("/")) value += "/";
            }
            else
            {
                if (!value.EndsWith("/")) value += "/";
                value += "ZENVAFENWeb/";
            }

            return value += query;
        }
    }
}
