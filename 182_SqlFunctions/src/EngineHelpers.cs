/*
 * Static helpers that reshape operation and item names, escape text for XML, split and resolve
 * URLs and file paths, parse item identifiers, and set response content types. Many methods are
 * plain string transforms. Others go through shared services such as ProviderFactory, SchemaCache,
 * RoutingFileService and ConversionHelper. ResolveHandler is the main dispatcher: it sorts a URL
 * by scheme and extension into a DataSource, and hands path work to ResolveVirtualPath and the
 * choice of command class to CreateHandlerFor. ParseUriParts is a small state machine driven by
 * the State* fields declared at the end of the class.
 */
using System;
using System.IO;

namespace SqlFunctions
{
	/*
	* Various utilities used to process data, throw exceptions and convert between types
	*
	*/
	internal sealed class EngineHelpers
	{
		/// <summary>
		/// Null and zero-length strings are treated alike; a string of spaces counts as non-empty.
		/// </summary>
		public static bool IsNullOrEmpty(string value)
		{
			if (value == null || value.Length == 0) {   return true; 	}
			else 						    {   return false; 	}
		}

		/// <summary>
		/// Transforms a name or code into a operation name or code
		/// </summary>
		/// <param name="codeOrName">A string that is the  code or name to transform.</param>
		/// <returns>The operation code or name</returns>
		public static string ToOpsName(string codeOrName)
		{
			// Delegates to FormatOperationName in FormatOps mode, so any input that method rejects
			// yields null here too.
			string result = FormatOperationName(codeOrName, EngineHelpers.FormatOps);
			return result;
		}

		/// <summary>
		/// Same split as ToOpsName, but in FormatColon mode, which lower-cases both halves and
		/// joins them with a colon.
		/// </summary>
		public static string ToColonName(string codeOrName)
		{
			string result = FormatOperationName(codeOrName, EngineHelpers.FormatColon);
			return result;
		}

		/// <summary>
		/// Splits a lower-camel name at its first A-Z character. Null or empty input, a name
		/// containing a dot, a name starting with A-Z, a name with no A-Z at all, and a format
		/// value other than FormatOps or FormatColon all yield null. For "fileRead" the split index
		/// is 4. The head becomes "File" for FormatOps, giving "File" + "Ops." + the StringUtil.JY
		/// tail, and "file" for FormatColon.
		/// </summary>
		internal static string FormatOperationName(string name, int format)
		{
			if (name == null || name.Length == 0) { return null; }

			int dotIndex = name.LastIndexOf('.');
			char[] chars = name.ToCharArray();

			// chars[0] is read here, so the empty check above must run first or this line would
			// throw IndexOutOfRangeException.
			if (dotIndex != -1 || (chars[0] >= 'A' && chars[0] <= 'Z')) { return null; }

			int upperIndex = -1;

			for (int i=0;i<chars.Length;i++)
			{
				char c = chars[i];
				if (c >= 'A' && c <= 'Z') {   upperIndex = i;    break;  }
			}

			// With no A-Z character there is no split point, and the method falls through to the
			// final null.
			if (upperIndex != -1 && upperIndex != 0)
			{
				// Subtracting 32 maps an ASCII a-z letter to its capital. Only the chars buffer
				// changes, so the tail taken from name further on keeps its own casing.
				chars[0] = (char)(chars[0] - 32);

				if (format == EngineHelpers.FormatOps) {  return new string(chars, 0, upperIndex) + "Ops." + StringUtil.JY(name, upperIndex);             }
				else if (format == EngineHelpers.FormatColon)
				{
					// Both halves are lower-cased, so the capitalisation done above has no effect
					// on colon output: "fileRead" gives "file:" followed by the lower-cased tail.
					return new string(chars, 0, upperIndex).ToLower() + ":" + StringUtil.JY(name, upperIndex).ToLower();
				}
			}

			return null;
		}


		/// <summary>
		/// Works back from an Ops-style name. It looks at the next-to-last element StringUtil.Ji
		/// returns for the "." separator. If the text before "Ops" in that element is longer than
		/// one character and starts with A-Z, that first letter is lowered and the last element is
		/// appended. With elements "FileOps" and "Read" the prefix is "File" and the result is
		/// "fileRead". Otherwise the name is returned unchanged, apart from the mode step below.
		/// </summary>
		public static string NormalizeFormatterName(string name, int mode)
		{
			string result = name;
			string[] parts = StringUtil.Ji(name,".");

			if (parts.Length > 1)
			{
				int opsIndex = parts[parts.Length - 2].IndexOf("Ops");

				if (opsIndex != -1)
				{
					char[] prefix = parts[parts.Length-2].Substring(0,opsIndex).ToCharArray();
                    // A one-letter prefix such as "XOps" is left alone because of the Length > 1
                    // test.
                    if (prefix.Length > 1 && prefix[0] >= 'A' && prefix[0] <= 'Z')
					{
						prefix[0] = (char)(prefix[0] + 32);
						result = new string(prefix) + parts[parts.Length-1];
					}
				}
			}

			int formattersIndex = 0;

			// Only modes 2, 3 and 4 apply this step, and only when the fixed Formatters namespace
			// text occurs in the current result. The result is then replaced by the lower-cased
			// value StringUtil.JY gives from the end of that marker. The step runs after any
			// rewrite above.
			if ((mode == 2 || mode == 3 || mode == 4) && ((formattersIndex = result.IndexOf("MelmeTro.Formatters.")) != -1) )
			{
				result = StringUtil.JY(result, formattersIndex + "MelmeTro.Formatters.".Length).ToLower();
			}

			return result;
		}

		/// <summary>
		/// Tells the caller what the current class is
		/// </summary>
		/// <returns>The current class</returns>
		public static string GetTypeName(IReportOperation operation)
		{
			// GetType().Name is the runtime type's simple name, without namespace, so a subclass
			// reports its own name rather than the declared interface.
			string result = operation.GetType().Name;
			return result;
		}

