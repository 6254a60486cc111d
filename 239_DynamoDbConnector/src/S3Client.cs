/*
 * Builds, signs and sends REST requests to an S3-style storage service, then parses the XML
 * replies. Setters and GetOption fill per-request fields such as bucket, key, prefix, marker,
 * tokens and encryption settings. Each public operation sets operation, calls
 * InitializeConnection, and builds a "/bucket/key" resource that SignResource or
 * BuildRequestHeaders turns into header text in requestHeaders. BuildRequestHeaders gathers x-amz-
 * headers into the parallel headerNames/headerValues lists, and AppendAuthorization sorts them,
 * builds the string to sign and appends either an Authorization line or a query-string signature.
 * On a failed request, ReadErrorMessage's parsed /Error text replaces the exception with code 601.
 * Listing results are kept in objects, buckets and prefixList, and events are forwarded to the
 * owner when it implements IEventSink.
 */
using System;

namespace DynamoDbConnector
{
	/// <summary>
	///   This class represents an API request to S3 </summary>
	internal sealed class S3Client : QueryServiceBase
	{
		//
		//		 *******			Constructor		***********
		//

		public S3Client(object owner, object context) : base(owner, context)
		{
			// Only an owner that implements IEventSink receives the Fire* and On* forwards and
			// ReportWarning calls; any other owner leaves eventSink null, so those calls reach
			// only the base class.
			if (owner is IEventSink)
				eventSink = (IEventSink)owner;

			bpd = true;
			isTruncated = false;
			// With useVirtualHost false, request URLs are path style: url, then "/bucket/key".
			// SetUsePathStyle(false) switches to the bucket-as-host form built by
			// AppendVirtualHostUrl.
			useVirtualHost = false;
			enforceBucketNames = false;
			storePrefixList = false;

			// ResetState runs the same reset path that callers can use later; a ServiceException
			// from it is swallowed here so it cannot abort construction, while other exception
			// types still propagate.
			try
			{
				ResetState();
			}
			catch (ServiceException)
			{
			}
		}


		//
		//		 *******		  Public methods		***********
		//

		public int SetPrefix(string value)
		{
			// The prefix is later sent as the prefix= query parameter by ListObjects; it is not
			// part of the signed resource.
			int result = prefix.u(value);
			return result;
		}

		public int SetDelimiter(string value)
		{
			int result = delimiter.u(value);
			return result;
		}

		/// <summary>
		/// ListObjects also rewrites marker for paging. A non-empty marker at the start of a
		/// listing keeps the previous objects instead of clearing them.
		/// </summary>
		public int SetMarker(string value)
		{
			int result = this.marker.u(value);
			return result;
		}

		/// <summary>
		/// When localFile.x() is positive after the path is set, uploadStream is dropped, so
		/// PutObject and ReadUploadData read from the file rather than a stream set earlier.
		/// </summary>
		public void SetFilePath(string value)
		{
			localFile.q(value);
			if (localFile.x() > 0)
				uploadStream = null;
		}

		/// <summary>
		/// The raw text is split on CRLF by CollectAmzHeaders at signing time; x-amz- lines become
		/// signed headers and all other lines are passed through unsigned.
		/// </summary>
		public void SetHeaders(string value)
		{
			headers.u(value);
		}

		public void SetKey(string value)
		{
			key.u(value);
		}

		public void SetVersionId(string value)
		{
			versionId.u(value);
		}

		/// <summary>
		/// A non-empty value is appended by AppendAuthorization as a "Content-Disposition: " line
		/// after the authorization text; it is not part of the signed data.
		/// </summary>
		public int SetContentDisposition(string value)
		{
			int result = contentDisposition.u(value);
			return result;
		}

		/// <summary>
		/// The naming rules run only when enforceBucketNames is true. Checks run in a fixed order
		/// and the first failure throws code 603, so "a_" reports the length rule before the
		/// underscore warning is reached.
		/// </summary>
		public int ValidateBucketName(string name)
		{
			// A null name, or one the validator's g reports as zero, skips every rule and hands an
			// empty string to bucket.
			if (name == null || ((IParameterValidator)this).g(name) == 0)
				return bucket.u("");

			// Without enforcement any non-empty name is accepted as given, including upper-case
			// letters and underscores.
			if (enforceBucketNames == false)
				return bucket.u(name);

			TextBuilder nameBuffer = new TextBuilder();
			nameBuffer.u(name);

			// Rejects a dash next to a period in either order, for example "my-.bucket" or
			// "my.-bucket".
			if (nameBuffer.W(".-") >= 0 || nameBuffer.W("-.") >= 0)
				throw new ServiceException(603, "Bucket names cannot contain dashes next to periods.");

			// A trailing dash such as "logs-" is rejected, while a leading dash is caught later by
			// the first-character check.
			if (nameBuffer.j("-"))
				throw new ServiceException(603, "Bucket names should not end with a dash.");

			// Length must lie in 3..63 inclusive: "ab" fails, and a 63-character name passes this
			// check.
			if (nameBuffer.g() > 63 || nameBuffer.g() < 3)
				throw new ServiceException(603, "Bucket names should be between 3 and 63 characters long.");

			// Underscores only produce a warning through ReportWarning; no exception is thrown and
			// the name is still stored at the end.
			if (nameBuffer.d('_') >= 0)
				ReportWarning(603, "Bucket names should not contain underscores.");

			// Rejects two adjacent periods, for example "a..b".
			if (nameBuffer.W("..") >= 0)
				throw new ServiceException(603, "Bucket names should not contain two adjacent periods.");

			// Rejects any space in the name, for example "my bucket".
			if (nameBuffer.d(' ') >= 0)
				throw new ServiceException(603, "Bucket names should not contain spaces.");

			// The loop accepts characters in the range '-' through '9', the underscore, and 'a'
			// through 'z'. Upper-case letters get their own message first, so "Logs" reports upper
			// case, while ':' or '@' fall in the ':'..'^' band and get the general message.
			char ch;
			for (int index = 0 ; index < nameBuffer.g() ; index++)
			{
				ch = nameBuffer.vM(index);
				if (ch >= 'A' && ch <= 'Z')
					throw new ServiceException(603, "Bucket names should not contain upper-case characters.");
				if (ch < '-')
					throw new ServiceException(603, "Bucket names may contain only lower-case characters, numbers, periods, underscores, and dashes.");
				if (ch > '9' && ch < '_')
					throw new ServiceException(603, "Bucket names may contain only lower-case characters, numbers, periods, underscores, and dashes.");
				if (ch == '`')
					throw new ServiceException(603, "Bucket names may contain only lower-case characters, numbers, periods, underscores, and dashes.");
				if (ch > 'z')
					throw new ServiceException(603, "Bucket names may contain only lower-case characters, numbers, periods, underscores, and dashes.");
			}

			// Index 0 always exists here because the length check has already required at least 3
			// characters.
			ch = nameBuffer.vM(0);
			if (ch == '_' || ch == '-' || ch == '.')
				throw new ServiceException(603, "Bucket names must start with a letter or number.");

			if (IsIpAddress(nameBuffer.k()))
				throw new ServiceException(603, "Bucket names must not be formatted as an IP address (eg: 192.168.5.4).");

			return bucket.u(name);
		}

		/// <summary>
		/// Returns false for empty text and true only when every character is an ASCII digit
		/// '0'..'9'; signs, spaces and decimal points all fail.
		/// </summary>
		private bool IsNumeric(string text)
		{
			if (((IParameterValidator)this).g(text) == 0)
				return false;

			for (int index = 0 ; index < ((IParameterValidator)this).g(text) ; index++)
				if (text[index] < '0' || text[index] > '9')
					return false;

			return true;
		}

		private bool IsIpAddress(string text)
		{
			QueryStringReader reader = new QueryStringReader();
			reader.d(false);
			reader.M(text, ".");
			string part;
			if (reader.g() == false)
				return false;
			part = reader.R();
			if (IsNumeric(part) == false || ((IParameterValidator)this).g(part) > 3)
				return false;
			if (reader.g() == false)
				return false;
			part = reader.R();
			if (IsNumeric(part) == false || ((IParameterValidator)this).g(part) > 3)
				return false;
			if (reader.g() == false)
				return false;
			part = reader.R();
			if (IsNumeric(part) == false || ((IParameterValidator)this).g(part) > 3)
				return false;
			if (reader.g() == false)
				return false;
			part = reader.R();
			if (IsNumeric(part) == false || ((IParameterValidator)this).g(part) > 3)
				return false;
			// A fifth part, as in "1.2.3.4.5", makes the text not count as an address.
			if (reader.g() == true)
				return false;
			return true;
		}

		public int SetEncryptionPassword(string value)
		{
			int result = encryptionPassword.u(value);
			return result;
		}

		/// <summary>
		/// The stored number is mapped to an x-amz-acl value in BuildRequestHeaders: 0 private, 1
		/// public-read, 2 public-read-write, 3 authenticated-read, and any other value private.
		/// </summary>
		public int SetCannedAcl(int value)
		{
			cannedAcl = value;
			int result = 0;
			return result;
		}

		/// <summary>
		/// The x-amz-server-side-encryption: AES256 header is added only for PUT and POST requests
		/// built by BuildRequestHeaders.
		/// </summary>
		public int SetUseServerSideEncryption(bool value)
		{
			useServerSideEncryption = value;
			int result = 0;
			return result;
		}

		/// <summary>
		/// The flag is stored inverted: passing true (path style) sets useVirtualHost to false.
		/// </summary>
		public int SetUsePathStyle(bool value)
		{
			useVirtualHost = !value;
			int result = 0;
			return result;
		}

		/// <summary>
		/// GetObject reads this before any request: when it is false and the local file already
		/// exists, the download fails with code 605.
		/// </summary>
		public int SetOverwrite(bool value)
		{
			overwrite = value;
			int result = 0;
			return result;
		}

		/// <summary>
		/// Also replaces url with the default host for the chosen scheme, so a custom Url set
		/// through GetOption must be set after this call or it is lost.
		/// </summary>
		public int SetUseHttps(bool value)
		{
			useHttps = value;
			int result;
			if (useHttps == true)
				url.u("https://s3.amazonaws.com");
			else
				url.u("http://s3.amazonaws.com");
			result = 0;
			return result;
		}

		/// <summary>
		/// When true, ListObjects clears prefixList and prefixOtherData and fills them with each
		/// CommonPrefixes entry; when false, the prefixes are only fired as events.
		/// </summary>
		public int SetStorePrefixList(bool value)
		{
			storePrefixList = value;
			int result = 0;
			return result;
		}

		public string GetFilePath()
		{
			string result = localFile.u();
			return result;
		}

		public string GetKey()
		{
			string result = key.k();
			return result;
		}

		public bool GetUseServerSideEncryption()
		{
			bool result = useServerSideEncryption;
			return result;
		}

		public bool GetStorePrefixList()
		{
			bool result = storePrefixList;
			return result;
		}

		/// <summary>
		/// A non-empty value makes BuildRequestHeaders send it verbatim as the Authorization line
		/// and skip the computed signature entirely.
		/// </summary>
		public string GetGsAuthorization()
		{
			string result = gsAuthorization.k();
			return result;
		}

