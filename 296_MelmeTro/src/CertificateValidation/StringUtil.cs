using System;
using System.IO;
using System.Text.RegularExpressions;
using MelmeTro;

namespace CertificateValidation
{
	// Class: StringUtil
	// 
	// Provides various utility methods useful for code inside the MelmeTro
	// engine.
	internal sealed class StringUtil
	{
		internal static int StateIndex = 2;
		internal static int StateName = 1;
		internal static int StateReference = 3;
		internal static int StateStart = 0;
		internal static int OutputNamespace = 0;
		internal static int OutputClean = 1;
		public static bool Enabled = false;
		internal static AttributeTable sharedAttributes = new AttributeTable();
		internal static DigestList sharedDigests = new DigestList();
		private static string mobileAgentPattern = ".*(android|avantgo|blackberry|blazer|compal|elaine|fennec|hiptop|iemobile|ip(hone|od|ad)|iris|kindle|lge |maemo|midp|mmp|opera m(ob|in)i|palm( os)?|phone|p(ixi|re)\\/|plucker|pocket|psp|symbian|treo|up\\.(browser|link)|vodafone|wap|windows (ce|phone)|xda|xiino).*";
		private static string mobileVendorPattern = "(htc|lg|mot|nokia|samsun|sonyer|zte).*";
		private static System.Text.RegularExpressions.Regex mobileAgentRegex = null;
		private static System.Text.RegularExpressions.Regex mobileVendorRegex = null;

		public static bool IsNullOrEmpty(string value)
		{
			bool result = (value == null || value.Length <= 0);
			return result;
		}

		public static string ToOpsNamespace(string fqop)
		{
			string result = ConvertFqop(fqop, OutputNamespace);
			return result;
		}

		public static string ToCleanName(string fqop)
		{
			string result = ConvertFqop(fqop, OutputClean);
			return result;
		}

		// Property: FQOP2CSOp
		// Returns a C# namespace of the object from a FQN
		// 
		// Parameters:
		//	fqop	The FQOP
		//	type	The output type.  0=Namespace, 1=Clean
		//
		// Returns:
		//	<string>	The C# namespace
		internal static string ConvertFqop(string fqop, int type)
		{
			// Returns null for null or empty input, and also for any name that holds a dot, starts
			// with an upper-case letter or has no upper-case letter after the first character.
			if (fqop == null || fqop.Length == 0)
				return null;

			int dot = fqop.LastIndexOf('.');

			char[] chars = fqop.ToCharArray();
			if (dot != -1 || (chars[0] >= 'A' && chars[0] <= 'Z'))
				return null;

			// The split is the first upper-case letter. For "fooBar" it is 1 less than the length
			// of "foo", so split is 3 and the prefix is "foo" while the tail is "Bar".
			int split = -1;
			for (int i = 0; i < chars.Length; i++)
			{
				char c = chars[i];
				if (c >= 'A' && c <= 'Z')
				{
					split = i;
					break;
				}
			}

			if (split == -1 || split == 0)
				return null;

			// Subtracting 32 upper-cases the first char only when it is an ASCII lower-case
			// letter. The earlier checks rule out 'A'-'Z', but a digit or symbol would still be
			// shifted.
			chars[0] = (char) (chars[0] - 32);

			if (type == OutputNamespace)
			{
				// With "fooBar" this gives "FooOps.Bar" in namespace mode. In clean mode it gives
				// "foo:bar".
				return (new string(chars, 0, split)) + "Ops." +
	TextHelper.Us(fqop, split);
			}
			else if (type == OutputClean)
			{
				return (new string(chars, 0, split)).ToLower() + ":" +
	TextHelper.Us(fqop, split).ToLower();
			}
			else
			{
				return null;
			}
		}

		public static string FromOpsName(string name, int formatType)
		{
			string result = name;

			string[] parts = TextHelper.UM(name, ".");
			if (parts.Length > 1)
			{
				// This reverses ToOpsNamespace by taking the segment before the last dot.
				// "X.FooOps.Bar" becomes "fooBar".
				int opsIndex = parts[parts.Length - 2].IndexOf("Ops");
				if (opsIndex != -1)
				{
					char[] chars = parts[parts.Length - 2].Substring(0, opsIndex).
	ToCharArray();
					// Adding 32 lower-cases the first char, turning "Foo" back into "foo". A
					// single-character prefix is left unchanged.
					if (chars.Length > 1 && chars[0] >= 'A' && chars[0] <= 'Z')
					{
						chars[0] = (char) (chars[0] + 32);
						result = (new string(chars)) + parts[parts.Length - 1];
					}
				}
			}

			int formatterIndex = 0;
			// Only format types 2, 3 and 4 strip the formatter namespace prefix. The rest of the
			// name is lower-cased.
			if ((formatType == 2 || formatType == 3 || formatType == 4) && ((formatterIndex =
	result.IndexOf("MelmeTro.Formatters.")) != -1))
			{
				result = TextHelper.Us(result, formatterIndex + "MelmeTro.Formatters.".Length).
	ToLower();
			}

			return result;
		}