		/// <summary>
		/// Appends a value to the list
		/// </summary>
		/// <param name="value">A string that is the value to check.</param>
		/// <param name="list">An object representing the logging list to append the value to.</param>
		internal static void AppendIndentedLine(string value, ProcessingContext list)
		{
			// A null value or context is ignored silently. A null Content is first set to "" so
			// that appending starts from an empty log.
			if (value == null || list == null) { return; }
			if (list.Content == null) { list.Content = ""; }

			// Each call adds one tab before the value and no line break, so successive values run
			// together on one line separated by tabs.
			list.Content = list.Content + "\t" + value;
		}

		/// <summary>
		/// Checks if a value exists in the list
		/// </summary>
		/// <param name="value">A string that is the value to check.</param>
		/// <param name="list">An object representing the logging list to check the list.</param>
		/// <returns>True if the value exists, else returns false</returns>
		internal static bool ContainsText(string value, ProcessingContext list)
		{
			// The match is a case-insensitive substring test on lower-cased copies, not a
			// whole-word match: "err" is found in content "\tError".
			if (value == null || list == null || list.Content == null) { return false; }

			string content = list.Content.ToLower();
			if (content.IndexOf(value.ToLower()) != -1)	{	return true;	}
			else								{	return false;   }
		}



		/// <summary>
		/// Puts the escape character before every character that appears in characters, and doubles
		/// the escape character itself. With characters {','} and escape '^', the text "a,b^"
		/// becomes "a^,b^^". A null text or characters array throws NullReferenceException once it
		/// is dereferenced.
		/// </summary>
		internal static string ReplaceAnyWith(string text, char[] characters, char escape)
		{
			string result = "";

			for (int i=0;i < text.Length;i++)
			{
				char c = text[i];

				// The escape character is tested first, so it is doubled exactly once even when it
				// is also listed in characters.
				if (c == escape) {  result += escape;  }
				else
				{
					for (int j=0;j<characters.Length;j++)
					{
						if (c == characters[j]) {   result += escape; break;   }
					}
				}

				result += c;
			}

			return result;
		}

		/// <summary>
		/// Encode a string to be XML-safe. Escaped standard characters (like &lt; to &amp;lt; etc).
		/// It also transforms characters with a unicode higher than 127 to their &amp;#codepoint; representation
		/// which is XML/HTML safe.
		/// </summary>
		internal static string EscapeXml(string input)
		{
			// Null input returns null. Each code unit is examined once and its output is passed to
			// builder.JY. Surrogate pairs are the exception: they consume two units.
			if (input == null) { return null; }
			TextBuilder builder = new TextBuilder(input.Length);

			for (int i=0;i < input.Length;i++)
			{
				char c = input[i];

				if (c > 127)
				{
					// Code units 128-255, and any code unit above 127 in the last position, become
					// a decimal reference, e.g. 233 gives "&#233;".
					if (c < 256 || i >= input.Length - 1)			{  builder.JY("&#" + (int)c + ";"); }
					else if (i < input.Length - 1)
					{
						int next = input[i+1];
						// A high code unit that forms a valid surrogate pair with the next one is
						// passed through raw with its partner, and i++ skips the partner. Any
						// other code unit of 256 or more becomes a decimal reference of that
						// single UTF-16 unit.
						if (Char.IsSurrogatePair(c,(char)next)) { builder.JY(c).JY((char)next); i++;  }
						else								   { builder.JY("&#" + (int)c + ";");   }
					}
				}
				else
				{
					// Tab, LF and CR pass through. Any other code unit below 32 reaches the
					// switch, matches no case, and takes the default branch unchanged.
					if (c < 32 && (c == '\t' || c == '\n' || c == '\r') )   {  builder.JY(c);			}
					else switch (c)
					{
						// Inside a loop, continue within a switch moves on to the next loop
						// iteration, so each case ends the handling of this character.
						case '<'  : builder.JY("&lt;");   continue;
						case '>'  : builder.JY("&gt;");   continue;
						case '\'' : builder.JY("&apos;"); continue;
						case '"'  : builder.JY("&quot;"); continue;
						case '&'  : builder.JY("&amp;");  continue;
						// '=' has no special handling; it shares the default branch and passes
						// through as is.
						case '='  :
						default   : builder.JY(c);       continue;
					}
				}
			}
			return builder.ToString();
		}

		public static string GetResourceText(string name)
		{
			// Whatever GetSchema returns for the name, including null, is handed back unchanged.
			string schema = SchemaCache.GetDefault().GetSchema(name);

			string result = schema;
			return result;
		}

		/// <summary>
		/// Fills the optional parts array and records each query pair on item. parts[0] receives
		/// the path portion and parts[1] the fragment; a short or null array just skips those
		/// slots. Each query name is decoded and stored with "#" appended via TrySetAttribute. For
		/// "a.rsb?x=1&amp;y" this sets "x#" to the decoded "1" and "y#" to "".
		/// </summary>
		public static void ParseQueryParameters(string url, DataItem item, string[] parts)
		{
			string query = "";

			// parts[0] starts as the whole URL, so it still holds a value when there is no '?'.
			if (parts != null && parts.Length > 0)  {   parts[0] = url;   }

			int queryIndex = url.IndexOf('?');
			int hashIndex = url.IndexOf('#');

			// A fragment is taken only when '#' comes before '?' with at least one character
			// between. A '#' after the '?' is dropped from consideration here and stays inside the
			// query text.
			if (hashIndex != -1 && hashIndex + 1 < queryIndex)
			{
				string fragment = StringUtil.H(url,hashIndex+1,queryIndex);
				if (parts != null && parts.Length > 1)	{ parts[1] = fragment;  }
			}
			else   hashIndex = -1;

			if (queryIndex != -1)
			{
				if (parts != null && parts.Length > 0)
				{
					if (hashIndex != -1 && parts.Length > 1)   {   parts[0] = StringUtil.H(url,hashIndex+1,queryIndex);    }
					else                            {   parts[0] = StringUtil.H(url, 0,queryIndex);      }
				}

				query = StringUtil.JY(url, queryIndex + 1 );
				string[] pairs = query.Split('&');

				for (int i=0;i<pairs.Length;i++)
				{
					string pair = pairs[i];
					// The split count of 2 keeps any later '=' in the value: "k=a=b" gives name
					// "k" and raw value "a=b".
					string[] nameValue = pair.Split(new char[] { '=' }, 2);

					string name = ConversionHelper.TransformDefaultText(3, nameValue[0]);
					string value = "";

					// Pairs whose decoded name is empty, such as the empty piece from "?&x=1" or
					// "?=v", are skipped.
					if (!name.Equals(""))
					{
						if (nameValue.Length > 1)  {   value = ConversionHelper.TransformUtf8Text(3, nameValue[1]);    }
						item.TrySetAttribute(name + "#", value);
					}
				}
			}
		}

