using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Net;
using System.Security.Cryptography;
using System.Data;


namespace FacebookConnector
{
	/// <summary>
	/// Delegates communications to AWS S3
	/// </summary>
	internal sealed class S3FileSystem:FileSystemBase
	{
		/// <summary>
		/// Mode letters work as follows: r reads via GET, any mode without r returns an upload
		/// stream, and f first tries to mark the bucket root public-read. A mode with both r and w,
		/// or with +, is rejected by ValidateMode.
		/// </summary>
		public Stream OpenStream(string path,string mode,bool option)
		{
			this.ValidateMode(mode);

			S3FileSystem.S3Location location = ParseLocation(path);
			if(mode.IndexOf('f') >= 0)
			{
				// TrySetPublicRead discards any exception, so opening continues even if the ACL
				// call is refused.
				TrySetPublicRead(location.WithRootKey());
			}
			if(mode.IndexOf('r') >= 0)
			{
				S3FileSystem.S3Request request = new S3FileSystem.S3Request(location);
				return request.GetObject();
			}
			return new S3FileSystem.S3UploadStream(location);
		}

		public Stream OpenWrite(string path, string mode, bool option)
		{
			// Appending w makes any mode containing r fail ValidateMode, so this can only open an
			// upload stream.
			Stream stream = this.OpenStream(path, mode + "w", option);
			return stream;
		}

		/// <summary>
		/// Streams the source object into a new upload in 4096-byte chunks. The PUT is sent when
		/// output is disposed, which happens before the GET stream is closed.
		/// </summary>
		public void CopyFile(string source,string destination)
		{
			S3FileSystem.S3Location sourceLocation = ParseLocation(source);
			S3FileSystem.S3Location destinationLocation = ParseLocation(destination);
			S3FileSystem.S3Request request = new S3FileSystem.S3Request(sourceLocation);
			using(Stream input = request.GetObject())
			{
				using(Stream output = new S3FileSystem.S3UploadStream(destinationLocation))
				{
					byte[] buffer = new byte[4096];
					int read;
					while((read = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, read);
					}
				}
			}
		}

		public void DeleteFile(string path)
		{
			S3FileSystem.S3Location location = ParseLocation(path);
			S3FileSystem.S3Request request = new S3FileSystem.S3Request(location);
			request.DeleteObject();
		}

		public void CreatePublicObject(string path)
		{
			S3FileSystem.S3Location location = ParseLocation(path);
			S3FileSystem.S3Request request = new S3FileSystem.S3Request(location);
			request.SetPublicRead();
		}

		public string GetFileName(string path)
		{
			Uri uri = new Uri(path);
			string fileName = Path.GetFileName(uri.AbsolutePath);
			return fileName;
		}

		/// <summary>
		/// Issues a HEAD request and converts its Last-Modified time to local time before passing
		/// the ticks to TimeUtils.EC.
		/// </summary>
		public long GetLastModifiedTicks(string path)
		{
			S3FileSystem.S3Location location = ParseLocation(path);
			S3FileSystem.S3Request request = new S3FileSystem.S3Request(location);
			HttpWebResponse response = request.GetHeadResponse();

			long ticks;
			DateTime modified = response.LastModified;
			modified = modified.ToLocalTime();
			ticks = TimeUtils.EC(modified.Ticks);
			return ticks;
		}

