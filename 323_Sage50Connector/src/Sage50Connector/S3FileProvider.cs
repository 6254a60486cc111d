/*
 * Reads, writes, copies, deletes and publishes Amazon S3 objects through HTTP requests signed with
 * the S3 signature version 2 scheme. A path with the s3 or s3s scheme is rewritten to http or
 * https and parsed by S3Url, which takes the host, port, bucket and keys from the URL. Each action
 * builds a new S3WebRequest, whose Execute stamps x-amz-date, signs the request with HMAC-SHA1 and
 * turns S3 XML errors into ParseException. Writes go through S3WriteStream, which only sends its
 * PUT when it is disposed.
 */
using System;
using System.Data;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Net;

namespace Sage50Connector 
{
    internal sealed class S3FileProvider : IResourceLoader
    {

		/// <summary>
		/// Mode letters decide the action: 'r' opens a GET stream, and any other mode returns an
		/// upload stream. An 'f' first tries to make the bucket root public-read, so "rf" publishes
		/// the root and then reads.
		/// </summary>
		public Stream OpenFile(string URI, string mode, bool makePublic) 
		{

			//Does not support Append (+) Mode
			OpenFileSanityCheck (mode);

			//Create a File Object
			S3Url sFile = getURIFromPath (URI);

			//In 'f' mode the root location is made public first
			if ((mode.IndexOf ('f') >= 0))
				MakePublic (sFile.CreateRootLocation ());

			//Perform the operation
			if ((mode.IndexOf ('r') >= 0)) {
				S3WebRequest s = new S3WebRequest (sFile);
				return s.OpenReadStream ();
			}

			return new S3WriteStream (sFile);
		}

		/// <summary>
		/// Appends "w" to the mode, so a call with "r" becomes "rw" and OpenFileSanityCheck throws.
		/// </summary>
		public Stream OpenWrite(string URI, string mode, bool makePublic) 
		{
			return OpenFile (URI, mode + "w", makePublic);
		}

        /// <summary>
        /// Copies through a 4096-byte buffer. The PUT is only sent when dst is disposed at the end
        /// of the using block, and an empty source still uploads an empty object.
        /// </summary>
        public void CopyFile(string source, string destination)
        {
			//Create a File Object
			S3Url src = getURIFromPath (source);
			S3Url dest = getURIFromPath (destination);

			S3WebRequest s = new S3WebRequest (src);
			using (Stream str = s.OpenReadStream())
			using (Stream dst = new S3WriteStream(dest))
			{
				byte[] sBuffer = new byte[4096];
				int read;
				while((read = str.Read(sBuffer, 0, sBuffer.Length)) > 0)
				 dst.Write(sBuffer, 0, read);
			}
            
        }

        public void DeleteFile(string URI)
        {
			//Create a File Object
			S3Url sFile = getURIFromPath (URI);

			S3WebRequest s = new S3WebRequest (sFile);
			s.DeleteObject ();
        }

        public void MakeFilePublic(string URI)
        {
			//Create a File Object
			S3Url sFile = getURIFromPath (URI);

			S3WebRequest s = new S3WebRequest (sFile);
			s.MakePublic ();
        }

        public string GetFileName(string sPath)
        {
			System.Uri uri = new System.Uri(sPath);
			string FileName = System.IO.Path.GetFileName(uri.AbsolutePath);
			return FileName;
        }

        /// <summary>
        /// Sends a HEAD request and passes the ticks of the response's LastModified, converted with
        /// ToLocalTime, to jv.Gx.
        /// </summary>
        public long GetLastModifiedTicks(string URI)
        {
			//Create a File Object
			S3Url sFile = getURIFromPath (URI);

			S3WebRequest s = new S3WebRequest (sFile);
			HttpWebResponse resp = s.GetHeadResponse ();
			long modTime;
			DateTime dtTime = resp.LastModified;
			dtTime = dtTime.ToLocalTime(); // AWS gives UTC time, all datetimes are provider local time.
			modTime = jv.Gx (dtTime.Ticks);
			return modTime;
        }

