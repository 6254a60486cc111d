/*
 * Renders XML events in canonical form. Start tags carry sorted namespace declarations and
 * attributes with escaped values; processing instructions have their whitespace normalized;
 * comments are written only for the comment-keeping kinds; text is entity-decoded. Exclusive kinds
 * (2 and 3) use two passes. In pass 0, HandleEvent writes nothing and records, per numbered
 * element, the prefixes it uses that no ancestor has rendered. FlushWriter then switches to pass
 * 1, resets elementCounter and replays the pending input, so FilterNamespaceDeclarations can fetch
 * those prefixes by element number. WriteEvent adds newlines around instructions and comments
 * written while GetPendingOutput is 0.
 */
namespace CertificateValidation
{
	internal sealed class XmlOutputProcessor : NamespaceProcessor
	{
		/// <summary>
		/// 2 and 3 make IsExclusive true; 1, 3 and 5 let comments through HandleEvent.
		/// </summary>
		private int kind;

		/// <summary>
		/// Set after a processing instruction or comment written while GetPendingOutput is 0, so
		/// that a newline comes before the next non-empty output.
		/// </summary>
		private bool pendingNewline;

		/// <summary>
		/// Becomes true on the first non-empty write; a later top-level instruction or comment then
		/// gets a leading newline.
		/// </summary>
		private bool wroteOutput;

		/// <summary>
		/// 0 during the recording pass of exclusive kinds and 1 during the replay; non-exclusive
		/// kinds stay at 0 and render directly.
		/// </summary>
		private int pass;

		/// <summary>
		/// Counts start events in the current pass and is reset between passes, so the third start
		/// event is number 3 in both passes; the number keys PrefixListState entries.
		/// </summary>
		private int elementCounter;

		/// <summary>
		/// States recorded in pass 0; entries left with no prefixes are removed at their end event,
		/// and all are cleared after pass 1.
		/// </summary>
		private ObjectList prefixStates = new ObjectList();

		public XmlOutputProcessor(object owner, object state) : base(owner, state)
		{
			this.ResetFields();
		}

		/// <summary>
		/// Changing the kind also resets deferred file writing to match IsExclusive.
		/// </summary>
		public void SetKind(int value)
		{
			this.kind = value;
			this.SetDeferFileWrite(this.IsExclusive());
		}

		public void SetNamespaces(string expressions)
		{
			this.ParseNamespaces(expressions);
		}

		private void ResetFields()
		{
			this.kind = 0;
			this.pendingNewline = false;
			this.wroteOutput = false;
			this.pass = 0;
			this.elementCounter = 0;
			this.prefixStates.Clear();
		}

