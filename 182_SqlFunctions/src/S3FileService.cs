using System;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;
using System.Security.Cryptography;
using System.Data.RSSBus;

namespace SqlFunctions {
  internal sealed class S3FileService : IFileService {
    /// <summary>
    /// Mode letters: 'f' first tries to create the bucket root, 'r' opens a GET stream, and any
    /// mode without 'r' opens a write stream. ValidateMode runs first, so "rw" and any mode
    /// containing '+' throw before a request is made.
    /// </summary>
    public System.IO.Stream OpenFile(string location, string mode, bool flag) {
      ValidateMode(mode);

      S3FileService.S3Target target = ParseTarget(location);
      if (mode.IndexOf('f') >= 0) TryCreateRoot(target.GetRootLocation());

      System.IO.Stream stream;
      if (mode.IndexOf('r') >= 0) {
        S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(target);
        stream = sender.GetReadStream();
      }
      else {
        stream = new S3WriteStream(target);
      }
      return stream;
    }
    public System.IO.Stream OpenWrite(string location, string mode, bool flag) {
      // Appending "w" makes a mode that already holds 'r' fail validation, so this never returns a
      // read stream.
      System.IO.Stream stream = OpenFile(location, mode + "w", flag);
      return stream;
    }
    public void CopyFile(string source, string destination) {
      S3FileService.S3Target sourceTarget = ParseTarget(source);
      S3FileService.S3Target destinationTarget = ParseTarget(destination);

      S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(sourceTarget);

      // The whole source is read before the output stream is opened, and its disposal sends the
      // PUT, so the copy is committed only after the last chunk is read.
      using (System.IO.Stream input = sender.GetReadStream())
      using (System.IO.MemoryStream data = new System.IO.MemoryStream()) {
        // The source is copied in 4096-byte chunks into a MemoryStream, so the whole object is
        // held in memory at once.
        byte[] buffer = new byte[4096];
        for (int read; (read = input.Read(buffer, 0, buffer.Length)) > 0; )
          data.Write(buffer, 0, read);
        using (System.IO.Stream output = new S3WriteStream(destinationTarget))
          data.WriteTo(output);
      }
    }
    public void DeleteFile(string location) {
      // The signed DELETE's response is closed inside Send.
      S3FileService.S3Target target = ParseTarget(location);
      S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(target);
      sender.DeleteObject();
    }
    /// <summary>
    /// The object is created with an empty body and the x-amz-acl public-read header.
    /// </summary>
    public void CreateFile(string location) {
      S3FileService.S3Target target = ParseTarget(location);
      S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(target);
      sender.CreatePublic();
    }
    public string GetFileName(string location) {
      System.Uri uri = new System.Uri(location);
      string fileName = System.IO.Path.GetFileName(uri.AbsolutePath);
      return fileName;
    }
    public long GetLastModified(string location) {
      S3FileService.S3Target target = ParseTarget(location);
      S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(target);
      System.Net.HttpWebResponse response = sender.GetHeadResponse();

      long lastModified;
      // LastModified is converted to local time before its ticks go to UnixTimeConverter. The HEAD
      // response is closed here because Send leaves HEAD responses open.
      lastModified = UnixTimeConverter.ToUnixMillis(response.LastModified.ToLocalTime().Ticks);
      response.Close();
      return lastModified;
    }