		public void SetGsAuthorization(string value)
		{
			gsAuthorization.u(value);
		}

		/// <summary>
		/// A non-empty project id adds an x-goog-project-id header that is collected and signed
		/// with the other headers.
		/// </summary>
		public string GetGsProjectId()
		{
			string result = gsProjectId.k();
			return result;
		}

		public void SetGsProjectId(string value)
		{
			gsProjectId.u(value);
		}

		/// <summary>
		/// Returns the live list field, not a copy; a later ListObjects started with an empty
		/// marker clears the same list the caller holds.
		/// </summary>
		public ObjectList GetObjects() // Returns the objects of the last listing
		{
			ObjectList result = objects;
			return result;
		}


		// ****  Private implementation methods  ****

		private int SortHeaders() // Sorts the signed headers by name.
		{
			// Exchange sort over every pair of headers using QuerySigner.CompareKeys. Names and
			// values are swapped together so index i of headerValues always belongs to index i of
			// headerNames.
			int result = 0;
			TextBuilder firstName = new TextBuilder();
			TextBuilder secondName = new TextBuilder();
			TextBuilder firstValue = new TextBuilder();
			TextBuilder secondValue = new TextBuilder();
			// Both entries are first copied into the four local buffers, because writing the
			// swapped name into slot first would otherwise overwrite the value still needed for
			// slot second.
			for (int first = 0 ; first < this.headerNames.W() - 1 ; first++)
			{
				for (int second = first + 1 ; second < this.headerNames.W() ; second++)
				{
					firstName.u(this.headerNames.q(first));
					secondName.u(this.headerNames.q(second));
					firstValue.u(headerValues.q(first));
					secondValue.u(headerValues.q(second));
					if (QuerySigner.CompareKeys(firstName.k(), secondName.k()) > 0)
					{
						this.headerNames.b(first, secondName.k());
						this.headerNames.b(second, firstName.k());
						headerValues.b(first, secondValue.k());
						headerValues.b(second, firstValue.k());
					}
				}
			}
			return result;
		}

		private int CollectAmzHeaders() // Places the x-amz- headers among the signed headers, the others into the unsigned buffer
		{
			// otherHeaders is cleared on every call, before the empty-headers return, so unsigned
			// headers from an earlier request never carry over.
			otherHeaders.x();

			QueryStringReader reader;
			TextBuilder line;
			bool continuesSigned;
			int colon, result;

			if (headers.g() == 0)
				return 0;

			reader = new QueryStringReader();
			line = new TextBuilder();
			continuesSigned = false;

			// Each CRLF-separated line of the caller's header text is processed in order; the
			// order matters because a colon-less line attaches to the header before it.
			reader.M(headers.k(), "\r\n");
			reader.d(true);
			while (reader.g())
			{
				line.u(reader.I());
				colon = line.d(':');

				if (colon == -1)
				{
					// No colon found, append this to x-amz- metadata
					// if it's a continuation of a signed header, else
					// go unsigned
					if (continuesSigned)
					{
						// For example, after "x-amz-meta-a: one", a following line "two" is added
						// to x-amz-meta-a's value with a separating space instead of becoming a
						// header of its own.
						line.P();
						headerValues.f(" ");
						headerValues.f(line.k());
					}
					else
					{
						otherHeaders.M(line.k());
						otherHeaders.M("\r\n");
					}
				}
				else
				{
					// If is signed header, else go unsigned
					if (line.N("x-amz-"))
					{
						// The name is the text before the colon and the value is the text after
						// it, processed by P(). continuesSigned is set so that following
						// colon-less lines join this value.
						this.headerNames.W(line.k(), colon);
						line.vI(colon + 1);
						line.P();
						headerValues.j(line.k());
						continuesSigned = true;
					}
					else
					{
						// A non-x-amz- header goes out unsigned and resets continuesSigned, so its
						// continuation lines also stay unsigned.
						otherHeaders.M(line.k());
						otherHeaders.M("\r\n");
						continuesSigned = false;
					}
				}
			}

			// The result comes from otherHeaders.P() after all lines are split.
			result = otherHeaders.P();

			return result;
		}

		private int AppendAuthorization(TextBuilder result, string verb, string contentMd5, string expires, string resource)
		{
			// Builds the canonical header block and the string to sign, signs it, and appends
			// either an "Authorization: AWS id:signature" line or an
			// "AWSAccessKeyId=...&Expires=...&Signature=..." query, depending on whether expires
			// is empty.
			int status = 0;
			TextBuilder canonicalHeaders = new TextBuilder(), previousName = new TextBuilder(), currentName = new TextBuilder();
			// Sorting first puts repeated names next to each other, which the merge test below
			// relies on.
			SortHeaders();
			for (int index = 0 ; index < this.headerNames.W() ; index++)
			{
				currentName.u(this.headerNames.q(index));
				// A name equal to the one before it joins its value to the same line with a comma;
				// two x-amz-meta-tag entries "a" and "b" become "x-amz-meta-tag:a,b". The
				// previousName length test keeps the first header from matching the initial empty
				// name.
				if (currentName.H(previousName.k()) == true && previousName.g() > 0)
				{
					canonicalHeaders.M(",");
					canonicalHeaders.M(headerValues.q(index));
				}
				else
				{
					// A newline separates distinct header lines but is not written before the
					// first one; the trailing newline is added only when the block enters the
					// signed string.
					if (index != 0)
						canonicalHeaders.M("\n");
					var headerLine = new TextBuilder();
					headerLine.u(this.headerNames.q(index));
					headerLine.d();
					headerLine.A(':');
					headerLine.M(headerValues.q(index));
					canonicalHeaders.M(headerLine.k());
				}
				previousName.u(currentName.k());
			}
			var dataToSign = new TextBuilder();
			dataToSign.M(verb);
			dataToSign.M("\n");
			dataToSign.M(contentMd5);
			dataToSign.M("\n");
			// The third line of the signed string holds GetKey() only when oj() is non-empty;
			// otherwise that line stays empty.
			if (((IParameterValidator)this).g(oj()) > 0)
				dataToSign.M(GetKey());
			dataToSign.M("\n");
			dataToSign.M(expires);
			dataToSign.M("\n");
			// Headers are signed only in header mode. With an expiry, the signed string is verb,
			// MD5, the third line, expires and resource, with no x-amz- headers.
			if (((IParameterValidator)this).g(expires) == 0)
			{
				dataToSign.M(canonicalHeaders.k());
				dataToSign.M("\n");
			}

			dataToSign.M(resource);

			// With DebugTrace on, the exact string to sign is sent to OnTrace, which is the first
			// thing to compare when a signature is rejected.
			if (DebugTrace)
			{
				var traceLine = new TextBuilder();
				traceLine.u("Data to sign: ");
				traceLine.M(dataToSign.k());
				OnTrace("", -1, traceLine.k());
			}

			var signature = new TextBuilder();
			// The secret and the data to sign both go through the same Base64Helper.NU conversion
			// before hashing.
			var secretBytes = Base64Helper.NU(base.t());
			var dataBytes = Base64Helper.NU(dataToSign.k());
			try
			{
				// A SHA1 keyed hash of dataBytes with secretBytes is computed and passed through
				// Base64Helper.d and Nl; any exception while creating or running the hash becomes
				// code 602.
				signature.u(Base64Helper.Nl(Base64Helper.d(HashAlgorithmHelper.u(System.Security.Cryptography.HashAlgorithm.Create("SHA1"), HashAlgorithmHelper.R(System.Security.Cryptography.HashAlgorithm.Create("SHA1"), secretBytes), dataBytes))));
			}
			catch (System.Exception)
			{
				throw new ServiceException(602, "Cryptographic packages not available, unable to compute HMAC");
			}

			// Query-string mode: BuildRequestHeaders has already cleared result, so the output
			// here is only the query text, which the callers join to a URL after "?" or "&".
			if (((IParameterValidator)this).g(expires) > 0)
			{
				result.M("AWSAccessKeyId=");
				result.M(base.j());
				result.M("&Expires=");
				result.M(expires);
				result.M("&Signature=");
				var encodedSignature = new TextBuilder();
				encodedSignature.vP(signature.k());
				// The signature is passed through vP before it is placed in the query, unlike
				// header mode, which appends it unchanged.
				result.M(encodedSignature.k(), encodedSignature.g());
			}
			else
			{
				result.M("Authorization: AWS ");
				result.M(base.j());
				result.A(':');
				result.M(signature.k());
			}

			// Unsigned headers collected by CollectAmzHeaders follow the authorization text on a
			// new CRLF line.
			if (otherHeaders.g() > 0)
			{
				// append x-amz metadata
				result.M("\r\n");
				result.M(otherHeaders.k());
			}

			if (contentDisposition.g() > 0)
			{
				result.M("\r\n");
				result.M("Content-Disposition: ");
				result.M(contentDisposition.k());
			}

			return status;
		}

		/// <summary>
		/// Writes every collected header as "name:value" plus CRLF, with no space after the colon.
		/// BuildRequestHeaders calls this before AppendAuthorization sorts the lists, so the
		/// written order is the order in which headers were added.
		/// </summary>
		private int WriteHeaders(TextBuilder target)
		{
			int result = 0;
			for (int index = 0 ; index < this.headerNames.W() ; index++)
			{
				target.M(this.headerNames.q(index));
				target.A(':');
				target.M(headerValues.q(index));
				target.M("\r\n");
			}
			return result;
		}

		/// <summary>
		/// Milliseconds since 1970-01-01 divided by 1000 with truncation; 1,700,000,000,999 ms
		/// gives 1,700,000,000 s. GeneratePresignedUrl adds its lifetime in seconds to this value
		/// to form Expires.
		/// </summary>
		private long GetUnixTimeSeconds() // No params, return the current time in seconds
		{
			long seconds = ((long)System.DateTime.UtcNow.Subtract((new System.DateTime(1970, 1, 1)))
							.TotalMilliseconds) / 1000L;
			return seconds;
		}

		/// <summary>
		/// Builds "Code:Message" from an /Error document in the last response body and adds
		/// "(Endpoint: ...)" when that element exists; for example, Code NoSuchKey and a message
		/// give "NoSuchKey:" followed by the message.
		/// </summary>
		private void ReadErrorMessage(TextBuilder target)
		{
			var response = new TextBuilder();
			var message = new TextBuilder();
			response.q(LH());
			if (response.g() != 0)
			{
				try
				{
					// Any exception while parsing is swallowed, so non-XML or missing error bodies
					// leave the message empty.
					var parser = new ResponseHandlerBase(null, this);
					parser.I(true);
					parser.E(response.k());
					if (parser.fP("/Error/Code"))
					{
						parser.fU("/Error/Code");
						message.u(parser.mP());
						message.A(':');
						parser.fU("/Error/Message");
						message.M(parser.mP());
						if (parser.fP("/Error/Endpoint"))
						{
							parser.fU("/Error/Endpoint");
							message.M("(Endpoint: ");
							message.M(parser.mP());
							message.M(")");
						}
					}
				}
				catch (System.Exception)
				{
				}
			}
			// target is always overwritten, even when nothing was parsed; callers treat an empty
			// result as "rethrow the original exception".
			target.u(message.k());
		}