		// Method: LogTransaction
		// 
		// Creates a log transaction that represents an item.
		// 
		// Parameters:
		//	row	Row being transacted with.
		//	trans	Tranaction being logged
		internal static void LogTransaction(string row, vT trans)
		{
			if (row == null || trans == null)
				return;

			if (trans.d == null)
				trans.d = "";
			// Each logged row is appended after a tab, so the buffer grows with every call and
			// keeps all earlier rows.
			trans.d = trans.d + "\t" + row;
		}

		// Method: FindString
		// 
		// Searches the inidicated buffer for the string. Ignores
		// capitalization.
		//
		// Parameters:
		//	str	String to find
		//	trans	Transaction buffer
		//
		// Returns:
		//	bool	True if found, False otherwise
		internal static bool FindString(string str, vT trans)
		{
			if (str == null || trans == null || trans.d == null)
				return false;

			string buffer = trans.d.ToLower();
			if (buffer.IndexOf(str.ToLower()) != -1)
				return true;
			else
				return false;
		}

		// Method: MyReplace
		// 
		// Puts the escape char in front of each listed char and in front
		// of the escape char itself.
		// 
		// Parameters:
		//	text	Text
		//	repChars	List of chars to escape
		//	escChar	The char to put in front of replaced chars  
		//
		// Returns:
		// 	string	New text.
		internal static string EscapeChars(string text, char[] repChars, char escChar)
		{
			string result = "";

			// Strings are concatenated char by char, so the cost is quadratic in the text length.
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];

				// The escape char itself is always doubled, even when it is not listed in
				// repChars. This keeps escaped output reversible.
				if (c == escChar)
				{
					result = result + escChar;
				}
				else
				{
					for (int j = 0; j < repChars.Length; j++)
					{
						if (c == repChars[j])
						{
							result = result + escChar;
							break;
						}
					}
				}

				result = result + c;
			}