		private void TrySetPublicRead(S3FileSystem.S3Location location)
		{
			try
			{
				S3FileSystem.S3Request request = new S3FileSystem.S3Request(location);
				request.SetPublicRead();
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Only the scheme is rewritten, s3 to http and s3s to https; any other scheme passes
		/// through unchanged.
		/// </summary>
		private S3FileSystem.S3Location ParseLocation(string path)
		{
			UriBuilder builder = new UriBuilder(path);
			if(builder.Scheme == "s3")
			{
				builder.Scheme = Uri.UriSchemeHttp;
			}
			else
			{
				if(builder.Scheme == "s3s")
				{
					builder.Scheme = Uri.UriSchemeHttps;
				}
			}
			S3FileSystem.S3Location location = new S3FileSystem.S3Location(builder.ToString());
			return location;
		}

		/// <summary>
		/// Modes are checked character by character, so "rw" and "r+" both throw JsonError.
		/// </summary>
		private void ValidateMode(string mode)
		{
			if(mode.IndexOf('r') >= 0 && mode.IndexOf('w') >= 0)
			{
				throw new JsonError("s3:FileService","Opening a file in Read/Write mode is not supported");
			}
			if(mode.IndexOf('+') >= 0)
			{
				throw new JsonError("s3:FileService","Append mode not supported at this time");
			}
		}

		/// <summary>
		/// Parsed form of an S3 URL: key keeps the full URL path, and bucket comes from the host or
		/// from the first path segment.
		/// </summary>
		internal sealed class S3Location
		{
			private string host;
			private int port;
			private string bucket,secretKey,accessKey,subresource,contentType;
			private bool virtualHosted;
			private string key = "";

			public S3Location(string url)
			{
				// Parsing order matters: ParsePath needs host set first, and ParseQuery throws if
				// either credential is missing, so a location built from a URL always has both
				// keys.
				Uri uri = new Uri(url);
				this.host = uri.Host;
				port = uri.Port;
				ParsePath(uri.AbsolutePath);
				ParseQuery(uri);
			}

			public S3Location()
			{
			}

			public string Bucket()
			{
				string value = bucket;
				return value;
			}

			public string SecretKey()
			{
				string value = secretKey;
				return value;
			}

			public string AccessKey()
			{
				string value = accessKey;
				return value;
			}

			public string Key()
			{
				string value = key;
				return value;
			}

			public string Subresource()
			{
				string value = subresource;
				return value;
			}

			public string ContentType()
			{
				string value = contentType;
				return value;
			}

			/// <summary>
			/// Yields "?comp=" plus the subresource, or "" when no subresource is set. The same
			/// string is used in the request URL and in the signed resource, so the two stay in
			/// step.
			/// </summary>
			public string GetQueryString()
			{
				string query;
				if(!string.IsNullOrEmpty(subresource))
				{
					query = "?comp=" + Subresource();
				}
				else
				{
					query = "";
				}
				return query;
			}

			/// <summary>
			/// Copy pointing at key "/" with the same host, port, bucket and credentials. Content
			/// type and subresource are not copied, so its query string is empty.
			/// </summary>
			public S3FileSystem.S3Location WithRootKey()
			{
				S3FileSystem.S3Location copy = new S3FileSystem.S3Location();
				copy.bucket = bucket;
				copy.port = port;
				copy.secretKey = secretKey;
				copy.accessKey = AccessKey();
				copy.host = host;
				copy.key = "/";
				S3FileSystem.S3Location result = copy;
				return result;
			}

			/// <summary>
			/// Builds the request URL from host, port, key and query only; the credentials never
			/// appear in it.
			/// </summary>
			public Uri ToUri()
			{
				UriBuilder builder = new UriBuilder();
				builder.Host = host;
				builder.Port = port;
				builder.Path = key;
				builder.Query = GetQueryString();
				Uri uri = builder.Uri;
				return uri;
			}

			/// <summary>
			/// key is set to the whole path before any trimming, so in path-style URLs it still
			/// starts with the bucket segment.
			/// </summary>
			private void ParsePath(string path)
			{
				virtualHosted = this.ParseVirtualHostBucket();
				key = path;
				if(!virtualHosted)
				{
					if(path.StartsWith("/"))
					{
						path = path.Substring(1);
					}
					// A path-style bucket is the text before the second slash: /photos/a.jpg gives
					// photos, while /photos alone, with no later slash, leaves bucket null.
					int slash = path.IndexOf('/');
					if(slash > 0)
					{
						bucket = path.Substring(0,slash);
					}
				}
			}

			/// <summary>
			/// Handles virtual-hosted style: for host photos.s3.amazonaws.com, compared ignoring
			/// case, the bucket is photos.
			/// </summary>
			private bool ParseVirtualHostBucket()
			{
				bool found;
				if(host.EndsWith(".s3.amazonaws.com", StringComparison.CurrentCultureIgnoreCase))
				{
					string name = host.Substring(0,host.Length - ".s3.amazonaws.com".Length);
					bucket = name;
					found = true;
				}
				else
				{
					found = false;
				}
				return found;
			}

			/// <summary>
			/// Pairs tested with l against ContentType, SharedKey or SecretKey, and AccessKey set
			/// contentType, secretKey and accessKey in turn. A later matching pair overwrites an
			/// earlier one.
			/// </summary>
			private void ParseQuery(Uri uri)
			{
				ItemList pairs = QueryPair.R(uri.Query,'&');
				QueryPair pair;
				foreach(object item in pairs)
				{
					pair = (QueryPair)item;
					if(pair.l("ContentType"))
					{
						contentType = pair.Jw();
					}
					else
					{
						if(pair.l("SharedKey") || pair.l("SecretKey"))
						{
							secretKey = pair.Jw();
						}
						else
						{
							if(pair.l("AccessKey"))
							{
								accessKey = pair.Jw();
							}
						}
					}
				}
				// Both credentials are required; a missing or empty value throws JsonError before
				// any request is built.
				if(string.IsNullOrEmpty(secretKey))
				{
					throw new JsonError("s3:FileService","The AWS SecretKey is required on the query string");
				}
				if(string.IsNullOrEmpty(accessKey))
				{
					throw new JsonError("s3:FileService","The AWS AccessKey is required on the query string");
				}
				if(!string.IsNullOrEmpty(secretKey))
				{
					// Spaces become '+' because a '+' in a query string can arrive decoded as a
					// space, which would change the signing key.
					this.secretKey = secretKey.Replace(' ','+');
				}
			}
		}

		/// <summary>
		/// Wraps a single HttpWebRequest; method, headers and response all live on that one
		/// request, so each instance serves one operation.
		/// </summary>
		private sealed class S3Request
		{
			private HttpWebRequest request;
			private HttpWebResponse response;
			private S3FileSystem.S3Location location;
			public S3Request(S3FileSystem.S3Location location)
			{
				this.location = location;
				this.CreateRequest();
			}

			private void CreateRequest()
			{
				request = (HttpWebRequest)WebRequest.Create(location.ToUri());
				// Timeout is in milliseconds, so 500000 is 500 seconds.
				request.Timeout = 500000;
			}

			/// <summary>
			/// The caller owns the returned stream and must dispose it to release the response.
			/// </summary>
			public Stream GetObject()
			{
				request.Method = "GET";
				Execute();
				Stream stream = response.GetResponseStream();
				return stream;
			}

			public HttpWebResponse GetHeadResponse()
			{
				request.Method = "HEAD";
				Execute();
				HttpWebResponse result = response;
				return result;
			}

			/// <summary>
			/// Only opens the request body; nothing is signed or sent until Execute, which
			/// S3UploadStream calls on dispose.
			/// </summary>
			public Stream OpenUploadStream()
			{
				request.Method = "PUT";
				Stream stream;
				if(!string.IsNullOrEmpty(location.ContentType()))
				{
					request.ContentType = location.ContentType();
				}
				stream = request.GetRequestStream();
				return stream;
			}

			public void DeleteObject()
			{
				request.Method = "DELETE";
				Execute();
			}

			/// <summary>
			/// Sends an empty PUT carrying the x-amz-acl header, which then becomes part of the
			/// signed canonical headers.
			/// </summary>
			public void SetPublicRead()
			{
				request.Method = "PUT";
				request.Headers["x-amz-acl"] = "public-read";
				request.ContentLength = 0;
				Execute();
			}

			public void Execute()
			{
				// The time goes in x-amz-date, in RFC 1123 format, rather than in Date. It is set
				// before Sign so that the signature covers it.
				request.Headers["x-amz-date"] = DateTime.UtcNow.ToString("R");
				Sign();
				try
				{
					response = (HttpWebResponse)request.GetResponse();
				}
				catch(WebException ex)
				{
					// Error responses are turned into a JsonError built from the S3 XML error
					// body.
					throw this.CreateException(ex.Response);
				}
			}

			private void Sign()
			{
				if(string.IsNullOrEmpty(location.SecretKey()))
				{
					return;
				}
				StringBuilder stringToSign = new StringBuilder();
				// The string to sign has one part per line: method, an empty Content-MD5, content
				// type, an empty Date, then the canonical x-amz headers (each ending in a newline)
				// and the canonical resource.
				stringToSign.Append(request.Method).Append('\n').Append('\n').Append(request.ContentType).Append('\n').Append('\n').Append(this.GetCanonicalAmzHeaders()).Append(this.GetCanonicalResource());
				this.request.Headers["Authorization"] = "AWS " + location.AccessKey() + ":" + this.ComputeSignature
					(stringToSign.ToString());
			}

			/// <summary>
			/// Returns name:value lines for headers starting with x-amz-, sorted by name; for
			/// example, x-amz-acl:public-read comes before the x-amz-date line.
			/// </summary>
			private string GetCanonicalAmzHeaders()
			{
				List<string> names = new List<string>();
				foreach(string name in request.Headers.Keys)
				{
					if(name.StartsWith("x-amz-"))
					{
						names.Add(name);
					}
				}
				names.Sort();
				StringBuilder builder = new StringBuilder();
				for(int i = 0; i < names.Count; i++)
				{
					string value = request.Headers[names[i]];
					builder.Append(names[i].ToLower()).Append(':');
					// Leading whitespace is trimmed and line breaks become spaces, so each header
					// stays on one line of the signed string.
					value = value.TrimStart();
					value = value.Replace("\r\n", " ");
					value = value.Replace("\r", " ");
					value = value.Replace("\n", " ");
					builder.Append(value).Append('\n');
				}
				string result = builder.ToString();
				return result;
			}

			/// <summary>
			/// Joins a slash, the bucket, the key and the query: bucket photos with key /a.jpg
			/// gives /photos/a.jpg, and a key without a leading slash gets one inserted.
			/// </summary>
			private string GetCanonicalResource()
			{
				string resource = "/" + location.Bucket();
				string key = location.Key();
				if(!string.IsNullOrEmpty(key))
				{
					if(!key.StartsWith("/"))
					{
						resource += '/';
					}
					resource += key;
				}
				string result = resource + location.GetQueryString();
				return result;
			}

			/// <summary>
			/// Returns the Base64 HMAC-SHA1 of the UTF-8 string, keyed by the UTF-8 secret key; the
			/// hmac is disposed in finally.
			/// </summary>
			private string ComputeSignature(string stringToSign)
			{
				Console.WriteLine(stringToSign);
				byte[] keyBytes = Encoding.UTF8.GetBytes(location.SecretKey());
				HMACSHA1 hmac = new HMACSHA1(keyBytes);
				try
				{
					byte[] data = Encoding.UTF8.GetBytes(stringToSign);
					return Convert.ToBase64String(hmac.ComputeHash(data));
				}
				finally
				{
					if(hmac != null)
					{
						((IDisposable)hmac).Dispose();
					}
				}
			}

			/// <summary>
			/// Reads the first element named code or Code, then its Message sibling, into "(code)
			/// message". If the body has no such element, both parts are empty, giving "() ".
			/// </summary>
			private Exception CreateException(WebResponse webResponse)
			{
				string code = null;
				string message = null;
				using(Stream stream = webResponse.GetResponseStream())
				{
					using(XmlTextReader reader = new XmlTextReader(stream))
					{
						// While the error body is read, no external resources are resolved and
						// DTDs are ignored.
						reader.XmlResolver = null;
						reader.DtdProcessing = DtdProcessing.Ignore;
						while(reader.Read())
						{
							if(reader.NodeType == XmlNodeType.Element)
							{
								switch(reader.LocalName)
								{
								case "code":
								case "Code":
									code = reader.ReadElementContentAsString();
									// ReadElementContentAsString leaves the reader just past the
									// element; if the reader is not already on an element, it is
									// moved to the Message sibling.
									if(reader.NodeType != XmlNodeType.Element)
									{
										reader.ReadToNextSibling("Message");
									}
									message = reader.ReadElementContentAsString();
									break;
								}
							}
						}
					}
				}
				Exception exception = new JsonError("s3:FileService",string.Format("({0}) {1}",code,message));
				return exception;
			}
		}

		/// <summary>
		/// Wraps the PUT request body: every stream member forwards to inner, and the upload is
		/// sent only in Dispose.
		/// </summary>
		private sealed class S3UploadStream:System.IO.Stream
		{
			private S3FileSystem.S3Request request;
			private Stream inner;

			public S3UploadStream(S3FileSystem.S3Location location)
			{
				this.request = new S3FileSystem.S3Request(location);
				inner = this.request.OpenUploadStream();
			}

			/// <summary>
			/// Closes the body and then calls Execute, which signs and sends the PUT, so S3 errors
			/// surface from Dispose. Setting inner to null makes a second dispose do nothing, and a
			/// call with disposing false sends nothing.
			/// </summary>
			protected override void Dispose(bool disposing )
			{
				if(!(!disposing || inner == null))
				{
					inner.Close();
					this.request.Execute();
					inner = null;
				}
			}

			public override int EndRead(IAsyncResult asyncResult )
			{
				int read = inner.EndRead(asyncResult);
				return read;
			}

			public override void EndWrite(IAsyncResult asyncResult )
			{
				inner.EndWrite(asyncResult);
			}

			public override void Flush()
			{
				inner.Flush();
			}

			public override int Read(byte[] buffer,int offset,int count)
			{
				int read = inner.Read(buffer,offset,count);
				return read;
			}

			public override int ReadByte()
			{
				int value = inner.ReadByte();
				return value;
			}

			public override long Seek(long offset,SeekOrigin origin)
			{
				long position = inner.Seek(offset, origin);
				return position;
			}

			public override void SetLength(long value)
			{
				inner.SetLength(value);
			}

			public override void Write(byte[] buffer,int offset,int count)
			{
				inner.Write(buffer, offset, count);
			}

			public override void WriteByte(byte value)
			{
				inner.WriteByte(value);
			}

			public override bool CanRead { get {
				bool value = inner.CanRead;
				return value;
			} }
			public override bool CanSeek { get {
				bool value = inner.CanSeek;
				return value;
			} }
			public override bool CanWrite { get {
				bool value = inner.CanWrite;
				return value;
			} }
			public override long Length { get {
				long value = inner.Length;
				return value;
			} }
			public override long Position { get {
				long value = inner.Position;
				return value;
			} set { inner.Position = value; } }
		}
	}
}