		private void ReportWarning(int code, string message)
		{
			// Warnings from ValidateBucketName reach only an owner that implements IEventSink;
			// without one they are silently dropped.
			if (eventSink != null)
				eventSink.os(code, message);
		}


		// ****  Refresh  ****

		public int ResetState()
		{
			// Returns every request and response field to its default, including Url, tokens,
			// encryption flags, listing results and the upload stream; the constructor calls this
			// once.
			DebugTrace = false;
			useHttps = isTruncated = overwrite = false;
			cannedAcl = 0;
			// storageClass 1 means no x-amz-storage-class header is sent; only the value 2 adds
			// one.
			storageClass = 1;
			operation = 0;
			useServerSideEncryption = false;
			this.includeObjectMd5 = false;
			includePartMd5 = false;
			includeContentMd5 = false;
			// signingTime 0 is what QuerySigner.FormatUnixTime receives for x-amz-date unless
			// SigningTime is set.
			signingTime = 0;
			url.u("http://s3.amazonaws.com");
			SetPrefix("");
			this.SetMarker("");
			this.SetKey("");
			this.SetContentDisposition("");
			// An empty name takes the first branch of ValidateBucketName, so no naming rule can
			// throw during a reset.
			ValidateBucketName("");
			maxObjects.x();
			this.SetUseHttps(false);
			po(4);
			this.Lk(0L);
			KI(64000);
			// Clears metadata, the raw header text and the local file through ResetRequestState.
			ResetRequestState();
			buckets.Clear();
			objects.Clear();
			partList.Clear();
			userToken.x();
			productToken.x();
			// enforceBucketNames is reset only after the bucket has been emptied.
			enforceBucketNames = false;
			responseContentType.x();
			responseContentLanguage.x();
			responseExpires.x();
			responseCacheControl.x();
			responseContentDisposition.x();
			responseContentEncoding.x();
			extraValue.x();
			partNumberMarker.x();
			maxParts.x();
			extraRequestValue.x();
			copyPartRange.x();
			gsAuthorization.x();
			gsProjectId.x();
			uploadStream = null;

			int result = 0;

			return result;
		}

		/// <summary>
		/// An expiry of -1 selects header mode, so the result is a header block with an
		/// Authorization line rather than a query string.
		/// </summary>
		private int SignResource(TextBuilder result, string verb, string resource)
		{
			int status = SignResourceWithExpiry(result, verb, resource, -1, "");
			return status;
		}

		private int SignResourceWithExpiry(TextBuilder result, string verb, string resource, long expires, string copySource)
		{
			var resourceBuffer = new TextBuilder();
			// In virtual-host mode without enforced names, the bucket text inside the resource is
			// replaced by its d()-processed copy before signing; the URL itself is built
			// separately.
			if (!enforceBucketNames && useVirtualHost)
			{
				resourceBuffer.u(resource);
				RemoveBucketFromResource(resourceBuffer);
				resource = resourceBuffer.k();
			}
			// The content MD5 is always empty on this path.
			int status = BuildRequestHeaders(result, verb, resource, expires, "", copySource);
			return status;
		}

		private int BuildRequestHeaders(TextBuilder result, string verb, string resource, long expires, string contentMd5, string copySource)
		{
			int status = 0;
			var date = new TextBuilder();
			// Both lists are rebuilt from scratch on every call, and x-amz-date is always the
			// first entry, formatted from signingTime.
			this.headerNames.O();
			headerValues.O();
			this.headerNames.j("x-amz-date");
			QuerySigner.FormatUnixTime(date, signingTime);
			headerValues.j(date.k());
			if (gsProjectId.g() > 0)
			{
				this.headerNames.j("x-goog-project-id");
				headerValues.j(this.GetGsProjectId());
			}
			// The ACL header is added for PUT requests except operations 18 and 23.
			if ((u(verb, "PUT") == 0 && operation != 18 && operation != 23))
			{
				this.headerNames.j("x-amz-acl");
				switch (cannedAcl)
				{
					case 0:
						headerValues.j("private");
						break;
					case 1:
						headerValues.j("public-read");
						break;
					case 2:
						headerValues.j("public-read-write");
						break;
					case 3:
						headerValues.j("authenticated-read");
						break;
					default:
						headerValues.j("private");
						break;
				}
			}
			if (((IParameterValidator)this).g(copySource) > 0)
			{
				this.headerNames.j("x-amz-copy-source");
				headerValues.j(copySource);
			}
			// Only operation 23 sends a copy range. The date buffer is reused to build the value,
			// so a copyPartRange of "0-99" becomes "bytes=0-99".
			if (copyPartRange.g() > 0 && operation == 23)
			{
				this.headerNames.j("x-amz-copy-source-range");
				date.x();
				date.M("bytes=");
				date.M(copyPartRange.k());
				headerValues.j(date.k());
			}
			// Each token adds its own x-amz-security-token entry with a literal "{UserToken}" or
			// "{ProductToken}" prefix. When both are set, the two entries share a name and are
			// merged with a comma in the signed text.
			if (userToken.g() > 0)
			{
				var token = new TextBuilder();
				this.headerNames.j("x-amz-security-token");
				token.u("{UserToken}");
				token.M(userToken.k());
				headerValues.j(token.k());
			}
			if (productToken.g() > 0)
			{
				var token = new TextBuilder();
				this.headerNames.j("x-amz-security-token");
				token.u("{ProductToken}");
				token.M(productToken.k());
				headerValues.j(token.k());
			}
			// REPLACE is requested only when metadata is set and a copy source is given, so a copy
			// without metadata keeps the source object's metadata.
			if (metadataNames.W() > 0 && ((IParameterValidator)this).g(copySource) > 0)
			{
				this.headerNames.j("x-amz-metadata-directive");
				headerValues.j("REPLACE");
			}
			for (int index = 0 ; index < metadataNames.W() ; index++)
			{
				this.headerNames.j(metadataNames.q(index));
				headerValues.j(metadataValues.q(index));
			}
			if (u("PUT", verb) == 0 || u("POST", verb) == 0)
			{
				if (useServerSideEncryption == true)
				{
					this.headerNames.j("x-amz-server-side-encryption");
					headerValues.j("AES256");
				}
			}
			// A reduced-redundancy storage class is sent only for operations 4 and 2, and only
			// when storageClass is 2.
			if (operation == 4 || operation == 2)
			{
				if (storageClass == 2)
				{
					this.headerNames.j("x-amz-storage-class");
					headerValues.j("REDUCED_REDUNDANCY");
				}
			}

			// User x-amz- headers are collected after the built-in ones, so they land in the same
			// lists and are both written and signed.
			CollectAmzHeaders();
			WriteHeaders(result);

			var expiresText = new TextBuilder();
			// With an expiry, the header text just written is discarded, leaving result for the
			// query-string signature only; expiresText then carries the expiry number.
			if (expires != -1)
			{
				result.x();
				expiresText.P(expires);
			}
			// An empty GS authorization value means the request is signed here; otherwise that
			// value is used verbatim and no signature is computed.
			if (((IParameterValidator)this).g(GetGsAuthorization()) == 0)
				AppendAuthorization(result, verb, contentMd5, expiresText.k(), resource);
			else
			{
				result.M("Authorization: ");
				result.M(GetGsAuthorization());
			}
			return status;
		}

		/// <summary>
		/// Finds the first occurrence of the vP-encoded bucket name in resource and rebuilds it as
		/// the text before that occurrence, then the bucket after lowerBucket.d(), then the text
		/// after it. A resource without the bucket is left unchanged, and the method always returns
		/// 0.
		/// </summary>
		private int RemoveBucketFromResource(TextBuilder resource)
		{
			int result = 0;
			var encodedBucket = new TextBuilder();
			var remainder = new TextBuilder();
			var lowerBucket = new TextBuilder();

			encodedBucket.vP(bucket.k());
			int bucketLength = encodedBucket.g();
			lowerBucket.u(encodedBucket.k());
			lowerBucket.d();
			remainder.u(resource.k());
			int position = remainder.W(encodedBucket.k());
			if (position >= 0)
			{
				resource.vv(position);
				resource.M(lowerBucket.k());
				remainder.vI(position + bucketLength);
				resource.M(remainder.k());
			}

			return result;
		}

		protected internal override void WriteRequestBody(RequestWriter writer)
		{
			// The header block assembled by an operation in requestHeaders is emitted here through
			// writer.Yo, followed by a CRLF; nothing is written when it is empty.
			if (requestHeaders.g() > 0)
			{
				writer.Yo(requestHeaders.k());
				writer.Yo("\r\n");
			}
		}

		public int PutObject(string objectKey)
		{
			// operation 4 decides later header choices, such as the storage class in
			// BuildRequestHeaders.
			operation = 4;
			int result = 0;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			InitializeConnection(true);
			Lt("PUT");
			pn(key.k());

			// Without any encryption setting the payload source is, in order: uploadStream, then
			// the local file, then the bytes in objectData. Any of password, key or IV switches to
			// the encrypting branch, which reads the whole payload into memory.
			if (encryptionPassword.g() == 0 && encryptionKey.g() == 0 && encryptionIv.g() == 0)
			{
				bool hasSource = false;
				if (uploadStream != null)
					hasSource = true;
				else if (localFile.x() > 0)
				{
					// Code 604 is raised before any request is sent when the local file does not
					// exist.
					if (new FileExistsChecker(GetFilePath()).k() == false)
						throw new ServiceException(604, "Cannot open file \"" + GetFilePath() + "\" for reading.");

					hasSource = true;
				}
				else
					ps(objectData.I());

				if (hasSource == true)
				{
					// With IncludeObjectMD5, the whole stream or file is read into memory and sent
					// as bytes so that ComputeContentMd5 can hash it; otherwise the stream or file
					// is passed along without buffering.
					if (includeObjectMd5 == true)
					{
						var data = new TextBuilder();
						this.ReadUploadData(data);
						ps(data.I());
					}
					else if (uploadStream != null)
						g(uploadStream);
					else
						((TransferBase)this).v(GetFilePath());
				}
			}
			else
			{
				var encrypted = new TextBuilder();
				var plain = new TextBuilder();
				this.ReadUploadData(plain);
				// The plaintext is read by ReadUploadData, AES-encrypted by EncryptData and sent
				// as one byte array, so memory use grows with the object size.
				EncryptData(plain.I(), encrypted);
				ps(encrypted.I());
			}

			var resource = new TextBuilder();
			// requestHeaders is cleared before the optional Content-MD5 line, so that line comes
			// first and BuildRequestHeaders appends the signed headers after it.
			requestHeaders.x();
			resource.u("/");
			resource.vP(bucket.k());
			resource.A('/');
			resource.vP(objectKey);

			var contentMd5 = new TextBuilder();
			if (includeObjectMd5 == true)
			{
				ComputeContentMd5(contentMd5);
				if (contentMd5.g() > 0)
				{
					requestHeaders.u("Content-MD5: ");
					requestHeaders.M(contentMd5.k());
					requestHeaders.M("\r\n");
				}
			}
			// The MD5 text also fills the second line of the string to sign; it is empty when
			// IncludeObjectMD5 is off.
			BuildRequestHeaders(requestHeaders, "PUT", resource.k(), -1, contentMd5.k(), "");

			try
			{
				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					AppendVirtualHostUrl(requestUrl);
					requestUrl.A('/');
					requestUrl.vP(objectKey);
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
				}
				Ks(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				// When no error body could be parsed, the original exception is rethrown;
				// otherwise it is replaced by code 601 carrying the service's message.
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}
			finally
			{
				// base.O(null) runs whether or not the upload succeeded.
				base.O((DataStream)null);
			}

			return result;
		}