		internal static string GetTimestamp()
		{
			string result = "";

			// Local time in ISO-8601 form with the numeric UTC offset from "zzz", for example
			// "+02:00". The quoted 'T' is emitted literally.
			result = System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz");
			return result;
		}

		/// <summary>
		/// Builds a sorted query string from the attributes of an item
		/// </summary>
		internal static string BuildQueryString(DataItem item)
		{
			// Names are sorted before output, so the same attributes always give the same string
			// whatever order they were added in: names b and a come out as a=...&b=.... Only the
			// first value of each name is used, '&' is placed between pairs only, and both name
			// and value go through ConversionHelper.TransformDefaultTextMode with mode 3.
			TextBuilder builder = new TextBuilder();

			ObjectList names = item.MatchAttributeNames(null, false);
			names.Sort();

			for (int i=0;i<names.ItemCount();i++)
			{
				string name = (string)names.ItemAt(i);
				string value = item.GetFirstValue(name, false);

				if (i != 0) { builder.JY('&');  }
				builder.JY(ConversionHelper.TransformDefaultTextMode(3, name));
				builder.JY ('=');
				builder.JY(ConversionHelper.TransformDefaultTextMode(3, value));
			}

			return builder.ToString();
		}

		/// <summary>
		/// Creates the data source for the given URL
		/// </summary>
		public static DataSource CreateHandler(string basePath, string url)
		{
			// With a null context, ResolveHandler skips draft lookup, and CreateHandlerFor always
			// picks LibraryCommand for script URLs.
			DataSource source = ResolveHandler(null,basePath,url);
			return source;
		}

		public static DataSource CreateHandlerFor(RequestContext context, string url)
		{
			DataSource source = null;

			// LibraryCallCommand is chosen only when a context exists and its response is sticky.
			// A null context or a non-sticky response gives LibraryCommand.
			if (context == null || !context.GetResponse().IsSticky) {   source = new LibraryCommand(url);   }
			else                           {   source = new LibraryCallCommand(url);   }

			return source;
		}

		/// <summary>
		/// Given a URL, this method instantiates and returns the appropriate data source
		/// </summary>
		public static DataSource ResolveHandler(RequestContext context, string basePath, string url)
		{
			DataSource source = null;

			// Null or empty URLs fail fast with ScriptException rather than a null dereference
			// further down.
			if (url == null || url.Length <= 0) { throw new ScriptException("rsb:url_check", "The URL was null or empty."); }

			int queryIndex = url.IndexOf("?");
			int hashIndex = url.IndexOf("#");

			int endIndex = ((hashIndex != -1 && hashIndex < queryIndex) ? hashIndex : queryIndex );
			string lowerUrl = url.ToLower();

			// endIndex is -1 only when there is no '?', so this cut happens exactly when a '?'
			// exists. lowerUrl, which drives every scheme and extension test below, loses the
			// query, while url keeps it for the sources that are built.
			if (endIndex != -1) { lowerUrl = StringUtil.H(lowerUrl, 0, queryIndex); }

			if (context != null && context.GetResponse().IsDraft)
			{
				bool found = false;
				if (context.GetResponse().Category != null && context.GetResponse().Category.Length > 0)
				{
                    string resourcePath = ResolvePathAgainst(context.GetResponse().Category, lowerUrl);

                    FileHandle file = new FileHandle(resourcePath);
					if (file.Exists())
					{ 
						found = true; 
					}

				}

				if (!found)
				{
					string schema = SchemaCache.GetDefault().GetSchema(lowerUrl.ToUpper());
					if (schema != null)
					{
						url = "resource://" + url.ToUpper();
						lowerUrl = url.ToLower();
					}
				}
			}

			// Remote URLs are refused outright. This check runs before the scheme branches so http
			// and https never reach them.
			if (lowerUrl.StartsWith("http://") || lowerUrl.StartsWith("https://"))
			{
				throw new ScriptException("rsb:engine","This version of the MelmeTro Engine does not support remote (http) calls.");
			}

            if (lowerUrl.StartsWith("rsbcache://local/"))
            {
                source = new CachedFeedSource(url);
            }
            else if (lowerUrl.StartsWith("file://"))
			{
				string filePath = ResolveVirtualPath(context,basePath,lowerUrl.Substring("file://".Length));
				source = new FileFeedSource("file://" + filePath);
			}
			else if (lowerUrl.StartsWith("resource://"))
			{
				if (lowerUrl.EndsWith(".rsb") || lowerUrl.EndsWith(".rsd")) {   source = CreateHandlerFor(context,url);	}
				else                                            {	throw new ScriptException("rsb:call","Only .rsb resources can be executed using a resource:// call.");   }
			}
			else
			{
				// A URL without one of the five script extensions becomes an OperationCommand on
				// the raw url. A script URL is first resolved to a path, and CreateHandlerFor then
				// picks the command class.
				if (!lowerUrl.EndsWith(".rsb") && !lowerUrl.EndsWith(".rst") && !lowerUrl.EndsWith(".rsd") && !lowerUrl.EndsWith(".rsc")  && !lowerUrl.EndsWith(".rse"))
				{   source = new OperationCommand(url);   }
				else
				{
					string path = ResolveVirtualPath(context,basePath,url);
					if (source == null) { source = CreateHandlerFor(context,path); }
				}
			}

			return source;
		}