        /// <summary>
        /// Failures are swallowed so that OpenFile in 'f' mode still goes on to read or write.
        /// </summary>
        private void MakePublic(S3Url f)
        {
			try
			{
				S3WebRequest s = new S3WebRequest(f);
				s.MakePublic();
			}
			catch (Exception)
			{
				// failures are ignored
			}           
        }

        /// <summary>
        /// Rewrites the s3 scheme to http and s3s to https; any other scheme reaches S3Url
        /// unchanged.
        /// </summary>
        private S3Url getURIFromPath(string f)
        {
            System.UriBuilder b = new UriBuilder(f);
			if (b.Scheme == "s3") {
				b.Scheme = Uri.UriSchemeHttp;
			} else if (b.Scheme == "s3s") {
				b.Scheme = Uri.UriSchemeHttps;
			}
			return new S3Url (b.ToString ());
        }

		private void OpenFileSanityCheck(string mode) 
		{
			if ((mode.IndexOf ('r') >= 0) && (mode.IndexOf ('w') >= 0))
				throw new ParseException ("s3:FileService", "Opening a file in Read/Write mode is not supported");

			if (mode.IndexOf ('+') >= 0 ) 
				throw new ParseException ("s3:FileService", "Append mode not supported at this time");
		}

		internal sealed class S3Url 
		{
			private string _host;
			private int _port;
			private string _bucket;
			private string _secretkey;
			private string _accesskey;
			private string _canonical;
			private string _contentType;
			private bool _useHost;
			private string _relativePath = "";

			public S3Url(string sUri) 
			{
				//Parse the URI
				Uri u = new Uri(sUri);
				_host = u.Host;
				_port = u.Port;            
				ProcessPath(u.AbsolutePath);
				ProcessQueryString(u);
			}

			public S3Url() 
			{

			}

			public string GetBucket() 
			{
				return _bucket; 
			}

			public string GetSecretKey() 
			{
				return _secretkey; 
			}

			public string GetAccessKey() 
			{
				return _accesskey; 
			}

            public string GetPath()
            {
                return _relativePath;
            }

			public string GetSubresource() 
			{
				return _canonical; 
			}

			public string GetContentType() 
			{
				return _contentType; 
			}

			public string BuildQueryString() 
			{
				if (!string.IsNullOrEmpty(_canonical)) 
					return "?comp=" + GetSubresource();

				return "";
			}

			/// <summary>
			/// Copies the host, port, bucket and both keys, with path "/", so for bucket "mybucket"
			/// the signed resource is "/mybucket/". No content type or comp subresource is carried
			/// over.
			/// </summary>
			public S3Url CreateRootLocation() 
			{
				S3Url newUri = new S3Url();
				newUri._bucket = _bucket;
				newUri._port = _port;
				newUri._secretkey = _secretkey;
				newUri._accesskey = GetAccessKey();
				newUri._host = _host;
				newUri._relativePath = "/";

				return newUri;
			}

			public Uri BuildUri() 
			{
				UriBuilder oBuild = new UriBuilder();
				oBuild.Host = _host;
				oBuild.Port = _port;
				oBuild.Path = _relativePath;
				oBuild.Query = BuildQueryString();
				return oBuild.Uri;            
			}

			/// <summary>
			/// When the host ends with .s3.amazonaws.com, the bucket is the host prefix, so
			/// "mybucket.s3.amazonaws.com/a/b.txt" gives bucket "mybucket". Otherwise the bucket is
			/// the first path segment, but only when another '/' follows it; "/mybucket" alone
			/// leaves the bucket null. In both cases the whole path is kept in _relativePath.
			/// </summary>
			private void ProcessPath(string sPath) 
			{
				//Determine if the bucket is the host
				_useHost = DetermineHostName();
				_relativePath = sPath;

				if (!_useHost) 
				{
					if (sPath.StartsWith ("/"))
						sPath = sPath.Substring (1);

					int iPos = sPath.IndexOf ('/');
					if (iPos > 0) 
					{
						//This is the host/bucket/ syntax
						_bucket = sPath.Substring(0, iPos);
					}
				}
			}