		/// <summary>
		/// Key and IV come from EncryptionKey and EncryptionIV when both are set, each through
		/// DecodeKey. Otherwise a 32-byte key and 16-byte IV are derived from the password by
		/// AesKeyDeriver. Setting only one of key or IV falls back to the password.
		/// </summary>
		private int EncryptData(byte[] original, TextBuilder encoded)
		{
			int result = 0;
			AesKeyDeriver keyDeriver = new AesKeyDeriver();
			byte[] keyBytes = null;
			byte[] ivBytes = null;
			int keySize = 32;
			int ivSize = 16;

			try
			{
				if (encryptionKey.g() > 0 && encryptionIv.g() > 0)
				{
					var decoded = new TextBuilder();
					DecodeKey(encryptionKey.I(), decoded);
					keyBytes = decoded.I();
					decoded.x();
					DecodeKey(encryptionIv.I(), decoded);
					ivBytes = decoded.I();
				}
				else
				{
					keyBytes = new byte[keySize];
					ivBytes = new byte[ivSize];
					keyDeriver.N(encryptionPassword.k());
					keyDeriver.b(0, keyBytes, ivBytes, false);
				}

				// AES in ECB mode with PKCS7 padding, so the output is the input rounded up to the
				// next 16-byte block; 20 bytes become 32.
				var encryptor = new AesEncryptor(keyBytes, ivBytes, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.PKCS7);
				encoded.q(encryptor.TransformFinalBlock(original, 0, original.Length));
			}
			catch (System.Exception)
			{
				// Any failure in key handling or encryption surfaces as code 2801.
				throw new ServiceException(2801, "Error decrypting object.");
			}

			return result;
		}

		public void SetUploadStream(DataStream stream)
		{
			// A non-null stream calls localFile.S(); PutObject also checks uploadStream before the
			// file path.
			uploadStream = stream;
			if (uploadStream != null)
				localFile.S();
		}

		public void SetDownloadStream(DataStream stream)
		{
			// localFile.S() runs even when stream is null.
			v(stream);
			localFile.S();
		}

		public int GetObject(string objectKey)
		{
			// The overwrite check runs before the connection is set up, so an existing file with
			// Overwrite false fails with 605 without any network call.
			operation = 9;
			int result = 0;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			if (overwrite == false && new FileExistsChecker(GetFilePath()).k())
				throw new ServiceException(605, "LocalFile exists and Overwrite is set to False.");

			// GetObject passes false, so InitializeConnection takes the base.b() branch instead of
			// po(4).
			InitializeConnection(false);
			Lt("GET");
			((ClientCore)this).I(versionId.k());

			requestHeaders.x();

			// A non-empty IfMatch value is sent unsigned, ahead of the signed headers, wrapped in
			// double quotes: "abc" becomes If-match:"abc".
			if (ifMatch.g() > 0)
			{
				requestHeaders.u("If-match:\"");
				requestHeaders.M(ifMatch.k());
				requestHeaders.M("\"\r\n");
			}

			var resource = new TextBuilder();
			resource.u("/");
			resource.vP(bucket.k());
			resource.A('/');
			resource.vP(objectKey);
			SignResource(requestHeaders, "GET", resource.k());

			// Without encryption settings, output goes to localFile when bpm is null. With
			// encryption and bpm set, bpm is wrapped in a CryptoStreamReader that decrypts as data
			// arrives.
			if (encryptionPassword.g() == 0 && encryptionKey.g() == 0 && encryptionIv.g() == 0)
			{
				if (bpm == null)
					g(localFile);
			}
			else
			{
				if (bpm != null)
				{
					try
					{
						byte[] keyBytes = null, ivBytes = null;
						if (encryptionKey.g() > 0 && encryptionIv.g() > 0)
						{
							// This path uses Base64Helper.j(8, ...) on the key and IV, while
							// EncryptData and DecryptData use DecodeKey.
							keyBytes = Base64Helper.j(8, encryptionKey.I());
							ivBytes = Base64Helper.j(8, encryptionIv.I());
						}
						else
						{
							int keySize = 32;
							keyBytes = new byte[keySize];
							ivBytes = new byte[16];
							var keyDeriver = new AesKeyDeriver();
							keyDeriver.N(encryptionPassword.k());
							keyDeriver.b(0, keyBytes, ivBytes, false);
						}

						var decryptor = new AesDecryptor(keyBytes, ivBytes, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.PKCS7);

						DataStream target = bpm;
						if (target == null && GetFilePath().Length > 0)
							target = new FileWriterStream(GetFilePath());

						var decryptingStream = new CryptoStreamReader(target, decryptor);
						v((DataStream)decryptingStream);

					}
					catch (System.Exception)
					{
						throw new ServiceException(2801, "Error setting up decryption streams.");
					}
				}
			}

			try
			{
				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					AppendVirtualHostUrl(requestUrl);
					requestUrl.A('/');
					requestUrl.vP(objectKey);
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
				}
				KV(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.g() == 0)
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}
			finally
			{
				// A decrypting stream is finished with Ka() when bny is false; a failure there
				// becomes code 2801, replacing any exception already in flight.
				if (bpm != null && bpm is CryptoStreamReader && bny == false)
				{
					try
					{
						bpm.Ka();
					}
					catch (System.Exception)
					{
						throw new ServiceException(2801, "Error during decryption.");
					}
				}

				// objectData takes the response bytes on every path, before the decryption steps
				// below.
				objectData.q(LH());

				if (bpp[1].bxf == 0 && localFile.x() > 0)
				{
					E(0L);
					((TransferBase)this).P();
				}

				j("");
			}

			var decrypted = new TextBuilder();
			// In-memory download: when a password is set, the whole body is decrypted with
			// DecryptData, and an empty body leaves objectData empty. Only the password is tested
			// here, not EncryptionKey or EncryptionIV.
			if (localFile.x() == 0 && bpm == null)
			{
				if (encryptionPassword.g() > 0)
				{
					if (LH().Length > 0)
						DecryptData(LH(), decrypted);
					objectData.u(decrypted.k());
				}
				else
					objectData.q(LH());
			}
			else
			{
				// File download with a password and no stream: the body is decrypted in memory and
				// written to the local file path.
				if (encryptionPassword.g() > 0 && bpm == null)
				{
					try
					{
						if (LH().Length > 0)
						{
							DecryptData(LH(), decrypted);

							var writer = new FileWriterStream(GetFilePath());
							writer.iL(decrypted.I());
							writer.KB();
						}
					}
					catch (System.Exception)
					{
						throw new ServiceException(2801, "Error decrypting object.");
					}
				}
			}

			var responseHeaders = new TextBuilder();
			responseHeaders.u(this.Lk());
			// v(null) runs after the response headers are read.
			v((DataStream)null);

			var etagBuffer = new TextBuilder();
			etagBuffer.u(responseHeaders.k());
			// Takes the first ETag line and keeps the text between its first pair of double
			// quotes: "ETag: \"abc123\"" gives etag abc123.
			int start = etagBuffer.W("ETag:");
			if (start >= 0)
			{
				int end = etagBuffer.f("\r\n", start);
				etagBuffer.g(start, end);
				start = etagBuffer.W("\"") + 1;
				end = etagBuffer.f("\"", start);
				etagBuffer.g(start, end);
				etag.u(etagBuffer.k());
			}

			var rangeBuffer = new TextBuilder();
			rangeBuffer.u(responseHeaders.k());
			// Keeps the Content-Range text after "bytes": "Content-Range: bytes 0-99/200" leaves "
			// 0-99/200" before rangeBuffer.j() runs.
			start = rangeBuffer.W("Content-Range:");
			if (start >= 0)
			{
				int end = rangeBuffer.f("\r\n", start);
				rangeBuffer.g(start, end);
				start = rangeBuffer.W("bytes") + 5;
				end = rangeBuffer.g();
				rangeBuffer.g(start, end);
				rangeBuffer.j();
				contentRange.u(rangeBuffer.k());
			}

			return result;
		}

		/// <summary>
		/// Mirror of EncryptData with the same key source rules and the same AES ECB/PKCS7
		/// settings; any failure becomes code 2801.
		/// </summary>
		private int DecryptData(byte[] encoded, TextBuilder original)
		{
			int result = 0;
			AesKeyDeriver keyDeriver = new AesKeyDeriver();
			byte[] keyBytes = null;
			byte[] ivBytes = null;
			int keySize = 32;
			int ivSize = 16;

			try
			{
				if (encryptionKey.g() > 0 && encryptionIv.g() > 0)
				{
					var decoded = new TextBuilder();
					DecodeKey(encryptionKey.I(), decoded);
					keyBytes = decoded.I();
					decoded.x();
					DecodeKey(encryptionIv.I(), decoded);
					ivBytes = decoded.I();
				}
				else
				{
					keyBytes = new byte[keySize];
					ivBytes = new byte[ivSize];
					keyDeriver.N(encryptionPassword.k());
					keyDeriver.b(0, keyBytes, ivBytes, false);
				}

				var decryptor = new AesDecryptor(keyBytes, ivBytes, System.Security.Cryptography.CipherMode.ECB, System.Security.Cryptography.PaddingMode.PKCS7);
				original.q(decryptor.TransformFinalBlock(encoded, 0, encoded.Length));
			}
			catch (System.Exception)
			{
				throw new ServiceException(2801, "Error decrypting object.");
			}

			return result;
		}

		private int DecodeKey(byte[] encoded, TextBuilder decoded)
		{
			int result = 0;
			// The key text goes through a HashStream configured with N(false) and j(8), and the
			// bytes it produces become decoded.
			var decoder = new HashStream(null, new object());
			decoder.N(false);
			decoder.t(encoded);
			decoder.j(8);
			try
			{
				decoder.R();
				decoded.q(decoder.q());
			}
			catch (ServiceException)
			{
				// When decoding throws a ServiceException, decoded receives
				// IParameterValidator.bmk instead, so a malformed key does not throw from here.
				decoded.q(IParameterValidator.bmk);
			}

			return result;
		}