    /// <summary>
    /// Any failure of the bucket PUT is swallowed, so opening with 'f' goes on whether or not the
    /// bucket was created.
    /// </summary>
    private void TryCreateRoot(S3FileService.S3Target root) {
      try {
        S3FileService.S3RequestSender sender = new S3FileService.S3RequestSender(root);
        sender.CreatePublic();
      }
      catch (System.Exception) { }
    }
    private S3FileService.S3Target ParseTarget(string location) {
      System.UriBuilder builder = new System.UriBuilder(location);
      // Only the s3 and s3s schemes are rewritten, to http and https; any other scheme is kept as
      // given.
      if (builder.Scheme == "s3") builder.Scheme = System.Uri.UriSchemeHttp;
      else if (builder.Scheme == "s3s") builder.Scheme = System.Uri.UriSchemeHttps;

      S3FileService.S3Target target = new S3FileService.S3Target(builder.ToString());
      return target;
    }
    private void ValidateMode(string mode) {
      if (mode.IndexOf('r') >= 0 && mode.IndexOf('w') >= 0) 
        throw new ScriptException("s3:FileService", "Opening a file in Read/Write mode is not supported");
      if (mode.IndexOf('+') >= 0) 
        throw new ScriptException("s3:FileService", "Append mode not supported at this time");
    }

    internal sealed class S3Target {
      private string host;
      private int port;
      private string scheme;
      private string bucket;
      private string secretKey;
      private string accessKey;
      private string component;
      private string contentType;
      private bool isVirtualHosted;
      private string path = "";

      public S3Target(string location) {
        System.Uri uri = new System.Uri(location);

        host = uri.Host;
        port = uri.Port;
        scheme = uri.Scheme;

        ParsePath(uri.AbsolutePath);
        ParseQuery(uri);
      }
      public S3Target() {
      }

      [System.Runtime.CompilerServices.SpecialName]
      public string Bucket() {
        string value = bucket;
        return value;
      }
      [System.Runtime.CompilerServices.SpecialName]
      public string SecretKey() {
        string value = secretKey;
        return value;
      }
      [System.Runtime.CompilerServices.SpecialName]
      public string AccessKey() {
        string value = accessKey;
        return value;
      }
      [System.Runtime.CompilerServices.SpecialName]
      public string Path() {
        string value = path;
        return value;
      }
      [System.Runtime.CompilerServices.SpecialName]
      public string Component() {
        string value = component;
        return value;
      }
      [System.Runtime.CompilerServices.SpecialName]
      public string ContentType() {
        string value = contentType;
        return value;
      }

      /// <summary>
      /// Returns "?comp=" plus the component when one is set, and "" otherwise. The same text ends
      /// both the request URL and the signed canonical resource.
      /// </summary>
      public string BuildQueryString() {
        string query;
        if (!string.IsNullOrEmpty(component))
          query = "?comp=" + Component();
        else
          query = "";
        return query;
      }
      /// <summary>
      /// The root keeps the host, port, scheme, bucket and keys, but takes path "/" ("/bucket/" for
      /// path-style URLs) and drops component and content type. A PUT on it therefore addresses
      /// the bucket itself.
      /// </summary>
      public S3FileService.S3Target GetRootLocation() {
        S3FileService.S3Target root = new S3Target();
        root.bucket = bucket;
        root.port = port;
        root.scheme = scheme;
        root.secretKey = secretKey;
        root.accessKey = AccessKey();
        root.host = host;
        root.path = isVirtualHosted ? "/" : "/" + bucket + "/";

        S3FileService.S3Target result = root;
        return result;
      }
      public System.Uri ToUri() {
        System.UriBuilder builder = new System.UriBuilder();
        // An empty scheme keeps UriBuilder's default, http.
        if (!string.IsNullOrEmpty(scheme)) builder.Scheme = scheme;
        builder.Host = host;
        builder.Port = port;
        builder.Path = path;
        builder.Query = BuildQueryString();
        System.Uri result = builder.Uri;

        return result;
      }

