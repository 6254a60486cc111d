using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using Elasticsearch.Net;
using Nest;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Controllers;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;
using jaltaRen.MCC.Server.Common.Properties;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Server.Messaging;
using ServerSettings = jaltaRen.BAL.Settings.Server;
using CommonSettings = jaltaRen.BAL.Settings.Common;
using SnakeCaseNamingStrategy = Newtonsoft.Json.Serialization.SnakeCaseNamingStrategy;
using NullValueHandling = Newtonsoft.Json.NullValueHandling;
using JsonNetSerializer = Nest.JsonNetSerializer.JsonNetSerializer;
using HttpUtility = System.Web.HttpUtility;
using ConnectionSettingsAwareContractResolver = Nest.JsonNetSerializer.ConnectionSettingsAwareContractResolver;
using JsonSerializerSettings = Newtonsoft.Json.JsonSerializerSettings;
using Token = jaltaRen.Framework.Common.Logging.Token;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.MCC.Server.Common
{
	/// <summary>
	/// Utility methods for MCC
	/// </summary>
	public static class Util
	{
		private static Token mToken = new Token(typeof(Util));

		#region Mutex File Name Creation

		/// <summary>
		/// Create a named filepath without invalid characters.
		/// </summary>
		/// <param name="filePath">the filepath to sanitize</param>
		/// <returns>A string filepath that is sanitized of the characters defined in System.IO.Path.GetInvalidFileNameChars()</returns>
		public static string SanitizeFilePath(string filePath)
		{
			// turn off RegExp caching (slow to build and fast to use)
			// see http://msdn.microsoft.com/en-us/library/system.text.regularexpressions.regex.cachesize.aspx
			Regex.CacheSize = 0;

			var invalidFileChars = new string(Path.GetInvalidFileNameChars());
			var escapedInvalidFileChars = Regex.Escape(invalidFileChars);
			var regexInvalidFileChars = string.Format(@"[{0}]+", escapedInvalidFileChars);

			// include "Global\" in order for this to be a global mutex
			// http://msdn.microsoft.com/en-us/library/system.threading.mutex.aspx
			return @"Global\" + Regex.Replace(filePath, regexInvalidFileChars, "_");
		}

		/// <summary>
		/// Extension method that indicates whether a dictionary has a key that contains a particular search term.
		/// </summary>
		/// <param name="dictionary">The string dictionary.</param>
		/// <param name="key">The key.</param>
		/// <param name="searchTerm">The term to search the value for.</param>
		/// <returns>true if the value corresponding to the specified key if it exists and contains the search term; otherwise, return false.</returns>
		public static bool KeyValueContains(this Dictionary<string, string> dictionary, string key, string searchTerm)
		{
			// turn off RegExp caching (slow to build and fast to use)
			// see http://msdn.microsoft.com/en-us/library/system.text.regularexpressions.regex.cachesize.aspx
			Regex.CacheSize = 0;

			string value;
			return dictionary.ContainsKey(key) &&
			       dictionary.TryGetValue(key, out value) && value != null &&
			       Regex.IsMatch(value, Regex.Escape(searchTerm),
				       RegexOptions.CultureInvariant | RegexOptions.IgnoreCase);
		}

		#endregion

        #region Date Formatting

        /// <summary>
        /// Returns a formatted date string based on en-US culture
        /// </summary>
        /// <param name="date">DateTime to convert to string</param>
        /// <returns>The date as a string in format specified: "dddd, MMMM dd, yyyy h:mm:ss tt"</returns>
        public static string FormatDate(DateTime date)
        {
            return string.Format("{0} {1}",
			                     date.ToString("D", CultureInfo.CreateSpecificCulture("en-US")),
			                     date.ToString("T", CultureInfo.CreateSpecificCulture("en-US")));
        }

        /// <summary>
        /// Returns a formatted date string based on system culture
        /// </summary>
        /// <param name="date">DateTime to convert to string</param>
        /// <returns>The date as a string in format specified: "dddd, MMMM dd, yyyy h:mm:ss tt"</returns>
        public static string FormatDateCultureSpecific(DateTime date)
        {
            return string.Format("{0} {1}",
                                 date.ToLongDateString(),
                                 date.ToLongTimeString());
        }

        #endregion

        #region Email Formatting

        /// <summary>
        /// Formats the names from a MailAddressCollection. Typically a list of names are split by a semicolon.
        /// </summary>
        /// <param name="mailAddressCollection">The mail address collection.</param>
        /// <returns>The list of names separated by semicolons.</returns>
		public static string GetNamesFromMailAddressCollection(Rebex.Mime.Headers.MailAddressCollection mailAddressCollection)
        {
			return GetNamesFromMailAddressCollection(mailAddressCollection.ToList());
        }

        /// <summary>
        /// Formats the names from a List of MailAddresses. Typically a list of names are split by a semicolon.
        /// </summary>
		/// <param name="mailAddresses">The collection of mail addresses.</param>
		/// <returns>The list of names separated by semicolons.</returns>
		public static string GetNamesFromMailAddressCollection(IList<Rebex.Mime.Headers.MailAddress> mailAddresses)
		{
			string names = string.Empty;

			for (var i = 0; i < mailAddresses.Count; i++)
			{
				if (i > 0)
				{
					names += ";";
				}

				names += mailAddresses[i].DisplayName;
			}

			return names;
		}

        /// <summary>
        /// Formats the addresses from a List of MailAddresses. Typically a list of addresses are split by a semicolon.
        /// </summary>
        /// <param name="mailAddresses">The collection of mail addresses.</param>
        /// <returns>The list of addresses separated by semicolons.</returns>
		public static string GetAddressesFromMailAddressCollection(IList<Rebex.Mime.Headers.MailAddress> mailAddresses)
        {
            string addresses = string.Empty;

            for (int i = 0; i < mailAddresses.Count; i++)
            {
                if (i > 0)
                {
                    addresses += ";";
                }

                addresses += mailAddresses[i].Address;
			}

			return addresses;
		}

        /// <summary>
        /// Formats the addresses from a MailAddressCollection. Typically a list of addresses are split by a semicolon.
        /// </summary>
        /// <param name="mailAddressCollection">The mail address collection.</param>
        /// <returns>The list of addresses separated by semicolons.</returns>
		public static string GetAddressesFromMailAddressCollection(Rebex.Mime.Headers.MailAddressCollection mailAddressCollection)
		{
			return GetAddressesFromMailAddressCollection(mailAddressCollection.ToList());
		}

		#endregion

		#region HTML Conversion

		/// <summary>
		/// Converts the new lines of a message to HTML line breaks.
		/// </summary>
		/// <param name="message">The message to change.</param>
		/// <returns>The message with HTML line breaks.</returns>
		public static string ParseNewlinesToHTML(this string message)
		{
			return ConvertTextWithNewLinesUsingBR(message);
		}
		
		/// <summary>
		/// Decides which HTML to place in a transcript based on the source of the inbound email. The caller needs to ensure that the source is not null and not empty.
		/// </summary>
		/// <param name="rebexMail">The email object to convert to a string.</param>
		/// <returns>The string representation of the email.</returns>
		public static string HtmlEncode(IEmail rebexMail)
		{
			var msg = rebexMail.Source;

			if (!rebexMail.MailMessage.HasBodyHtml)
			{
				msg = ParseNewlinesToHTML(msg);

				// Keep <br/> tags for new lines (encoded as !$!br!$! below)
				msg = msg.Replace("<br/>", "!$!br!$!");
				msg = WebUtility.HtmlEncode(msg).Replace("!$!br!$!", "<br/>");

				msg = msg.Replace("\t", "&nbsp;&nbsp;&nbsp;"); // &nbsp; (four of them, because tab has four of them) are used to preserve spaces when using html (HTML removes spaces)
			}

			return msg;
		}

		/// <summary>
		/// Decides which HTML to place in a transcript based on the body of the inbound email. The caller needs to ensure that the body is not null and not empty.
		/// </summary>
		/// <param name="body">The body of the email to convert back to HTML.</param>
		/// <returns>The string representation of the email.</returns>
		public static string HtmlEncode(string body)
		{
			body = ParseNewlinesToHTML(body);

			// Keep <br/> tags for new lines (encoded as !$!br!$! below)
			body = body.Replace("<br/>", "!$!br!$!");
			body = WebUtility.HtmlEncode(body).Replace("!$!br!$!", "<br/>");

			body = body.Replace("\t", "&nbsp;&nbsp;&nbsp;"); // &nbsp; (four of them, because tab has four of them) are used to preserve spaces when using html (HTML removes spaces)

			return body;
		}

		/// <summary>
		/// Removes or adds a prefix (typically FW or RE) to the subject line of an email.
		/// </summary>
		/// <param name="subject">The subject of the email.</param>
		/// <param name="prefixCheck">The prefix to check for.</param>
		/// <param name="prefixUpdate">The prefix to place in the email</param>   
		/// <returns>The subject with the appropriate prefix.</returns>
		public static string ToggleSubjectPrefix(string subject, string prefixCheck, string prefixUpdate)
		{
			if (!subject.StartsWith(prefixUpdate, StringComparison.InvariantCultureIgnoreCase))
			{
				if (subject.StartsWith(prefixCheck, StringComparison.InvariantCultureIgnoreCase))
				{
					subject = subject.Substring(3, subject.Length - 3);
				}

				subject = subject.Insert(0, prefixUpdate);
			}

			return subject;
		}

		/// <summary>
		/// Encodes the file path for a FAQ.
		/// Currently all FAQs are stored in HTML files, one FAQ answer per HTML file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public static string EncodeFaqFilePath(string path)
		{
			return path.Replace("\\", "-bsl-").Replace(" ", "-spc-").Replace(":", "-col-").Replace(".", "-per-").Replace("(", "-lft-").Replace(")", "-rht-");
		}

		/// <summary>
		/// Decodes the file path for a FAQ.
		/// Currently all FAQs are stored in HTML files, one FAQ answer per HTML file.
		/// </summary>
		/// <param name="path">The path.</param>
		/// <returns></returns>
		public static string DecodeFaqFilePath(string path)
		{
			return path.Replace("-bsl-", "\\").Replace("-spc-", " ").Replace("-col-", ":").Replace("-per-", ".").Replace("-lft-", "(").Replace("-rht-", ")");
		}
		#endregion

		#region Elasticsearch client
		/// <summary>
		/// Creates an Elasticsearch client given the maximum number of retries when connecting to Elasticsearch.
		/// </summary>
		/// <param name="maxRetries">The maximum number of retries when connecting to Elasticsearch.</param>
		/// <param name="useDefault">whether to use default elasticsearch endpoints or not</param>
		/// <returns></returns>
		public static IDralelioElasticClient CreateElasticsearchClient(int maxRetries, bool useDefault = true)
		{
			return CreateConnectedElasticsearchClient(useDefault ? ElasticsearchSettings.ElasticsearchEndpoints : new[] { ElasticsearchSettings.ElasticsearchLocalRemoteIndexEndpoint }, maxRetries);
		}

		/// <summary>
		/// Creates an Elasticsearch client using the default settings.
		/// </summary>
		/// <returns></returns>
		public static IDralelioElasticClient CreateElasticsearchClient()
		{
			return CreateConnectedElasticsearchClient(ElasticsearchSettings.ElasticsearchEndpoints);
		}

		/// <summary>
		/// Creates a mock Elasticsearch client.
		/// </summary>
		/// <returns></returns>
		internal static IDralelioElasticClient CreateMockElasticsearchClient()
		{
			// build a mock ConnectionSettings from the injection
			// this needs to use the local/loopback endpoint since that is the only endpoint we are guaranteed the caller has access to
			return CreateConnectedElasticsearchClient(new[] { ElasticsearchSettings.ElasticsearchLocalEndpoint });
		}

		/// <summary>
		/// Create an Elasticsearch client by using the defined endpoints.
		/// </summary>
		/// <param name="endPoints">The Elasticsearch endpoints to use.</param>
		/// <returns>An Elasticsearch client</returns>
		/// <exception cref="System.Exception">Cannot create an Elasticsearch client because there are no Elasticsearch endpoints defined.</exception>
		private static IDralelioElasticClient CreateConnectedElasticsearchClient(ICollection<string> endPoints)
		{
			return CreateConnectedElasticsearchClient(endPoints, 20);
		}

		/// <summary>
		/// Create an Elasticsearch client by using the defined endpoints.
		/// </summary>
		/// <param name="endPoints">The Elasticsearch endpoints to use.</param>
		/// <param name="maxRetries">The maximum number of retries when connecting to Elasticsearch.</param>
		/// <returns>An Elasticsearch client</returns>
		/// <exception cref="System.Exception">Cannot create an Elasticsearch client because there are no Elasticsearch endpoints defined.</exception>
		/// <exception cref="System.Exception">Cannot create an Elasticsearch client because Elasticsearch is not available...
		///                                    + Please check that its service is started.</exception>
		/// <exception cref="System.Exception">Failed to connect to Elasticsearch after " + maxRetries + " attempts. " + e.GetType() + " caught.</exception>
		private static IDralelioElasticClient CreateConnectedElasticsearchClient(ICollection<string> endPoints, int maxRetries)
		{
			if (endPoints.Count == 0)
			{
				Logger.Log(Level.Error, mToken, "Cannot create Elasticsearch client because Elasticsearch Endpoints are not defined...");
				throw new Exception("Cannot create Elasticsearch client because Elasticsearch Endpoints are not defined...");
			}

			if (!IsElasticsearchAvailable(endPoints, maxRetries))
			{
				Logger.Log(Level.Error, mToken, "Cannot create Elasticsearch client because Elasticsearch is not available... Please check that its service is started.");
				EvaluateElasticsearchService(true);
				throw new Exception("Cannot create Elasticsearch client because Elasticsearch is not available... Please check that its service is started.");
			}

			var count = 0;

			do // until maximum attempts, actual checks will terminate the loop
			{
				try
				{
					// include all nodes of the defined cluster in the sniffing connection pool
					// http://stackoverflow.com/questions/33624736/advanced-nest-and-elasticsearch-configuration
					var endpoints = endPoints.Select(u => new Uri(u.Trim()));

					// build the ConnectionSettings
					// from the above endpoints since we are building a dynamically connected client and not a statically defined client.
					var connectionPool = new SniffingConnectionPool(endpoints);

					// serialize documents with snake case property names and without null values
					var preNest6ConnectionSettings = new ConnectionSettings(connectionPool,
						(builtin, settings) => new JsonNetSerializer(builtin, settings,
							() => new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore },
							resolver => resolver.NamingStrategy = new SnakeCaseNamingStrategy()));

					// set the credentials referencing the security settings
					preNest6ConnectionSettings = preNest6ConnectionSettings.BasicAuthentication(ServerSettings.ElasticsearchUsername, ServerSettings.ElasticsearchPassword);
					preNest6ConnectionSettings = preNest6ConnectionSettings.MaximumRetries(5);

					// use Sniffing connection pool and check
					// all Elasticsearch nodes on startup/first connection and upon connection fault (retry)
					preNest6ConnectionSettings = preNest6ConnectionSettings.SniffOnStartup(true);
					preNest6ConnectionSettings = preNest6ConnectionSettings.SniffOnConnectionFault(true);
					preNest6ConnectionSettings = preNest6ConnectionSettings.EnableApiVersioningHeader();
					preNest6ConnectionSettings = preNest6ConnectionSettings.DisableDirectStreaming();

					// subscribe to the completed event of the response from Elastic search
					preNest6ConnectionSettings.OnRequestCompleted(a =>
						{
							EvaluateElasticsearchService(a.OriginalException != null &&
														 a.OriginalException.Message == "Unable to connect to the remote server");
						});

					var client = new DralelioElasticClient(preNest6ConnectionSettings);

					Logger.Log(Level.Info, mToken, "Connected to Elasticsearch node {0} (TLS={1})", client.RootNodeInfo().Name, CommonSettings.ElasticTLS);

					// no errors, evaluate Elasticsearch service.
					EvaluateElasticsearchService(false);
					return client;
				}
				catch (Exception e)
				{
					if (count == 0)
					{
						if (e.GetType() == typeof(PipelineException))
						{
							// Catch internal errors like bad client credentials 
							// and alert on them in the same way as unable to connect
							// I'm testing for a pipe exception, because I think these are limited to service stops or this sort of issue...
							EvaluateElasticsearchService(true);
						}

						Logger.Log(Level.Info, mToken, "Cannot connect to Elasticsearch.{0}",
						           maxRetries > 0 ? $" Retrying up to {maxRetries} times." : string.Empty);
					}
					else
					{
						Logger.Log(Level.Info, mToken, "Cannot connect to Elasticsearch. Attempt {0} of {1}.", count, maxRetries);
					}

					if (count++ == maxRetries)
					{
						var alert = new ZenvafenSystemMessage("ELS0001",
						                                 string.Format("Failed to connect to Elasticsearch{0}. {1} caught.",
						                                               maxRetries > 0 ? $" after {maxRetries} attempts" : string.Empty, e.GetType()),
						                                 Level.Error);
						alert.Log();
						throw new ZenvafenSystemException(alert);
					}
				}

				Thread.Sleep(TimeSpan.FromSeconds(5));
			} while (count <= maxRetries);

			throw new ArgumentOutOfRangeException("maxRetries", "maxRetries must be 0 or more.");
		}

		/// <summary>
		/// Tests to see if all Elasticsearch endpoints are available and running.
		/// </summary>
		/// <returns><c>true</c> if all endpoints are available; otherwise, <c>false</c>.</returns>
		private static bool IsElasticsearchAvailable(ICollection<string> endpoints, int maxRetries)
		{
			int count = 0;

			while (count++ < System.Math.Max(maxRetries, 1))
			{
				foreach (var ep in endpoints)
				{
					var webRequest = WebRequest.Create(ep);
					webRequest.Credentials = new NetworkCredential(ServerSettings.ElasticsearchUsername,
					                                               ServerSettings.ElasticsearchPassword);
					webRequest.Method = "GET";
					webRequest.Timeout = 5000;
					try
					{
						using (var res = (HttpWebResponse)webRequest.GetResponse())
						{
							if (res.StatusCode == HttpStatusCode.OK)
							{
								return true;
							}

							Logger.Log(Level.Info, mToken,
							           "Elasticsearch endpoint {0} not available (Http Response Status Code = {1}). Attempt {2} out of {3}... Check the log for more details: {4}",
							           ep,
							           res.StatusCode,
							           count, maxRetries, CommonSettings.ElasticLogsDir);
						}
					}
					catch (Exception e)
					{
						Logger.Log(Level.Info, mToken,
						           "Elasticsearch endpoint {0} not available ({1}). Attempt {2} out of {3}... Check the log for more details: {4}",
						           ep,
						           e.Message,
						           count, maxRetries, CommonSettings.ElasticLogsDir);
					}
				}

				Thread.Sleep(TimeSpan.FromSeconds(5));
			}

			return false;
		}

		/// <summary>
		/// Validates the employee id as guid. Throws an InvalidOperationException if the employeeId is empty or cannot be converted to a Guid.
		/// </summary>
		/// <param name="employeeId"></param>
		/// <returns></returns>
		/// <exception cref="System.InvalidOperationException"></exception>
		public static Guid ValidateEmployeeIdAsGuid(string employeeId)
		{
			Guid parsedId;
			if (string.IsNullOrEmpty(employeeId) || !Guid.TryParse(employeeId, out parsedId))
			{
				throw new InvalidOperationException();
			}

			return parsedId;
		}
		#endregion

		#region Elasticsearch String Queries

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedAttachmentRecord> GetAttachmentListFromDictionary(Dictionary<AttachmentPropertyName, IEnumerable<string>> nestedRecordDictionary)
		{
			List<NestedAttachmentRecord> nestedUNR = new List<NestedAttachmentRecord>();

			if (nestedRecordDictionary == null || nestedRecordDictionary.Count == 0)
			{
				return nestedUNR;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedRecordDictionary, AttachmentPropertyName.Attachments_Name);
			var nestedRecordFrom = GetNestedPropertyValues(nestedRecordDictionary, AttachmentPropertyName.Attachments_Content);
			var nestedRecordText = GetNestedPropertyValues(nestedRecordDictionary, AttachmentPropertyName.Attachments_Size);

			var keyValuePair = nestedRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var attachmentName = GetValueIfContainsKey(nestedRecordId, i);
				var attachmentContent = GetValueIfContainsKey(nestedRecordFrom, i);
				var attachmentSize = GetValueIfContainsKey(nestedRecordText, i);

				long attachmentSizeLong;
				if (long.TryParse(attachmentSize, out attachmentSizeLong))
				{
					nestedUNR.Add(new NestedAttachmentRecord(attachmentName, attachmentContent, attachmentSizeLong));
				}
				else
				{
					nestedUNR.Add(new NestedAttachmentRecord(attachmentName, attachmentContent, 0));
				}
			}
			return nestedUNR;
		}

		/// <summary>
		/// Generate a transcript line given the email content, the date time stamp, the from string and facebook user name.
		/// </summary>
		/// <param name="timeStamp">The time stamp.</param>
		/// <param name="from">From field.</param>
		/// <param name="content">The content.</param>
		/// <param name="htmlDecodeContent">Whether to HtmlDecode the content or not.</param>
		/// <returns>The transcript line in the form of "TimeStamp\tFrom\tContent"</returns>
		public static string GenerateTranscriptString(DateTime timeStamp, string from, string content, bool htmlDecodeContent = true)
		{
			if (Settings.Default.DisplayTimeStampInChatTranscript)
			{
				return string.Format("{0}\t{1}\t{2}", timeStamp.ToLocalTime(), from,
					htmlDecodeContent ? HttpUtility.HtmlDecode(content) : content);
			}
			
			return string.Format("{0}\t{1}", from, htmlDecodeContent ? HttpUtility.HtmlDecode(content) : content);
			
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedNoteRecord> GetNestedNoteRecords(Dictionary<NestedNotePropertyName, IEnumerable<string>> nestedNoteRecordDictionary)
		{
			List<NestedNoteRecord> nestedUNR = new List<NestedNoteRecord>();

			if (nestedNoteRecordDictionary == null || nestedNoteRecordDictionary.Count == 0)
			{
				return nestedUNR;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedNoteRecordDictionary, NestedNotePropertyName.Notes_Id);
			var nestedRecordFrom = GetNestedPropertyValues(nestedNoteRecordDictionary, NestedNotePropertyName.Notes_Text);
			var nestedRecordText = GetNestedPropertyValues(nestedNoteRecordDictionary, NestedNotePropertyName.Notes_From);
			var nestedRecordCreatedOn = GetNestedPropertyValues(nestedNoteRecordDictionary, NestedNotePropertyName.Notes_CreatedOn);
			var nestedRecordModifiedOn = GetNestedPropertyValues(nestedNoteRecordDictionary, NestedNotePropertyName.Notes_ModifiedOn);

			var keyValuePair = nestedNoteRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var noteId = GetValueIfContainsKey(nestedRecordId, i);
				var noteText = GetValueIfContainsKey(nestedRecordFrom, i);
				var noteFrom = GetValueIfContainsKey(nestedRecordText, i);
				var noteCreatedOn = GetUniversalDateTimeFromString(GetValueIfContainsKey(nestedRecordCreatedOn, i));
				var noteModifiedOn = GetUniversalDateTimeFromString(GetValueIfContainsKey(nestedRecordModifiedOn, i));
				
				nestedUNR.Add(new NestedNoteRecord(noteId, noteText, noteFrom, noteCreatedOn, noteModifiedOn));
			}

			return nestedUNR;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedUserNoteRecord> GetNestedUserNoteRecords(Dictionary<NestedUserNotePropertyName, IEnumerable<string>> nestedUserNoteRecordDictionary)
		{
			List<NestedUserNoteRecord> nestedUNR = new List<NestedUserNoteRecord>();

			if (nestedUserNoteRecordDictionary == null || nestedUserNoteRecordDictionary.Count == 0)
			{
				return nestedUNR;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_Id);
			var nestedRecordCustomerText = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_CustomerText);
			var nestedRecordFrom = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_Text);
			var nestedRecordText = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_From);
			var nestedRecordCreatedOn = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_CreatedOn);
			var nestedRecordModifiedOn = GetNestedPropertyValues(nestedUserNoteRecordDictionary, NestedUserNotePropertyName.UserNotes_ModifiedOn);

			var keyValuePair = nestedUserNoteRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var userNoteId = GetValueIfContainsKey(nestedRecordId, i);
				var userNoteCustomerText = GetValueIfContainsKey(nestedRecordCustomerText, i);
				var userNoteText = GetValueIfContainsKey(nestedRecordFrom, i);
				var userNoteFrom = GetValueIfContainsKey(nestedRecordText, i);
				var userNoteCreatedOn = GetUniversalDateTimeFromString(GetValueIfContainsKey(nestedRecordCreatedOn, i));
				var userNoteModifiedOn = GetUniversalDateTimeFromString(GetValueIfContainsKey(nestedRecordModifiedOn, i));
				
				nestedUNR.Add(new NestedUserNoteRecord(userNoteId, userNoteCustomerText, userNoteText, userNoteFrom, userNoteCreatedOn, userNoteModifiedOn));
			}

			return nestedUNR;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedContactRecord> GetNestedContactRecords(this Dictionary<NestedContactPropertyName, IEnumerable<string>> nestedContactRecordDictionary)
		{
			List<NestedContactRecord> nestedUNR = new List<NestedContactRecord>();

			if (nestedContactRecordDictionary == null || nestedContactRecordDictionary.Count == 0)
			{
				return nestedUNR;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_Id);
			var nestedRecordName = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_Name);
			var nestedRecordEmail = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_Email);
			var nestedRecordPhone = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_Phone);
			var nestedRecordMobilePhone = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_MobilePhone);
			var nestedRecordExtension = GetNestedPropertyValues(nestedContactRecordDictionary, NestedContactPropertyName.Contacts_Extension);

			var keyValuePair = nestedContactRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var contactId = GetValueIfContainsKey(nestedRecordId, i);
				var contactName = GetValueIfContainsKey(nestedRecordName, i);
				var contactEmail = GetValueIfContainsKey(nestedRecordEmail, i);
				var contactPhone = GetValueIfContainsKey(nestedRecordPhone, i);
				var contactMobilePhone = GetValueIfContainsKey(nestedRecordMobilePhone, i);
				var contactExtension = GetValueIfContainsKey(nestedRecordExtension, i);

				nestedUNR.Add(new NestedContactRecord(contactId, contactName, contactEmail, contactPhone, contactMobilePhone, contactExtension));
			}

			return nestedUNR;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedDirectoryRecord> GetNestedDirectoryRecords(this Dictionary<NestedDirectoryPropertyName, IEnumerable<string>> nestedDirectoryRecordDictionary)
		{
			List<NestedDirectoryRecord> nestedUNR = new List<NestedDirectoryRecord>();

			if (nestedDirectoryRecordDictionary == null || nestedDirectoryRecordDictionary.Count == 0)
			{
				return nestedUNR;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_Id);
			var nestedRecordName = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_Name);
			var nestedRecordEmail = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_Email);
			var nestedRecordPhone = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_Phone);
			var nestedRecordMobilePhone = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_MobilePhone);
			var nestedRecordType = GetNestedPropertyValues(nestedDirectoryRecordDictionary, NestedDirectoryPropertyName.Directory_Type);

			var keyValuePair = nestedDirectoryRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var directoryId = GetValueIfContainsKey(nestedRecordId, i);
				var directoryName = GetValueIfContainsKey(nestedRecordName, i);
				var directoryEmail = GetValueIfContainsKey(nestedRecordEmail, i);
				var directoryPhone = GetValueIfContainsKey(nestedRecordPhone, i);
				var directoryMobilePhone = GetValueIfContainsKey(nestedRecordMobilePhone, i);
				var directoryType = GetValueIfContainsKey(nestedRecordType, i);

				nestedUNR.Add(new NestedDirectoryRecord(directoryId, directoryName, directoryEmail, directoryPhone, directoryMobilePhone, directoryType));
			}

			return nestedUNR;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedMediaTypeRecord> GetNestedMediaTypeRecords(IEnumerable<string> nestedMediaTypes)
		{
			var communications = new List<NestedMediaTypeRecord>();

			if (nestedMediaTypes == null || !nestedMediaTypes.Any())
			{
				return communications;
			}

			communications.AddRange(nestedMediaTypes.Select(nestedMediaType => new NestedMediaTypeRecord(nestedMediaType)));

			return communications;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedQueueRecord> GetNestedQueueRecords(this Dictionary<NestedQueuePropertyName, IEnumerable<string>> nestedQueueRecordDictionary)
		{
			List<NestedQueueRecord> queues = new List<NestedQueueRecord>();

			if (nestedQueueRecordDictionary == null || nestedQueueRecordDictionary.Count == 0)
			{
				return queues;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedQueueRecordDictionary, NestedQueuePropertyName.Queues_Id);
			var nestedRecordReporting = GetNestedPropertyValues(nestedQueueRecordDictionary, NestedQueuePropertyName.Queues_Reporting);
			var nestedRecordName = GetNestedPropertyValues(nestedQueueRecordDictionary, NestedQueuePropertyName.Queues_Name);

			var keyValuePair = nestedQueueRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var queueId = GetValueIfContainsKey(nestedRecordId, i);
				var queueReporting = GetValueIfContainsKey(nestedRecordReporting, i);
				var queueName = GetValueIfContainsKey(nestedRecordName, i);
				Guid parseGuid;
				if (Guid.TryParse(queueId, out parseGuid))
				{
					queues.Add(new NestedQueueRecord(parseGuid, queueReporting, queueName));
				}
			}

			return queues;
		}

		/// <summary>
		/// Builds the nested query from dictionary.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns></returns>
		public static List<NestedAgentRecord> GetNestedAgentRecords(Dictionary<NestedAgentPropertyName, IEnumerable<string>> nestedAgentRecordDictionary)
		{
			List<NestedAgentRecord> agents = new List<NestedAgentRecord>();

			if (nestedAgentRecordDictionary == null || nestedAgentRecordDictionary.Count == 0)
			{
				return agents;
			}

			var nestedRecordId = GetNestedPropertyValues(nestedAgentRecordDictionary, NestedAgentPropertyName.Agents_Id);
			var nestedRecordReporting = GetNestedPropertyValues(nestedAgentRecordDictionary, NestedAgentPropertyName.Agents_Reporting);
			var nestedRecordName = GetNestedPropertyValues(nestedAgentRecordDictionary, NestedAgentPropertyName.Agents_Name);
			var nestedRecordLastAssignedToCaseOn = GetNestedPropertyValues(nestedAgentRecordDictionary, NestedAgentPropertyName.Agents_LastAssignedToCaseOn);

			var keyValuePair = nestedAgentRecordDictionary.ElementAt(index: 0);
			int listLength = keyValuePair.Value.Count();

			for (int i = 0; i < listLength; i++)
			{
				var agentId = GetValueIfContainsKey(nestedRecordId, i);
				var agentReporting = GetValueIfContainsKey(nestedRecordReporting, i);
				var agentName = GetValueIfContainsKey(nestedRecordName, i);
				var agentLastAssignedToCaseOn = GetUniversalDateTimeFromString(GetValueIfContainsKey(nestedRecordLastAssignedToCaseOn, i));
				Guid parseGuid;
				if (Guid.TryParse(agentId, out parseGuid))
				{
					agents.Add(new NestedAgentRecord(parseGuid, agentReporting, agentName, agentLastAssignedToCaseOn));
				}
			}

			return agents;
		}

		/// <summary>
		/// This method returns the last non null or empty string email reply within a plain text body of an email. Many email
		/// clients have different formatting and separators between the last reply and new email that it seemed logical to
		/// create an Regex that matches a series of different repetitions within the body in an attempt to find which of these
		/// regex works on the email specifically in question.
		/// </summary>
		/// <param name="plainTextBody">Plain text body of an email, typically associated with rebex.MailMessage object.</param>
		/// <param name="queueDisplayName">The display name of the queue.</param>
		/// <param name="queueAddress">The email address of the queue.</param>
		/// <returns></returns>
		public static string GetLastReplyInEmailPlainTextBody(string plainTextBody, string queueDisplayName = "", string queueAddress = "")
		{
			if (string.IsNullOrEmpty(plainTextBody))
			{
				return string.Empty;
			}

			var endOfLastReplyIndex = plainTextBody.Length;

			try
			{
				var regexContainers = new List<Regex>();

				// MS style INSTANCE 1 e.g. From: NAME Sent: Thu 21/05/2015 1:02 AM To: NAME <ADDRESS> Subject:
				regexContainers.Add(new Regex(@"_*\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*.*\s*(?:Sent|Sendt|Skickades|Отправлено|Gesendet|Inviato|Enviado|Envoyé|Verzonden|Anfon)\s*:\s*.*\s*(?:To|Til|Till|Кому|An|Para|A|À|Aan|At)\s*:\s*.*\s*(?:Subject|Emne|Ämne|Тема|Betreff|Sujeito|Oggetto|Asunto|Sujet|Objet|Onderwerp|Pwnc)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"_*\s*从：.*已发送：.*至：.*主题：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// Gmail and Outlook style e.g. On 10 Jul 2015, at 9:18 am, NAME <ADDRESS> wrote:
				regexContainers.Add(new Regex(@"\s*On\s(?:\d*\s*[a-zA-Z.,\/])+\s*\d+[\s,\w].+\swrote\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));

				// Additional gmail variants
				regexContainers.Add(new Regex(@"\s*Le\s\d+[\s\/][a-zA-Z\d.,\/]+[\s,]\d*[\s,\w].+\sécrit\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // French variant
				regexContainers.Add(new Regex(@"\s*El\s\d+[\s\/][a-zA-Z\d.,\/]+[\s,]\d*[\s,\w].+\sescribió\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Spanish variant
				regexContainers.Add(new Regex(@"\s*Em\s\d+[\s\/][a-zA-Z\d.,\/]+[\s,]\d*[\s,\w].+\sescreveu\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Portuguese variant
				regexContainers.Add(new Regex(@"\s*Il\s\d+[\s\/][a-zA-Z\d.,\/]+[\s,]\d*[\s,\w].+\sscritto\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Italian variant
				regexContainers.Add(new Regex(@"\s*Op\s\d+[\s\/][a-zA-Z\d.,\/]+[\s,]*\d*[\s,\w].*\sschreef.+\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Dutch variant
				regexContainers.Add(new Regex(@"\s*Den\s\d+[\s\/\.]\s*[a-zA-Z\d.,\/]+[\s,]*\d*[\s,\w].*\sskrev.+\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Danish variant
				regexContainers.Add(new Regex(@"\s*Am\s\d+[\s\/\.]\s*[a-zA-Z\d.,\/]+[\s,]*\d*[\s,\w].*\sschrieb.+\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // German variant
				regexContainers.Add(new Regex(@"\s*Ar\s(?:\d*\s*[a-zA-Z.,\/])+\s*\d+[\s,\w].+\sysgrifennodd\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Welsh variant
				regexContainers.Add(new Regex(@"\s*在\d+.+写道\s*：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant
				regexContainers.Add(new Regex(@"\s*\d+.+\sнаписал\s*:.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Russian variant
				

				// Outlook style INSTANCE 1: From: NAME [mailto:ADDRESS] Sent: Friday, July 10, 2015 9:45 AM To: NAME Subject: SUBJECT
				regexContainers.Add(new Regex(@"\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)\s*" + Regex.Escape(queueAddress ?? "") + @"\s*(?:\]|>).*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"从：" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)\s*" + Regex.Escape(queueAddress ?? "") + @"\s*(?:\]|>).*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// Outlook style INSTANCE 2: From: NAME [mailto:ADDRESS] Sent: Friday, July 10, 2015 9:45 AM To: NAME Subject: SUBJECT
				regexContainers.Add(new Regex(@"\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*.*" + Regex.Escape(queueAddress ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"从：.*" + Regex.Escape(queueAddress ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));  // Chinese variant

				// Outlook style INSTANCE 3: From: NAME [mailto:NAME] Sent: Friday, July 10, 2015 9:45 AM To: NAME Subject: SUBJECT
				regexContainers.Add(new Regex(@"\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*" + Regex.Escape(queueDisplayName ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"从：" + Regex.Escape(queueDisplayName ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// Yahoo style INSTANCE 1: From: NAME [mailto:ADDRESS] Sent: Friday, July 10, 2015 9:45 AM To: NAME Subject: SUBJECT
				regexContainers.Add(new Regex(@"\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*" + Regex.Escape(queueAddress ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"从：" + Regex.Escape(queueAddress ?? "") + @".*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// Yahoo style INSTANCE 2: From: NAME [mailto:NAME] Sent: Friday, July 10, 2015 9:45 AM To: NAME Subject: SUBJECT
				regexContainers.Add(new Regex(@"\s*(?:From|Fra|Från|От|Von|De|Da|Van|O)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"从：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// With Email address only INSTANCE 1: e-mail address wrote
				regexContainers.Add(new Regex(@"\s*" + Regex.Escape(queueAddress ?? "") + @"\s+(?:wrote|a écrit|escribió|escreveu|ha scritto|schreef|skrev|schrieb|написал|ysgrifennodd)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(Regex.Escape(queueAddress ?? "") + @"写道：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// With Display name and Email address INSTANCE 1: Name <e-mail address> wrote
				regexContainers.Add(new Regex(@"\s*" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)\s+(?:wrote|a écrit|escribió|escreveu|ha scritto|schreef|skrev|schrieb|написал|ysgrifennodd)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(Regex.Escape(queueDisplayName ?? "") + @"(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)写道：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// With Display name and Email address INSTANCE 2: 7/7/2015 2:42 PM Name <e-mail address wrote
				regexContainers.Add(new Regex(@"\s*\d+[\s\/-][a-zA-Z\d.\/-]+[\s,]\d*[\s,\w]*.+" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)\s+(?:wrote|a écrit|escribió|escreveu|ha scritto|schreef|skrev|schrieb|написал|ysgrifennodd)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"\d+.+" + Regex.Escape(queueDisplayName ?? "") + @"(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)写道：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant

				// With Display name and Email address INSTANCE 3: 7/7/2015 2:42 PM Name skrev <e-mail address :
				regexContainers.Add(new Regex(@"\s*\d+[\s\/-][a-zA-Z\d.\/-]+[\s,]\d*[\s,\w]*.*\s+skrev\s+" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));

				// With Display name and Email address INSTANCE 4: 7/7/2015 2:42 PM Name ysgrifennodd <e-mail address :
				regexContainers.Add(new Regex(@"\s*\d+[\s\/-][a-zA-Z\d.\/-]+[\s,]\d*[\s,\w]*.*\s+ysgrifennodd\s+" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));

				// add patterns for "original/forwarded/translated message
				regexContainers.Add(new Regex(@"-+\s*(?:original message|message d'origine|mensaje original|mensagem original|messaggio originale|originele bericht|opprinnelig melding|ursprungligt meddelande|originale Nachricht|原始信息|Оригинал сообщения|neges wreiddiol)\s*-+\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"-+\s*(?:forwarded message|message transféré|mensaje reenviado|mensagem enviada|messaggio inoltrato|doorgestuurd bericht|videresendt melding|vidarebefordrat meddelande|weitergeleitete nachricht|转发消息|Пересланное сообщение|neges ymlaen)\s*-+\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				
				// e.g. 2015-07-09 10:59 NAME <ADDRESS>:
				regexContainers.Add(new Regex(@"\s*\d+[\s\/-][a-zA-Z\d.\/-]+[\s,]\d*[\s,\w]*.+" + Regex.Escape(queueDisplayName ?? "") + @"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)\s*:\s*.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				regexContainers.Add(new Regex(@"\d+[\s\/-][a-zA-Z\d.\/-]+[\s,]\d*[\s,\w]*.+" + Regex.Escape(queueDisplayName ?? "") + @"(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>)：.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2))); // Chinese variant
				
				// Email address style INSTANCE ONLY 1: e.g. (e-mail address at YYYY/MM/DD 10:59 PM) or 7/7/2015 2:42 PM e-mail address :
				regexContainers.Add(new Regex(@"\s*(?:\[|<)" + Regex.Escape(queueAddress ?? "") + @"(?:\]|>).*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));
				
				// some thunderbird clients just have a line with the light/lesser than sign and say from MS... they note the start of the
				// block quote at least to the last email which can be an OOF in some case...
				regexContainers.Add(new Regex(@">.*", RegexOptions.IgnoreCase, TimeSpan.FromSeconds(2)));

				// run the regexs, in turn
				foreach (var match in regexContainers.Select(regex => regex.Match(plainTextBody)).Where(match => match.Success && match.Index < endOfLastReplyIndex))
				{
					endOfLastReplyIndex = match.Index;
					break;
				}
			}
			catch (Exception e)
			{
				Logger.Log(Level.Error, e.Message);
			}

			return plainTextBody.Substring(startIndex: 0, length: endOfLastReplyIndex).Trim();
		}

		/// <summary>
		/// Converts text with \n, \r, or \n\r's to <br> tags
		/// </summary>
		/// <param name="message">The message to change.</param>
		/// <returns></returns>
		private static string ConvertTextWithNewLinesUsingBR(string message)
		{
			var expression = new Regex(@"(\r\n?|\n)");
			return string.IsNullOrWhiteSpace(message) ? message : expression.Replace(message, "<br/>");
		}

		/// <summary>
		/// Generic method to return the Nested Property Values of an Nested Record
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="nestedPropertyDictionary"></param>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		private static List<string> GetNestedPropertyValues<T>(Dictionary<T, IEnumerable<string>> nestedPropertyDictionary, T propertyName)
		{
			return !nestedPropertyDictionary.ContainsKey(propertyName) ||
				   !nestedPropertyDictionary[propertyName].Any() ? null : nestedPropertyDictionary[propertyName].ToList();
		}

		/// <summary>
		/// Generic method to return the value of an Nested Record Key if the Record has it.
		/// </summary>
		/// <param name="nestedPropertyValues"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private static string GetValueIfContainsKey(List<string> nestedPropertyValues, int index)
		{
			return nestedPropertyValues == null ||
				   !nestedPropertyValues.Any() ||
				   nestedPropertyValues.Count <= index ? null : nestedPropertyValues[index];
		}

		/// <summary>
		/// Generate a date time based off the string.
		/// </summary>
		/// <param name="dateTimeString">date time string.</param>
		/// <returns>The date time string retrieved by the parser or DateTime.UtcNow.</returns>
		private static DateTime GetUniversalDateTimeFromString(string universalDateTimeString)
		{
			DateTime universalDateTime;
			if (string.IsNullOrWhiteSpace(universalDateTimeString) || !DateTime.TryParse(universalDateTimeString, CultureInfo.CurrentCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out universalDateTime))
			{
				universalDateTime = DateTime.UtcNow;
			}

			return universalDateTime;
		}

		#endregion

		#region Conversation Mutex
		/// <summary>
		/// Gets the mutex name corresponding to a certain conversation id.
		/// </summary>
		/// <param name="conversationId">The conversation id.</param>
		/// <param name="messageIndexController">A controller with access to the message index.</param>
		/// <param name="configProvider">The ConfigController to use to get various configuration-related helpers.</param>
		/// <param name="dateCreated">DateCreated metadata on message.</param>
		/// <returns>THe mutex name.</returns>
		public static string GetMutexNameByConversationId(string conversationId, IMessageIndexController messageIndexController, IConfigProvider configProvider, DateTime? dateCreated = null)
		{
			var conversation = new MessageConversation(conversationId, messageIndexController, configProvider);
			return SanitizeFilePath(conversation.GetFilePath(dateCreated));
		}
		#endregion

		#region Elasticsearch service monitoring
		private static volatile bool mIsFirstAlarm = true;
		private static volatile bool mOldIsAlerting; // false the first time we evaluate it
		private static readonly object mAlarmLock = new object();

		/// <summary>
		/// Evaluates Elasticsearch by checking its status and posting an alarm.
		/// </summary>
		/// <param name="isAlerting">Whether an alarm is being raised or cleared.</param>
		public static void EvaluateElasticsearchService(bool isAlerting)
		{
			lock (mAlarmLock)
			{
			if (!mIsFirstAlarm && mOldIsAlerting == isAlerting)
			{
				return; // we are still in the same state, no alarm to post
			}

			AsyncAlarmClient.PostGeneralAlarm(AlarmIdentifiers.ElasticsearchServiceDown,
											  AlarmUtil.JoinClassifiers(Environment.MachineName, "Elasticsearch"),
											  isAlerting);

			mOldIsAlerting = isAlerting;

			if (mIsFirstAlarm)
			{
				mIsFirstAlarm = false;
			}
			}
		}

		#endregion

		#region System Note Related
		public static string TrimEnd(this string input, string suffixToRemove, StringComparison comparisonType)
		{
			if (input != null && suffixToRemove != null && input.EndsWith(suffixToRemove, comparisonType))
			{
				return input.Substring(0, input.Length - suffixToRemove.Length);
			}

			return input;
		}


		public static string BuildSystemNoteLocalizedText(SystemNoteType systemNoteType, string systemNoteParameter)
		{
			return BuildSystemNoteLocalizedText(systemNoteType, new List<string>() {systemNoteParameter});
		}

		
		public static string BuildSystemNoteLocalizedText(SystemNoteType systemNoteType, List<string> systemNoteParameters)
		{
			string localizedNote = string.Empty;
			Framework.ContactCenterManagement.MCC.CaseState caseState;
			int number;

			switch (systemNoteType)
			{
				case SystemNoteType.CaseCreatedWithStateX:
					if (systemNoteParameters.Count == 1 && Enum.TryParse(systemNoteParameters[0], out caseState))
					{
						switch (caseState)
						{
							case Framework.ContactCenterManagement.MCC.CaseState.Pending:
								localizedNote = Properties.Resources.TheSystemCreatedTheCaseWithAPendingState;
								break;
							case Framework.ContactCenterManagement.MCC.CaseState.WaitingForCustomer:
								localizedNote = Properties.Resources.TheSystemChangedTheStateOfTheCaseTo + " '" + Properties.Resources.WaitingForCustomer + "'";
								break;
						}
					}
					break;
				case SystemNoteType.CaseUpdatedWithStateX:
					if (systemNoteParameters.Count == 1 && Enum.TryParse(systemNoteParameters[0], out caseState))
					{
						switch (caseState)
						{
							case Framework.ContactCenterManagement.MCC.CaseState.Pending:
								localizedNote = Properties.Resources.TheSystemChangedTheStateOfTheCaseTo + " '" + Properties.Resources.Pending + "'";
								break;
							case Framework.ContactCenterManagement.MCC.CaseState.InProgress:
								localizedNote = Properties.Resources.TheSystemChangedTheStateOfTheCaseTo + " '" + Properties.Resources.InProgress + "'";
								break;
							case Framework.ContactCenterManagement.MCC.CaseState.WaitingForCustomer:
								localizedNote = Properties.Resources.TheSystemChangedTheStateOfTheCaseTo + " '" + Properties.Resources.WaitingForCustomer + "'";
								break;
						}
					}
					break;
				case SystemNoteType.CaseResolvedAfterXDays:
					if (systemNoteParameters.Count == 1 && int.TryParse(systemNoteParameters[0], out number))
					{
						localizedNote = string.Format(Properties.Resources.TheSystemResolvedTheCaseAfterXDays, systemNoteParameters[0]);
					}
					break;
				case SystemNoteType.CaseClosedAfterXDays:
					if (systemNoteParameters.Count == 1 && int.TryParse(systemNoteParameters[0], out number))
					{
						localizedNote = string.Format(Properties.Resources.TheSystemClosedTheCaseAfterXDays, systemNoteParameters[0]);
					}
					break;
				case SystemNoteType.InteractionXCouldNotBeSent:
					if (systemNoteParameters.Count == 1)
					{
						localizedNote = string.Format(Properties.Resources.TheSystemCouldntSend, systemNoteParameters[0]);
					}
					break;
				case SystemNoteType.InteractionXHasRejectedEmailAddressesABC:
					if (systemNoteParameters.Count == 2)
					{
						localizedNote = string.Format(Properties.Resources.TheSystemRemovedTheFollowingRejectedEmailAddresses, systemNoteParameters[0], systemNoteParameters[1]);
					}
					break;
			}

			return localizedNote;
		}
		#endregion
	}
}