			return result;
		}

		// Method: XMLEncode
		// 
		// Usually in URL's (.com/bob?name=<text>) you want to make sure to encode
		// it to protect against XSS attacks. For example, <text> might be:
		// <script>alert(javascript)</script>
		//
		// What this will encode that to is:
		//
		// &lt;script&gt;alert(javascript)&lt;/script&gt;
		//
		// Parameters:
		//	input	The string to encode
		//
		// Returns:
		//	string	The encoded string. If input was null, then null is 
		//			returned.
		internal static string XmlEncode(string input)
		{
			if (input == null)
				return null;

			InfoBuilder builder = new InfoBuilder(input.Length);
			int i;
			char c, next;

			for (i = 0; i < input.Length; i++)
			{
				c = input[i];

				// Chars from 128 to 255 become numeric references such as "&#233;". A higher char
				// becomes a reference too when it is the last char or not part of a surrogate
				// pair. A valid surrogate pair is copied through raw as two chars.
				if (c > 127)
				{
					if (c < 256 || i >= input.Length - 1)
					{
						builder.Uf("&#" + ((int) c) + ";");
					}
					else
					{
						if (i < input.Length - 1)
						{
							next = input[i + 1];
							if (char.IsSurrogatePair(c, next))
							{
								builder.Uf(c);
								builder.Uf(next);
								i++;
							}
							else
							{
								builder.Uf("&#" + ((int) c) + ";");							
							}
						}
					}					
				}
				else if (c < '\x20' && (c == '\t' || c == '\n' || c == '\r'))
					builder.Uf(c);
				else
				{
					switch (c)
					{
						case '<':	builder.Uf("&lt;"); break;
						case '>':	builder.Uf("&gt;"); break;
						case '\'':	builder.Uf("&apos;"); break;
						case '\"':	builder.Uf("&quot;"); break;
						case '&':	builder.Uf("&amp;"); break;
						default:	builder.Uf(c); break;
					}
				}
			}

			return builder.HU();
		}

		public static string GetResource(string name)
		{
			string result = UdJ.fr().fN(name);
			return result;
		}

		public static void ParseQueryString(string url, CrmRecord record, string[] parts)
		{
			string query = "";
			// When given, parts[0] starts as the whole URL, and parts[1] gets the text between '#'
			// and '?'.
			if (parts != null && parts.Length > 0)
				parts[0] = url;

			int question = url.IndexOf('?');
			int hash = url.IndexOf('#');

			// The fragment counts only when '#' comes before '?' and at least one char lies
			// between them. Otherwise hash is reset to -1 so it is ignored later.
			if (hash != -1 && hash + 1 < question)
			{
				string fragment = TextHelper.J(url, hash + 1, question);
				if (parts != null && parts.Length > 1)
					parts[1] = fragment;
			}
			else
				hash = -1;

			if (question != -1)
			{
				if (parts != null && parts.Length > 0)
				{
					if (hash != -1 && parts.Length > 1)
						parts[0] = TextHelper.J(url, 0, hash);
					else
						parts[0] = TextHelper.J(url, 0, question);
				}

				query = TextHelper.Us(url, question + 1);
				// Pairs are split on '&', and each pair on the first '=' only, so a value may
				// itself contain '='. Pairs with an empty key are dropped.
				string[] pairs = query.Split(new char[]{'&'});
				for (int i = 0; i < pairs.Length; i++)
				{
					string pair = pairs[i];
					string[] keyValue = pair.Split(new char[]{'='}, 2);

					string key = ListHelper.Us(3, keyValue[0]);
					string value = "";
					if (!key.Equals(""))
					{
						if (keyValue.Length > 1)
							value = ListHelper.UT(3, keyValue[1]);
						// Keys are stored with a trailing '#'. Because of this, each key that
						// repeats is added as a further value rather than replacing the earlier
						// one.
						record.Ul(key + "#", value);
					}
				}
			}
		}

		internal static string GetXmlDateTime()
		{
			string result = "";

			result = System.DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz"); // XML DateTime format

			return result;
		}

		// Method: MyBuildQueryStringFromRowCols
		// 
		// Takes a row's column/values and builds a key/value pair query string
		// 
		// Parameters:
		//	row	Row to build query string from
		//
		// Returns:
		//	string	New query string
		internal static string BuildQueryString(CrmRecord row)
		{
			InfoBuilder builder = new InfoBuilder();

			DigestList names = row.Uo(null, false);
			// Names are sorted, so the same record always yields the same query string whatever
			// the insertion order.
			names.Sort();

			for (int i = 0; i < names.Ug(); i++)
			{
				string name = (string) names.Ul(i);
				string value = row.Uf(name, false);

				if (i != 0)
					builder.Uf('&');

				builder.Uf(ListHelper.Ui(3, name));
				builder.Uf('=');
				builder.Uf(ListHelper.Ui(3, value));
			}

			return builder.HU();
		}

		public static pi GetManager(string basePath, string url)
		{
			pi result = GetManager(null, basePath, url);
			return result;
		}

		public static pi CreateResourceManager(ItemLookup context, string path)
		{
			pi result;
			if (context == null || !context.Ha().anb)
				result = new oB(path);
			else
				result = new oa(path);

			return result;
		}

		public static pi GetManager(ItemLookup context, string basePath, string url)
		{
			pi result = null;
			if (url == null || url.Length <= 0)
				throw new MelmeTro.RSBException("rsb:url_check", "The " +
	"URL was null or empty.");

			int question = url.IndexOf("?");
			int hash = url.IndexOf("#");
			int cut;

			// The cut is at whichever of '#' or '?' comes first. A '#' before the '?' wins.
			if (hash != -1 && hash < question)
				cut = hash;
			else
				cut = question;

			string lower = url.ToLower();
			if (cut != -1)
				lower = (TextHelper.J(lower, 0, cut));

			if (context != null && context.Ha().ana)
			{
				bool found = false;
				if (context.Ha().r != null && context.Ha().r.Length > 0)
				{
					string combined = CombinePath(context.Ha().r, lower);
					ScriptTextReader reader = new ScriptTextReader(combined);
					if (reader.UZ())
					{
						found = true;
					}
				}

				if (!found)
				{
					if (UdJ.fr().fN(lower.ToUpper()) != null)
					{
						url = "resource://" + url.ToUpper();
						lower = url.ToLower();
					}
				}
			}

			// Remote http and https URLs are always rejected, even when they were rewritten to a
			// resource above.
			if (lower.StartsWith("http://") || lower.StartsWith("https://"))
			{
				throw new MelmeTro.RSBException("rsb:engine", "This version of the MelmeTro"
	+ " Engine does not support remote (http) calls.");
			}

			if (lower.StartsWith(XmlConstants.f))
			{
				result = new pe(url);
			}
			else if (lower.StartsWith("file://"))
			{
				string resolved = CombinePath(context, basePath, TextHelper.Us(lower, "file://".Length));
				result = new fJ("file://" + resolved);
			}
			else if (lower.StartsWith("resource://"))
			{
				// Only .rsb and .rsd resources are accepted here, even though the error text names
				// just .rsb.
				if (lower.EndsWith(".rsb") || lower.EndsWith(".rsd"))
					result = CreateResourceManager(context, url);
				else
					throw new MelmeTro.RSBException("rsb:call", "Only .rsb resources can be " +
	"executed using a resource:// call.");
			}
			else if (lower.EndsWith(".rsb") || lower.EndsWith(".rst") || lower.EndsWith(".rsd") ||
	lower.EndsWith(".rsc"))
			{
				string resolved = CombinePath(context, basePath, url);
				if (result == null)
					result = CreateResourceManager(context, resolved);
			}
			else
			{
				result = new oX(url);
			}

			return result;
		}

		public static string GetDirectory(string path)
		{
			string result = path;
			result = System.IO.Path.GetDirectoryName(path);
			result = System.IO.Path.GetFullPath(result);
			return result;
		}

		// Property: "ServerURLPrefix"
		// If a request is in progress, then get the http://server:port/...
		// part of the current URL.
		//
		// Returns:
		//	<String>	http://server:port
		public static string GetServerUrlPrefix()
		{
			string result = "";
			if (ai.HH() != null)
			{
				try
				{
					fM request = ai.HH().d();
					va uri = new va(request.U());

					string port = uri.Uk()?"":":"+uri.UB();

					result = uri.Ua() + "://" + uri.UJ() + port + uri.Ul();
				}
				catch (System.Exception)
				{
				}
			}

			return result;
		}

		/// Property: "EscapeURL"
		/// A string is passed in, escaped as a URL using UTF-8 and returned.
		///
		/// Parameters:
		///	url	The string to escape.
		/// Returns:
		///	<String>	The escaped URL.
		public static string EscapeUrl(string url)
		{
			vZ service = new pW((ItemLookup) null);
			string result;
			try
			{
				result = service.k(url);
			}
			catch (System.Exception)
			{
				result = null;
			}

			return result;
		}

		// Method: MyReadFile
		// 
		// Helper for reading a file from the disk.
		// 
		// file	File to read local to the virtual directory
		// 
		// Returns:
		// 	<String>	File return
		public static string ReadFile(RSBContext context, string file, bool alternateDecoding)
		{
			string result = "";
			System.IO.Stream stream = null;
			try
			{

				ItemLookup lookup = null;
				if (context != null)
					lookup = ((ContextWrapper) context).UQ();

				RSBFileService service = new pW(lookup);
				stream = service.Open(file, "r", false);

				// Instead of reading the file all at once, pull it
				// off in chunks and add it to a buffer to handle
				// potentially huge files.
				byte[] buffer = new byte[10240];
				int count = 0;
				string chunk = null;
				System.IO.MemoryStream collected = new System.IO.MemoryStream();
				// The file is read in chunks of 10240 bytes and the collected bytes are decoded
				// in one pass, so a multi-byte character that spans two chunks stays whole.
				while ((count = stream.Read(buffer, 0, 10240)) > 0)
				{
					collected.Write(buffer, 0, count);
				}

				if (collected.Length > 0)
				{
					byte[] all = collected.ToArray();
					if (alternateDecoding)
					{
						chunk = ListHelper.M(
						  all, 0, all.Length);
					}
					else
					{
						chunk = ListHelper.T(
						  all, 0, all.Length);
					}

					result += chunk;
				}
			}
			catch (System.IO.IOException ex)
			{
				// Only IOException is wrapped in an RSBException. Other exceptions propagate
				// unchanged.
				throw new MelmeTro.RSBException("CRSBUtils",
	"Could not read the file " + file + ". " +
	BB.UX(ex));
			}
			finally
			{
				// Errors on close are swallowed so they cannot hide the result or an exception
				// already thrown.
				try
				{
					if (stream != null)
						stream.Close();
				}
				catch(System.Exception)
				{
				}
			}

			return result;
		}

		public static string ReadFile(RSBContext context, string file)
		{
			string result = ReadFile(context, file, false);
			return result;
		}

		// Method: MyStripVirtualDir
		// 
		// Helper that resolves ~ style references to the virtual path
		// and returns the file name.
		// 
		// Parameters:
		//	input	String to strip
		//
		// Returns:
		//	String	resulting String.
		public static string StripVirtualDir(string input)
		{
			fk server = ai.HH();
			if (server != null && input.StartsWith("~"))
			{
				input = server.d(input);
			}

			input = System.IO.Path.GetFileName(input);
			return input;
		}

		// Method: MyResolvePath
		// 
		// Since we don't have the "Server" for an http context we cannot rely
		// on System.IO.Path.GetFullPath to do this if it's relative to some
		// application root.
		// 
		// Parameters:
		// 
		// path	Path to resolve
		// 
		// Returns:
		// 
		// <string>
		public static string ResolvePath(string path)
		{
			path = System.IO.Path.GetFullPath(path);
			string result = path;

			return result;
		}

		// Method: MyStringToInt
		// 
		// Converts a string to an int.
		// 
		// Parameters:
		//	value	String to convert
		//
		// Returns:
		//	int	Converted value
		internal static int StringToInt(string value)
		{
			int result = 0;
			try
			{
				// Unparsable, overflowing or null input yields 0, so 0 cannot be told apart from a
				// failure.
				result = System.Int32.Parse(value);
			}
			catch (System.Exception)
			{
			}

			return result;
		}

		// Method: ReplaceExtension
		// 
		// Replaces openrsb extensions with a new extension
		// 
		// Parameters:
		//	file	File path
		//	newext	Extension to replace with
		// 
		// Returns:
		// 	string	File name with extension changed
		public static string ReplaceExtension(string file, string newext)
		{
			string result = null;
			string name = StripVirtualDir(file);
			if (name != null && name.EndsWith(".rsb"))
			{
				// Only names ending in ".rsb" are changed, so "a.rsb" with "xml" gives "a.xml".
				// Any other name gives null.
				result = TextHelper.J(name, 0, name.Length - 4) + "." + newext;
			}
			return result;
		}

		// Method: StripQuestionMark
		// 
		// Strips out a ? from ?bob=joe type URL's
		// 
		// Parameters:
		//	path	String to strip out of
		// 
		// Returns:
		//	String	Result after stripping
		public static string StripQuestionMark(string path)
		{
			int index = path.IndexOf("?");
			if (index != -1)
			{
				path = TextHelper.J(path, 0, index);
			}
			return path;
		}

		// An efficient md5 hashing routine.
		internal static string Md5Hash(string value)
		{
			string result = ListHelper.Ui(8, value);
			return result;
		}

		// A small routine to sha1 hash a string.
		internal static string Sha1Hash(string value)
		{
			string result = ListHelper.Us(1, value);
			return result;
		}

		// Property: DBGetString
		// Prepares a string for a "SELECT" statement. Returns the string in
		// lower case, or null if it holds anything but letters and digits.
		public static string DbGetString(string value)
		{
			if (value == null)
				return null;

			string result = "";
			for (int i = 0; i < value.Length; i++)
			{
				char c = value[i];

				if (c >= 'A' && c <= 'Z')
				{
					// Adding 32 lower-cases A-Z. Any char that is not an ASCII letter or digit
					// rejects the whole string, and empty input returns "".
					result = result + (char) (c + 32);
				}
				else if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))
				{
					result = result + c;
				}
				else
				{
					return null;
				}
			}

			return result;
		}

		internal static bool IsInteger(string value)
		{
			bool result = false;
			try
			{
				Int32.Parse(value);
				result = true;
			}
			catch (System.Exception)
			{
			}

			return result;
		}

		// Method: MyCheckContentType
		// 
		// Checks that a content type was given.
		// 
		// Parameters:
		//	content	Content type
		// 
		// Returns:
		// 	bool
		internal static bool CheckContentType(string content)
		{
			if (content != null && !content.Equals(""))
				return true;

			return false;
		}

		internal static vk BreakupExtendedPath(string path)
		{
			vk result = BreakupExtendedPath(path, false);
			return result;
		}

		// Method: MyBreakupExtendedPath
		// 
		// Breaks up an extended path into constituent parts.
		//
		// Parameters:
		//	path	Extendeded path to break up
		//	direx	Directory extensions are ok
		//
		// Returns:
		//	EP	Extended path object. Null if invalid.
		internal static vk BreakupExtendedPath(string path, bool direx)
		{
			vk result = ParseExtendedPath(path, direx);
			return result;
		}

		internal static vk ParseExtendedPath(string path, bool direx)
		{
			InfoBuilder buffer = new InfoBuilder(32);
			vk parsed = new vk();

			int state = StateStart;
			// This is a state machine over "prefix:name#index". A leading '@' marks a reference,
			// whose remainder is parsed again after the loop.
			for (int i = 0; path != null && i < path.Length && !path.Equals(""); i++)
			{
				char c = path[i];
				if ((c >= 'a' && c <= 'z') || (c == '_') || (c == '-') ||
	(c == '@'))
				{
					if (i == 0 && c  == '@')
					{
						state = StateReference;
						parsed.amn = true;
					}
					else
					{
						if (state == StateIndex)
							return null;

						buffer.Uf(c);
					}
				}
				else if (c >= 'A' && c <= 'Z')
				{
					if (state == StateIndex)
						return null;

					if (state == StateReference)
						buffer.Uf(c);
					else
						buffer.Uf(direx?c:(char)(c + 32));
				}
				else if (c >= '0' && c <= '9')
				{
					buffer.Uf(c);
				}
				else if (c == ':')
				{
					// Only one prefix is allowed, and it must come before any name or index.
					if (state != StateStart && state != StateReference)
						return null;
					else
					{
						parsed.f = (buffer.UZ() > 0)?buffer.HU():null;
						buffer.Ul(0);
						state = StateName;
					}
				}
				else if (c == '#')
				{
					if (state == StateReference)
					{
						buffer.Uf(c);
					}
					else
					{
						if (buffer.UZ() == 0)
							return null;
	
						if (state == StateIndex)
							return null;
	
						// A wildcard name cannot take an index, so "a*#2" is rejected.
						if (parsed.amp)
							return null;
						 
						parsed.l = buffer.HU();
						parsed.amo = true;
						buffer = new InfoBuilder();
						state = StateIndex;
					}
				}
				else if (c == '*')
				{
					if (state == StateIndex)
						return null;

					if (state == StateReference)
					{
						buffer.Uf(c);
					}
					else
					{
						parsed.amp = true;
						buffer.Uf(c);
					}
				}
			    else if (state == StateReference)
			    {
			        buffer.Uf(c);
			    }
				else
				{
					return null;
				}
			}

			if (buffer.UZ() > 0)
			{
				if (state == StateReference)
				{
					vk inner = BreakupExtendedPath(buffer.HU());
					if (inner == null)
						return null;

					parsed.l = '@' + inner.l;
				}
				else if (state == StateIndex)
				{
					parsed.amm = buffer.HU();
					try
					{
						parsed.t = Int32.Parse(parsed.amm);
						// The index must parse as an int and must not be 0. "a#0" and "a#x" both
						// give null.
						if (parsed.t == 0)
							return null;
					}
					catch (System.Exception)
					{
						return null;
					}
				}
				else
				{
					parsed.l = buffer.HU();
				}
			}

			if (parsed.l != null)
			{
				// The canonical form is rebuilt as "prefix:name#index". For example, "NS:Foo#2"
				// gives "ns:foo#2".
				parsed.d = (parsed.f == null)?"":(parsed.f + ":");
				parsed.d += parsed.l;
				parsed.d += (parsed.amm == null)?"":("#" + parsed.amm);

				return parsed;
			}

			return null;
		}

		// Checks that the item name holds only a-z, 0-9 and _ and returns
		// it in lower case.
		internal static string CheckItemName(string name)
		{
			if (name == null || name.Equals(""))
				throw new MelmeTro.RSBException("rsb:name_check", "The item " +
	"name was null or empty.");

			InfoBuilder builder = new InfoBuilder();

			for (int i = 0; i < name.Length; i++)
			{
				char c = name[i];
				if (c >= 'A' && c <= 'Z')
				{
					builder.Uf((char) (c + 32));
				}
				else if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9'))
				{
					builder.Uf(c);
				}
				else if (c == '_')
				{
					builder.Uf(c);
				}
				else
				{
					throw new MelmeTro.RSBException("rsb:name_check", "The item " +
	"name '" + name + "' is not a valid MelmeTro item name.");
				}
			}

			string result = builder.HU();
			return result;
		}

		// Splits a msid into individual nodes.
		public static DigestList SplitMsid(string msid, string pattern)
		{
			DigestList result = new DigestList();

			ScriptTextReader reader = new ScriptTextReader(msid);
			string[] nodes = reader.Ho();
			if (nodes == null)
				return result;

			for (int i = 0; i < nodes.Length; i++)
			{
				string node = nodes[i];
				if (av.t(node, pattern))
					result.Add(node);
			}

			return result;
		}

		public static string ResolveFilePath(ItemLookup context, string path)
		{
			string result = path;
			if (result == null || result.Length <= 0)
			{
				return "";
			}
			else if (result[0] == '~')
			{
				fk server = ai.HH();
				if (server != null)
				{
					result = server.d(result);
				}
				else if (context != null)
				{
					// With no server, '~' paths resolve against the context's base value.
					result = CombinePath(context, (string) context.ayn.V(), result);
				}
			}
			else if (context != null && (!path.StartsWith("http://") && !path.StartsWith("https://")))
			{
				result = CombinePath(context, (string) context.ayn.V(), result);
			}

			// A relative, non-http result is made absolute against the process's current
			// directory.
			if (!path.StartsWith("http://") && !path.StartsWith("https://") && !System.IO.Path.IsPathRooted(result))
				result = System.IO.Path.GetFullPath(result);

			return result;
		}

		public static string StripAppRoot(string path)
		{
			string result = "";
			fk server = ai.HH();

			if (path.Length > 0)
			{
				string root = "";
				if (server != null)
					root = server.d("~");
				else
					root = ay.Hp();

				if (root.Length > 0)
				{
					// Only the first occurrence of the root is cut out, wherever it appears in the
					// path. A path that does not contain the root gives "".
					int index = path.IndexOf(root);
					if (index != -1)
						result = (TextHelper.J(path, 0, index)) + (TextHelper.Us(path, index+root.Length));

					return result;
				}

				return path;
			}

			return result;
		}

		public static string CombinePath(string basePath, string path)
		{
			string result = CombinePath((ItemLookup) null, basePath, path);
			return result;
		}

		public static string CombinePath(ItemLookup context, string basePath, string path)
		{
			if (path == null)
				return null;

			string result = path;
			// Indexing [0] throws on an empty path. Only null is checked above.
			if (result[0] == '~')
			{
				fk server = ai.HH();
				if (server != null)
				{
					string query = "";
					int index = -1;
					if ((index = result.IndexOf("?")) != -1)
					{
						// The query part is kept aside so that the server's '~' mapping sees only
						// the path, and is then appended back.
						query = TextHelper.Us(result, index);
						result = TextHelper.J(result, 0, index);
					}

					result = server.d(result);
					result += query;

					return result;
				}
				else if (context != null && path.Length > 1)
				{
					// "~/" is removed everywhere in the path, not only at its start.
					return CombinePath(context, context.ayb.T, path.Replace("~/", ""));
				}
			}

			if (!System.IO.Path.IsPathRooted(path) && !IsNullOrEmpty(basePath))
				result = System.IO.Path.Combine(basePath, path);

			return result;
		}

		public static string ToForwardSlashes(string path)
		{
			string result = path.Replace("\\", "\x2f");
			return result;
		}

		public static string BuildNamespaceDeclarations(CrmRecord record, AttributeTable declared, bool useDefault)
		{
			string result = "";
			NamespaceResolver resolver = new NamespaceResolver();

			DigestList names = record.Uo(null, false);
			for (int i = 0; i < names.Ug(); i++)
			{
				string name = (string) names.Ul(i);
				int colon = 0;
				if ((colon = name.IndexOf(":")) != -1)
				{
					string prefix = TextHelper.J(name, 0, colon);
					// Each prefix is declared at most once per declared table. The "rss" prefix is
					// never declared here.
					if (!prefix.Equals("rss") && declared.Uf(prefix) == null)
					{
						string uri = "";
						if (useDefault)
							uri = XmlNamespaces.H;
						else
							uri = record.Uc(prefix);

						if (uri != null)
						{
							resolver.k(prefix, uri);
							declared.UM(prefix, resolver.d);
							result = result + " " + resolver.d;
						}
						else
						{
							// A prefix with no known URI still gets a declaration, pointing to a
							// fixed namespace.
							declared.UM(prefix, (("xmlns:" + prefix) + "=\"") + XmlConstants.C + "\"");
							result = (((result + " xmlns:") + prefix) + "=\"") + XmlConstants.C + "\"";
						}
					}
				}
				else
				{
					// Names without a prefix add the "x" namespace once.
					if (declared.Uf("x") == null)
					{
						declared.UM("x", FeedEntryWriter.xmlnsXDeclaration);
						result = result + " " + FeedEntryWriter.xmlnsXDeclaration;
					}
				}
			}

			string declarations = result;
			return declarations;
		}

		// Method: MyBreakupOption
		// 
		// Breaks up a comma and space separated list of options into
		// individual arguments
		//
		// Parameters:
		//	opts	Options to break up
		//	delimiters	Delimiters to split apart on
		// 
		// Returns:
		//	DigestList
		public static DigestList BreakupOptions(string opts, string delimiters)
		{
			if (delimiters == null)
				delimiters = " ,\t";

			DigestList result = new DigestList();
			string current = "";

			for (int i = 0; i < opts.Length; i++)
			{
				char c = opts[i];
				int j = 0;
				for (j = 0; j < delimiters.Length; j++)
				{
					char delimiter = delimiters[j];
					if (c == delimiter)
					{
						// Runs of delimiters produce no empty entries. With the default
						// delimiters, "a, b" gives "a" and "b".
						if (!current.Equals(""))
						{
							result.Add(current.Trim());
							current = "";
						}

						break;
					}
				}

				if (j == delimiters.Length)
					current = current + c;
			}

			if (!current.Equals(""))
				result.Add(current.Trim());

			DigestList options = result;
			return options;
		}

		// Method: MySetMime
		// 
		// Sets mime for the output format in the out http record.
		// 
		// Parameters:
		//	context	Context whose output is set
		// 
		internal static void SetMime(ItemLookup context)
		{
			if (context.UX(rT.W) == null)
				return;

			// An explicitly set content type takes precedence, so this only fills in a type when
			// none was set.
			if (context.ayb.p != null)
				return;

			string format = context.ayb.H;
			if (format == null)
				return;

			if (format.Equals("rss"))
			{
				context.UX(rT.W).UX("Content-Type", Jr.d);
			}
			else if (format.Equals("json") || format.Equals(vJ.lt) || format.Equals(vJ.ld))
			{
				context.UX(rT.W).UX("Content-Type", of.W);
			}
			else if (format.Equals("jsonp"))
			{
				context.UX(rT.W).UX("Content-Type", oo.W);
			}
			else if (format.Equals("atom") || format.Equals(vJ.da))
			{
				context.UX(rT.W).UX("Content-Type", ProductInfo.W);
			}
			else if (format.Equals("html") || format.Equals(vJ.ll) || format.Equals(vJ.lf))
			{
				context.UX(rT.W).UX("Content-Type", fa.t);
			}
			else if (format.Equals("csv"))
			{
				context.UX(rT.W).UX("Content-Type", rk.t);
			}
			else if (format.Equals("tsv"))
			{
				context.UX(rT.W).UX("Content-Type", rk.d);
			}
			else if (format.Equals("infoxml") || format.Equals(vJ.dg) || format.Equals(vJ.dz))
			{
				context.UX(rT.W).UX("Content-Type", "application/xml");
			}
			else if (format.Equals("iqy"))
			{
				context.UX(rT.W).UX("Content-Type", "application/force-download");
			}
			else if (format.Equals("wsdl"))
			{
				context.UX(rT.W).UX("Content-Type", "text/xml");
			}
			else if (format.Equals("soap"))
			{
				context.UX(rT.W).UX("Content-Type", "text/xml");
			}
		}

		public static string DecodeValue(string value)
		{
			string result;
			if (value == null || value.Length <= 0)
			{
				result = value;
			}
			else
			{
				result = ListHelper.UT(3, value);
			}
			return result;
		}

		public static string EncodeValue(string value)
		{
			string result;
			if (value == null || value.Length <= 0)
			{
				result = value;
			}
			else
			{
				result = ListHelper.Ue(3, value);
			}
			// Returns null or empty input unchanged; anything else goes through mode 3 of the
			// ListHelper encoder, the same mode that ParseQueryString and BuildQueryString use.
			return result;
		}

		public static string StripPrefix(string name)
		{
			string result = name;
			int colon = name.IndexOf(":");
			if (colon > -1)
			{
				result = TextHelper.Us(name, colon + 1);
			}
			return result;
		}

		public static bool ParseKeyValues(string value, CrmRecord record)
		{
			bool result = false;
			if (value == null)
				return false;

			int open = value.LastIndexOf("(");

			int close = value.LastIndexOf(")");

			if (open != -1 && close != -1 && close > open + 1)
			{
				result = true;
				// The text between the last '(' and the last ')' is taken. All single quotes are
				// removed before splitting on ','.
				string inner = TextHelper.J(value, open + 1, close);

				if (inner.IndexOf('\'') != -1)
				{
					string[] pieces = inner.Split(new char[]{'\x27'});
					inner = "";
					for (int i = 0; i < pieces.Length; i++)
					{
						inner += pieces[i];
					}
				}

				string[] pairs = null;

				if (inner.IndexOf(',') > -1)
				{
					pairs = inner.Split(new char[]{','});
				}
				else
				{
					pairs = new string[]{inner};
				}

				for (int i = 0; i < pairs.Length; i++)
				{
					open = pairs[i].IndexOf("=");
					if (open != -1)
						record.UB(pairs[i].Substring(0, open), 
	pairs[i].Substring(open + 1));
					else
						record.UB("_defaultVALUE", pairs[i]);
				}
			}

			return result;
		}

		// Method: MyMapWS
		// 
		// Maps request objects into the MelmeTro parameter structure
		// 
		public static void MapWebServiceInput(ItemLookup context, CrmRecord record, string data, bool alternateFormat)
		{
			if (data != null && !data.Equals(""))
			{
				try
				{
					// A parse failure is logged and does not stop the namespace mapping below.
					if (alternateFormat)
					{
						pf parser = new pf();
						parser.q(record, data);
					}
					else
					{
						ve parser = new ve();
						parser.q(record, data);
					}
				}
				catch (MelmeTro.RSBException ex)
				{
					context.aym.t("InvalidPOSTData",
	ex);
				}

				try
				{
					RecordEnumerator prefixes = record.Ue().HW();
					while (prefixes.Uy())
					{
						string prefix = (string) prefixes.Ug();
						string uri = record.Uc(prefix);
						// Members in the default namespace lose their prefix, so "p:name" is
						// stored as "name".
						if (uri.Equals(XmlNamespaces.H))
						{
							DigestList names = record.UB("*");
							for (int i = 0; i < names.Ug();
	i++)
							{
								string name = (string) names.Ul(i);
								if (name.StartsWith(prefix + ":"))
								{
									CrmRecord value = record.Ur(name, false);
									string localName = TextHelper.Us(name, prefix.Length + 1);
									// The old key is removed before the local name is added, so
									// each value is kept under one name only.
									record.UH(name);
									record.UB(localName, value);
								}
							}
						}
					}
				}
				catch (MelmeTro.RSBException ex)
				{
					context.aym.t("FailedToMapOdataProperties", ex);
				}
			}
		}

		public static bool MatchesPattern(string value, string pattern)
		{
			// Both value and pattern are lower-cased, so matching ignores case.
			bool result = av.t(value.ToLower(), pattern.ToLower());
			return result;
		}

		public static bool AuthorizeIpAddress()
		{
			bool result = false;
			return result;
		}
	}
}