      private void ParsePath(string absolutePath) {
        // Host detection runs first because it may set bucket from the host name. path always
        // keeps the full absolute path. On a plain host, "/mybucket/dir/a.txt" gives bucket
        // "mybucket", while "/mybucket" with no second slash leaves bucket null.
        isVirtualHosted = DetectVirtualHost();
        path = absolutePath;
        int slash;
        if (!isVirtualHosted) {
          if (absolutePath.StartsWith("/")) absolutePath = absolutePath.Substring(1);

          slash = absolutePath.IndexOf('/');
          if (slash > 0) 
            bucket = absolutePath.Substring(0, slash);
        }
      }
      private bool DetectVirtualHost() {
        string hostBucket;
        // Case-insensitive suffix test: host "MyBucket.s3.amazonaws.com" yields bucket "MyBucket".
        if (host.EndsWith(".s3.amazonaws.com", System.StringComparison.CurrentCultureIgnoreCase)) {
          hostBucket = host.Substring(0, host.Length - ".s3.amazonaws.com".Length);
          bucket = hostBucket;
          return true;
        }
        return false;
      }
      private void ParseQuery(System.Uri uri) {
        // SharedKey and SecretKey are both accepted as the name of the secret key, and ContentType
        // later becomes the PUT Content-Type. If either key is missing, construction throws.
        ObjectList pairs = NameValuePair.Parse(uri.Query, '&');
        foreach (NameValuePair pair in pairs) {
          if (pair.MatchesKey("ContentType"))
            contentType = pair.GetValue();
          else if (pair.MatchesKey("SharedKey") || pair.MatchesKey("SecretKey"))
            secretKey = pair.GetValue();
          else if (pair.MatchesKey("AccessKey"))
            accessKey = pair.GetValue();
        }
        if (string.IsNullOrEmpty(secretKey)) 
          throw new ScriptException("s3:FileService", "The AWS SecretKey is required on the query string");
        if(string.IsNullOrEmpty(accessKey)) 
          throw new ScriptException("s3:FileService", "The AWS AccessKey is required on the query string");
        if (!string.IsNullOrEmpty(secretKey)) {
            // Don't AWS encode plus signs as this will be treated as space and introduce invalid character error
            secretKey = secretKey.Replace(' ', '+');
        }
      }
    }
    /// <summary>
    /// Each sender wraps one HttpWebRequest created from target.ToUri(), so a sender serves a
    /// single call whose method is chosen by the public method that is called.
    /// </summary>
    private sealed class S3RequestSender {
      private System.Net.HttpWebRequest request;
      private System.Net.HttpWebResponse response;
      private S3FileService.S3Target target;

      public S3RequestSender(S3FileService.S3Target target) {
        this.target = target;
        CreateRequest();
      }

      private void CreateRequest() {
        request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(target.ToUri());
        // Timeout is in milliseconds, so 500000 is 500 seconds.
        request.Timeout = 500000;
      }
      public System.IO.Stream GetReadStream() {
        request.Method = "GET";
        Send();

        // The response is left open here; the caller owns the returned stream.
        System.IO.Stream stream = response.GetResponseStream();
        return stream;
      }
      public System.Net.HttpWebResponse GetHeadResponse() {
        request.Method = "HEAD";
        Send();

        System.Net.HttpWebResponse result = response;
        return result;
      }
      public System.IO.Stream GetWriteStream() {
        request.Method = "PUT";

        // Content-Type is set only when the location's query supplied one.
        if (!string.IsNullOrEmpty(target.ContentType()))
          request.ContentType = target.ContentType();

        System.IO.Stream stream = request.GetRequestStream();
        return stream;
      }
      public void DeleteObject() {
        request.Method = "DELETE";
        Send();
      }
      public void CreatePublic() {
        request.Method = "PUT";
        // The ACL header starts with x-amz-, so BuildAmzHeaders includes it in the signed string.
        request.Headers["x-amz-acl"] = "public-read";
        request.ContentLength = 0;
        Send();
      }

