/*
 * Names each uploaded part after its Content-Disposition file name, cut to the last path segment,
 * or else a new Guid plus ".unknown".
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;

namespace Elderix.DralelioConfig.Provider
{
    public class MyStreamProvider : MultipartFormDataStreamProvider
    {
        public MyStreamProvider(string uploadPath) : base(uploadPath) { }

        public override string GetLocalFileName(HttpContentHeaders headers)
        {
            string localFileName = headers.ContentDisposition.FileName;
            if (!string.IsNullOrWhiteSpace(localFileName))
            {
                // Quotes are removed first, then only the last segment is kept, so "dir/a.txt" in
                // quotes becomes a.txt.
                localFileName = Path.GetFileName(localFileName.Replace("\"", string.Empty));
            }
            // Checked again, because a name such as dir/ trims to empty.
            if (string.IsNullOrWhiteSpace(localFileName))
            {
                localFileName = Guid.NewGuid().ToString() + ".unknown";
            }
            return localFileName;
        }
    }
}