		/// <summary>
		/// returns the directory path for a given ouput file
		/// </summary>
		public static string GetFullDirectory(string path)
		{
			string directory = path;
			// Path.GetDirectoryName drops the last segment, and GetFullPath then makes the
			// remainder absolute against the process's current directory.
			directory = System.IO.Path.GetDirectoryName(path);
			directory = System.IO.Path.GetFullPath(directory);

			string result = directory;
			return result;
		}

		/// <summary>
		/// Returns the full url for this request
		/// </summary>
		public static string GetCurrentBaseUrl()
		{
			string url = "";
			if (ProviderFactory.Create() != null)
			{
				try
				{
					ApplicationInfo info = ProviderFactory.Create().l();

					UriParts uri = new UriParts(info.c());
					string port = uri.IsDefaultPort() ? "" : ":" + uri.Port();

					url = uri.Scheme() + "://" + uri.Host() + port + uri.AbsolutePath();
				}
				catch(System.Exception) 
				{
				}
			}
			return url;
		}

		public static string TryExecute(string path)
		{
			// RoutingFileService gets a null context here. Any exception from GetParentPath is
			// swallowed and the method returns null.
			DirectoryFileService service = new RoutingFileService(null);

			try 
			{
				return service.GetParentPath(path);
			}
			catch (System.Exception) 
			{
			}

			return null;

		}

		/// <summary>
		/// Reads the entire contents of a file, returning them as a string.
		/// </summary>
		/// <param name="request">The request the file is read for, if any.</param>
		/// <param name="path">The full path to the file to read.</param>
		/// <param name="useDefaultEncoding">If true, decodes the file with the default encoding, otherwise as UTF-8.</param>
		/// <returns>The file, read in, as a string.</returns>
		public static string ReadFileContent(CommandRequest request, string path, bool useDefaultEncoding)
		{
			// Streams the file through RoutingFileService in 10240-byte blocks and decodes each
			// block on its own, using the default encoding or UTF-8 as requested. A non-null
			// request must be a ScriptCaller, or the cast throws InvalidCastException. IOException
			// is wrapped in a ScriptException naming the path, and other exceptions propagate. The
			// stream is closed in finally, and errors from Close are ignored.
			string content = "";
			Stream stream = null;

			try
			{
				RequestContext context = null;

				if (request != null)   {  context = ((ScriptCaller)request).GetContext(); }

				IFileService service = new RoutingFileService(context);
				stream = service.OpenRead(path,"r",false);

				byte[] buffer = new byte[10240];
				int read = 0;
				string chunk = null;

				while ((read = stream.Read(buffer,0,10240)) > 0)
				{
					if (useDefaultEncoding) {   chunk = ConversionHelper.DecodeDefaultRange(buffer,0,read);  }
					else   {   chunk = ConversionHelper.DecodeUtf8Range(buffer,0,read); }
					content += chunk;
				}
			}
			catch (System.IO.IOException ex)
			{
			   throw new ScriptException("CRSBUtils","Could not read the file " + path + ". " + CodedException.MessageOf(ex));
			}
			finally
			{
				try
				{
					if (stream != null) { stream.Close(); }
				}
				catch (System.Exception)
				{
				}
			}

			return content;
		}

		/// <summary>
		/// Reads the entire contents of a file as UTF-8 text.
		/// </summary>
		/// <param name="request">The request the file is read for, if any.</param>
		/// <param name="path">Path to the file to read.</param>
		/// <returns>A string representing the contents of the file</returns>
		public static string ReadFile(CommandRequest request, string path)
		{
			// Fixed to UTF-8 decoding by passing false.
			string content = ReadFileContent(request,path,false);
			return content;
		}


		public static string GetFileNameResolved(string path)
		{
			HeaderSource source = ProviderFactory.Create();
			// A "~" path is mapped through the provider's l method first, but only when a provider
			// exists. Path.GetFileName then keeps only the last segment, e.g. "dir/report.rsb"
			// gives "report.rsb".
			bool isAppRelative = source != null && path.StartsWith("~");

			if (isAppRelative) { path = source.l(path); }

			path = System.IO.Path.GetFileName(path);
			return path;
		}

		/// <summary>
		/// Returns the full path for a file path
		/// </summary>
		public static string GetFullFilePath(string path)
		{
			// A relative path is made absolute against the process's current directory.
			path = System.IO.Path.GetFullPath(path);
			string result = path;

			return result;
		}

		internal static int ParseIntOrZero(string value)
		{
			int result = 0;
			// int.Parse throws on null, non-numeric text and overflow, and each of these yields 0
			// here: "12" gives 12, while "abc" and "99999999999" both give 0, the same as the
			// input "0".
			try { result = int.Parse(value)  ; } catch( System.Exception) {}
			return result ;
		}

		/// <summary>
		/// Returns a generated resource name and extension given a source resource and an extension
		/// </summary>
		/// <param name="source">A string that represents the source resource.</param>
		/// <param name="extension">A string representing the new extension.</param>
		/// <returns>A string containing the generated resource name.</returns>
		public static string ChangeExtension(string source, string extension)
		{
			string result = null;
			// The directory part is always dropped because GetFileNameResolved returns a bare file
			// name. Only names ending in lower-case ".rsb" produce a result, and every other name
			// returns null. The Length-4 bound matches the length of ".rsb".
			string fileName = GetFileNameResolved(source);

			if (fileName != null && fileName.EndsWith(".rsb"))
			{
				result = StringUtil.H(fileName,0,fileName.Length-4) + "." + extension;
			}
			return result;
		}

		/// <summary>
		/// Returns a copy of a string with any querystring parameters removed
		/// </summary>
		public static string StripQuery(string url)
		{
			// Only '?' is looked for, so a '#' fragment before the query is kept, and a fragment
			// without a query is left in place.
			int queryIndex = url.IndexOf("?");
			if (queryIndex != -1) {   url = StringUtil.H(url,0,queryIndex);	}
			return url;
		}