			private bool DetermineHostName() 
			{
				if (_host.EndsWith (".s3.amazonaws.com", StringComparison.CurrentCultureIgnoreCase)) 
				{
					//This is the bucket.s3.amazonaws.com/file syntax
					string sNewBucket = _host.Substring (0, _host.Length - ".s3.amazonaws.com".Length);
					_bucket = sNewBucket;
					return true;
				}

				return false;
			}


			/// <summary>
			/// Each query entry is tested with ee.W against ContentType, then SharedKey or
			/// SecretKey, then AccessKey, and ee.rY() is stored in the matching field. A missing
			/// secret or access key throws ParseException. Spaces in the secret key are turned back
			/// into '+', which query-string decoding can turn into a space.
			/// </summary>
			private void ProcessQueryString(Uri f) 
			{
                NodeList querystring = Ur.s(f.Query, '&');

				foreach (Ur ee in querystring) 
				{
					if (ee.W("ContentType")) 
					{
						_contentType = ee.rY();
					} 
					else if (ee.W("SharedKey") || ee.W("SecretKey"))
					{
						_secretkey = ee.rY();    
					} 
					else if (ee.W("AccessKey"))
					{
						_accesskey = ee.rY(); 
					}
				}

				//Sanity checks
				if (string.IsNullOrEmpty(_secretkey))
					throw new ParseException ("s3:FileService", "The AWS SecretKey is required on the query string");

				if (string.IsNullOrEmpty(_accesskey))
					throw new ParseException ("s3:FileService", "The AWS AccessKey is required on the query string");

				//Safety Net
				if (!string.IsNullOrEmpty (_secretkey))
					_secretkey = _secretkey.Replace (' ', '+');
			}
		}


		/// <summary>
		/// Wraps one HttpWebRequest, which can be sent only once, so each S3 action needs a new
		/// instance. The method and headers must be set before Execute, because the signature
		/// covers them.
		/// </summary>
		private sealed class S3WebRequest 
		{
			HttpWebRequest _httpReq;
			HttpWebResponse _httpResp;
			S3Url _Uri;

			public S3WebRequest(S3Url Uri) 
			{
				_Uri = Uri;
				CreateRequest();
			}
			void CreateRequest() 
			{
				this._httpReq = (HttpWebRequest)WebRequest.Create (_Uri.BuildUri ());
				this._httpReq.Timeout = 500000;
			}

			public Stream OpenReadStream() 
			{
				//Get the Stream
				this._httpReq.Method = "GET";
				Execute ();

				return _httpResp.GetResponseStream ();
			}

			public HttpWebResponse GetHeadResponse() 
			{
				//Get the Stream
				this._httpReq.Method = "HEAD";
				Execute ();
				return _httpResp;
			}

			/// <summary>
			/// The content type must be set before Execute runs, since the string to sign includes
			/// it. Execute itself is left to S3WriteStream.Dispose.
			/// </summary>
			public Stream OpenWriteStream() 
			{
				//Get the Stream
				this._httpReq.Method = "PUT";

				if (!String.IsNullOrEmpty (_Uri.GetContentType ())) 
				{
					this._httpReq.ContentType = _Uri.GetContentType ();
				}

				return _httpReq.GetRequestStream ();
			}

			public void DeleteObject() 
			{
				//Delete
				this._httpReq.Method = "DELETE";
				Execute ();
			}

