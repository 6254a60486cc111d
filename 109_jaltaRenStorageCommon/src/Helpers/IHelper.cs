namespace jaltaRen.Storage.Common.Helpers
{
    using System.Net.Http;
    using System.Web;

    /// <summary>
    /// Interface for the <see cref="IHelper"/> object that will be instantiated by the all TFS websites.  Methods
    /// include cleaning up the file names of the TFS uploads and requested from.
    /// </summary>
    public interface IHelper
    {
        /// <summary>
        /// Method that cleans up the file name by removing serial number at end of the file from the file
        /// system, if any existed.  If a serial number cannot be found in the file name, a new serial number
        /// will be generated at the end of the file name.
        /// </summary>
        /// <param name="name">The file name to be cleaned up.</param>
        /// <returns>The file name without the number and hyphen at the end of the name.</returns>
        string CleanFileName(string name);

        /// <summary>
        /// Simple method to return the file name without the extention.
        /// </summary>
        /// <param name="nameWithExtention">The file name with the extention.</param>
        /// <returns>The file name without the extention.</returns>
        string FileNameWithoutExtention(string nameWithExtention);

        /// <summary>
        /// Quick method to get an <see cref="HttpResponseMessage"/> populated with the supplied <see cref="System.Net.HttpStatusCode"/>
        /// and <paramref name="message"/>.
        /// </summary>
        /// <param name="code">The <see cref="System.Net.HttpStatusCode"/>to populate the HttpResponseMessage.</param>
        /// <param name="message">The message to populate the HttpResponseMessage.</param>
        /// <returns>An HttpResponseMessage.</returns>
        HttpResponseMessage GetHttpResponseMessage(System.Net.HttpStatusCode code, string message);

        /// <summary>
        /// Method that checks if the file exists.  If not, throw an exception of type <see cref="System.IO.FileNotFoundException"/>
        /// </summary>
        /// <param name="filePath">The file path to check against the file system.</param>
        void CheckFileExistsOrThrowException(string filePath);

        /// <summary>
        /// Method to return a string representation of the requesting entity.  This method parses the supplied
        /// <see cref="HttpRequestBase"/> and returns "{site} (IP: {IP Address})" where {site} and {IP Address} 
        /// are populated with the calling information.
        /// </summary>
        /// <param name="request">The <see cref="HttpRequestBase"/> object that contains the host and IP information</param>
        /// <returns>A string representing the calling entity.</returns>
        string RequestedFrom(HttpRequestBase request);

        /// <summary>
        /// Method to return a string representation of the requesting entity.  This method parses the supplied
        /// <see cref="HttpRequestBase"/> and returns "{site} (IP: {IP Address})" where {site} and {IP Address} 
        /// are populated with the calling information.
        /// </summary>
        /// <param name="request">The <see cref="HttpRequestMessage"/> object that contains the host and IP information</param>
        /// <returns>A string representing the calling entity.</returns>
        string RequestedFrom(HttpRequestMessage request);

        /// <summary>
        /// Convenience method to get a query value from the supplied <see cref="HttpRequestMessage"/>
        /// </summary>
        /// <param name="request">The incoming request for parsing details.</param>
        /// <param name="key">The query key to search on.</param>
        /// <returns>The query value, if found.</returns>
        string GetQueryValue(HttpRequestMessage request, string key);

        /// <summary>
        /// Standard method to log Requests to the REST call.  Uses the common logging methods to log the action(s)
        /// and parameters that the client accesses.
        /// </summary>
        /// <param name="request">The coresponding HTTP Request from the REST call.</param>
        /// <param name="methodCalled">The corrosponding REST method being called.</param>
        /// <param name="requestingItem">The item being requested.</param>
        /// <param name="employeeId">The employe id.</param>
        /// <param name="dateMonthReceived">An optional property that will identify the date time group for a specific request.</param>
        void LogRequest(HttpRequestBase request, string methodCalled, string requestingItem, string employeeId, string dateMonthReceived = null);

        /// <summary>
        /// Standard method to log Requests to the REST call.  Uses the common logging methods to log the action(s)
        /// and parameters that the client accesses.
        /// </summary>
        /// <param name="request">The coresponding HTTP Request from the REST call.</param>
        /// <param name="methodCalled">The corrosponding REST method being called.</param>
        /// <param name="employeeId">The employeeId.</param>
        void LogRequest(HttpRequestBase request, string methodCalled, string employeeId);

        /// <summary>
        /// Method to return the mime-type associated with the extension.
        /// </summary>
        /// <param name="extension">The file extension &quot;.TXT&quot;</param>
        /// <returns>The mime-type &quot;text/plain&quot;.</returns>
        string GetMimeType(string extension);

        /// <summary>
        /// Method to return a prettified string representing the supplied bytes value.  For example, if this
        /// method is supplied 1024 to parameter size, this method will return "1 KB".
        /// </summary>
        /// <param name="size">The file size in bytes.</param>
        /// <returns>A byte value that is "prettified" for user consumption.</returns>
        string FormattedFileSize(long? size);
    }
}