		internal static string EncodeValue(string value)
		{
			// Both EncodeValue and DecodeValue are thin wrappers over ConversionHelper with fixed
			// mode numbers: 8 with the Mode variant here, 1 with TransformDefaultText below.
			string result = ConversionHelper.TransformDefaultTextMode(8, value);
			return result;
		}

		internal static string DecodeValue(string value)
		{
			string result = ConversionHelper.TransformDefaultText(1, value);
			return result;
		}


		/// <summary>
		/// Lowers ASCII capitals and keeps letters and digits. Any other character, including '_',
		/// makes the whole result null, and an empty input returns "". "Item42" gives "item42",
		/// "my_item" gives null. NormalizeItemName accepts '_' and throws instead.
		/// </summary>
		public static string NormalizeIdentifier(string name)
		{
			if (name == null) { return null; }

			string result = "";

			for (int i=0;i<name.Length;i++)
			{
				char c = name[i];

				if (c >= 'A' && c <= 'Z') {   result += (char)(c + 32);   }
				else if ((c >= 'a' && c <= 'z')  || (c >= '0' && c <= '9')) {	result += c;	    }
				else {	return null; }
			}

			return result;
		}

		internal static bool IsInteger(string value)
		{
			bool result = false;
			// True only when int.Parse succeeds, which allows surrounding whitespace and a sign,
			// so " -5 " counts as an integer and "1.5" does not.
			try {    int.Parse(value);  result = true; } catch( System.Exception) {   }
			return result;
		}

		internal static bool HasValue(string value)
		{
			bool result;
			// The opposite of IsNullOrEmpty.
			if (value == null || value.Equals(""))  {   result = false; }
			else                            {   result = true;}
			return result;
		}

		// Takes a string and attempts to parse it as an item identifier
		internal static ItemOptions ParseUri(string value)
		{
			// keepCase false means capitals outside an alias are lowered, so "Ns:Field" gives Tag
			// "ns" and Value "field".
			ItemOptions options = ParseUriWithCase(value, false);
			return options;
		}

		internal static ItemOptions ParseUriWithCase(string value, bool keepCase)
		{
			ItemOptions options = ParseUriParts(value, keepCase);
			return options;
		}

		internal static ItemOptions ParseUriParts(string value, bool keepCase)
		{
			if (value == null || value.Equals("")) { return null; }

			char[] buffer = new char[value.Length];
			int length = 0;

			ItemOptions options = new ItemOptions();
			int state = EngineHelpers.StateStart;

			for (int i=0;i<value.Length;i++)
			{
				char c = value[i];

				if ((c >= 'a' && c <= 'z') || c == '_' || c == '-' || c=='@')  // lower-case
				{
					// '@' is special only at index 0, where it switches to alias mode and sets
					// IsHidden. Anywhere else it is an ordinary value character.
					if (i==0 && c =='@') {  state = EngineHelpers.StateAlias; options.IsHidden = true; }
					else
					{
						// After '#' only digits may follow, so letters, '_', '-' and '*' in the
						// end state reject the whole input.
						if (state == EngineHelpers.StateEnd) {   return null;    }
						buffer[length++] = c;
					}
				}
				else if (c >= 'A' && c <= 'Z')    // upper-case
				{
					if (state == EngineHelpers.StateEnd) {   return null;    }
					// In alias mode capitals are kept as typed, because the alias text is parsed
					// again by ParseUri at the end, and that parse does the lowering.
					if (state != EngineHelpers.StateAlias) {	buffer[length++] = (keepCase ? c : (char)( c + 32)); }
					else { 	buffer[length++] = c;  }
				}
				else if (c >= '0' && c <= '9')    // is digit
				{
					// Digits are accepted in every state, which is what lets the position after
					// '#' be collected.
					buffer[length++] = c;
				}
				else if (c == ':')  // end of prefix
				{
					// Only one ':' is allowed, from the start or alias state; a second ':' returns
					// null. An empty prefix, as in ":x", leaves Tag null.
					if (state != EngineHelpers.StateStart && state != EngineHelpers.StateAlias) {   return null;    }

					options.Tag = (length>0 ? new string(buffer,0,length) : null);
					length=0;
					state = EngineHelpers.StateNamespace;
				}
				else if (c=='#')
				{
					// Inside an alias, '#', '*' and other characters are collected literally and
					// judged by the recursive parse at the end.
					if (state == EngineHelpers.StateAlias) {  buffer[length++] = c; continue;    }

					// '#' needs a value before it, may appear only once, and is refused after a
					// '*', so "a*#1" returns null.
					if (length==0) { return null; }
					if (state==EngineHelpers.StateEnd) {   return null;   }
					if (options.IsEnabled) {   return null;    }

					options.Value = new string(buffer,0,length);
                    options.IsRequired = true;
					length=0;
					state=EngineHelpers.StateEnd;
				}
				else if (c=='*')
				{
					if (state == EngineHelpers.StateEnd) {   return null;    }
					if (state == EngineHelpers.StateAlias) {  buffer[length++] = c; continue;    }

					// '*' stays part of the value text and marks the options as enabled.
					options.IsEnabled = true;
					buffer[length++] = c;
				}
				else
				{
					if (state == EngineHelpers.StateAlias)
					{
						buffer[length++] = c;
						continue;
					}
					return null;
				}
			}

			if (length > 0)
			{
				if (state == EngineHelpers.StateAlias)
				{
					// The alias body is parsed recursively, and its Value is prefixed with '@':
					// "@Abc" gives Value "@abc".
					ItemOptions alias = ParseUri(new string(buffer,0,length));
					if (alias == null) { return null; }

					options.Value = '@' + alias.Value;
				}
				else if (state == EngineHelpers.StateEnd)
				{
					options.Label = new string(buffer,0,length);
					// The digits after '#' must parse to a non-zero int: "field#0" returns null.
					try {   options.Position = int.Parse(options.Label);  if(options.Position == 0) { return null; }  } catch(System.Exception) { return null; }
				}
				else
				{
					options.Value = new string(buffer,0,length);
				}
			}

			// Input that ends without a value, such as "ns:", returns null.
			if (options.Value != null)
			{
				options.Name = (options.Tag != null ? options.Tag + ":" : "");
				options.Name += options.Value;
				options.Name += (options.Label != null ? "#" + options.Label : "");

				return options;
			}

			return null;
		}