			public void MakePublic() 
			{
				//Make Public
				this._httpReq.Method = "PUT";
				// The header is set before Execute so it becomes part of the canonical amz headers
				// and therefore of the signature. ContentLength 0 sends an empty body.
				_httpReq.Headers["x-amz-acl"] = "public-read";
				this._httpReq.ContentLength = 0;
				Execute ();
			}

			public void Execute() 
			{
				// The date is written in RFC 1123 form before signing, which lets the Date line of
				// the string to sign stay empty. A WebException that carries a response becomes
				// the ParseException parsed from the S3 error body; one without a response, such
				// as a timeout, is rethrown unchanged.
				_httpReq.Headers ["x-amz-date"] = System.DateTime.UtcNow.ToString ("R");
				EmitAuthorization ();

				//Get the Stream
				try 
				{
					_httpResp = (HttpWebResponse)_httpReq.GetResponse ();
				} 
				catch (WebException ex) 
				{
					if (ex.Response == null)
						throw;
					throw (ChewResponse (ex.Response));
				}
			}

			/// <summary>
			/// The string to sign is the method, an empty Content-MD5 line, the content type, an
			/// empty Date line, the amz headers and then the resource. A DELETE of "/a/b.txt" in
			/// "mybucket" signs "DELETE\n\n\n\nx-amz-date:" plus the date, a newline and
			/// "/mybucket/a/b.txt". With no secret key, no Authorization header is added.
			/// </summary>
			void EmitAuthorization() 
			{
				if (!string.IsNullOrEmpty(_Uri.GetSecretKey())) 
				{
					StringBuilder builder = new StringBuilder ();
					builder.
						Append (_httpReq.Method).Append ('\n').
						Append ('\n').
						Append (_httpReq.ContentType).Append ('\n').
						Append ('\n').
						Append (CanonicalizedAmzHeaders ()).
						Append (CanonicalizedResource ());

					_httpReq.Headers ["Authorization"] = "AWS " + this._Uri.GetAccessKey() + ":" + Encode(builder.ToString ());
				}
			}

			/// <summary>
			/// Sorted "x-amz-" headers are each written as the lower-case name, a colon and the
			/// value, with leading whitespace trimmed and line breaks folded to spaces. With
			/// x-amz-acl set this gives "x-amz-acl:public-read\n" followed by the date line.
			/// </summary>
			string CanonicalizedAmzHeaders() 
			{
				List<string> amz = new List<string>();
				foreach (string iter in _httpReq.Headers.Keys) 
				{
					if (iter.StartsWith ("x-amz-"))
						amz.Add (iter);
				}
				amz.Sort ();

				StringBuilder resp = new StringBuilder ();
				for (int ii = 0; ii < amz.Count; ++ii) {
					string iter = _httpReq.Headers[amz[ii]];
					resp.Append (amz [ii].ToLower ()).Append (':');
					iter = iter.TrimStart (new char[0]);
					iter = iter.Replace ("\r\n", " ");
					iter = iter.Replace ("\r", " ");
					iter = iter.Replace ("\n", " ");
					resp.Append (iter).Append ('\n');
				}

				return resp.ToString ();
			}

			/// <summary>
			/// Adds '/' between the bucket and the path only when the path lacks one, then appends
			/// any comp subresource.
			/// </summary>
			string CanonicalizedResource() 
			{
				string resp = "/" + _Uri.GetBucket();
				string furi = _Uri.GetPath();

				if(!String.IsNullOrEmpty(furi)) 
				{
					if (!furi.StartsWith ("/"))
						resp += '/';
					resp += furi;
				}

				resp += _Uri.BuildQueryString ();
				return resp;
			}

