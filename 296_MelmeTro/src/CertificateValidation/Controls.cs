/*
 * Reads XML text from a stream or file, runs it through serializer callbacks, and writes the
 * result to a stream, a file or an in-memory buffer. It also provides path-expression matching
 * that decides which nodes are visible. NamespaceContext holds one node's name/value pairs and
 * text. ElementMatcher parses a single path segment, and NodeMatchState follows one level of a
 * multi-segment match. PathMatcher joins these into an expression evaluator that the caller drives
 * node by node through UpdateNodeStates and IsNodeVisible. XmlWriterBase supplies shared string
 * helpers and algorithm constants, and CanonicalXmlWriter picks the input source, maps parser
 * events to output, and manages the output and mirror files.
 */
using System;
using System.IO;

namespace CertificateValidation {

	/// <summary>
	/// Wraps the whole array in a MemoryStream and hands it to the ContentSource base constructor,
	/// so reads are served straight from memory.
	/// </summary>
	internal sealed class ByteArrayStream : ContentSource {
		internal ByteArrayStream(byte[] data) : base((Stream) new MemoryStream(data))
		{
		}

		/// <summary>
		/// The offset and count go unchanged to MemoryStream, which throws if they describe a range
		/// outside the array.
		/// </summary>
		internal ByteArrayStream(byte[] data, int offset, int count) : base((Stream) new MemoryStream(data, offset, count))
		{
		}
	}

	internal sealed class FileReadStream : ContentSource {
		internal FileReadStream(FilePath path) : this(path.rN())
		{
		}

