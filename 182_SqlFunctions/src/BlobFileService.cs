/*
 * Provides file operations over HTTP blob storage. A URI using the mscs or mscss scheme is
 * rewritten to http or https and parsed into a BlobUri, which holds the host, port, account name,
 * path and a shared key taken from the query string. BlobRequest wraps one HttpWebRequest, sets
 * its method, adds a date header and a SharedKey HMAC-SHA256 Authorization header, and turns error
 * responses into ScriptException. Reads return the GET response stream. Writes go through
 * BlobUploadStream, which fills a PUT body and sends it only when disposed. Each public method
 * builds a fresh BlobRequest for its single call.
 */
using System;
using System.Net;
using System.Text;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using System.Collections.Generic;

namespace SqlFunctions
{
	/// <summary>
	/// BlobFileService
	/// </summary>
	internal sealed class BlobFileService : IFileService
	{
		#region Constructors

		#endregion Constructors 

		#region Members

		public System.IO.Stream Open(string uri, string mode, bool async)
		{
			ValidateMode(mode);

			BlobUri rsFile = GetBlobUri(uri);
			// With an 'f' in the mode, the parent container gets a public-access PUT before the
			// open; any failure there is ignored.
			if( mode.IndexOf('f') >= 0 )
				EnsureParentContainer(rsFile.ParentDirectory());
			// Any mode without 'r' is a write, including "f" or an empty mode.
			if( mode.IndexOf('r') >= 0 )
				return new BlobRequest(rsFile).ReadStream();
			else
				return new BlobUploadStream(rsFile);
		}
		public System.IO.Stream OpenForWrite(string uri, string mode, bool async)
		{
			// Because "w" is appended, a mode that contains 'r' fails ValidateMode; for example,
			// "r" becomes "rw" and throws.
			return Open(uri, mode + "w", async);
		}