		/// <summary>
		/// Validates name and transforms it into a rsb name.
		/// </summary>
		/// <returns>The RSB name.</returns>
		internal static string NormalizeItemName(string name)
		{
			// Lowers ASCII capitals and keeps lower-case letters, digits and '_'. Each kept
			// character is passed to builder.JY. Null, empty or any other character throws
			// ScriptException, so "My_Item2" gives "my_item2" and "my-item" throws.
			TextBuilder builder = new TextBuilder();

			if (name == null || name.Equals("")) {  throw new ScriptException("rsb:name_check", "The item name was null or empty."); }

			for (int i=0;i<name.Length;i++)
			{
				char c = name[i];

				if (c >= 'A' && c <= 'Z') {   builder.JY( (char)( c +32) );    }
				else if ((c >= 'a' && c <= 'z')  || (c >= '0' && c <= '9')) {	builder.JY( c );  }
				else if (c == '_') {	builder.JY(c);	}
				else	throw new ScriptException("rsb:name_check", "The item name '" + name + "' is not a valid MelmeTro item name.");
			}

			string text = builder.ToString();
			string result = text;

			return result;

		}

		/// <summary>
		/// Lists the entries of a path that match a pattern.
		/// </summary>
		public static ObjectList FilterItems(string path, string pattern)
		{
			ObjectList matches = new ObjectList();
			FileHandle file = new FileHandle(path);
			// A null listing gives an empty list. Matches keep the order in which ListEntries
			// returned them.
			string[] entries = file.ListEntries();

			if (entries != null)
			{
				for (int i=0;i<entries.Length;i++)
				{
					string entry = entries[i];
					if (WildcardMatcher2.IsMatch(entry,pattern)) { matches.Add(entry); }
				}
			}

			ObjectList result = matches;
			return result;
		}

		// Resolves a path against the application root or the current request
		public static string ResolvePath(RequestContext context, string path)
		{
			// Null or empty input returns "". A "~" path is mapped by the provider when one
			// exists, or else resolved with ResolveVirtualPath against the value
			// context.nameStack.Jv() gives. Other non-http paths are resolved the same way when a
			// context exists. Any non-http result still relative is then made absolute against the
			// current directory.
			string result = path;

			if (result != null && result.Length > 0)
			{
				if (result[0] == '~')   // if the path starts from a non-root web app path then make it relative to the app root
				{
					HeaderSource source = ProviderFactory.Create();
					if (source != null) { result = source.l(result); }
					else
					{
						if (context != null)     { result = ResolveVirtualPath(context,(string)context.nameStack.Jv(),result); }
					}
				}
				else if (context != null && !path.StartsWith("http://") && !path.StartsWith("https://"))
				{
					 result = ResolveVirtualPath(context,(string)context.nameStack.Jv(),result);
				}

				 if (!path.StartsWith("http://") && !path.StartsWith("https://") && !System.IO.Path.IsPathRooted(result))
				{
					result = System.IO.Path.GetFullPath(result);
				}
				 return result;

			}

			return "";
		}

		/// <summary>
		/// Extracts a path from an input file path
		/// </summary>
		public static string StripAppRoot(string path)
		{
			// The root comes from the provider's l("~") or, without a provider, from
			// DataConnection.GetProviderVersion(). The pieces StringUtil.H and StringUtil.JY give
			// around the root's first occurrence are joined. When the root is non-empty but absent
			// from path, the initial "" is returned, not path. An empty root returns path
			// unchanged.
			string result = "";
			HeaderSource source = ProviderFactory.Create();

			if (path.Length > 0) 
			{ 
				string root = "";

				if (source != null)  {  root = source.l("~");   }
				else           {    root = DataConnection.GetProviderVersion();  }

				if (root.Length > 0)
				{
					int rootIndex = path.IndexOf(root);
					if (rootIndex != -1)	{    result = StringUtil.H(path,0,rootIndex) + StringUtil.JY(path,rootIndex+root.Length); }
					return result;
				}
				else { return path; }
			} 
			else  { return result; }
		}

		public static string ResolvePathAgainst(string basePath, string path)
		{
			// A null context means a "~" path is handled only when a provider exists.
			string result = ResolveVirtualPath(null,basePath,path);
			return result;
		}

// The path is either an app-relative path starting with the "~" symbol, or an absolute path. Everything else is assumed to be relative.
		public static string ResolveVirtualPath(RequestContext context, string basePath, string path)
		{
			// A null path returns null, while an empty path throws IndexOutOfRangeException at
			// result[0].
			string result;

			if (path == null) {	return null; }
			result = path;

			if (result[0] == '~')   // a relative app path ...
			{
				HeaderSource source = ProviderFactory.Create();
				if (source != null)
				{
					string query = "";
					int queryIndex = -1;
					// The query is split off before the provider's l mapping and appended
					// afterwards, so only the path part is mapped.
					if ((queryIndex = result.IndexOf("?")) != -1)
					{
						query = StringUtil.JY(result,queryIndex);
						result = StringUtil.H(result,0,queryIndex);
					}

					result = source.l(result);
					result+=query;
					return result;
				}
				else if (context != null  && path.Length > 1) { return ResolveVirtualPath(context, context.response.Mode, path.Replace("~/","")); }
			}

			// Rooted paths and an empty basePath leave the path as it came in; only relative paths
			// are joined to basePath.
			if (!System.IO.Path.IsPathRooted(path) && !IsNullOrEmpty(basePath))
			{
				result = System.IO.Path.Combine(basePath,path);
			}

			return result;
		}

		public static string ToForwardSlashes(string path)
		{
			string result = path.Replace("\\","/");
			return result;
		}