		/// <summary>
		/// IOExceptions raised while opening pass through unchanged, and any other exception is
		/// wrapped in an IOException that keeps the message and the original as its inner
		/// exception. Callers such as ProcessFile therefore only need to catch IOException.
		/// </summary>
		internal FileReadStream(string path) {
			try {
				// Opened for reading with FileShare.ReadWrite, so other handles may keep reading
				// and writing the same file while it is open.
				t = FilePath.i(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (IOException) {
				throw;
			}
			catch (Exception e) {
				throw new IOException(e.Message, e);
			}
		}
	}

	internal sealed class FileWriteStream : ContentSource {
		internal FileWriteStream(string path) : this(path, false)
		{
		}

		internal FileWriteStream(string path, bool append) : this(path, append, FileShare.None)
		{
		}

		/// <summary>
		/// Append selects FileMode.Append, and otherwise FileMode.Create, which truncates an
		/// existing file. The shorter constructors default to no append and FileShare.None. Every
		/// failure, IOException included, is rethrown as a new IOException.
		/// </summary>
		internal FileWriteStream(string path, bool append, FileShare share) {
			try {
				t = FilePath.i(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, share);
			}
			catch (Exception e) {
				throw new IOException(e.Message, e);
			}
		}
	}

	/// <summary>
	/// Holds one node's data: two name/value tables, a current text, and an active flag, all of
	/// which Reset clears.
	/// </summary>
	internal sealed class NamespaceContext {
		private bool active;
		/// <summary>
		/// Names and values are parallel lists. Each Add call appends to both, so index i of one
		/// pairs with index i of the other.
		/// </summary>
		private StringList primaryNames = new StringList();
		private StringList primaryValues = new StringList();
		private StringList secondaryNames = new StringList();
		private StringList secondaryValues = new StringList();
		private TextBuffer currentText = new TextBuffer();

		public NamespaceContext() {
			Reset();
		}

		public void Reset() {
			primaryNames.fr();
			primaryValues.fr();
			secondaryNames.fr();
			secondaryValues.fr();
			currentText.q();
			active = false;
		}

		public string GetCurrentText() {
			string text = currentText.t();
			return text;
		}

		public void SetCurrentText(string text) {
			currentText.fT(text);
		}

		public bool IsActive() {
			bool result = active;
			return result;
		}

		public void SetActive(bool value) {
			active = value;
		}

		/// <summary>
		/// No duplicate check is made. Because lookups scan from index 0, an earlier pair with the
		/// same name shadows any later one.
		/// </summary>
		public void AddPrimaryPair(string name, string value) {
			primaryNames.fs(name);
			primaryValues.fs(value);
		}

		public void AddSecondaryPair(string name, string value) {
			secondaryNames.fs(name);
			secondaryValues.fs(value);
		}

		/// <summary>
		/// The comparison key is built from the requested name. On success the caller's buffer
		/// receives the value of the first entry that passes; on failure the buffer is left
		/// untouched.
		/// </summary>
		public bool TryFindPrimary(string name, TextBuffer value) {
			TextBuffer key = new TextBuffer();
			key.fT(name);
			for (int i = 0; i < primaryNames.fp(); i++) {
				if (key.fe(primaryNames.fM(i))) {
					value.fT(primaryValues.fM(i));
					return true;
				}
			}
			return false;
		}

		public bool TryFindSecondary(string name, TextBuffer value) {
			TextBuffer key = new TextBuffer();
			key.fT(name);
			for (int i = 0; i < secondaryNames.fp(); i++) {
				if (key.fe(secondaryNames.fM(i))) {
					value.fT(secondaryValues.fM(i));
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Appends to the target without clearing it first, unlike PrefixListState.CopyPrefixesTo,
		/// which empties its target.
		/// </summary>
		public void CopyPrimaryNames(StringList target) {
			int i;
			for (i = 0; i < primaryNames.fp(); i++) {
				target.fs(primaryNames.fM(i));
			}
		}

		public void CopySecondaryNames(StringList target) {
			int i;
			for (i = 0; i < secondaryNames.fp(); i++) {
				target.fs(secondaryNames.fM(i));
			}
		}
	}

	/// <summary>
	/// Keeps a duplicate-free list of prefixes, together with an index and a context. After Reset
	/// these are -1 and null.
	/// </summary>
	internal sealed class PrefixListState {
		private int index;
		private NamespaceContext context;
		private StringList prefixes = new StringList();

		public PrefixListState()
		{
			Reset();
		}

		public void Reset() {
			prefixes.fr();
			index = -1;
			context = null;
		}

		public int GetIndex() {
			int result = index;
			return result;
		}

		public NamespaceContext GetContext() {
			NamespaceContext result = context;
			return result;
		}

		public void SetIndex(int value) {
			index = value;
		}

		public void SetContext(NamespaceContext value) {
			context = value;
		}

		//
		// Check whether the value is already in the collection
		//
		public bool ContainsPrefix(string prefix) {
			TextBuffer key = new TextBuffer();
			key.fT(prefix);
			for (int i = 0; i < prefixes.fp(); i++) {
				if (key.fe(prefixes.fM(i))) {
					return true;
				}
			}
			return false;
		}

		public int PrefixCount() {
			int count = prefixes.fp();
			return count;
		}

		//
		// Add the value to the collection only when it does not exist yet,
		// otherwise it would be duplicated.
		//
		public void AddPrefix(string prefix) {
			if (!ContainsPrefix(prefix)) {
				prefixes.fs(prefix);
			}
		}

		//
		// Copy the entire collection to the list passed by the caller.
		//
		public void CopyPrefixesTo(StringList target) {
			int i;
			target.fr();
			for (i = 0; i < prefixes.fp(); i++) {
				target.fs(prefixes.fM(i));
			}
		}
	}

	//
	// Represents a single path segment such as name[@attr=value] or name[n]
	//
	internal sealed class ElementMatcher {
		/// <summary>
		/// -1 means no positional condition. HasSegments only reports a condition for values above
		/// zero.
		/// </summary>
		private int segmentCount;
		private TextBuffer attributeName = new TextBuffer();
		private TextBuffer attributeValue = new TextBuffer();
		private TextBuffer path = new TextBuffer();

		public ElementMatcher()
		{
			Reset();
		}

		public void Reset() {
			segmentCount = -1;
			attributeName.q();
			attributeValue.q();
			path.q();
		}

		private void Substring(TextBuffer text, int start, int end) {
			text.dc(start, end);
		}

		//
		// Remove starting chars up to the specified position
		//
		private void RemoveLeading(TextBuffer text, int count) {
			text.fi(count);
		}

		//
		// Parse the pattern string into the members
		//
		public int ParsePattern(string pattern) {
			// Resetting first guarantees that a rejected pattern leaves no fields from an earlier
			// parse. The method returns 0 when it accepts the pattern and 1 when it rejects it.
			Reset();
			TextBuffer text = new TextBuffer();
			text.fT(pattern);

			// A pattern that passes the '@' test is handled entirely as a name=value condition,
			// with no path part.
			if (text.fy("@")) {
				return ParseNameValue(text.t());
			}

			int open = text.fZ("[");
			int close = text.fZ("]");

			// Bracket form: the text before the opening bracket becomes the path, and the text
			// between the brackets becomes the condition. Both are trimmed.
			if (open >= 0 && close > open) {
				TextBuffer condition = new TextBuffer();

				path.fT(pattern);
				Substring(path, 0, open);
				path.R();
				condition.fT(pattern);
				Substring(condition, open + 1, close);
				condition.R();
				RemoveLeading(text, close + 1);
				text.R();

				// The remaining string must not have any extra chars
				if (text.V() > 0) {
					// The path is cleared so that HasPath reports false after the rejection.
					path.q();
					return 1;
				}

				// A condition that passes the '@' test is a name=value pair, for example
				// name[@Id=x]. Any other condition is treated as a positional count, as in
				// name[2].
				if (condition.fy("@")) {
					return ParseNameValue(condition.t());
				}

				return ParseIndex(condition.t());
			}

			// With neither bracket present, the whole trimmed pattern is the path. A lone bracket,
			// or a closing bracket placed before the opening one, falls through and is rejected.
			if (open < 0 && close < 0) {
				path.fT(pattern);
				path.R();
				return 0;
			}

			return 1;
		}

		public bool HasSegments() {
			bool result = segmentCount > 0;
			return result;
		}

		//
		// Check if the pattern has a name=value pair specified.
		//
		public bool HasNameAndValue() {
			// Both the name and the value must be non-empty. An accepted '@' pattern with nothing
			// after '=' therefore still counts as having no pair.
			bool result = (attributeName.V() > 0 && attributeValue.V() > 0);
			return result;
		}

		//
		// Check if the pattern has a path specified.
		//
		public bool HasPath() {
			bool result = (path.V() > 0);
			return result;
		}

		public string GetPath() {
			string result = path.t();
			return result;
		}

		public int GetSegmentCount() {
			int result = segmentCount;
			return result;
		}

		//
		// Check if the context has the name=value pair
		//
		public bool MatchesNamespace(NamespaceContext context) {
			TextBuffer value = new TextBuffer();
			// Looks only in the context's secondary table. A missing name gives false without
			// comparing values.
			bool matched = context.TryFindSecondary(attributeName.t(), value) && value.fe(attributeValue.t());
			return matched;
		}

		//
		// Check if the path specified matches the path of the context.
		//
		public bool MatchesPath(NamespaceContext context) {
			bool matched;
			// Uses the same rule as NodeMatchState.MatchesRelativePath. First the whole current
			// text is compared, then a colon-prefixed form of the path.
			if (path.fe(context.GetCurrentText())) {
				matched = true;
			} else {
				TextBuffer current = new TextBuffer();
				current.fM(context.GetCurrentText());
				TextBuffer suffix = new TextBuffer();
				suffix.fM(":");
				suffix.fM(path.t());
				// The second test only runs when the colon-prefixed candidate is strictly shorter
				// than the current text. For example, ":Signature" (10 chars) against
				// "ds:Signature" (12 chars) is tested, but against "Signature" it is not.
				if (suffix.V() < current.V() && current.fg(suffix.t())) {
					matched = true;
				} else {
					matched = false;
				}
			}
			return matched;
		}

		//
		// Parse a pattern of the form @name=value
		//
		private int ParseNameValue(string text) {
			TextBuffer buffer = new TextBuffer();
			buffer.fT(text);

			if (buffer.fy("@")) {
				int separator = buffer.oW('=');
				// The separator must come after the first character. The name is the slice between
				// the leading '@' and the separator, and the value is everything after the
				// separator. Both are trimmed.
				if (separator > 0) {
					attributeName.fT(buffer.t());
					attributeValue.fT(buffer.t());
					Substring(attributeName, 1, separator);
					RemoveLeading(attributeValue, separator + 1);
					attributeName.R();
					attributeValue.R();
					return 0;
				}
			}

			// On failure both parts are cleared, so HasNameAndValue reports false.
			attributeName.q();
			attributeValue.q();
			return 1;
		}

		//
		// Parse a positional condition such as [n]
		//
		private int ParseIndex(string text) {
			TextBuffer buffer = new TextBuffer();
			buffer.fT(text);
			// Only counts above zero are accepted. Zero or a negative result puts the field back
			// to -1 and rejects the condition.
			segmentCount = buffer.C();
			if (segmentCount > 0) {
				return 0;
			}

			segmentCount = -1;
			return 1;
		}
	}

	/// <summary>
	/// Tracks one level of a multi-segment match. The start context is the node that opened the
	/// level, and the end context is the latest child recorded under it.
	/// </summary>
	internal sealed class NodeMatchState {
		private NamespaceContext startContext;
		private NamespaceContext endContext;
		/// <summary>
		/// depth counts every SetEndContext call. pathDepth counts only the calls whose context
		/// matched the non-empty path field.
		/// </summary>
		private int depth;
		private int pathDepth;
		private int level;
		private TextBuffer path = new TextBuffer();

		public NodeMatchState()
		{
			Reset();
		}

		public void Reset() {
			path.q();
			depth = 0;
			pathDepth = 0;
			level = -1;
			startContext = null;
			endContext = null;
		}

		public int GetLevel() {
			int result = level;
			return result;
		}

		public NamespaceContext GetStartContext() {
			NamespaceContext result = startContext;
			return result;
		}

		public NamespaceContext GetEndContext() {
			NamespaceContext result = endContext;
			return result;
		}

		public void SetLevel(int value) {
			level = value;
		}

		public void SetStartContext(NamespaceContext context) {
			startContext = context;
		}

		/// <summary>
		/// Each recorded child raises depth by one whether or not it matches, so depth is the
		/// number of children seen under the start context.
		/// </summary>
		public void SetEndContext(NamespaceContext context) {
			endContext = context;

			depth++;
			if (path.V() > 0 && MatchesRelativePath(context, path.t())) {
				pathDepth++;
			}
		}

		public bool MatchesState(NamespaceContext context, ElementMatcher matcher) {
			// Contexts are compared by reference, so only the child most recently passed to
			// SetEndContext can satisfy this state.
			if ((endContext != context)) {
				return false;
			}

			// A path, when specified, must match
			if (matcher.HasPath()) {
				if (!MatchesRelativePath(context, matcher.GetPath())) {
					return false;
				}
			}

			// The depth must match as well
			if (matcher.HasSegments()) {
				// Without a path, the positional count is compared with depth. With a path, it is
				// compared with pathDepth. For example, Reference[2] succeeds only when the
				// current child is the second one that matched "Reference".
				if (!matcher.HasPath()) {
					if (depth != matcher.GetSegmentCount()) {
						return false;
					}
				} else if (pathDepth != matcher.GetSegmentCount()) {
					return false;
				}
			}

			// Check if name=value pair also exists
			if (matcher.HasNameAndValue()) {
				if (!matcher.MatchesNamespace(context)) {
					return false;
				}
			}

			return true;
		}

		//
		// Check if the path specified matches the path of the context,
		// either in whole or as its trailing part.
		//
		private bool MatchesRelativePath(NamespaceContext context, string relativePath) {
			TextBuffer expected = new TextBuffer();
			expected.fT(relativePath);

			// Check if both the paths are same
			if (expected.fe(context.GetCurrentText())) {
				return true;
			}

			// Check the portion represents the relative path
			TextBuffer current = new TextBuffer();
			// The colon-prefixed candidate lets a prefixed current name be tested against an
			// unprefixed path. The length guard requires the current text to be strictly longer
			// than the candidate.
			current.fM(context.GetCurrentText());
			TextBuffer suffix = new TextBuffer();
			suffix.fM(":");
			suffix.fM(expected.t());
			if (suffix.V() < current.V() && current.fg(suffix.t())) {
				return true;
			}

			return false;
		}
	}

	internal sealed class PathMatcher {
		private int mode;
		private TextBuffer expression = new TextBuffer();
		private ElementMatcher matcher = new ElementMatcher();
		private ObjectList segments = new ObjectList();
		private ObjectList states = new ObjectList();

		public PathMatcher()
		{
			Reset();
		}

		public void Reset() {
			mode = 0;
			expression.q();
			matcher.Reset();
			segments.Clear();
			states.Clear();
		}

		public string GetCurrentPath() {
			string result = expression.t();
			return result;
		}

		/// <summary>
		/// The trimmed copy is used only to choose the branch. The untrimmed text is what gets
		/// stored and parsed.
		/// </summary>
		public int ParseExpression(string text) {
			Reset();
			TextBuffer trimmed = new TextBuffer();
			trimmed.fT(text);
			trimmed.R();
			expression.fT(text);
			int result = 0;
			// An empty or blank expression, or a lone "/", switches matching off by accepting
			// everything.
			if (trimmed.V() == 0 || trimmed.fe("/")) {
				mode = 3;
			} else if (trimmed.fy("@")) {
				result = matcher.ParsePattern(text);
				if (result == 0) {
					mode = 0;
				}
			} else if (trimmed.fy("/")) {
				TextBuffer segment = new TextBuffer();
				StringTokenizer tokenizer = new StringTokenizer();
				tokenizer.t(text, "/");
				while (tokenizer.ff()) {
					segment.fT(tokenizer.fo());
					segment.R();
					if (segment.V() > 0) {
						ElementMatcher segmentMatcher = new ElementMatcher();
						result = segmentMatcher.ParsePattern(segment.t());
						if (result != 0) {
							return result;
						}
						segments.Add(segmentMatcher);
					}
				}
				if (result == 0) {
					mode = 2;
				}
			} else {
				result = matcher.ParsePattern(text);
				// Without a leading '/' or '@', only a bare name is allowed. A positional or
				// name=value condition is rejected with 1 even though the parse itself succeeded.
				if (matcher.HasNameAndValue() || matcher.HasSegments()) {
					result = 1;
				}
				if (result == 0) {
					mode = 1;
				}
			}
			return result;
		}

		public bool IsNodeVisible(NamespaceContext context) {
			if (mode == 3) {
				return true;
			}

			if (mode == 0) {
				return matcher.MatchesNamespace(context);
			}

			if (mode == 1) {
				return matcher.MatchesPath(context);
			}

			// mode 2 decides visibility from the state returned by states.q(). With no states at
			// all, nothing is visible.
			if (mode == 2) {
				if (states.t() == 0) {
					return false; // No rule matched
				}

				NodeMatchState state = (NodeMatchState) states.q();
				// A state with no recorded child is visible once its level has reached the segment
				// count. For example, with "/Signature" and a matching root, the first state gets
				// level 1, and 1 >= 1 makes the root visible.
				if (state.GetEndContext() == null) {
					if (state.GetLevel() >= segments.t()) {
						return true;
					}
				} else {
					// Otherwise the segment at the state's level is checked against this node. A
					// match on the final segment makes the node visible, and an earlier match
					// opens a new state one level deeper, rooted at this node.
					ElementMatcher segment = (ElementMatcher) segments.vd(state.GetLevel());
					if (state.MatchesState(context, segment)) {
						if (state.GetLevel() == segments.t() - 1) {
							return true;
						}
						NodeMatchState next = new NodeMatchState();
						next.SetStartContext(context);
						next.SetLevel(state.GetLevel() + 1);
						states.Add(next);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Must be called for each node before IsNodeVisible, with a null parent for the root. It
		/// only does work in mode 2.
		/// </summary>
		public void UpdateNodeStates(NamespaceContext parent, NamespaceContext context) {
			if (mode != 2) {
				return;
			}

			if (parent == null) {
				// A root call discards all states from any earlier document.
				states.Clear();

				//
				// Add first entry
				NodeMatchState first = new NodeMatchState();
				first.SetStartContext(context);
				ElementMatcher segment = (ElementMatcher) segments.vd(0);
				// A first segment that carries a condition cannot be decided from the root alone,
				// so it waits at level 0 for MatchesState. A bare-path first segment is checked
				// now and starts at level 1 only if it matches. Otherwise no state is added, and
				// later nodes are not visible.
				if (segment.HasNameAndValue() || segment.HasSegments()) {
					first.SetLevel(0);
					states.Add(first);
				} else if (segment.MatchesPath(context)) {
					first.SetLevel(1);
					states.Add(first);
				}
				return;
			}

			for (int i = 0; i < states.t(); i++) {
				NodeMatchState state = (NodeMatchState) states.vd(i);
				// The parent is compared by reference. Every state opened at that parent records
				// the new node as its latest child, and dZ is then applied to each entry above it,
				// from the last index downward.
				if ((state.GetStartContext() == parent)) {
					state.SetEndContext(context);
					for (int j = states.t() - 1; j > i; j--) {
						states.dZ(j);
					}
				}
			}
		}
	}

	/// <summary>
	/// Base serializer that adds string helpers and an optional output sink. Most helpers reuse the
	/// single buffer field, so each call overwrites the text left by the previous one.
	/// </summary>
	internal class XmlWriterBase : SerializerBase {
		protected internal OutputSink outputSink;
		private TextBuffer buffer = new TextBuffer();
		protected internal TextBuffer scratchBuffer = new TextBuffer();
		protected internal TextBuffer auxBuffer = new TextBuffer();

		public XmlWriterBase() : base(null, new object())
		{
			outputSink = null;
		}

		public XmlWriterBase(Object first, Object second) : base(first, second)
		{
			outputSink = null;
		}

		/// <summary>
		/// For "ds:Signature" the prefix is "ds" and the local name is "Signature". For ":x" the
		/// prefix is empty and the local name is "x". A name without a colon keeps its full text as
		/// the local name and gets an empty prefix.
		/// </summary>
		public void SplitPrefixedName(string name, TextBuffer prefix, TextBuffer localName) {
			localName.fT(name);
			prefix.fT(name);
			int colon = localName.fZ(":");
			if (colon > 0) {
				localName.fi(colon + 1);
				prefix.dc(0, colon);
			} else if (colon == 0) {
				localName.fi(1);
				prefix.q();
			} else {
				prefix.q();
			}
		}

		/// <summary>
		/// The list is cleared first. Each token is trimmed, and tokens that end up empty are
		/// dropped.
		/// </summary>
		public void SplitIntoList(string text, string separators, StringList list) {
			TextBuffer item = new TextBuffer();
			StringTokenizer tokenizer = new StringTokenizer();
			list.fr();
			tokenizer.t(text, separators);
			while (tokenizer.ff()) {
				item.fT(tokenizer.fo());
				item.R();
				if (item.V() > 0) {
					list.fs(item.t());
				}
			}
		}

		public bool HasPrefixText(string text, string value) {
			TextBuffer work = new TextBuffer();
			work.fT(text);
			return work.fN(value);
		}

		public bool HasSuffixText(string text, string value) {
			TextBuffer work = new TextBuffer();
			work.fT(text);
			return work.fe(value);
		}

		public bool ContainsText(string text, string value) {
			buffer.fT(text);
			return buffer.fy(value);
		}

		/// <summary>
		/// Substitutes the argument for the {0} marker. FormatTwo does the same for {0} and then
		/// {1}, as used by the error messages below.
		/// </summary>
		public string FormatOne(string format, string arg) {
			buffer.fT(format);
			buffer.dv("{0}", arg);
			return buffer.t();
		}

		public string FormatTwo(string format, string first, string second) {
			buffer.fT(format);
			buffer.dv("{0}", first);
			buffer.dv("{1}", second);
			return buffer.t();
		}

		public string ConcatText(string first, string second) {
			buffer.fT(first);
			buffer.fM(second);

			return buffer.t();
		}

		/// <summary>
		/// A count at or beyond the text length returns an empty string. Otherwise fi(count) is
		/// applied to the text.
		/// </summary>
		public string TruncateText(string text, int count) {
			buffer.fT(text);
			if (count >= buffer.V()) {
				buffer.q();
				return buffer.t();
			}
			buffer.fi(count);
			return buffer.t();
		}

		public string SubstringText(string text, int start, int end) {
			buffer.fT(text);
			buffer.dc(start, end);
			return buffer.t();
		}

		/// <summary>
		/// The number is built in its own buffer, because FormatOne overwrites the shared buffer
		/// field.
		/// </summary>
		public string FormatInt(string format, int value) {
			TextBuffer number = new TextBuffer();
			number.fs(value);
			return FormatOne(format, number.t());
		}

		public int IndexOfText(string text, string value, int start) {
			buffer.fT(text);
			return buffer.dd(value, start);
		}

		public OutputSink GetOutputSink() {
			OutputSink sink = outputSink;
			return sink;
		}

		public void SetOutputSink(OutputSink sink) {
			outputSink = sink;
		}

		/// <summary>
		/// Does nothing when no sink is set.
		/// </summary>
		public void WriteToSink(string text) {
			if (outputSink != null) {
				outputSink.fW(text);
			}
		}

		/// <summary>
		/// Algorithm and namespace URIs paired with the short names used for them, plus the comma
		/// used as the list separator.
		/// </summary>
		protected internal static string XmlDsigNamespace = "http://www.w3.org/2000/09/xmldsig#";
		protected internal static string XmlEncNamespace = "http://www.w3.org/2001/04/xmlenc#";
		protected internal static string RsaSha256AlgorithmUri = "http://www.w3.org/2001/04/xmldsig-more#rsa-sha256";
		protected internal static string RsaSha1AlgorithmUri = "http://www.w3.org/2000/09/xmldsig#rsa-sha1";
		protected internal static string HmacSha1AlgorithmUri = "http://www.w3.org/2000/09/xmldsig#hmac-sha1";
		protected internal static string DsaSha1AlgorithmUri = "http://www.w3.org/2000/09/xmldsig#dsa-sha1";
		protected internal static string EnvelopedSignatureUri = "http://www.w3.org/2000/09/xmldsig#enveloped-signature";
		protected internal static string Base64TransformUri = "http://www.w3.org/2000/09/xmldsig#base64";
		protected internal static string ExcC14NUri = "http://www.w3.org/2001/10/xml-exc-c14n#";
		protected internal static string ExcC14NWithCommentsUri = "http://www.w3.org/2001/10/xml-exc-c14n#WithComments";
		protected internal static string C14NUri = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315";
		protected internal static string C14NWithCommentsUri = "http://www.w3.org/TR/2001/REC-xml-c14n-20010315#WithComments";
		protected internal static string C14N11Uri = "http://www.w3.org/2006/12/xml-c14n11";
		protected internal static string C14N11WithCommentsUri = "http://www.w3.org/2006/12/xml-c14n11#WithComments";
		protected internal static string Sha512Uri = "http://www.w3.org/2001/04/xmlenc#sha512";
		protected internal static string Sha256Uri = "http://www.w3.org/2001/04/xmlenc#sha256";
		protected internal static string Sha1Uri = "http://www.w3.org/2000/09/xmldsig#sha1";
		protected internal static string RsaSha1Name = "RSA-SHA1";
		protected internal static string RsaSha256Name = "RSA-SHA256";
		protected internal static string DsaSha1Name = "DSA-SHA1";
		protected internal static string HmacSha1Name = "HMAC-SHA1";
		protected internal static string C14NName = "C14N";
		protected internal static string C14NCommentsName = "C14N_COMMENTS";
		protected internal static string C14N11Name = "C14N11";
		protected internal static string C14N11CommentsName = "C14N11_COMMENTS";
		protected internal static string ExcC14NName = "EXC_C14N";
		protected internal static string ExcC14NCommentsName = "EXC_C14N_COMMENTS";
		protected internal static string EnvelopedName = "ENVELOPED";
		protected internal static string Base64Name = "BASE64";
		protected internal static string Sha1Name = "SHA1";
		protected internal static string Sha256Name = "SHA256";
		protected internal static string Sha512Name = "SHA512";
		protected internal static string Aes256Uri = "http://www.w3.org/2001/04/xmlenc#aes256-cbc";
		protected internal static string Aes128Uri = "http://www.w3.org/2001/04/xmlenc#aes128-cbc";
		protected internal static string Aes192Uri = "http://www.w3.org/2001/04/xmlenc#aes192-cbc";
		protected internal static string TripleDesUri = "http://www.w3.org/2001/04/xmlenc#tripledes-cbc";
		protected internal static string DesUri = "http://www.w3.org/2001/04/xmlenc#des-cbc";
		protected internal static string RsaOaepUri = "http://www.w3.org/2001/04/xmlenc#rsa-oaep-mgf1p";
		protected internal static string RsaPkcs1Uri = "http://www.w3.org/2001/04/xmlenc#rsa-1_5";
		public static string TripleDesName = "3DES";
		public static string Aes128Name = "AES128";
		public static string Aes192Name = "AES192";
		public static string Aes256Name = "AES256";
		public static string DesName = "DES";
		public static string ElementTypeUri = "http://www.w3.org/2001/04/xmlenc#Element";
		public static string ContentTypeUri = "http://www.w3.org/2001/04/xmlenc#Content";
		public static string ListSeparator = ",";
	}

	/// <summary>
	/// Turns parser callbacks into numbered events and writes their text. It reads input from a
	/// stream, a source file, a default path or pending text, and writes to an output stream, an
	/// output file or an in-memory record. A mirror file can keep a copy of the input.
	/// </summary>
	internal class CanonicalXmlWriter : XmlWriterBase {
		private int nodeDepth;
		private bool outputEnabled;
		private bool recordOutput;
		private bool deferFileWrite;
		private bool allowOverwrite;
		/// <summary>
		/// Characters written since the last CloseOutputFile. Zero marks the start of a document,
		/// which is where a leading byte-order mark is stripped.
		/// </summary>
		private long charCount;
		private IXmlTransform indenter;
		private TextBuffer sourcePath = new TextBuffer();
		private TextBuffer defaultPath = new TextBuffer();
		private TextBuffer outputPath = new TextBuffer();
		private TextBuffer pendingOutput = new TextBuffer();
		private TextBuffer recordedOutput = new TextBuffer();
		protected internal ContentSource inputStream = null;
		protected internal ContentSource outputStream = null;
		private ContentSource outputFile = null;
		private ContentSource mirrorFile = null;

		public CanonicalXmlWriter(object first, object second) : base(first, second)
		{
			try {
				ResetState();
			}
			catch (CanonicalizationException) {
			}
		}

		/// <summary>
		/// Each 4096-character chunk is first mirrored by RecordInput and then written. A final
		/// empty call with last set flushes the output and closes the mirror. IOExceptions are
		/// rethrown as CanonicalizationException.
		/// </summary>
		private void ProcessStream(ContentSource source) {
			int count = 0;
			try {
				// The encoding name comes from va().
				System.IO.StreamReader reader = new StreamReader((Stream) source, System.Text.Encoding.GetEncoding(va()));
				char[] chars = new char[4096];
				while ((count = reader.Read(chars, 0, chars.Length)) > 0) {
					RecordInput(new string(chars, 0, count), false);
					WriteCharBuffer(chars, count, false);
				}
				RecordInput("", true);
				WriteCharBuffer(chars, 0, true);
			}
			catch (IOException e) {
				throw new CanonicalizationException(e, 305, CanonicalizationException.rH(e));
			}
		}

		public string GetPendingOutput() {
			string result = pendingOutput.t();
			return result;
		}

		/// <summary>
		/// Reports allowOverwrite. WriteOutput uses it to decide whether an output file that
		/// already exists may be replaced.
		/// </summary>
		public bool GetOutputSink() {
			bool result = allowOverwrite;
			return result;
		}

		public void SetDefaultPath(string path) {
			defaultPath.fT(path);
		}

		public void SetPendingOutput(string text) {
			pendingOutput.fT(text);
		}

		public void SetNodeDepth(int depth) {
			nodeDepth = depth;
		}

		public void SetRecordOutput(bool record) {
			recordOutput = record;
		}

		public void SetDeferFileWrite(bool defer) {
			deferFileWrite = defer;
		}

		public void SetAllowOverwrite(bool allow) {
			allowOverwrite = allow;
		}

		public void SetIndenter(IXmlTransform transform) {
			indenter = transform;
		}

		public void WriteTextSegment(string text, bool last) {
			RecordInput(text, last);
			WriteString(text, vH(text), last);
		}

		/// <summary>
		/// Input sources are tried in order: the input stream if vB reports data available, then
		/// sourcePath, then defaultPath, then any pendingOutput text. An IOException from vB leaves
		/// available at -1, so the file sources are tried next.
		/// </summary>
		public void ProcessPendingInput() {
			if (inputStream != null) {
				int available = -1;
				try {
					available = inputStream.vB();
				}
				catch (IOException) {
				}
				if (available > 0) {
					ProcessStream(inputStream);
					return;
				}
			}
			if (sourcePath.V() > 0) {
				ProcessFile(sourcePath.t());
				return;
			}
			if (defaultPath.V() > 0) {
				ProcessFile(defaultPath.t());
				return;
			}
			if (pendingOutput.V() > 0) {
				WriteString(pendingOutput.t(), pendingOutput.V(), true);
			}
		}

		/// <summary>
		/// Puts the depth back to -1, re-enables output, turns recording off, clears the character
		/// count, and detaches the indenter and sink.
		/// </summary>
		public override void ResetState() {
			base.C(true);
			t(true);
			nodeDepth = -1;
			outputEnabled = true;
			recordOutput = false;
			charCount = 0L;
			indenter = null;
			outputSink = null;
		}

		private void WriteString(string text, int count, bool last) {
			WriteCharBuffer(text.ToCharArray(), count, last);
		}

		/// <summary>
		/// Reads in 10000-character chunks and calls vM after each one. Closing the reader in
		/// finally also covers the file. The file is closed on its own only if the reader was never
		/// created, and close errors are ignored.
		/// </summary>
		private void ProcessFile(string path) {
			int count = 0;
			TextReader reader = null;
			FileReadStream file = null;
			try {
				file = new FileReadStream(path);
				reader = TextReaderFactory.cr((ContentSource) (Stream) new StreamAdapter((Stream) file), va());
				char[] chars = new char[10000];
				while ((count = reader.Read(chars, 0, chars.Length)) > 0) {
					WriteCharBuffer(chars, count, false);
					vM();
				}
				WriteCharBuffer(chars, 0, true);
			}
			catch (IOException e) {
				throw new CanonicalizationException(e, 303, "Could not parse XML file: " + CanonicalizationException.rH(e));
			}
			finally {
				if (reader != null) {
					try {
						reader.Close();
					}
					catch (IOException) {
					}
				} else if (file != null) {
					try {
						file.vk();
					}
					catch (Exception) {
					}
				}
			}
		}

		private void RecordInput(string text, bool last) {
			// Mirroring happens only when deferred writing is on or a source path is set. It
			// targets sourcePath when present and defaultPath otherwise.
			if (deferFileWrite || sourcePath.V() > 0) {
				string path = (sourcePath.V() > 0 ? sourcePath.t() : defaultPath.t());
				if (vH(path) > 0) {
					try {
						if (mirrorFile == null) {
							// Opened lazily on the first chunk in create mode, which truncates the
							// file. It is closed and nulled on the last chunk, so the next
							// document starts a fresh file.
							mirrorFile = new FileWriteStream(path);
						}
						mirrorFile.vH(StringUtil.re(text));
						mirrorFile.vM();
						if (last && mirrorFile != null) {
							try {
								mirrorFile.vk();
							}
							catch (Exception) {
							}
							mirrorFile = null;
						}
					}
					catch (Exception e) {
						// The mirror is closed and dropped before the error is rethrown, so a
						// later call opens a new file rather than reusing a broken one.
						try {
							mirrorFile.vk();
						}
						catch (Exception) {
						}
						mirrorFile = null;
						throw new CanonicalizationException(606, FormatTwo("Failed to write XML to file \"{0}\": {1}.", path, CanonicalizationException.rH(e)));
					}
				} else {
					// Without a usable path, the text is appended to pendingOutput, which
					// ProcessPendingInput can later write out.
					pendingOutput.fM(text);
				}
			}
		}

		/// <summary>
		/// Event kinds: 0 element start, 1 attribute, 2 namespace declaration, 3 comment, 4 text, 5
		/// element end, 6 processing instruction, 7 entity. The callbacks with empty bodies produce
		/// no output.
		/// </summary>
		public override void OnElementStart(string name) {
			DispatchEvent(0, base.ry(), name, null, null);
		}

		public override void OnIgnoredPair(string name, string value) {}

		public override void OnIgnoredText(string text) {}

		public override void OnText(string text) {
			DispatchEvent(4, base.ry(), text, null, null);
		}

		public override void OnIgnoredNode(string name, CharBuffer node) {}

		public override void OnAttribute(string name, string value, string prefix, bool specified) {
			DispatchEvent(1, base.ry(), name, value, prefix);
		}

		public override void OnNamespaceDeclaration(string name, string value, string prefix, bool specified) {
			DispatchEvent(2, base.ry(), name, value, prefix);
		}

		public override void OnElementEnd(string name) {
			DispatchEvent(5, base.ry(), name, null, null);
		}

		public override void OnComment(string text) {
			DispatchEvent(3, base.ry(), text, null, null);
		}

		public override void OnProcessingInstruction(string target, string data) {
			DispatchEvent(6, base.ry(), target, data, null);
		}

		public override void OnEntity(string name) {
			DispatchEvent(7, base.ry(), name, null, null);
		}

		public override void OnIgnoredCode(int code, string text) {}

		/// <summary>
		/// Events pass through DispatchEvent, HandleEvent, WriteEvent and WriteOutput, and
		/// subclasses can override any of these steps. The base versions ignore the kind and the
		/// names and write only the text from base.ry().
		/// </summary>
		protected internal virtual void DispatchEvent(int kind, string output, string name, string value, string prefix) {
			HandleEvent(kind, output, name, value, prefix);
		}

		protected internal virtual void HandleEvent(int kind, string output, string name, string value, string prefix) {
			WriteEvent(kind, output);
		}

		protected internal virtual void WriteCharBuffer(char[] chars, int count, bool last) {
			int offset = 0;
			// A byte-order mark is dropped only from the first chunk of a document. For example, a
			// 100-character first chunk starting with U+FEFF is written from offset 1 with count
			// 99, and charCount becomes 99.
			if (charCount == 0L && count > 0) {
				if (chars[0] == 0xFEFF) {
					offset++;
					count--;
				}
			}
			charCount += count;
			Uv(chars, offset, count);
			// The last call closes the output file and sets charCount back to 0, so the next
			// document's leading mark is stripped as well.
			if (last) {
				FlushWriter();
			}
		}

		protected internal virtual void WriteEvent(int kind, string output) {
			WriteOutput(output);
		}

		/// <summary>
		/// Closes the output file, then passes nodeDepth to the indenter, if there is one.
		/// </summary>
		protected internal virtual void FlushWriter() {
			CloseOutputFile();
			if (indenter != null) {
				indenter.rZ(nodeDepth);
			}
		}

		protected internal void CloseOutputFile() {
			if (outputFile != null) {
				try {
					outputFile.vk();
				}
				catch (Exception) {
				}
				outputFile = null;
			}
			charCount = 0L;
		}

		protected internal void WriteOutput(string text) {
			if (outputEnabled) {
				// An output stream takes precedence over an output file. Text goes to
				// recordedOutput as well only when recordOutput is set.
				if (outputStream != null) {
					try {
						outputStream.vH(StringUtil.re(text));
						outputStream.vM();
					}
					catch (Exception e) {
						throw new CanonicalizationException(606, FormatOne("Failed to write XML to output stream \"{0}\".", CanonicalizationException.rH(e)));
					}
					if (recordOutput) {
						recordedOutput.fM(text);
					}
					return;
				}
				if (outputPath.V() > 0) {
					// The overwrite check runs only before the file is first opened, and only when
					// overwriting is not allowed and rQ reports true for the path. The error
					// message describes this as the file already existing.
					if (outputFile == null && !GetOutputSink() && new FilePath(outputPath.t()).rQ()) {
						throw new CanonicalizationException(111, "OutputFile already exists and Overwrite is False.");
					}
					try {
						if (outputFile == null) {
							outputFile = new FileWriteStream(outputPath.t());
						}
						outputFile.vH(StringUtil.re(text));
						outputFile.vM();
					}
					catch (Exception e) {
						// The file is closed and charCount cleared before the error is raised, so
						// a later write reopens the file.
						CloseOutputFile();
						throw new CanonicalizationException(606, FormatTwo("Failed to write XML to file \"{0}\": {1}.", outputPath.t(), CanonicalizationException.rH(e)));
					}
					if (recordOutput) {
						recordedOutput.fM(text);
					}
				} else {
					// With neither a stream nor a file, all text is kept in recordedOutput,
					// whatever recordOutput is set to.
					recordedOutput.fM(text);
				}
			}
			// The indenter receives every text together with nodeDepth, even when output is
			// disabled.
			if (indenter != null) {
				indenter.dW(nodeDepth, text);
			}
		}
	}
}