		/// <summary>
		/// Copies in 4096-byte chunks from the source GET response into an upload stream. The
		/// destination PUT is only sent when the inner using disposes destStream, after the whole
		/// source has been read.
		/// </summary>
		public void Copy(string sourceUri, string destUri)
		{
			// source
			BlobUri source = GetBlobUri(sourceUri);
			// dest
			BlobUri dest = GetBlobUri(destUri);
			BlobRequest sourceClient = new BlobRequest(source);
			// copy
			using (Stream sourceStream = sourceClient.ReadStream())
			{
				using (Stream destStream = new BlobUploadStream(dest))
				{
					byte[] buffer = new byte[4096];
					int num;
					while ((num = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
						destStream.Write(buffer, 0, num);
				}
			}
		}
		public void Delete(string uri)
		{
			BlobUri file = GetBlobUri(uri);
			BlobRequest client = new BlobRequest(file);
			// Execute closes the response for DELETE, so nothing is left open here.
			client.Delete();
		}
		public void CreateContainer(string uri)
		{
			BlobUri file = GetBlobUri(uri);
			BlobRequest client = new BlobRequest(file);
			// Sends a public-access PUT against the URI exactly as given, after scheme rewriting
			// and parsing.
			client.SetPublicAccess();
		}
		public string GetFileName(string uri)
		{
			Uri tempUri = new Uri(uri);
			// The raw URI is parsed without scheme rewriting, and only the last path segment is
			// kept; for example, a path of /acct/c/a.txt gives "a.txt".
			string fileName = System.IO.Path.GetFileName(tempUri.AbsolutePath);
			return fileName;
		}
		public long GetLastModified(string uri)
		{
			BlobUri file = GetBlobUri(uri);
			BlobRequest client = new BlobRequest(file);
			// LastModified is turned to local time before conversion, as ToUnixMillis takes local
			// ticks and turns them to universal time itself.
			HttpWebResponse response = client.Head();
			DateTime dtime = response.LastModified;
			// Head hands back an open response, so it must be closed here once the date has been
			// read.
			response.Close();
			dtime = dtime.ToLocalTime();
			long modified = UnixTimeConverter.ToUnixMillis(dtime.Ticks);
			return modified;
		}

		#endregion Members 

		#region Helpers

		private void EnsureParentContainer(BlobUri parent)
		{
			try
			{
				BlobRequest client = new BlobRequest(parent);
				client.SetPublicAccess();
			}
			catch (Exception)
			{ }
		}

		private BlobUri GetBlobUri(string azureUri)
		{
			UriBuilder uri = new UriBuilder(azureUri);
			// http
			if (uri.Scheme == "mscs")
				uri.Scheme = Uri.UriSchemeHttp;
			else if (uri.Scheme == "mscss")
				uri.Scheme = Uri.UriSchemeHttps;
			// cloud
			BlobUri file = new BlobUri(uri.ToString());
			return file;
		}
		private void ValidateMode(string mode)
		{
			// Rejects a mode holding both 'r' and 'w', and any mode with '+'.
			if (mode.IndexOf('r') >= 0 && mode.IndexOf('w') >= 0)
				throw new ScriptException("mscs:FileService", "Opening a file in Read/Write mode is not supported.");
			if (mode.IndexOf('+') >= 0)
				throw new ScriptException("mscs:FileService", "Append mode is not supported at this time.");
		}

		#endregion Helpers

		/// <summary>
		/// Parses a blob address. When the host ends with .core.windows.net, the account is the
		/// first host label; otherwise it is the first path segment. The constructor throws when
		/// SharedKey is missing from the query.
		/// </summary>
		internal sealed class BlobUri
		{
			#region Constructors

			/// <summary>
			/// Creates a new instance of BlobUri
			/// </summary>
			public BlobUri(string uri)
			{
				// parse the URI
				Uri parsed = new Uri(uri);
				m_host = parsed.Host;
				m_port = parsed.Port;
				m_scheme = parsed.Scheme;
				// path based access
				ProcessAbsoluteUri(parsed.AbsolutePath);
				// query string
				ParseQueryString(parsed);
			}
			/// <summary>
			/// Used by ParentDirectory, which copies fields in directly. Comp and ContentType stay
			/// unset on the copy.
			/// </summary>
			public BlobUri()
			{ }

			#endregion Constructors

			#region Properties

			public string AccountName
			{
				get { return m_accountName; }
			}

			public string SharedKey
			{
				get { return m_sharedKey; }
			}

			public string Path
			{
				get { return m_path; }
			}

			public string Comp
			{
				get { return m_comp; }
			}

			public string ContentType
			{
				get { return m_contentType; }
			}

			#endregion Properties

			#region Methods

			public string GetQueryString()
			{
				// Only comp goes into the rebuilt query. SharedKey and ContentType are consumed at
				// parse time, so ToUri never puts the key into the request URL.
				if (!string.IsNullOrEmpty(m_comp))
					return "?comp=" + Comp;
				return string.Empty;
			}

			/// <summary>
			/// Drops the last path segment. For example, "/acct/c/f.txt" gives "/acct/c". A path
			/// like "/f", where the slash is at index 0, gives an empty path.
			/// </summary>
			public BlobUri ParentDirectory()
			{
				BlobUri retVal = new BlobUri();
				retVal.m_accountName = m_accountName;
				retVal.m_port = m_port;
				retVal.m_sharedKey = m_sharedKey;
				retVal.m_host = m_host;
				retVal.m_scheme = m_scheme;
				// get the parent item
				int index = m_path.LastIndexOf('/');
				if (index > 0)
					retVal.m_path = m_path.Substring(0, index);
				else
					retVal.m_path = string.Empty;
				return retVal;
			}
			public Uri ToUri()
			{
				UriBuilder uri = new UriBuilder();
				uri.Scheme = m_scheme;
				uri.Host = m_host;
				uri.Port = m_port;
				uri.Path = m_path;
				uri.Query = GetQueryString();
				return uri.Uri;
			}

			#endregion Methods

			#region Helpers

			/// <summary>
			/// The full path is kept, including the account segment in path-style addresses. For
			/// example, "/acct/c/f" sets the account to "acct" and the path to "/acct/c/f". With
			/// "/acct" alone there is no second slash, so the account stays null.
			/// </summary>
			private void ProcessAbsoluteUri(string path)
			{
				m_hostRoute = ValidateHostRouting();
				m_path = path;
				// path based
				if (!m_hostRoute)
				{
					if (path.StartsWith("/"))
						path = path.Substring(1);
					int index = path.IndexOf('/');
					if (index > 0)
					{
						m_accountName = path.Substring(0, index);
					}
				}
			}
			private bool ValidateHostRouting()
			{
				if (m_host.EndsWith(".core.windows.net", StringComparison.CurrentCultureIgnoreCase))
				{
					// For "acct.blob.core.windows.net", temp is "acct.blob" and the account is
					// "acct". A host like "x.core.windows.net" has no dot in temp, so it falls
					// back to path-style parsing.
					string temp = m_host.Substring(0, m_host.Length - ".core.windows.net".Length);
					int index = temp.IndexOf('.');
					if (index > 0)
					{
						m_accountName = temp.Substring(0, index);
						return true;
					}
				}
				return false;
			}
			private void ParseQueryString(Uri uri)
			{
				ObjectList operationArgs = NameValuePair.Parse(uri.Query, '&');
				foreach (NameValuePair arg in operationArgs)
				{
					if (arg.MatchesKey("ContentType"))
						m_contentType = arg.GetValue();
					else if (arg.MatchesKey("SharedKey"))
						m_sharedKey = arg.GetValue();
				}
				// Spaces are turned back into '+' so that a base64 key whose plus signs arrived as
				// spaces still decodes.
				if (!string.IsNullOrEmpty(m_sharedKey))
					m_sharedKey = m_sharedKey.Replace(' ', '+');
				else
					throw new ScriptException("mscs:FileService", "The Azure SharedKey is required on the query string");
			}

			#endregion Helpers

			#region Members

			private string m_host;
			private int m_port;
			private string m_scheme = Uri.UriSchemeHttp;
			private string m_accountName;
			private string m_sharedKey;
			private string m_comp;
			private string m_contentType;
			private bool m_hostRoute;
			private string m_path = string.Empty;

			#endregion Members
		}

		/// <summary>
		/// Holds one HttpWebRequest, created from the BlobUri at construction. Each public method
		/// sets the HTTP method and then executes, so one instance serves exactly one request.
		/// </summary>
		private sealed class BlobRequest
		{
			#region Constructors

			/// <summary>
			/// Creates a new instance of BlobRequest object.
			/// </summary>
			public BlobRequest(BlobUri file)
			{
				m_accessFile = file;
				Initialize();
			}

			#endregion Constructors

			#region Methods

			private void Initialize()
			{
				m_request = (HttpWebRequest)WebRequest.Create(m_accessFile.ToUri());
				// Timeout is in milliseconds, so this is 500 seconds.
				m_request.Timeout = 500 * 1000;
			}

			public Stream ReadStream()
			{
				m_request.Method = "GET";
				Execute();
				// The response is left open. Disposing the returned stream is what releases it.
				return m_response.GetResponseStream();
			}
			/// <summary>
			/// Returns the PUT body stream only. The request is sent later by Execute, which
			/// BlobUploadStream calls after closing this stream.
			/// </summary>
			public Stream OpenWrite()
			{
				m_request.Method = "PUT";
				if (!string.IsNullOrEmpty(m_accessFile.ContentType))
					m_request.ContentType = m_accessFile.ContentType;
				Stream retVal = m_request.GetRequestStream();
				return retVal;
			}

			public HttpWebResponse Head()
			{
				m_request.Method = "HEAD";
				Execute();
				return m_response;
			}

			public void Delete()
			{
				m_request.Method = "DELETE";
				Execute();
			}

			public void SetPublicAccess()
			{
				m_request.Method = "PUT";
				// The public-access header is sent with a zero-length body.
				m_request.Headers["x-ms-prop-publicaccess"] = "true";
				m_request.ContentLength = 0;
				Execute();
			}

			/// <summary>
			/// The date header is set before signing because it is one of the x-ms- headers folded
			/// into the signature. PUT and DELETE responses are closed at once, while GET and HEAD
			/// responses are kept for the caller. A WebException without a response, such as a
			/// timeout, is rethrown as is.
			/// </summary>
			public void Execute()
			{
				// date
				m_request.Headers["x-ms-date"] = DateTime.UtcNow.ToString("R");
				// signature
				SignWebRequest();
				// get the response
				try
				{
					m_response = (HttpWebResponse)m_request.GetResponse();
					if (m_request.Method == "PUT" || m_request.Method == "DELETE")
						m_response.Close();
				}
				catch (WebException e)
				{
					if (e.Response == null)
						throw;
					throw ParseResponseError(e.Response);
				}
			}

			#endregion Methods

			#region Helpers

			private void SignWebRequest()
			{
				// The string to sign is the method, an empty line, the content type (empty when
				// null), another empty line, the canonical headers and the canonical resource.
				if (!string.IsNullOrEmpty(m_accessFile.SharedKey))
				{
					StringBuilder stringToSign = new StringBuilder();
					stringToSign.Append(m_request.Method).Append('\n').
						Append('\n').
						Append(m_request.ContentType).Append('\n').
						Append('\n').
						Append(BuildCanonicalizedHeaders()).
						Append(BuildCanonicalizedResource());
					m_request.Headers["Authorization"] = "SharedKey " + m_accessFile.AccountName + ":" +
						ComputeSharedKeySignature(stringToSign.ToString());
				}
			}

			private string BuildCanonicalizedHeaders()
			{
				List<string> headers = new List<string>();
				// Only header names that start with "x-ms-" are kept, matched case-sensitively.
				// They are sorted and lowercased, and line breaks in their values become spaces,
				// giving one "name:value" line per header.
				foreach (string key in m_request.Headers.Keys)
					if (key.StartsWith("x-ms-"))
						headers.Add(key);
				headers.Sort();
				StringBuilder output = new StringBuilder();
				for (int i = 0; i < headers.Count; i++)
				{
					string value = m_request.Headers[headers[i]];
					output.Append(headers[i].ToLower()).Append(':');
					value = value.TrimStart(new char[0]);
					value = value.Replace("\r\n", " ");
					value = value.Replace("\r", " ");
					value = value.Replace("\n", " ");
					output.Append(value).Append('\n');
				}
				return output.ToString();
			}

			private string BuildCanonicalizedResource()
			{
				// For example, with account "acct" and path "/c/f" the result is "/acct/c/f". A
				// path without a leading slash gets one inserted. An empty path gives just
				// "/acct", followed by any comp query.
				string tempRoot = "/" + m_accessFile.AccountName;
				string tempPath = m_accessFile.Path;
				if (!string.IsNullOrEmpty(tempPath))
				{
					if (!tempPath.StartsWith("/"))
						tempRoot += '/';
					tempRoot += tempPath;
				}
				string retVal = tempRoot + m_accessFile.GetQueryString();
				return retVal;
			}
			private string ComputeSharedKeySignature(string stringToSign)
			{
				// A key that is not valid base64 throws FormatException here.
				byte[] decodedKey = Convert.FromBase64String(m_accessFile.SharedKey);
				using (HMACSHA256 digest256 = new HMACSHA256(decodedKey))
				{
					byte[] unicode = Encoding.UTF8.GetBytes(stringToSign);
					string retVal = Convert.ToBase64String(digest256.ComputeHash(unicode));
					return retVal;
				}
			}
			/// <summary>
			/// Searches the XML error body for an element named code or Code, then reads the
			/// Message that follows it. A later Code element overwrites an earlier one. If the body
			/// is not XML, the HTTP status number and description are used instead. The result is a
			/// ScriptException whose message has the form "(code) message".
			/// </summary>
			private Exception ParseResponseError(WebResponse errorResponse)
			{
				string code = null, message = null;
				using (Stream stream = errorResponse.GetResponseStream())
				{
					using (XmlReader xml = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }))
					{
						try
						{
							while (xml.Read())
							{
								if (xml.NodeType == XmlNodeType.Element)
								{
									switch (xml.LocalName)
									{
										case "code":
										case "Code":
											code = xml.ReadElementContentAsString();
											// After the code is read, the reader sits on the next
											// node. If that node is whitespace or text, the reader
											// skips ahead to the Message sibling.
											if (xml.NodeType != XmlNodeType.Element)
												xml.ReadToNextSibling("Message");
											message = xml.ReadElementContentAsString();
											break;
										default:
											break;
									}
								}
							}
						}
						catch (XmlException)
						{
							HttpWebResponse httpError = errorResponse as HttpWebResponse;
							if (httpError != null)
							{
								code = ((int)httpError.StatusCode).ToString();
								message = httpError.StatusDescription;
							}
						}
					}
				}
				Exception retVal = new ScriptException("rd:FileService", string.Format("({0}) {1}", code, message));
				return retVal;
			}

			#endregion Helpers

			#region Members

			private HttpWebResponse m_response;
			private HttpWebRequest m_request;
			private BlobUri m_accessFile;

			#endregion Members
		}