		/// <summary>
		/// Builds a space-led string of xmlns declarations for the attribute prefixes of item. A
		/// prefix is skipped when it is "rss" or when namespaces.JY returns non-null for it.
		/// Otherwise the namespace is the fixed dataservices one when useDataServices is set, or
		/// else the item's hash attribute for that prefix. A null namespace falls back to a fixed
		/// anonymous namespace. The same text is passed to namespaces.Ji and appended to the
		/// result.
		/// </summary>
		public static string AddXmlNamespaces(DataItem item, NameTable namespaces, bool useDataServices)
		{
			string result="";
			NamespaceDeclaration declaration = new NamespaceDeclaration();

// Find what extenions will be used for serialization (e.g. a, b, c)
			ObjectList names = item.MatchAttributeNames(null,false);

			int i=0;
			for (i=0;i<names.ItemCount();i++)
			{
				string name = (string)names.ItemAt(i);
				int colonIndex = 0;

				if ((colonIndex = name.IndexOf(":")) != -1)
				{
					string prefix = StringUtil.H(name,0,colonIndex);
					if (prefix.Equals("rss") || namespaces.JY(prefix) != null)  {   continue;  }

					string uri = "";
					if (useDataServices) {   uri = "http://schemas.microsoft.com/ado/2007/08/dataservices";    }
					else   {   uri = item.GetHashAttribute(prefix);   }

					if (uri != null)
					{
						declaration.Declare(prefix,uri);
						namespaces.Ji(prefix,declaration.Declaration);
						result = result + " " + declaration.Declaration;
					}
					else
					{
					   namespaces.Ji(prefix, "xmlns:" + prefix + "=\"http://www.feedengine.example/ns?RsbOps/v2/anonymous/\"");
						result = result +  " xmlns:" + prefix + "=\"http://www.feedengine.example/ns?RsbOps/v2/anonymous/\"";
					}
				}
				else
				{
					// Names without a colon share the single "x" prefix, declared only while
					// namespaces.JY("x") returns null.
					if (namespaces.JY("x") == null)
					{
						namespaces.Ji("x", "xmlns:x=\"http://www.feedengine.example/ns?RsbOps/v2/anonymous/\"");
						result +=  " xmlns:x=\"http://www.feedengine.example/ns?RsbOps/v2/anonymous/\"";
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Splits a string by a set of tokens.
		/// </summary>
		/// <param name="text">The string to split.</param>
		/// <param name="tokens">A string of tokens representing the characters to split strings on.</param>
		public static ObjectList SplitTokens(string text, string tokens)
		{
			// A null tokens string defaults to space, comma and tab. A null text throws
			// NullReferenceException.
			if (tokens == null)  {   tokens = " ,\t";              }

			ObjectList parts = new ObjectList();
			string current = "";

			for (int i=0; i<text.Length; i++)
			{
				char c = text[i];

				int tokenIndex=0;

				for (tokenIndex=0;tokenIndex<tokens.Length;tokenIndex++)
				{
					char token = tokens[tokenIndex];

					if (c == token)
					{
						// Runs of separators never produce empty entries, because a piece is added
						// only when non-empty. Each piece is trimmed, so "a, b,,c" gives "a", "b",
						// "c".
						if (!current.Equals("")) {   parts.Add(current.Trim());  current = "";   }
						break;
					}
				}

				// tokenIndex reaching tokens.Length means the character matched no separator.
				if( tokenIndex == tokens.Length ) { current = current + c;   }
			}

			if (!current.Equals("")) { parts.Add(current.Trim()); }

			ObjectList result = parts;
			return result;
		}

		/// <summary>
		/// Set the content type of an HTTP result, based on its operation code or name
		/// </summary>
		internal static void SetContentType(RequestContext context)
		{
			string format;

			// Nothing happens when there is no item "", or when PublishedAt is already set on the
			// response.
			if (context.GetItem("") == null) { return; }

			if (context.response.PublishedAt != null) {   return;     } // client defined this, so lets not over-write this...

			format = context.response.Author;

			// The response Author value selects the Content-Type by case-sensitive comparison. A
			// null or unlisted format leaves the header unchanged.
			if (format != null)
			{
				if (format.Equals("rss"))                                            {   context.GetItem("").SetAttribute("Content-Type","application/xml");	  }
				else if (format.Equals("json")         || format.Equals("odata_json") || format.Equals("dsdefault_json") ||
						 format.Equals("odata_action_json")) {   context.GetItem("").SetAttribute("Content-Type","application/json;charset=utf-8");	 }
				else if (format.Equals("jsonp"))                                     {   context.GetItem("").SetAttribute("Content-Type","application/javascript");	 }
				else if (format.Equals("atom")         || format.Equals("odata") || format.Equals("odata_action"))   {   context.GetItem("").SetAttribute("Content-Type","application/atom+xml;charset=utf-8");	 }
				else if (format.Equals("html")         || format.Equals("phone") || format.Equals("phoneinfo"))   {   context.GetItem("").SetAttribute("Content-Type","text/html");	 }
				else if (format.Equals("csv"))                                       {   context.GetItem("").SetAttribute("Content-Type","application/vnd.ms-excel");	 }
				else if (format.Equals("tsv"))                                       {   context.GetItem("").SetAttribute("Content-Type","text/tsv");	 }
				else if (format.Equals("infoxml")      || format.Equals("dsmetadata")  || format.Equals("dsdefault"))   {   context.GetItem("").SetAttribute("Content-Type","application/xml");	 }
				else if (format.Equals("iqy"))                                       {   context.GetItem("").SetAttribute("Content-Type","application/force-download");	 }
				else if (format.Equals("wsdl"))                                      {   context.GetItem("").SetAttribute("Content-Type","text/xml");	 }
				else if (format.Equals("soap"))                                      {   context.GetItem("").SetAttribute("Content-Type","text/xml");	 }
			}
		}

		/// <summary>
		/// Decodes a parameter value
		/// </summary>
		public static string DecodeParameter(string value)
		{
			string result;

			// Null and empty values are returned as they came in. DecodeParameter uses
			// TransformUtf8Text and DecodeFormValue uses TransformUtf8TextMode, both with mode 3.
			if (value == null || value.Length <= 0)  {	result = value;   }
			else                              {	result = ConversionHelper.TransformUtf8Text(3, value);    }

			return result;
		}

		/// <summary>
		/// Decodes a form value
		/// </summary>
		public static string DecodeFormValue(string value)
		{
			string result;

			if (value == null || value.Length <= 0)  {	result = value;   }
			else                              {	result = ConversionHelper.TransformUtf8TextMode(3, value);    }

			return result;
		}

		/// <summary>
		/// Strips the namespace prefix from a name. ns:Field1 -> Field1
		/// </summary>
		public static string StripNamespacePrefix(string name)
		{
			string localName = name;

			// The cut point is the first colon, at colonIndex+1. A name without a colon is
			// returned as is, and a null name throws NullReferenceException.
			int colonIndex = name.IndexOf(":");
			if (colonIndex > -1) {  localName = StringUtil.JY(name,colonIndex+1);   }

			string result = localName;
			return result;
		}

		public static bool ParseFunctionArguments(string expression, DataItem item)
		{
			bool result = false;

			if (expression == null) { return false; }

			// Uses the last '(' and the last ')'. It returns true whenever they enclose at least
			// one character, and false without assigning anything otherwise.
			int index = expression.LastIndexOf("(");
			int closeIndex = expression.LastIndexOf(")");

			if (index != -1 && closeIndex != -1 && closeIndex > (index+1))
			{
				result = true;

				string arguments = StringUtil.H(expression, index + 1, closeIndex-1 );

				// Every single quote is removed before splitting, so a='1',b=2 becomes a=1,b=2,
				// and a comma inside quotes still splits.
				if (arguments.IndexOf('\'') != -1)
				{
					string[] pieces = arguments.Split('\'');
					arguments = "";

					for (int p = 0; p < pieces.Length; p++) {	 arguments = arguments + pieces[p]; }
				}

				string[] pairs = null;
				if (arguments.IndexOf(',') > -1) { pairs = arguments.Split(','); }
				else					  { string[] single = {arguments}; pairs = single;   }

				for (int i=0; i < pairs.Length; i++)
				{
					// Each piece is split at its first '=' with no trimming, so "a = 1" assigns
					// name "a " the value " 1". A piece without '=' is assigned under
					// "_defaultVALUE".
					index = pairs[i].IndexOf("=");
					if (index != -1) {   item.AssignAttribute(pairs[i].Substring(0, index), pairs[i].Substring(index+1));  }
					else {  item.AssignAttribute("_defaultVALUE", pairs[i]); }
				}
			}
			return result;
		}

		public static void MapOdataProperties(RequestContext context, DataItem item, string data, bool isFeed)
		{
			// Null or empty data does nothing. A parse ScriptException is passed to
			// context.engineOptions.Jf under "InvalidPOSTData", and prefix mapping still runs.
			if (data != null && !data.Equals(""))
			{
			  try
			  {
				  if (isFeed) {   new FeedItemParser().ParseFeed(item,data); }
				  else  {    new FeedParser().ParseItem(item,data); }
			  }
			  catch (ScriptException ex) {   context.engineOptions.Jf("InvalidPOSTData", ex); }

			// Let's turn the odata virtual column qualifiers into something else
			  try
				{
					ArrayListEnumerator prefixes =  GetRootNode(item.GetExtraAttributes());

					while (prefixes.HasMore() )
					{
						string prefix = (string)prefixes.NextItem();

						string uri = item.GetHashAttribute(prefix);

						// For a prefix whose hash attribute is the dataservices namespace, each
						// attribute named "prefix:..." has its values collected. SelectAttributes
						// is then called on the prefixed name, and the same values are assigned
						// under the unprefixed name. Only ScriptException is caught, and it is
						// passed to Jf under "FailedToMapOdataProperties".
						if (uri.Equals("http://schemas.microsoft.com/ado/2007/08/dataservices"))
						{
							ObjectList names = item.GetAttributeValues("*");
							for(int i=0; i < names.ItemCount(); i++)
							{
								string name = (string)names.ItemAt(i);

								if (name.StartsWith(prefix + ":"))
								{
								   ObjectList values = item.CollectValues(name, false);
								   string localName = StringUtil.JY(name, prefix.Length + 1);
								   item.SelectAttributes(name);
								   item.AssignAttributeValues(localName, values);
							   }
							}
						}
					}
				}
				catch (ScriptException ex) {   context.engineOptions.Jf("FailedToMapOdataProperties", ex); } // if we fail on this never mind, just move on...
			 
			}

		}

		/// <summary>
		/// Matches a string against a wildcard pattern in a case-insensitive manner.
		/// </summary>
		public static bool EqualsIgnoreCase(string value, string pattern)
		{
			 // A wildcard match through WildcardMatcher2, not plain equality. Both sides are
			 // lower-cased first, and a null argument throws.
			 bool result = WildcardMatcher2.IsMatch( value.ToLower(), pattern.ToLower() );
			 return result;
		}

		public static bool GetDefaultFlag()
		{
			// Always returns false.
			bool flag = false;

			bool result = flag;
			return result;
		}

		public static ArrayListEnumerator GetRootNode(NameTable table)
		{
			// MapOdataProperties uses this to walk the prefixes of an item's extra attributes
			// table.
			ArrayListEnumerator result = table.JX();
			return result;
		}

		/// <summary>
		/// States for ParseUriParts: Start before any ':', Namespace after ':', End after '#',
		/// Alias after a leading '@'. The four values must stay distinct for the comparisons there
		/// to work.
		/// </summary>
		internal static int StateEnd = 2;
		internal static int StateNamespace = 1;
		internal static int StateAlias = 3;
		internal static int StateStart = 0;
		/// <summary>
		/// Format selectors for FormatOperationName; any other int makes that method return null.
		/// </summary>
		internal static int FormatOps = 0;
		internal static int FormatColon = 1;
		public static bool EnableTracing = false;
		internal static NameTable SharedParams = new NameTable();
		internal static ObjectList ReservedNames = new ObjectList();
	}

}