		public int ListObjects()
		{
			// operation 13. Only "/bucket/" is signed, so the marker, prefix, max-keys and
			// delimiter query parameters are not part of the signature.
			operation = 13;
			int result = 0;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			var resource = new TextBuilder();
			requestHeaders.x();
			InitializeConnection(true);
			Lt("GET");
			resource.u("/");
			resource.vP(bucket.k());
			resource.M("/");
			SignResource(requestHeaders, "GET", resource.k());

			var query = new TextBuilder();
			// The first parameter present starts with "?" and each later one with "&". For marker
			// "k5" and max-keys "100" the query is "?marker=" with the vP-encoded k5, then
			// "&max-keys=100".
			if (this.marker.g() > 0)
			{
				query.u("?marker=");
				query.vP(this.marker.k());
			}
			if (prefix.g() > 0)
			{
				if (query.g() == 0)
					query.M("?prefix=");
				else
					query.M("&prefix=");
				query.vP(prefix.k());
			}
			// A MaxObjects value of "-1" is treated like an empty one and sends no max-keys.
			if (maxObjects.g() > 0 && u(maxObjects.k(), "-1") != 0)
			{
				if (query.g() == 0)
					query.M("?max-keys=");
				else
					query.M("&max-keys=");
				query.M(maxObjects.k());
			}
			if (delimiter.g() > 0)
			{
				if (query.g() == 0)
					query.M("?delimiter=");
				else
					query.M("&delimiter=");
				query.M(delimiter.k());
			}

			try
			{
				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					AppendVirtualHostUrl(requestUrl);
					// In virtual-host mode a "/" is inserted before the query only when the host
					// URL does not already end with one.
					if (requestUrl.j("/") == false && query.g() > 0)
						requestUrl.A('/');
					requestUrl.M(query.k());
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
					requestUrl.M(query.k());
				}
				KV(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}

			var parser = new ResponseHandlerBase(null, this);
			parser.I(true);
			parser.E(GetResponseText());
			parser.fU("/ListBucketResult");

			// Children of /ListBucketResult are visited in document order; Contents, IsTruncated,
			// NextMarker and CommonPrefixes are handled and other elements are skipped.
			int childCount = parser.mf();
			isTruncated = false;
			// objects is cleared only for a listing that started without a marker, so following
			// pages append to the earlier results.
			if (this.marker.g() == 0)
				objects.Clear();
			this.marker.x();

			var xmlQuery = new XmlQueryHelper();
			var objectKey = new TextBuilder();
			var lastModified = new TextBuilder();
			var objectEtag = new TextBuilder();
			var size = new TextBuilder();
			var storageClassText = new TextBuilder();
			var ownerId = new TextBuilder();
			var ownerName = new TextBuilder();

			if (storePrefixList == true)
			{
				prefixList.O();
				prefixOtherData.O();
			}

			for (int itemIndex = 0 ; itemIndex < childCount ; itemIndex++)
			{
				resource.u("/ListBucketResult/[");
				// The element path uses itemIndex + 1, while the xmlQuery calls receive itemIndex
				// itself.
				resource.I(itemIndex + 1);
				resource.A(']');

				parser.fU(resource.k());

				if (u(parser.mS(), "Contents") == 0)
				{
					objectKey.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/Key", itemIndex));
					lastModified.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/LastModified", itemIndex));
					objectEtag.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/ETag", itemIndex));
					size.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/Size", itemIndex));
					storageClassText.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/StorageClass", itemIndex));
					ownerId.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/Owner/ID", itemIndex));
					ownerName.u(xmlQuery.W(parser, "/ListBucketResult/[%i]/Owner/DisplayName", itemIndex));

					eventObjectSize.u(size.k());
					long objectSize;
					// A size that does not parse is reported to the event as 0, while the text
					// form is still stored in the entry.
					long.TryParse(size.k(), out objectSize);
					this.FireObjectList(objectKey.k(), lastModified.k(), objectSize, objectEtag.k(), ownerId.k(), ownerName.k(), "", "");
					eventObjectSize.x();
					x();

					// Field mapping: ETag in the type slot, key in action, last-modified in key,
					// owner name in message, owner id in code, size in result and storage class in
					// value. GetOption's ObjectSize reads the result slot.
					var entry = new ResponseFields();
					entry.AddType(objectEtag.k());
					entry.AddAction(objectKey.k());
					entry.AddKey(lastModified.k());
					entry.AddMessage(ownerName.k());
					entry.AddCode(ownerId.k());
					entry.AppendResult(size.k());
					entry.AddValue(storageClassText.k());
					objects.Add(entry);
				}
				else if (u(parser.mS(), "IsTruncated") == 0)
				{
					if (u(xmlQuery.v(parser, "/ListBucketResult/IsTruncated"), "true") == 0)
						isTruncated = true;
				}
				else if (u(parser.mS(), "NextMarker") == 0)
				{
					// NextMarker is only a temporary value: the final step overwrites or clears
					// marker.
					this.marker.u(xmlQuery.v(parser, "/ListBucketResult/NextMarker"));
				}
				else if (u(parser.mS(), "CommonPrefixes") == 0)
				{
					int prefixCount = parser.mf();
					for (int prefixIndex = 0 ; prefixIndex < prefixCount ; prefixIndex++)
					{
						// Each child of a CommonPrefixes element is fired as a prefix event and,
						// when StorePrefixList is on, stored with an empty other-data entry.
						string commonPrefix = xmlQuery.f(parser, "/ListBucketResult/[%i]/[%i]", itemIndex, prefixIndex);
						FirePrefix(commonPrefix, "");
						if (storePrefixList == true)
						{
							prefixList.j(commonPrefix);
							prefixOtherData.j("");
						}
					}
				}
			}

			// When truncated, the next page starts after the last Contents key seen on this page,
			// replacing NextMarker; otherwise the marker is cleared. Calling ListObjects again
			// therefore continues the listing.
			if (isTruncated == true)
				this.marker.u(objectKey.k());
			else
				this.marker.x();

			return result;
		}