		/// <summary>
		/// Decodes entities first. While GetPendingOutput is 0, leading characters for which dV is
		/// true are dropped, and an input made only of such characters gives "".
		/// </summary>
		private string FormatText(string text)
		{
			TextBuffer decoded = new TextBuffer();
			this.DecodeEntities(text, decoded);
			text = decoded.t();
			if (base.GetPendingOutput() == 0)
			{
				int start = 0;
				while (start < this.vH(text) && this.dV(text[start]))
				{
					start++;
				}
				if (start < this.vH(text))
				{
					text = StringUtil.cs(text, start);
				}
				else
				{
					return "";
				}
			}
			TextBuffer result = new TextBuffer();
			for (int i = 0; i < this.vH(text); i++)
			{
				char c = text[i];
				// A CR directly before an LF is skipped, leaving the LF to the next branch.
				if (c == '\r' && i + 1 < this.vH(text) && text[i + 1] == '\n')
				{
					continue;
				}
				if (c == '\n')
				{
					result.fM("");
				}
				else
				{
					result.fQ(c);
				}
			}
			this.scratchBuffer.fT(result.t());
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// Normalizes a processing instruction with a state machine. Text before "&lt;?" is
		/// dropped; dV characters after "&lt;?" are skipped; once the target starts, a run of dV
		/// characters becomes one space before the next character, but vanishes before a '?'. After
		/// the first line break, everything is copied as is, and a '&gt;' right after a '?' ends
		/// the copy. When dV is true for a space, "&lt;?pi  a ?&gt;" becomes "&lt;?pi a?&gt;".
		/// </summary>
		private string FormatProcessingInstruction(string text)
		{
			TextBuffer result = new TextBuffer();
			int state = 0;
			for (int i = 0; i < this.vH(text); i++)
			{
				char c = text[i];
				switch (state)
				{
				case 0:
					if (c == '<')
					{
						result.fQ(c);
						state = 1;
					}
					break;
				case 1:
					if (c == '?')
					{
						result.fQ(c);
						state = 2;
					}
					break;
				case 2:
					if (this.dV(c))
					{
						break;
					}
					result.fQ(c);
					if (c == '?')
					{
						state = 6;
					}
					else
					{
						state = 3;
					}
					break;
				case 3:
					if (c == '\r' && this.vH(text) > i + 1 && text[i + 1] == '\n')
					{
						result.fM("\r\n");
						i++;
						state = 4;
					}
					else if (c == '\n')
					{
						result.fQ(c);
						state = 4;
					}
					else if (this.dV(c))
					{
						state = 5;
					}
					else
					{
						result.fQ(c);
					}
					break;
				case 4:
					result.fQ(c);
					if (c == '?')
					{
						state = 6;
					}
					break;
				case 5:
					if (this.dV(c))
					{
						break;
					}
					if (c == '?')
					{
						result.fQ(c);
						state = 6;
					}
					else
					{
						result.fQ(' ');
						result.fQ(c);
						state = 3;
					}
					break;
				case 6:
					result.fQ(c);
					if (c == '>')
					{
						state = 7;
					}
					else
					{
						state = 3;
					}
					break;
				case 7:
					break;
				}
			}
			this.scratchBuffer.fT(result.t());
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// For a type ending in CDATA, the data has &amp;, &lt; and &gt; turned into entity
		/// references, &amp; first so that the ampersands of the later entities are not rewritten.
		/// For other types, the text argument is used instead of the data.
		/// </summary>
		private string RenderCharacterData(string type, string data, string text)
		{
			TextBuffer result = new TextBuffer();
			result.fT(data);
			if (this.HasSuffixText(type, "CDATA"))
			{
				result.dv("&", "&amp;");
				result.dv("<", "&lt;");
				result.dv(">", "&gt;");
			}
			else
			{
				result.fT(text);
			}
			this.scratchBuffer.fT(result.t());
			return this.scratchBuffer.t();
		}

		/// <summary>
		/// Builds four parallel lists for AppendStartTag. Namespace names are filtered by
		/// FilterNamespaceDeclarations, sorted by SortNames, and given URIs resolved outward from
		/// the current context. Attribute names are sorted by SortAttributes and given values from
		/// SetPendingOutput. Every value passes through EscapeAttributeValue.
		/// </summary>
		private void CollectAttributes(StringList namespaceNames, StringList attributeNames, StringList namespaceValues, StringList attributeValues)
		{
			TextBuffer escaped = new TextBuffer();
			NamespaceContext context = this.GetOutputSink();
			context.CopyPrimaryNames(namespaceNames);
			context.CopySecondaryNames(attributeNames);
			this.FilterNamespaceDeclarations(namespaceNames);
			this.SortNames(namespaceNames);
			this.SortAttributes(attributeNames);
			for (int i = 0; i < namespaceNames.fp(); i++)
			{
				if (this.HasSuffixText(namespaceNames.fM(i), ""))
				{
					namespaceValues.fs("");
				}
				else
				{
					this.EscapeAttributeValue(this.WriteTextSegment(namespaceNames.fM(i), true), escaped);
					namespaceValues.fs(escaped.t());
				}
			}
			for (int i = 0; i < attributeNames.fp(); i++)
			{
				this.EscapeAttributeValue(this.SetPendingOutput(attributeNames.fM(i)), escaped);
				attributeValues.fs(escaped.t());
			}
		}

		private void AppendEndTag(string name, TextBuffer result)
		{
			result.fM("</");
			result.fM(name);
			result.fM(">");
		}

		/// <summary>
		/// Bubble sort with Hs: n names take n - 1 rounds, and round r compares the first n - r - 1
		/// neighbouring pairs. A pair is exchanged when Hs returns zero or more, so equal
		/// neighbours are exchanged too.
		/// </summary>
		private void SortNames(StringList names)
		{
			TextBuffer first = new TextBuffer();
			TextBuffer second = new TextBuffer();
			for (int round = 0; round < names.fp() - 1; round++)
			{
				for (int j = 0; j < names.fp() - round - 1; j++)
				{
					first.fT(names.fM(j));
					second.fT(names.fM(j + 1));
					if (this.Hs(first.t(), second.t()) >= 0)
					{
						names.dc(j, second.t());
						names.dc(j + 1, first.t());
					}
				}
			}
		}

		/// <summary>
		/// Bubble sort over names split by SplitPrefixedName. The first test orders by whether each
		/// prefix passes fe("") and then by Hs on the local parts. When neither prefix passes
		/// fe(""), the second test resolves each prefix through its "xmlns:" declaration and orders
		/// by that value, then by the local part.
		/// </summary>
		private void SortAttributes(StringList names)
		{
			TextBuffer firstPrefix = new TextBuffer();
			TextBuffer firstLocal = new TextBuffer();
			TextBuffer secondPrefix = new TextBuffer();
			TextBuffer secondLocal = new TextBuffer();
			TextBuffer firstName = new TextBuffer();
			TextBuffer secondName = new TextBuffer();
			for (int round = 0; round < names.fp() - 1; round++)
			{
				for (int j = 0; j < names.fp() - round - 1; j++)
				{
					firstName.fT(names.fM(j));
					secondName.fT(names.fM(j + 1));
					this.SplitPrefixedName(firstName.t(), firstPrefix, firstLocal);
					this.SplitPrefixedName(secondName.t(), secondPrefix, secondLocal);
					bool inOrder = (firstPrefix.fe("") || !secondPrefix.fe("")) && (!firstPrefix.fe("") || !secondPrefix.fe("") || this.Hs(firstLocal.t(), secondLocal.t()) < 0);
					if (!inOrder)
					{
						names.dc(j, secondName.t());
						names.dc(j + 1, firstName.t());
					}
					if (!(firstPrefix.fe("") || secondPrefix.fe("")))
					{
						firstPrefix.fT(this.WriteTextSegment(this.ConcatText("xmlns:", firstPrefix.t()), true));
						secondPrefix.fT(this.WriteTextSegment(this.ConcatText("xmlns:", secondPrefix.t()), true));
						bool ordered = this.Hs(firstPrefix.t(), secondPrefix.t()) <= 0 && (this.Hs(firstPrefix.t(), secondPrefix.t()) != 0 || this.Hs(firstLocal.t(), secondLocal.t()) <= 0);
						if (!ordered)
						{
							names.dc(j, secondName.t());
							names.dc(j + 1, firstName.t());
						}
					}
				}
			}
		}

		/// <summary>
		/// Entities are decoded first; then each " becomes &amp;quot; and each character flagged by
		/// IsControlChar becomes a hex reference, so a tab (9) is written as &amp;#x9;.
		/// </summary>
		private void EscapeAttributeValue(string value, TextBuffer result)
		{
			TextBuffer source = new TextBuffer();
			TextBuffer decoded = new TextBuffer();
			result.q();
			source.fT(value);
			this.DecodeEntities(source.t(), decoded);
			value = decoded.t();
			for (int i = 0; i < this.vH(value); i++)
			{
				char c = value[i];
				if (c == '"')
				{
					result.fM("&quot;");
				}
				else if (this.IsControlChar(c))
				{
					this.AppendHexCharRef(result, c);
				}
				else
				{
					result.fQ(c);
				}
			}
		}

		/// <summary>
		/// Exclusive kinds take the prefixes stored in pass 0 under this element's number, or apply
		/// names.fr() when no state exists. Otherwise, an active context first copies in every
		/// ancestor declaration with its resolved URI, so the root of a matched subtree carries the
		/// namespaces in scope. Then each name is kept only if the current context declares it and
		/// IsNamespaceRendered is false; a dropped name is replaced by "" at the same index.
		/// </summary>
		private void FilterNamespaceDeclarations(StringList names)
		{
			NamespaceContext context = this.GetOutputSink();
			if (this.IsExclusive())
			{
				PrefixListState state = this.FindStateForIndex(this.elementCounter);
				if (state == null)
				{
					names.fr();
				}
				else
				{
					state.CopyPrefixesTo(names);
				}
			}
			else
			{
				if (context.IsActive())
				{
					StringList inherited = new StringList();
					this.ApplyAttributes(inherited);
					for (int i = 0; i < inherited.fp(); i++)
					{
						string name = inherited.fM(i);
						context.AddPrimaryPair(name, this.WriteTextSegment(name, false));
						names.fs(inherited.fM(i));
					}
				}
				TextBuffer value = new TextBuffer();
				for (int i = 0; i < names.fp(); i++)
				{
					string name = names.fM(i);
					bool keep = context.TryFindPrimary(name, value) && !this.IsNamespaceRendered(name, value.t());
					if (!keep)
					{
						names.dc(i, "");
					}
				}
			}
		}

		/// <summary>
		/// Returns the index just past a recognized reference, or -1 so the caller keeps the &amp;
		/// literally. Recognized forms are &amp;apos;, &amp;quot;, hexadecimal &amp;#x..; and
		/// decimal &amp;#..; up to 255. A bad digit, a missing semicolon or a larger value gives
		/// -1. "&amp;#x41;" at index 0 gives code 4 * 16 + 1 = 65 and returns 6; "&amp;#300;" gives
		/// -1.
		/// </summary>
		private int TryDecodeEntity(string text, int index, TextBuffer result)
		{
			if (index + 5 < this.vH(text) && this.HasPrefixText(this.SubstringText(text, index, index + 6), "&apos;"))
			{
				result.fT("'");
				return index + 6;
			}
			if (index + 5 < this.vH(text) && this.HasPrefixText(this.SubstringText(text, index, index + 6), "&quot;"))
			{
				result.fT("\"");
				return index + 6;
			}
			if (index + 3 >= this.vH(text))
			{
				return -1;
			}
			if (this.HasPrefixText(this.SubstringText(text, index, index + 3), "&#x"))
			{
				int end = this.IndexOfText(text, ";", index + 3);
				if (end < 0)
				{
					return -1;
				}
				int code = 0;
				for (int i = index + 3; i < end; i++)
				{
					char c = text[i];
					if (c >= '0' && c <= '9')
					{
						code = code * 16 + (c - '0');
					}
					else if (c >= 'a' && c <= 'f')
					{
						code = code * 16 + (c - 'a' + 10);
					}
					else if (c >= 'A' && c <= 'F')
					{
						code = code * 16 + (c - 'A' + 10);
					}
					else
					{
						return -1;
					}
				}
				if (code > 255)
				{
					return -1;
				}
				result.q();
				result.fQ((char)code);
				return end + 1;
			}
			if (this.HasPrefixText(this.SubstringText(text, index, index + 2), "&#"))
			{
				int end = this.IndexOfText(text, ";", index + 2);
				if (end < 0)
				{
					return -1;
				}
				int code = 0;
				for (int i = index + 2; i < end; i++)
				{
					char c = text[i];
					if (c >= '0' && c <= '9')
					{
						code = code * 10 + (c - '0');
					}
					else
					{
						return -1;
					}
				}
				if (code > 255)
				{
					return -1;
				}
				result.q();
				result.fQ((char)code);
				return end + 1;
			}
			return -1;
		}

		/// <summary>
		/// Each round copies text up to the next &amp;, then appends either the decoded character
		/// or a literal &amp;. TruncateText drops the consumed part, so text shortens every round
		/// and the loop ends once no &amp; remains.
		/// </summary>
		private void DecodeEntities(string text, TextBuffer result)
		{
			TextBuffer entity = new TextBuffer();
			while (true)
			{
				int ampersand = this.IndexOfText(text, "&", 0);
				if (ampersand < 0)
				{
					result.fM(text);
					return;
				}
				result.fM(this.SubstringText(text, 0, ampersand));
				int next = this.TryDecodeEntity(text, ampersand, entity);
				if (next < 0)
				{
					result.fM("&");
					text = this.TruncateText(text, ampersand + 1);
				}
				else
				{
					result.fM(entity.t());
					text = this.TruncateText(text, next);
				}
			}
		}

		/// <summary>
		/// Only the low 8 bits of c are written, in uppercase hex without leading zeros. Digits are
		/// collected least significant first and written in reverse: 31 gives F then 1, written as
		/// &amp;#x1F;.
		/// </summary>
		private void AppendHexCharRef(TextBuffer result, char c)
		{
			result.fM("&#x");
			StringList digits = new StringList();
			string[] hexDigits = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "A", "B", "C", "D", "E", "F" };
			int value = c & 255;
			while (value > 0)
			{
				int digit = value % 16;
				value /= 16;
				digits.fs(hexDigits[digit]);
			}
			for (int i = digits.fp() - 1; i >= 0; i--)
			{
				result.fM(digits.fM(i));
			}
			result.fM(";");
		}

		/// <summary>
		/// Namespace declarations come before ordinary attributes; the HasPrefixText test decides
		/// which namespace entries are written.
		/// </summary>
		private void AppendStartTag(string name, StringList namespaceNames, StringList attributeNames, StringList namespaceValues, StringList attributeValues, TextBuffer result)
		{
			result.fM("<");
			result.fM(name);
			for (int i = 0; i < namespaceNames.fp(); i++)
			{
				if (!this.HasPrefixText(namespaceNames.fM(i), ""))
				{
					result.fM(" ");
					result.fM(namespaceNames.fM(i));
					result.fM("=\"");
					result.fM(namespaceValues.fM(i));
					result.fM("\"");
				}
			}
			for (int i = 0; i < attributeNames.fp(); i++)
			{
				result.fM(" ");
				result.fM(attributeNames.fM(i));
				result.fM("=\"");
				result.fM(attributeValues.fM(i));
				result.fM("\"");
			}
			result.fM(">");
		}

		/// <summary>
		/// Only the low byte counts, so 0–31 and 127 match, as does any character whose low byte is
		/// in that range.
		/// </summary>
		private bool IsControlChar(char c)
		{
			int value = c & 255;
			bool isControl = value == 127 || (value >= 0 && value <= 31);
			return isControl;
		}

		/// <summary>
		/// The active root of a matched subtree never treats a declaration as already rendered.
		/// Otherwise, ancestors are searched outward, ending with the first active one, and the
		/// nearest declaration of the name decides by comparing its value with uri through fe. If
		/// none is found, the result is true only when vH(uri) is 0.
		/// </summary>
		private bool IsNamespaceRendered(string name, string uri)
		{
			NamespaceContext context = this.GetOutputSink();
			if (context.IsActive())
			{
				return false;
			}
			TextBuffer value = new TextBuffer();
			bool reachedActive = false;
			for (int i = base.GetPendingOutput() - 2; i >= 0; i--)
			{
				if (reachedActive)
				{
					break;
				}
				NamespaceContext ancestor = this.ElementAt(i);
				if (ancestor.IsActive())
				{
					reachedActive = true;
				}
				if (ancestor.TryFindPrimary(name, value))
				{
					return value.fe(uri);
				}
			}
			return this.vH(uri) == 0;
		}

		private bool IsExclusive()
		{
			bool exclusive = this.kind == 3 || this.kind == 2;
			return exclusive;
		}

		/// <summary>
		/// Searches from the newest entry and returns null when none matches; FindStateForIndex and
		/// RemoveState search the same way.
		/// </summary>
		private PrefixListState FindStateForContext(NamespaceContext context)
		{
			for (int i = this.prefixStates.t() - 1; i >= 0; i--)
			{
				PrefixListState state = (PrefixListState)this.prefixStates.vd(i);
				if (state.GetContext() == context)
				{
					return state;
				}
			}
			return null;
		}

		private PrefixListState FindStateForIndex(int index)
		{
			for (int i = this.prefixStates.t() - 1; i >= 0; i--)
			{
				PrefixListState state = (PrefixListState)this.prefixStates.vd(i);
				if (state.GetIndex() == index)
				{
					return state;
				}
			}
			return null;
		}

		private void RemoveState(PrefixListState target)
		{
			for (int i = this.prefixStates.t() - 1; i >= 0; i--)
			{
				PrefixListState state = (PrefixListState)this.prefixStates.vd(i);
				if (state == target)
				{
					this.prefixStates.dZ(i);
					return;
				}
			}
		}

		/// <summary>
		/// Pass 0 bookkeeping. A start event adds a state numbered with elementCounter that holds
		/// each used prefix key IsPrefixAlreadyRendered rejects. The end event removes the state
		/// again if it holds no prefixes.
		/// </summary>
		private void TrackExclusiveElement(int eventType)
		{
			if (eventType == 1)
			{
				StringList prefixes = new StringList();
				PrefixListState created = new PrefixListState();
				this.prefixStates.Add(created);
				PrefixListState state = (PrefixListState)this.prefixStates.q();
				NamespaceContext context = this.GetOutputSink();
				state.SetContext(context);
				state.SetIndex(this.elementCounter);
				this.CollectUsedPrefixes(context, prefixes);
				for (int i = 0; i < prefixes.fp(); i++)
				{
					if (!this.IsPrefixAlreadyRendered(prefixes.fM(i)))
					{
						state.AddPrefix(prefixes.fM(i));
					}
				}
			}
			else if (eventType == 2)
			{
				NamespaceContext context = this.GetOutputSink();
				PrefixListState state = this.FindStateForContext(context);
				if (state.PrefixCount() == 0)
				{
					this.RemoveState(state);
				}
			}
		}

		/// <summary>
		/// An attribute contributes a key only when fZ puts its colon above position 0. The element
		/// name always contributes one key, built from "" when it has no such colon. Keys already
		/// present by the prefixes.fT test are not added again.
		/// </summary>
		private void CollectUsedPrefixes(NamespaceContext context, StringList prefixes)
		{
			TextBuffer name = new TextBuffer();
			TextBuffer prefix = new TextBuffer();
			StringList attributeNames = new StringList();
			prefixes.fr();
			int colon = -1;
			context.CopySecondaryNames(attributeNames);
			for (int i = 0; i < attributeNames.fp(); i++)
			{
				prefix.fT("");
				name.fT(attributeNames.fM(i));
				colon = name.fZ(":");
				if (colon > 0)
				{
					name.dc(0, colon);
					prefix.fM(":");
					prefix.fM(name.t());
					if (prefixes.fT(prefix.t()) < 0)
					{
						prefixes.fs(prefix.t());
					}
				}
			}
			prefix.fT("");
			name.fT(context.GetCurrentText());
			colon = name.fZ(":");
			if (colon > 0)
			{
				name.dc(0, colon);
				prefix.fM(":");
				prefix.fM(name.t());
			}
			if (prefixes.fT(prefix.t()) < 0)
			{
				prefixes.fs(prefix.t());
			}
		}

		/// <summary>
		/// Finds the nearest ancestor whose pass-0 state lists this prefix key, and compares what
		/// the key resolved to there with its resolution from the current element. Without such an
		/// ancestor, the result comes from HasSuffixText with "" and the current resolution.
		/// </summary>
		private bool IsPrefixAlreadyRendered(string prefix)
		{
			for (int i = base.GetPendingOutput() - 2; i >= 0; i--)
			{
				NamespaceContext context = this.ElementAt(i);
				PrefixListState state = this.FindStateForContext(context);
				if (state != null && state.ContainsPrefix(prefix))
				{
					TextBuffer uri = new TextBuffer();
					uri.fT(this.FindNamespaceUriAt(prefix, i));
					return uri.fe(this.WriteTextSegment(prefix, true));
				}
			}
			return this.HasSuffixText("", this.WriteTextSegment(prefix, true));
		}

		/// <summary>
		/// elementCounter rises on every start event before anything else, in both passes, which
		/// keeps pass-0 and pass-1 numbering aligned. Kinds handled are 1 start, 2 end, 5
		/// processing instruction, 3 comment, 0 text and 6 character data; others write nothing.
		/// </summary>
		protected internal override void HandleEvent(int eventType, string text, string type, string name, string endName)
		{
			if (eventType == 1)
			{
				this.elementCounter++;
			}
			if (this.IsExclusive() && this.pass == 0)
			{
				this.TrackExclusiveElement(eventType);
			}
			else if (eventType == 1)
			{
				StringList namespaceNames = new StringList();
				StringList attributeNames = new StringList();
				StringList namespaceValues = new StringList();
				StringList attributeValues = new StringList();
				TextBuffer tag = new TextBuffer();
				this.CollectAttributes(namespaceNames, attributeNames, namespaceValues, attributeValues);
				this.AppendStartTag(name, namespaceNames, attributeNames, namespaceValues, attributeValues, tag);
				this.WriteEvent(eventType, tag.t());
			}
			else if (eventType == 2)
			{
				TextBuffer tag = new TextBuffer();
				this.AppendEndTag(endName, tag);
				this.WriteEvent(eventType, tag.t());
			}
			else if (eventType == 5)
			{
				TextBuffer instruction = new TextBuffer();
				instruction.fT(this.FormatProcessingInstruction(text));
				if (instruction.oU("xml version"))
				{
					return;
				}
				if (instruction.V() == 0)
				{
					return;
				}
				this.WriteEvent(eventType, instruction.t());
			}
			else if (eventType == 3)
			{
				// Comments are written only for the comment-keeping kinds 1, 3 and 5.
				if (this.kind == 1 || this.kind == 3 || this.kind == 5)
				{
					this.WriteEvent(eventType, text);
				}
			}
			else if (eventType == 0)
			{
				this.WriteEvent(eventType, this.FormatText(text));
			}
			else if (eventType == 6)
			{
				this.WriteEvent(eventType, this.RenderCharacterData(type, name, text));
			}
		}

		/// <summary>
		/// For exclusive kinds, the flush with pass 0 ends recording: it sets pass 1, restarts
		/// element numbering, calls CloseOutputFile and replays the pending input, so HandleEvent
		/// sees every event again. The next flush, with pass 1, resets pass, counter and states and
		/// then calls the base flush.
		/// </summary>
		protected internal override void FlushWriter()
		{
			if (this.IsExclusive())
			{
				if (this.pass == 0)
				{
					this.pass = 1;
					this.elementCounter = 0;
					this.CloseOutputFile();
					this.ProcessPendingInput();
				}
				else
				{
					this.pass = 0;
					this.elementCounter = 0;
					this.prefixStates.Clear();
					base.FlushWriter();
				}
			}
			else
			{
				base.FlushWriter();
			}
		}

		/// <summary>
		/// A comment of "&lt;!--a--&gt;", then a root element, then a comment of "&lt;!--b--&gt;"
		/// are written as "&lt;!--a--&gt;", "\n", the element, "\n", "&lt;!--b--&gt;". The first
		/// comment sets pendingNewline, the start tag emits that newline, and the final comment
		/// gets its own leading newline because wroteOutput is true.
		/// </summary>
		protected internal override void WriteEvent(int eventType, string text)
		{
			if ((eventType == 5 || eventType == 3) && base.GetPendingOutput() == 0)
			{
				if (this.wroteOutput)
				{
					this.WriteOutput("\n");
				}
				this.WriteOutput(text);
				this.pendingNewline = true;
			}
			else
			{
				if (this.pendingNewline && this.vH(text) > 0)
				{
					this.WriteOutput("\n");
					this.pendingNewline = false;
				}
				this.WriteOutput(text);
			}
			if (!this.wroteOutput && this.vH(text) > 0)
			{
				this.wroteOutput = true;
			}
		}
	}
}