      public void Send() {
        // x-amz-date is set before signing because it is part of the string to sign.
        request.Headers["x-amz-date"] = System.DateTime.UtcNow.ToString("R");
       SignRequest();
        
        try {
          response = (System.Net.HttpWebResponse)request.GetResponse();
          // PUT and DELETE responses are closed at once. GET and HEAD keep theirs in response for
          // GetReadStream and GetHeadResponse to return.
          if (request.Method == "PUT" || request.Method == "DELETE") response.Close();
        }
        catch (System.Net.WebException ex) {
          // A WebException with no response, such as a timeout, is rethrown unchanged. One
          // carrying an S3 reply becomes a ScriptException built from its body.
          if (ex.Response == null) throw;
          throw ParseError(ex.Response);
        }
      }

      private void SignRequest() {
        // Without a secret key, no Authorization header is added.
        if (!string.IsNullOrEmpty(target.SecretKey())) {
          System.Text.StringBuilder stringToSign = new StringBuilder();
          // Lines follow S3's REST signing layout: method, an empty Content-MD5, Content-Type, and
          // an empty Date because x-amz-date carries the time, then the x-amz- headers and the
          // canonical resource. A path-style GET of /b/a.txt with no content type signs "GET",
          // three empty lines, the x-amz-date line and "/b/a.txt".
          stringToSign.Append(request.Method).Append('\n')
            .Append('\n')
            .Append(request.ContentType).Append('\n')
            .Append('\n')
            .Append(BuildAmzHeaders())
            .Append(BuildCanonicalResource());
          // The header takes the form "AWS <access key>:<Base64 signature>".
          request.Headers["Authorization"] = "AWS " + target.AccessKey() + ":" + ComputeSignature(stringToSign.ToString());
        }
      }
      private string BuildAmzHeaders() {
        System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();

        // Only header names starting with lowercase "x-amz-" are collected. They are sorted and
        // written as lowercase "name:value" lines, each ending in '\n'. With x-amz-acl and
        // x-amz-date set, "x-amz-acl:public-read" comes first.
        foreach (string name in request.Headers.Keys) {
          if (name.StartsWith("x-amz-")) names.Add(name);
        }
          
        names.Sort();

        System.Text.StringBuilder headers = new System.Text.StringBuilder();
        for (int i = 0; i < names.Count; i++) {
          string value = request.Headers[names[i]];
          headers.Append(names[i].ToLower()).Append(':');
          // An empty char array makes TrimStart remove leading whitespace, and each line break
          // inside a value becomes a single space.
          value = value.TrimStart(new char[0]);
          value = value.Replace("\r\n", " ");
          value = value.Replace("\r", " ");
          value = value.Replace("\n", " ");
          headers.Append(value).Append('\n');
        }
        string result = headers.ToString();
        return result;
      }
      private string BuildCanonicalResource() {
        // Path-style paths already begin with the bucket.
        bool virtualHosted = request.RequestUri.Host.EndsWith(".s3.amazonaws.com", System.StringComparison.CurrentCultureIgnoreCase);
        // Virtual-hosted host b.s3.amazonaws.com with path /dir/a.txt gives "/b/dir/a.txt".
        string resource = virtualHosted ? "/" + target.Bucket() : "";
        string objectPath = target.Path();
        if (!string.IsNullOrEmpty(objectPath)) {
          // A slash is added only if the path lacks one, so the bucket and the key never run
          // together.
          if (!objectPath.StartsWith("/")) resource += '/';
          resource += objectPath;
        }

        string result = resource + target.BuildQueryString();
        return result;
      }
      private string ComputeSignature(string stringToSign) {
        System.Console.WriteLine(stringToSign);
        // The UTF-8 bytes of the secret key are the HMAC-SHA1 key, and the digest of the UTF-8
        // string to sign is returned as Base64.
        byte[] key = System.Text.Encoding.UTF8.GetBytes(target.SecretKey());
        using (System.Security.Cryptography.HMACSHA1 hmac = new System.Security.Cryptography.HMACSHA1(key)) {
          byte[] data = System.Text.Encoding.UTF8.GetBytes(stringToSign);
          return System.Convert.ToBase64String(hmac.ComputeHash(data));
        }
      }
      private System.Exception ParseError(System.Net.WebResponse errorResponse) {
        string code = null;
        string message = null;

        using (System.IO.Stream stream = errorResponse.GetResponseStream())
        using (System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream) { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null }) {
          try {
            while (reader.Read()) {
              if (reader.NodeType == XmlNodeType.Element) {
                switch (reader.LocalName) {
                  // On a Code element its text is read. If the reader is not already on an
                  // element, it moves to a following Message sibling, and that text becomes the
                  // message, so an S3 NoSuchKey body yields a message starting "(NoSuchKey) ".
                  case "code":
                  case "Code":
                    code = reader.ReadElementContentAsString();
                    if (reader.NodeType != XmlNodeType.Element)
                      reader.ReadToNextSibling("Message");
                    message = reader.ReadElementContentAsString();
                    break;
                }
              }
            }
          }
          catch (XmlException) {
            // An error with an empty body, such as a HEAD for a missing object, has no XML root;
            // the HTTP status stands in for the code and message.
            System.Net.HttpWebResponse httpError = errorResponse as System.Net.HttpWebResponse;
            if (httpError != null) {
              code = ((int)httpError.StatusCode).ToString();
              message = httpError.StatusDescription;
            }
          }
        }