		public int ListBuckets() // Get Service API
		{
			// operation 12. buckets is cleared before the request, so a failed call leaves an
			// empty list.
			operation = 12;
			int result = 0;

			requestHeaders.x();
			InitializeConnection(true);
			Lt("GET");

			buckets.Clear();

			// The service root "/" is signed, and the request goes to url unchanged, even in
			// virtual-host mode.
			SignResource(requestHeaders, "GET", "/");

			try
			{
				KV(url.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}

			var parser = new ResponseHandlerBase(null, this);
			parser.I(true);
			parser.E(GetResponseText());

			var xmlQuery = new XmlQueryHelper();
			// The owner is read once and reported with every bucket in the event and in each
			// stored entry.
			var ownerId = xmlQuery.v(parser, "/ListAllMyBucketsResult/Owner/ID");
			var ownerName = xmlQuery.v(parser, "/ListAllMyBucketsResult/Owner/DisplayName");

			parser.fU("/ListAllMyBucketsResult/Buckets/");

			int bucketCount = parser.mf();
			for (int index = 0 ; index < bucketCount ; index++)
			{
				var name = xmlQuery.W(parser, "/ListAllMyBucketsResult/Buckets/[%i]/Name", index);
				var creationDate = xmlQuery.W(parser, "/ListAllMyBucketsResult/Buckets/[%i]/CreationDate", index);
				var bucketEntry = new TextBuffers();

				FireBucketList(name, creationDate, ownerId, ownerName, "");
				x();

				// Creation date, name, owner name and owner id go into the body, header, trailer
				// and footer slots of each TextBuffers entry.
				bucketEntry.AppendBody(creationDate);
				bucketEntry.AppendHeader(name);
				bucketEntry.AppendTrailer(ownerName);
				bucketEntry.AppendFooter(ownerId);
				buckets.Add(bucketEntry);
			}

			return result;
		}

		public int DeleteBucket() // This calls the DeleteBucket API
		{
			// operation 5. The verb is "" while the request is prepared, set to DELETE only inside
			// the try, and set back to "" in the finally, so a later call does not inherit DELETE.
			operation = 5;
			int result = 0;
			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			var resource = new TextBuilder();
			requestHeaders.x();

			InitializeConnection(true);
			Lt("");
			resource.u("/");
			resource.vP(bucket.k());
			resource.M("/");
			// The signed verb is the literal "DELETE", independent of the verb stored by Lt.
			SignResource(requestHeaders, "DELETE", resource.k());

			try
			{
				Lt("DELETE");

				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					// The virtual-host URL for a bucket delete has no trailing "/", while the
					// path-style URL ends with "/bucket/".
					AppendVirtualHostUrl(requestUrl);
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
				}
				KV(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}
			finally
			{
				Lt("");
			}

			return result;
		}

		public int DeleteObject(string objectKey)
		{
			// operation 6. Like DeleteBucket, the verb is set back to "" in the finally block on
			// success or failure.
			operation = 6;
			int result = 0;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			var resource = new TextBuilder();
			requestHeaders.x();
			InitializeConnection(true);
			Lt("DELETE");
			resource.u("/");
			resource.vP(bucket.k());
			resource.A('/');
			resource.vP(objectKey);
			SignResource(requestHeaders, "DELETE", resource.k());

			try
			{
				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					AppendVirtualHostUrl(requestUrl);
					requestUrl.A('/');
					requestUrl.vP(objectKey);
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
				}
				KV(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}
			finally
			{
				Lt("");
			}

			return result;
		}

		public string GeneratePresignedUrl(string objectKey, long seconds)
		{
			// Returns a GET URL carrying AWSAccessKeyId, Expires and Signature. Expires is
			// absolute: a lifetime of 3600 at a current time of 1,000,000 gives Expires=1003600.
			operation = 8;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			InitializeConnection(true);
			long now = GetUnixTimeSeconds();
			var resource = new TextBuilder();
			requestHeaders.x(); // We have to clear out header here before creating auth string.

			resource.u("/");
			resource.vP(bucket.k());
			resource.A('/');
			resource.vP(objectKey);

			var buffer = new TextBuilder();
			// Response override parameters are added to the signed resource without encoding, then
			// re-added in encoded form once the signature is done.
			AppendResponseOverrides(buffer, false);
			if (buffer.g() > 0)
			{
				resource.A('?');
				resource.M(buffer.k());
			}

			// Signs in query mode, so requestHeaders ends up holding only the authentication
			// query.
			SignResourceWithExpiry(requestHeaders, "GET", resource.k(), now + seconds, "");

			buffer.x();
			if (useVirtualHost)
			{
				AppendVirtualHostUrl(buffer);
				buffer.A('/');
				buffer.vP(objectKey);
			}
			else
			{
				buffer.u(url.k());
				buffer.M(resource.k());
			}

			// The base URL is cut at its first "?". In path style the URL includes the overrides
			// taken from resource; those are removed here and appended again after the signature.
			int queryStart = buffer.d('?');
			if (queryStart >= 0)
				buffer.g(0, queryStart);
			buffer.A('?');
			buffer.M(requestHeaders.k());
			// From here resource is used as the output URL: the base URL, "?" and the
			// authentication query.
			resource.f(buffer);
			buffer.x();

			requestHeaders.x(); // Clear out header after creating auth string.

			// We need to re-add the form parameters
			AppendResponseOverrides(buffer, true);
			// The encoded overrides follow the signature with "&", for example
			// "...&Signature=...&response-content-type=" plus the encoded type.
			if (buffer.g() > 0)
			{
				resource.A('&');
				resource.M(buffer.k());
			}

			string presignedUrl = resource.k();

			return presignedUrl;
		}

		public int CreateBucket() // Create Bucket API
		{
			// operation 3. The request is signed before the optional body is set, and no
			// Content-MD5 is sent.
			operation = 3;
			int result = 0;

			if (bucket.g() == 0)
				throw new ServiceException(603, "You must specify a Bucket before attempting this action.");

			var resource = new TextBuilder();
			requestHeaders.x();
			InitializeConnection(true);
			Lt("PUT");
			resource.u("/");
			resource.vP(bucket.k());
			resource.M("/");
			SignResource(requestHeaders, "PUT", resource.k());

			// A LocationConstraint adds a small CreateBucketConfiguration XML body; without one
			// the bucket is created with an empty body.
			if (locationConstraint.g() > 0)
			{
				var body = new TextBuilder();
				body.u("<CreateBucketConfiguration>\r\n\t<LocationConstraint>");
				body.M(locationConstraint.k());
				body.M("</LocationConstraint>\r\n</CreateBucketConfiguration>");
				ps(body.I());
			}

			try
			{
				var requestUrl = new TextBuilder();
				if (useVirtualHost)
				{
					// In virtual-host mode the URL is the bucket host followed by "/".
					AppendVirtualHostUrl(requestUrl);
					requestUrl.A('/');
				}
				else
				{
					requestUrl.u(url.k());
					requestUrl.M(resource.k());
				}
				Ks(requestUrl.k());
			}
			catch (ServiceException ex)
			{
				var errorMessage = new TextBuilder();
				this.ReadErrorMessage(errorMessage);
				if (errorMessage.H(""))
					throw ex;
				throw new ServiceException(601, errorMessage.k());
			}

			return result;
		}

		/// <summary>
		/// Clears the per-request inputs: metadata lists, raw header text and the local file;
		/// uploadStream is not touched here.
		/// </summary>
		public void ResetRequestState() // Clear Request related members
		{
			metadataNames.O();
			metadataValues.O();
			headers.x();
			localFile.S();
			((ClientCore)this).j();
		}

		/// <summary>
		/// Reads the whole payload into buffer in 64 KiB chunks. It prefers uploadStream and opens
		/// the local file only when there is no stream, closing only a stream it opened itself.
		/// </summary>
		private int ReadUploadData(TextBuilder buffer)
		{
			DataStream source = uploadStream;
			bool ownsStream = false;

			try
			{
				if (source == null && GetFilePath().Length > 0)
				{
					source = new FileReaderStream(GetFilePath());
					ownsStream = true;
				}

				byte[] chunk = new byte[65536];
				int count = 0;
				// With neither a stream nor a file path, source stays null, the read throws, and
				// the catch reports code 2801.
				while ((count = source.iQ(chunk)) > 0)
					buffer.k(chunk, count);
			}
			catch (System.Exception)
			{
				// Every read failure is reported as code 2801 with the same message, whatever
				// caused it.
				throw new ServiceException(2801, "Error encrypting object.");
			}
			finally
			{
				if (ownsStream == true && source != null)
				{
					try
					{
						// Close errors on the opened file are ignored so they do not hide the
						// result of the read.
						source.KB();
					}
					catch (System.Exception)
					{
					}
				}
			}

			int result;
			result = 0;
			return result;
		}

		private void ComputeContentMd5(TextBuilder target)
		{
			// When oR() is empty, target is left untouched and the callers send no Content-MD5
			// line.
			if (oR().Length > 0)
				ComputeMd5(oR(), target);
		}

		private void ComputeMd5(byte[] data, TextBuilder hashed)
		{
			byte[] hash = new byte[0];

			try
			{
				// Hashes data with DigestProvider.v("md5", ...); any failure becomes code 2801,
				// and the digest is passed through hashed.W.
				hash = DigestProvider.v("md5", data);
			}
			catch (System.Exception)
			{
				throw new ServiceException(2801, "Error when using MD5 hashing post data.");
			}

			hashed.W(hash, hash.Length);
		}

		private void AppendResponseOverrides(TextBuilder target, bool encode)
		{
			// Parameters are written in this fixed order, each as "name=value&", and the final "&"
			// is removed. Cache-control "no-cache" plus content-type "text/plain" give
			// "response-cache-control=no-cache&response-content-type=text/plain" when encode is
			// false.
			AppendParameter(target, "response-cache-control", responseCacheControl, encode);
			AppendParameter(target, "response-content-disposition", responseContentDisposition, encode);
			AppendParameter(target, "response-content-encoding", responseContentEncoding, encode);
			AppendParameter(target, "response-content-language", responseContentLanguage, encode);
			AppendParameter(target, "response-content-type", responseContentType, encode);
			AppendParameter(target, "response-expires", responseExpires, encode);
			if (target.j("&") == true)
				target.g(0, target.g() - 1);
		}

		private void AppendParameter(TextBuilder target, string name, TextBuilder value, bool encode)
		{
			// Empty values produce nothing, so an unused override leaves no "name=" pair.
			if (value.g() > 0)
			{
				target.M(name);
				target.A('=');
				if (encode == true)
					target.vP(value.k());
				else
					target.M(value.k());
				target.A('&');
			}
		}

		private void AppendVirtualHostUrl(TextBuilder target)
		{
			AppendHostUrl((string)null, target);
		}

		private void AppendHostUrl(string host, TextBuilder target)
		{
			var scheme = new TextBuilder();
			var remainder = new TextBuilder();

			scheme.u(url.k());
			remainder.u(url.k());

			int hostStart = scheme.W("://") + 3;
			scheme.g(0, hostStart);
			remainder.O(hostStart);

			target.M(scheme.k());
			if (host != null)
				target.M(host);
			else
				target.M(bucket.k());
			target.M(".");
			target.M(remainder.k());
		}

		private void ParseCustomUrl(string requestUrl, TextBuilder resultResource, TextBuilder resultParameters, TextBuilder resultUrl)
		{
			// Fills three outputs: the resource to sign, the query parameters, and the URL to
			// request.
			resultResource.x();
			resultParameters.x();
			resultUrl.x();

			var urlBuffer = new TextBuilder();
			urlBuffer.u(requestUrl);

			// A relative request such as "?acl" or "/acl" loses one leading "/" and then one
			// leading "?". With bucket "pics" the resource becomes "/pics/acl" in path style or
			// "/pics/?acl" in virtual-host mode.
			if (urlBuffer.W("://") == -1)
			{
				if (urlBuffer.N("/"))
					urlBuffer.vI(1);
				if (urlBuffer.N("?"))
					urlBuffer.vI(1);

				resultResource.u("/");
				if (bucket.g() > 0)
				{
					resultResource.M(bucket.k());
					resultResource.A('/');
				}
				if (useVirtualHost)
					resultResource.A('?');
				resultResource.M(urlBuffer.k());

				resultUrl.x();
				// In virtual-host mode the URL is the bucket host, "/?" and the vP-encoded
				// relative text; in path style it is url, "/", the encoded bucket, "/" and the
				// encoded text.
				if (useVirtualHost)
				{
					AppendVirtualHostUrl(resultUrl);
					resultUrl.M("/?");
					resultUrl.vP(urlBuffer.k());
				}
				else
				{
					resultUrl.u(url.k());
					resultUrl.M("/");
					if (bucket.g() > 0)
					{
						resultUrl.vP(bucket.k());
						resultUrl.M("/");
					}
					resultUrl.vP(urlBuffer.k());
				}
			}
			else
			{
				// For an absolute URL the URL is kept, and the text after the first "?" becomes
				// the parameters. The resource is rebuilt as "/host/resource", a trailing "/" when
				// the URL ends with one, then "?" and the filtered subresources.
				resultUrl.f(urlBuffer);

				int queryStart = urlBuffer.d('?');
				if (queryStart != -1)
				{
					resultParameters.u(urlBuffer.Z(queryStart + 1));
					urlBuffer.vv(queryStart);
				}

				var host = new TextBuilder();
				var resource = new TextBuilder();
				var subresources = new TextBuilder();
				subresources.f(resultParameters);

				this.SplitHostAndResource(urlBuffer, host, resource);
				this.FilterSubresources(subresources);

				if (host.g() > 0)
				{
					resultResource.M("/");
					resultResource.M(host.k());
				}
				if (resource.g() > 0)
				{
					resultResource.M("/");
					resultResource.M(resource.k());
				}
				if (urlBuffer.j("/") == true)
					resultResource.M("/");
				if (subresources.g() > 0)
				{
					resultResource.M("?");
					resultResource.M(subresources.k());
				}
			}
		}

		private string DecodeUrl(string text)
		{
			// Works through the shared UrlDecoder field, so each call replaces the previous text
			// held there.
			UrlDecoder.u(text);
			UrlDecoder.v();

			string result = UrlDecoder.k();

			return result;
		}

		private void SplitHostAndResource(TextBuilder requestUrl, TextBuilder host, TextBuilder resource)
		{
			host.x();
			resource.x();

			// Strips the scheme and splits the rest on "/". A host with four or more dot labels
			// counts as bucket-in-host: "pics.s3.amazonaws.com/a/b" gives host "pics" and resource
			// "a/b". Exactly three labels takes the bucket from the path:
			// "s3.amazonaws.com/pics/a/b" gives the same result.
			int schemeEnd = requestUrl.W("://");
			if (schemeEnd != -1)
				requestUrl.vI(schemeEnd + 3);

			var pathParts = new StringList();
			SplitString(requestUrl, "/", pathParts);
			if (pathParts.W() == 0)
				return;

			var hostParts = new StringList();
			var hostText = new TextBuilder();
			hostText.u(pathParts.q(0));
			SplitString(hostText, ".", hostParts);
			// Each path element is URL-decoded on its own and joined with "/". A host with fewer
			// than three labels leaves both host and resource empty.
			if (hostParts.W() >= 4)
			{
				host.M(this.DecodeUrl(hostParts.q(0)));

				if (pathParts.W() == 1)
					resource.u("");
				else if (pathParts.W() >= 2)
				{
					resource.x();
					for (int index = 1 ; index < pathParts.W() ; index++)
					{
						if (index > 1)
							resource.M("/");
						resource.M(this.DecodeUrl(pathParts.q(index)));
					}
				}
				else
					return;
			}
			else if (hostParts.W() == 3)
			{
				if (pathParts.W() == 1)
				{
					host.u("");
					resource.u("");
				}
				else if (pathParts.W() == 2)
				{
					host.u(this.DecodeUrl(pathParts.q(1)));
					resource.u("");
				}
				else if (pathParts.W() >= 3)
				{
					host.u(this.DecodeUrl(pathParts.q(1)));
					for (int index = 2 ; index < pathParts.W() ; index++)
					{
						if (index > 2)
							resource.M("/");
						resource.M(this.DecodeUrl(pathParts.q(index)));
					}
				}
				else
					return;
			}
		}

		private void FilterSubresources(TextBuilder parameters)
		{
			// Keeps only pairs whose name matches the listed subresource or response-override
			// names, decodes their values and sorts them. "versionId=3&foo=1&acl" keeps acl and
			// versionId=3 and drops foo.
			var pairs = new StringList();
			var kept = new StringList();

			SplitString(parameters, "&", pairs);

			for (var index = 0 ; index < pairs.W() ; index++)
			{
				var pairParts = new StringList();
				var pair = new TextBuilder();
				pair.u(pairs.q(index));
				SplitString(pair, "=", pairParts);
				// Pairs that split into more than two parts, such as "a=b=c", are dropped.
				if (pairParts.W() != 1 && pairParts.W() != 2)
					continue;

				var name = new TextBuilder();
				name.u(pairParts.q(0));
				if (name.H("acl") || name.H("location") || name.H("logging")
						|| name.H("notification") || name.H("partNumber") || name.H("policy")
						|| name.H("requestPayment") || name.H("torrent") || name.H("uploadId")
						|| name.H("uploads") || name.H("versionId") || name.H("versioning")
						|| name.H("versions") || name.H("website") || name.H("response-content-type")
						|| name.H("response-content-language") || name.H("response-expires")
						|| name.H("response-cache-control") || name.H("response-content-disposition")
						|| name.H("response-content-encoding"))
				{
					pair.f(name);
					if (pairParts.W() == 2)
					{
						pair.M("=");
						pair.M(this.DecodeUrl(pairParts.q(1)));
					}

					kept.j(pair.k());
				}
			}


			SortStrings(kept);

			// When nothing is kept, parameters is cleared, so the resource gets no "?" part.
			if (kept.W() > 0)
			{
				parameters.u(kept.q(0));
				for (int index = 1 ; index < kept.W() ; index++)
				{
					parameters.M("&");
					parameters.M(kept.q(index));
				}
			}
			else
				parameters.x();
		}

		/// <summary>
		/// Bubble sort in the order given by u: each pass moves the smallest remaining string down
		/// to position first.
		/// </summary>
		private void SortStrings(StringList list)
		{
			int count = list.W();
			for (int first = 0 ; first < count ; first++)
			{
				for (int index = count - 1 ; index > first ; index--)
				{
					string previous = list.q(index - 1);
					string current = list.q(index);

					if (u(previous, current) > 0)
					{
						list.b(index - 1, current);
						list.b(index, previous);
					}
				}
			}
		}

		private void SplitString(TextBuilder source, string separator, StringList parts)
		{
			// Every part the QueryStringReader yields is appended to parts in order; parts is not
			// cleared first.
			QueryStringReader reader = new QueryStringReader(source.k(), separator, false);
			while (reader.g())
				parts.j(reader.I());
		}

		public override string SendCustomRequest(string requestUrl, string postData, string headerText)
		{
			// operation 14. With no post data, a request is signed only when brz is true;
			// otherwise it goes to the base class unchanged.
			operation = 14;
			var resource = new TextBuilder();
			var parameters = new TextBuilder();
			requestHeaders.x();
			if (headerText != null)
				SetHeaders(headerText);

			if (postData == null || ((IParameterValidator)this).g(postData) == 0) // GET or generic request
			{
				if (brz == false)
				{
					string plainResponse = base.SendCustomRequest(requestUrl, postData, headerText);
					return plainResponse;
				}

				// Generate Signature when Expires= is the requested resource
				var expires = new TextBuilder();
				var parameterReader = new QueryStringReader();
				var pairReader = new QueryStringReader();

				// Signing a GET needs an absolute URL (code 601), and a URL that already contains
				// "Signature=" is sent as given.
				if (requestUrl.IndexOf("://") == -1)
					throw new ServiceException(601, "Url must be fully qualified for an S3 GET using SendCustomRequest");

				if (requestUrl.IndexOf("Signature=") != -1) // If Signature is already provided, then just submit this URL
				{
					string signedResponse = base.SendCustomRequest(requestUrl, postData, headerText);
					return signedResponse;
				}

				var targetUrl = new TextBuilder();
				// The verb defaults to GET unless Y holds one.
				string verb = Y.g() > 0 ? Y.k() : "GET";
				InitializeConnection(true);
				Lt(verb);
				pn(key.k());
				ParseCustomUrl(requestUrl, resource, parameters, targetUrl);
				parameterReader.M(parameters.k(), "&");

				// Without enforced bucket names, the request goes to the URL produced by
				// ParseCustomUrl rather than the one passed in.
				if (enforceBucketNames == false)
					requestUrl = targetUrl.k();

				// Looks for an Expires parameter; once found, the remaining parameters are read
				// off and ignored.
				while (parameterReader.g())
				{
					pairReader.q();
					pairReader.M(parameterReader.R(), "=");
					string name = pairReader.I();
					if (u(name, "Expires") == 0) // And now we have the params in a scrubbed form available by key
					{
						expires.u(pairReader.I());
						while (parameterReader.g())
							parameterReader.I();
						break;
					}
				}

				var fullUrl = new TextBuilder();

				// An Expires value of 0 or a missing one becomes -1, which selects header signing
				// instead of a query signature.
				int expiresValue = expires.C();
				if (expiresValue == 0)
					expiresValue = -1;

				requestHeaders.x();
				BuildRequestHeaders(requestHeaders, verb, resource.k(), expiresValue, "", "");

				fullUrl.u(requestUrl);

				// The signing text is appended after "&", so the URL is expected to already
				// contain a query. In query mode requestHeaders is then cleared, leaving the
				// signature only in the URL.
				fullUrl.A('&');
				fullUrl.M(requestHeaders.k());
				if (expiresValue > 0)
					requestHeaders.x();

				try
				{
					// When Y is set, M(Y, url) gets the first attempt, and KV sends the request
					// only if it returns false.
					if (Y.g() == 0 || !M(Y, fullUrl.k()))
						KV(fullUrl.k());
				}
				catch (ServiceException ex)
				{
					var errorMessage = new TextBuilder();
					this.ReadErrorMessage(errorMessage);
					if (errorMessage.H(""))
						throw ex;
					throw new ServiceException(601, errorMessage.k());
				}
			}
			else
			{
				v(postData);

				var targetUrl = new TextBuilder();
				if (brz == true)
				{
					requestHeaders.x();
					var contentMd5 = new TextBuilder();
					// The posted body is hashed for Content-MD5 only when IncludeContentMD5 is on.
					if (includeContentMd5 == true)
					{
						ComputeContentMd5(contentMd5);
						if (contentMd5.g() > 0)
						{
							requestHeaders.u("Content-MD5: ");
							requestHeaders.M(contentMd5.k());
							requestHeaders.M("\r\n");
						}
					}

					// The verb defaults to PUT for requests with a body, and the filtered
					// parameters are appended to the signed resource after "?".
					string verb = Y.g() > 0 ? Y.k() : "PUT";
					InitializeConnection(true);
					Lt(verb);
					pn(key.k());
					ParseCustomUrl(requestUrl, resource, parameters, targetUrl);

					if (parameters.g() > 0)
					{
						resource.M("?");
						resource.M(parameters.k());
					}

					BuildRequestHeaders(requestHeaders, verb, resource.k(), -1, contentMd5.k(), "");
				}
				v(postData);

				if (targetUrl.g() > 0)
					requestUrl = targetUrl.k();

				try
				{
					if (Y.g() == 0 || !M(Y, requestUrl))
						Ks(requestUrl);
				}
				catch (ServiceException ex)
				{
					var errorMessage = new TextBuilder();
					this.ReadErrorMessage(errorMessage);
					if (errorMessage.H(""))
						throw ex;
					throw new ServiceException(601, errorMessage.k());
				}
			}
			// The response body is returned as text produced by Base64Helper.Nl, for signed and
			// unsigned requests alike.
			string response = Base64Helper.Nl(LH());
			return response;
		}

		protected internal int InitializeConnection(bool keepSettings)
		{
			// When ClientCore.R() is true, only the transfer source and the posted bytes are
			// reset, and the configuration is not touched.
			if (((ClientCore)this).R() == true)
			{
				((TransferBase)this).v("");
				ps(null);
				return 0;
			}

			// The current configuration is cloned before po(4) or base.b() runs and is restored
			// afterwards. If cloning fails, nothing is restored.
			ClientConfig savedConfig = null;
			try
			{
				savedConfig = (ClientConfig)((ClientCore)this).P().Clone();
			}
			catch (System.Exception)
			{
			}

			if (keepSettings == true)
				po(4);
			else
				base.b();

			if (savedConfig != null)
				pv(savedConfig);

			return 0;
		}

		/// <summary>
		/// Each named setting is read when setting.b() is true and otherwise written, returning "".
		/// Read-only names (IsTruncated, IsPaged, ContentRange, ETag, ObjectSize) fall through to
		/// base.GetOption when written, as does any unknown name.
		/// </summary>
		protected internal override string GetOption(ConfigSetting setting)
		{
			int index;

			if (setting.R("MaxObjects") == true)
			{
				if (setting.b() == true)
					return maxObjects.k();
				maxObjects.u(setting.I());
				return "";
			}
			else if (setting.R("DebugTrace") == true)
			{
				if (setting.b() == true)
					return DebugTrace == true ? "True" : "False";
				DebugTrace = setting.u();
				return "";
			}
			else if (setting.R("IsTruncated") == true || setting.R("IsPaged") == true)
			{
				// Returns the bool's string form, "True" or "False".
				if (setting.b() == true)
					return "" + isTruncated;
			}
			else if (setting.R("LocationConstraint") == true)
			{
				if (setting.b() == true)
					return locationConstraint.k();
				locationConstraint.u(setting.I());
				return "";
			}
			else if (setting.R("EncryptionIV") == true)
			{
				if (setting.b() == true)
					return encryptionIv.k();
				encryptionIv.u(setting.I());
				return "";
			}
			else if (setting.R("EncryptionKey") == true)
			{
				if (setting.b() == true)
					return encryptionKey.k();
				encryptionKey.u(setting.I());
				return "";
			}
			else if (setting.R("IfMatch") == true)
			{
				if (setting.b() == true)
					return ifMatch.k();
				ifMatch.u(setting.I());
				return "";
			}
			else if (setting.R("ContentRange") == true)
			{
				if (setting.b() == true)
					return contentRange.k();
			}
			else if (setting.R("ETag") == true)
			{
				if (setting.b() == true)
					return etag.k();
			}
			else if (setting.R("UserToken") == true)
			{
				if (setting.b() == true)
					return userToken.k();
				userToken.u(setting.I());
				return "";
			}
			else if (setting.R("ProductToken") == true)
			{
				if (setting.b() == true)
					return productToken.k();
				productToken.u(setting.I());
				return "";
			}
			else if (setting.R("SigningTime") == true)
			{
				if (setting.b() == true)
					return "" + signingTime;
				signingTime = setting.d();
				return "";
			}
			else if (setting.R("Url") == true)
			{
				if (setting.b() == true)
					return url.k();
				// A custom Url stays until SetUseHttps or ResetState replaces it.
				url.u(setting.I());
				return "";
			}
			else if (setting.R("EnforceBucketNameRestrictions") == true)
			{
				if (setting.b() == true)
					return enforceBucketNames == true ? "True" : "False";
				enforceBucketNames = setting.u();
				return "";
			}
			else if (setting.R("EventObjectSize") == true)
			{
				// Returns the size of the object whose event is being fired; it is empty outside
				// an object-list event.
				return eventObjectSize.k();
			}
			else if (setting.R("ObjectSize") == true)
			{
				// Reads the size text stored in the result slot of the entry at setting.j() in the
				// last listing.
				if (setting.b() == true)
					return ((ResponseFields)GetObjects().u(setting.j())).ReadResult();
			}
			else if (setting.R("ResponseContentType") == true)
			{
				if (setting.b() == true)
					return responseContentType.k();
				responseContentType.u(setting.I());
				return "";
			}
			else if (setting.R("ResponseContentLanguage") == true)
			{
				if (setting.b() == true)
					return responseContentLanguage.k();
				responseContentLanguage.u(setting.I());
				return "";
			}
			else if (setting.R("ResponseExpires") == true)
			{
				if (setting.b() == true)
					return responseExpires.k();
				responseExpires.u(setting.I());
				return "";
			}
			else if (setting.R("ResponseCacheControl") == true)
			{
				if (setting.b() == true)
					return responseCacheControl.k();
				responseCacheControl.u(setting.I());
				return "";
			}
			else if (setting.R("ResponseContentDisposition") == true)
			{
				if (setting.b() == true)
					return responseContentDisposition.k();
				responseContentDisposition.u(setting.I());
				return "";
			}
			else if (setting.R("ResponseContentEncoding") == true)
			{
				if (setting.b() == true)
					return responseContentEncoding.k();
				responseContentEncoding.u(setting.I());
				return "";
			}
			else if (setting.R("UseServerSideEncryption") == true)
			{
				if (setting.b() == true)
					return "" + GetUseServerSideEncryption();
				this.SetUseServerSideEncryption(setting.u());
				return "";
			}
			else if (setting.R("StorageClass") == true)
			{
				if (setting.b() == true)
					return "" + storageClass;
				// Only the value 2 has an effect, adding the reduced-redundancy header for
				// operations 4 and 2.
				storageClass = setting.R();
				return "";
			}
			else if (setting.R("PartNumberMarker") == true)
			{
				if (setting.b() == true)
					return partNumberMarker.k() ?? "";
				partNumberMarker.u(setting.I());
				return "";
			}
			else if (setting.R("MaxParts") == true)
			{
				if (setting.b() == true)
					return maxParts.k() ?? "";
				maxParts.u(setting.I());
				return "";
			}
			else if (setting.R("CopyPartRange") == true)
			{
				if (setting.b() == true)
					return copyPartRange.k() ?? "";
				copyPartRange.u(setting.I());
				return "";
			}
			else if (setting.R("IncludeObjectMD5") == true)
			{
				if (setting.b() == true)
					return "" + this.includeObjectMd5;
				this.includeObjectMd5 = setting.u();
				return "";
			}
			else if (setting.R("IncludePartMD5") == true)
			{
				if (setting.b() == true)
					return "" + includePartMd5;
				includePartMd5 = setting.u();
				return "";
			}
			else if (setting.R("IncludeContentMD5") == true)
			{
				if (setting.b() == true)
					return "" + includeContentMd5;
				includeContentMd5 = setting.u();
				return "";
			}
			else if (setting.R("StorePrefixList") == true)
			{
				if (setting.b() == true)
					return "" + GetStorePrefixList();
				this.SetStorePrefixList(setting.u());
				return "";
			}
			else if (setting.R("PrefixCount") == true)
			{
				if (setting.b() == true)
					return "" + prefixList.W();
				return "";
			}
			else if (setting.R("Prefix") == true)
			{
				index = setting.j();
				if (setting.b() == true)
				{
					// An out-of-range index returns "" instead of throwing.
					if (index >= 0 && index < prefixList.W())
						return prefixList.q(index);
					return "";
				}
				return "";
			}
			else if (setting.R("PrefixOtherData") == true)
			{
				index = setting.j();
				if (setting.b() == true)
				{
					if (index >= 0 && index < prefixOtherData.W())
						return prefixOtherData.q(index);
					return "";
				}
				return "";
			}
			else if (setting.R("GSAuthorization") == true)
			{
				if (setting.b() == true)
					return GetGsAuthorization();
				this.SetGsAuthorization(setting.q());
				return "";
			}
			else if (setting.R("GSProjectId") == true)
			{
				if (setting.b() == true)
					return this.GetGsProjectId();
				SetGsProjectId(setting.q());
				return "";
			}
			return base.GetOption(setting);
		}


		private string GetResponseText()
		{
			// When bmn.A() is null or empty, the bytes are converted with Base64Helper.Nl.
			// Otherwise a leading Utf8Bom is skipped before bmn.g decodes the rest, and bmn.P is
			// used when there is none.
			byte[] response = LH();
			string text;

			if (bmn.A() == null || bmn.A().Length == 0)
			{
				text = Base64Helper.Nl(response);
				return text;
			}

			if (iAd.H(response, Utf8Bom))
				text = bmn.g(response, Utf8Bom.Length, response.Length - Utf8Bom.Length);
			else
				text = bmn.P(response);

			return text;
		}

		private void FireObjectList(string objectKey, string lastModified, long size, string objectEtag, string ownerId, string ownerName, string retentionTimeRemaining, string objectDeleted)
		{
			// Event helpers do nothing when no event sink is attached.
			if (eventSink != null)
				eventSink.Q(objectKey, lastModified, size, objectEtag, ownerId, ownerName, retentionTimeRemaining, objectDeleted);
		}

		private void FirePrefix(string parameter, string value)
		{
			if (eventSink != null)
				eventSink.op(parameter, value);
		}

		private void FireBucketList(string name, string creationDate, string ownerId, string ownerName, string displayNameVersions)
		{
			// The last argument sent to the sink is always "", whatever displayNameVersions holds.
			if (eventSink != null)
				eventSink.J(name, creationDate, ownerId, ownerName, "");
		}

		public override void OnStatusMessage(int code, string message)
		{
			// Each On* override runs the base handler first and then forwards the same arguments
			// to the event sink, if there is one.
			base.OnStatusMessage(code, message);
			if (eventSink != null)
				eventSink.ow(code, message);
		}

		public override void OnProgressInfo(int code, string message)
		{
			base.OnProgressInfo(code, message);
			if (eventSink != null)
				eventSink.oV(code, message);
		}

		public override void OnDebugMessage(string name, string message)
		{
			base.OnDebugMessage(name, message);
			if (eventSink != null)
				eventSink.oX(name, message);
		}

		public override void OnProgress(int percent)
		{
			base.OnProgress(percent);
			if (eventSink != null)
				eventSink.FJ(percent);
		}

		public override void OnRetry(int count)
		{
			base.OnRetry(count);
			if (eventSink != null)
				eventSink.Fc(count);
		}

		public override void OnDataReceived(int direction, long bytesTransferred, int percentDone, byte[] text)
		{
			base.OnDataReceived(direction, bytesTransferred, percentDone, text);
			if (eventSink != null)
				eventSink.X(direction, bytesTransferred, percentDone, text);
		}

		public override void OnTrace(string source, int level, string message)
		{
			base.OnTrace(source, level, message);
			if (eventSink != null)
				eventSink.QY(source, level, message);
		}

		public override void OnFinish(string message)
		{
			base.OnFinish(message);
			if (eventSink != null)
				eventSink.FB(message);
		}

		public override void OnHeaderData(byte[] data, string name, string value, string extra, bool[] handled)
		{
			base.OnHeaderData(data, name, value, extra, handled);
			if (eventSink != null)
				eventSink.c(data, name, value, extra, handled);
		}

		// ****  Private members  ****

		protected internal static byte[] Utf8Bom = new byte[]{(byte)239, (byte)187, (byte)191};

		// Internally used request-only members
		private int cannedAcl, storageClass, operation;
		/// <summary>
		/// Epoch seconds used for x-amz-date; 0 unless set through the SigningTime option.
		/// </summary>
		private long signingTime;
		/// <summary>
		/// useVirtualHost picks the URL form, enforceBucketNames turns on the naming rules, and
		/// isTruncated is set by ListObjects and read through IsTruncated/IsPaged.
		/// </summary>
		private bool isTruncated, overwrite, useHttps, useVirtualHost, enforceBucketNames, useServerSideEncryption, includeObjectMd5, includePartMd5, includeContentMd5, storePrefixList;
		/// <summary>
		/// Filled by ListBuckets, ListObjects and the part operations respectively, and emptied by
		/// ResetState.
		/// </summary>
		private ObjectList buckets = new ObjectList();
		private ObjectList objects = new ObjectList();
		private ObjectList partList = new ObjectList();

		// Internally used header members
		private StringList headerNames = new StringList(), headerValues = new StringList();

		// Metadata headers
		private StringList metadataNames = new StringList(), metadataValues = new StringList();

		// User Accessible request members
		TextBuilder bucket = new TextBuilder(), spareBuffer = new TextBuilder(), contentDisposition = new TextBuilder(), contentRange = new TextBuilder(), key = new TextBuilder(), encryptionKey = new TextBuilder(), encryptionIv = new TextBuilder(), encryptionPassword = new TextBuilder();
		/// <summary>
		/// Set from the quoted ETag response header after each GetObject that returns one.
		/// </summary>
		TextBuilder etag = new TextBuilder();
		/// <summary>
		/// marker is both an input and an output: ListObjects rewrites it after every page.
		/// </summary>
		TextBuilder ifMatch = new TextBuilder(), locationConstraint = new TextBuilder(), maxObjects = new TextBuilder(), objectData = new TextBuilder(), delimiter = new TextBuilder(), prefix = new TextBuilder(), marker = new TextBuilder();
		TextBuilder productToken = new TextBuilder(), requestHeaders = new TextBuilder(), versionId = new TextBuilder();
		FileSource localFile = new FileSource();
		/// <summary>
		/// headers holds the caller's raw header text; otherHeaders holds its non-x-amz- lines for
		/// the current request only.
		/// </summary>
		TextBuilder headers = new TextBuilder(), otherHeaders = new TextBuilder(), userToken = new TextBuilder(), url = new TextBuilder(), responseContentType = new TextBuilder(), responseContentLanguage = new TextBuilder(), responseExpires = new TextBuilder(), responseCacheControl = new TextBuilder();
		TextBuilder responseContentDisposition = new TextBuilder(), responseContentEncoding = new TextBuilder();
		TextBuilder extraValue = new TextBuilder(), partNumberMarker = new TextBuilder(), maxParts = new TextBuilder(), extraRequestValue = new TextBuilder();

		// Copy Object support
		TextBuilder copyPartRange = new TextBuilder();

		/// <summary>
		/// When non-empty, replaces the computed signature with this Authorization value.
		/// </summary>
		TextBuilder gsAuthorization = new TextBuilder();

		// GS project support
		TextBuilder gsProjectId = new TextBuilder();
		/// <summary>
		/// Parallel lists: prefixOtherData gets one empty entry for each stored prefix.
		/// </summary>
		StringList prefixList = new StringList(), prefixOtherData = new StringList();
		TextBuilder eventObjectSize = new TextBuilder();
		/// <summary>
		/// Shared work buffer for DecodeUrl; its text is replaced on every decode.
		/// </summary>
		internal TextBuilder UrlDecoder = new TextBuilder();

		/// <summary>
		/// Set by the constructor only, when the owner implements IEventSink.
		/// </summary>
		IEventSink eventSink = null;
		protected internal bool DebugTrace;

		/// <summary>
		/// When set, it is the upload source ahead of the local file; ResetState and SetFilePath
		/// with a path clear it.
		/// </summary>
		DataStream uploadStream = null;
	}
}