		/// <summary>
		/// Wraps the PUT body stream and forwards all stream calls to it. Dispose closes the body
		/// and then executes, which signs and sends the upload. Setting the inner stream to null
		/// makes a second Dispose do nothing.
		/// </summary>
		private sealed class BlobUploadStream : Stream
		{
			#region Constructors

			public BlobUploadStream(BlobUri file)
			{
				m_file = new BlobRequest(file);
				m_internalStream = m_file.OpenWrite();
			}

			#endregion Constructors

			#region Overrides

			protected override void Dispose(bool disposing)
			{
				if (disposing && m_internalStream != null)
				{
					m_internalStream.Close();
					m_file.Execute();
					m_internalStream = null;
				}
			}
			public override int EndRead(IAsyncResult asyncResult)
			{
				return m_internalStream.EndRead(asyncResult);
			}
			public override void EndWrite(IAsyncResult asyncResult)
			{
				m_internalStream.EndWrite(asyncResult);
			}
			public override void Flush()
			{
				m_internalStream.Flush();
			}
			public override int Read(byte[] buffer, int offset, int count)
			{
				return m_internalStream.Read(buffer, offset, count);
			}
			public override int ReadByte()
			{
				return m_internalStream.ReadByte();
			}
			public override long Seek(long offset, System.IO.SeekOrigin origin)
			{
				return m_internalStream.Seek(offset, origin);
			}
			public override void SetLength(long value)
			{
				m_internalStream.SetLength(value);
			}
			public override void Write(byte[] buffer, int offset, int count)
			{
				m_internalStream.Write(buffer, offset, count);
			}
			public override void WriteByte(byte value)
			{
				m_internalStream.WriteByte(value);
			}
			public override bool CanRead
			{
				get { return m_internalStream.CanRead; }
			}
			public override bool CanSeek
			{
				get { return m_internalStream.CanSeek; }
			}
			public override bool CanWrite
			{
				get { return m_internalStream.CanWrite; }
			}
			public override long Length
			{
				get { return m_internalStream.Length; }
			}
			public override long Position
			{
				get
				{
					return m_internalStream.Position;
				}
				set
				{
					m_internalStream.Position = value;
				}
			}

			#endregion Overrides

			#region Members

			private BlobRequest m_file;
			private Stream m_internalStream;

			#endregion Members
		}
	}

}
