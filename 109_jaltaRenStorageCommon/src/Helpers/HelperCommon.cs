using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Web;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Storage.Common.Properties;

namespace jaltaRen.Storage.Common.Helpers
{
    /// <summary>
    /// Helpers shared by the storage code: the stored mail files' extension and the retry of a
    /// file read or write (ActionReadWriteRetries attempts, ActionReadWriteDelay apart); as the
    /// IHelper of the mail web services, file names, MIME types and request details.
    /// </summary>
    public class HelperCommon : IHelper
    {
        private const string cMailFileExtension = ".msg";

        public static string GetExtension()
        {
            return cMailFileExtension;
        }

        /// <summary>
        /// Runs the action until it reports success or the retries are spent; true on success.
        /// </summary>
        public static bool RetryReadWriteAction(Func<bool> action)
        {
            for (var attempt = 1; ; attempt++)
            {
                if (action())
                    return true;
                if (attempt >= Settings.Default.ActionReadWriteRetries)
                    return false;
                Thread.Sleep(Settings.Default.ActionReadWriteDelay);
            }
        }

        public string CleanFileName(string name)
        {
            return new string((name ?? string.Empty).Where(c => !Path.GetInvalidFileNameChars().Contains(c)).ToArray());
        }

        public string FileNameWithoutExtention(string nameWithExtention)
        {
            return Path.GetFileNameWithoutExtension(nameWithExtention ?? string.Empty);
        }

        public HttpResponseMessage GetHttpResponseMessage(HttpStatusCode code, string message)
        {
            return new HttpResponseMessage(code) { Content = new StringContent(message ?? string.Empty) };
        }

        public void CheckFileExistsOrThrowException(string filePath)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("File not found", filePath);
        }

        public string RequestedFrom(HttpRequestBase request)
        {
            return request?.UserHostAddress ?? string.Empty;
        }

        public string RequestedFrom(HttpRequestMessage request)
        {
            object context = null;
            request?.Properties.TryGetValue("MS_HttpContext", out context);
            return RequestedFrom((context as HttpContextBase)?.Request);
        }

        public string GetQueryValue(HttpRequestMessage request, string key)
        {
            return request?.RequestUri == null ? null : HttpUtility.ParseQueryString(request.RequestUri.Query)[key];
        }

        public void LogRequest(HttpRequestBase request, string methodCalled, string requestingItem, string employeeId, string dateMonthReceived = null)
        {
            Logger.Log(this, Level.Info, "{0} requested {1} (received {2}) for employee {3} from {4}", methodCalled, requestingItem, dateMonthReceived ?? "-", employeeId, RequestedFrom(request));
        }

        public void LogRequest(HttpRequestBase request, string methodCalled, string employeeId)
        {
            Logger.Log(this, Level.Info, "{0} requested for employee {1} from {2}", methodCalled, employeeId, RequestedFrom(request));
        }

        public string GetMimeType(string extension)
        {
            var ext = extension ?? string.Empty;
            return MimeMapping.GetMimeMapping(ext.StartsWith(".") ? "file" + ext : "file." + ext);
        }

        public string FormattedFileSize(long? size)
        {
            if (size == null) return string.Empty;
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = size.Value;
            var unit = 0;
            while (value >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return unit == 0 ? $"{size.Value} B" : $"{value:0.##} {units[unit]}";
        }
    }
}