			/// <summary>
			/// Computes HMAC-SHA1 keyed with the UTF-8 secret key and returns the digest in Base64.
			/// </summary>
			string Encode(string orig) 
			{
				System.Console.WriteLine (orig);
				byte[] secret = Encoding.UTF8.GetBytes (this._Uri.GetSecretKey());
				HMACSHA1 hmacsha1 = new HMACSHA1(secret);
				try 
				{
					byte[] byteArray = Encoding.UTF8.GetBytes (orig);
					return Convert.ToBase64String (hmacsha1.ComputeHash (byteArray));
				} 
				finally 
				{
					if (hmacsha1 != null) hmacsha1.Dispose();
				}
			}

			/// <summary>
			/// Reads the XML error body with DTDs ignored and no resolver. When a Code or code
			/// element is found, it takes that element and the Message that follows it and formats
			/// them as "(Code) Message". A body without a Code element yields "() ".
			/// </summary>
			Exception ChewResponse(WebResponse resp) 
			{
				string code = null;
				string message = null;

				using (Stream str = resp.GetResponseStream ()) 
				{
					using (XmlReader xrdr = new XmlTextReader (str) { XmlResolver = null, DtdProcessing = DtdProcessing.Ignore }) 
					{
						while (xrdr.Read()) 
						{
							if (xrdr.NodeType == XmlNodeType.Element) 
							{
								switch (xrdr.LocalName) 
								{
								case "code":
								case "Code":
									code = xrdr.ReadElementContentAsString();
									if (xrdr.NodeType != XmlNodeType.Element)
									{
										xrdr.ReadToNextSibling("Message");
									}
									message = xrdr.ReadElementContentAsString();
									break;
								}
							}
						}
					}
				}
				return (new ParseException ("s3:FileService", string.Format("({0}) {1}", code, message)));
			}

		}

		/// <summary>
		/// Every Stream member forwards to the HTTP request stream. After Dispose, those members
		/// throw NullReferenceException because _strUp has been cleared.
		/// </summary>
		private sealed class S3WriteStream : System.IO.Stream 
		{
			S3WebRequest _httpReq;
			Stream _strUp;

			public S3WriteStream(S3Url URI) 
			{
				_httpReq = new S3WebRequest (URI);
				_strUp = _httpReq.OpenWriteStream ();
			}

			/// <summary>
			/// Closing the request stream ends the body, and Execute then sends the PUT, so any S3
			/// error surfaces here. Clearing _strUp makes a second Dispose do nothing.
			/// </summary>
			protected override void Dispose (bool disposing) 
			{
				if (disposing && (_strUp != null)) 
				{
					_strUp.Close ();
					_httpReq.Execute ();
					_strUp = null;
				}
			}

			public override int EndRead(IAsyncResult asyncResult) 
			{
				return _strUp.EndRead (asyncResult);
			}

			public override void EndWrite(IAsyncResult asyncResult) 
			{
				_strUp.EndWrite (asyncResult);
			}

			public override void Flush() 
			{
				_strUp.Flush ();
			}

			public override int Read(byte[] buffer, int offset, int count) 
			{
				return _strUp.Read (buffer, offset, count);
			}

			public override int ReadByte() 
			{
				return _strUp.ReadByte ();
			}

			public override long Seek(long offset, System.IO.SeekOrigin origin) 
			{
				return _strUp.Seek (offset, origin);
			}

			public override void SetLength(long value) 
			{
				_strUp.SetLength (value);
			}

			public override void Write(byte[] buffer, int offset, int count) 
			{
				_strUp.Write (buffer, offset, count);
			}

			public override void WriteByte(byte value) 
			{
				_strUp.WriteByte (value);
			}

			public override bool CanRead 
			{
				get {
					return _strUp.CanRead;
				}
			}
			public override bool CanSeek 
			{
				get {
					return _strUp.CanSeek;
				}
			}
			public override bool CanWrite 
			{
				get {
					return _strUp.CanWrite;
				}
			}
			public override long Length 
			{
				get {
					return _strUp.Length;
				}
			}
			public override long Position 
			{
				get {
					return _strUp.Position;
				}
				set {
					_strUp.Position = value;
				}
			}
		}
    }
}