        // If no Code element was found and the body parsed, both parts are null and the text is
        // "() ". The status fallback gives text such as "(404) Not Found".
        System.Exception exception = new ScriptException("s3:FileService", string.Format("({0}) {1}", code, message));
        return exception;
      }
    }
    /// <summary>
    /// A Stream whose reads, writes, seeks and capability flags all go straight to the PUT request
    /// stream opened in the constructor.
    /// </summary>
    private sealed class S3WriteStream : System.IO.Stream {
      private S3FileService.S3RequestSender sender;
      private System.IO.Stream requestStream;

      public S3WriteStream(S3FileService.S3Target target) {
        sender = new S3FileService.S3RequestSender(target);
        requestStream = sender.GetWriteStream();
      }

      /// <summary>
      /// Disposal closes the request body, then calls Send, which signs the PUT, issues it and
      /// closes the response. Clearing requestStream makes a second dispose do nothing. An upload
      /// that is never disposed is never sent.
      /// </summary>
      protected override void Dispose(bool disposing) {
        if (disposing && requestStream != null) {
          requestStream.Close();
          sender.Send();
          requestStream = null;
        }
      }
      public override int EndRead(System.IAsyncResult asyncResult) {
        int read = requestStream.EndRead(asyncResult);
        return read;
      }
      public override void EndWrite(System.IAsyncResult asyncResult) {
        requestStream.EndWrite(asyncResult);
      }
      public override void Flush() {
        requestStream.Flush();
      }
      public override int Read(byte[] buffer, int offset, int count) {
        int read = requestStream.Read(buffer, offset, count);
        return read;
      }
      public override int ReadByte() {
        int value = requestStream.ReadByte();
        return value;
      }
      public override long Seek(long offset, System.IO.SeekOrigin origin) {
        long position = requestStream.Seek(offset, origin);
        return position;
      }
      public override void SetLength(long value) {
        requestStream.SetLength(value);
      }
      public override void Write(byte[] buffer, int offset, int count) {
        requestStream.Write(buffer, offset, count);
      }
      public override void WriteByte(byte value) {
        requestStream.WriteByte(value);
      }

      public override bool CanRead {
        get {
          bool result = requestStream.CanRead;
          return result;
        }
      }
      public override bool CanSeek {
        get {
          bool result = requestStream.CanSeek;
          return result;
        }
      }
      public override bool CanWrite {
        get {
          bool result = requestStream.CanWrite;
          return result;
        }
      }
      public override long Length {
        get {
          long result = requestStream.Length;
          return result;
        }
      }
      public override long Position {
        get {
          long result = requestStream.Position;
          return result;
        }
        set {
          requestStream.Position = value;
        }
      }
    }
  }
}
