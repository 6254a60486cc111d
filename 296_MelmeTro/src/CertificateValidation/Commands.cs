using System;
using System.Text;

namespace CertificateValidation
{
	/// <summary>
	/// Represents a value found in a SQL select statement. 
	/// </summary>
	public class SqlToken {
		/// <summary>
		/// Creates a new instance of the SQLValue class using the specified type and value.
		/// </summary>
		/// <param name="strValue">The value to be used.</param>
		/// <param name="typeValue">The type of value to create.</param>
		public SqlToken(string strValue, TokenType2 typeValue) : this(strValue, false, typeValue) {	}
		/// <summary>
		/// Creates a new instance of the SQLValue class using the specified type and value.
		/// </summary>
		/// <param name="strValue">The value to be used.</param>
		/// <param name="blnQuoted">True if the value is quoted or false if not.</param>
		/// <param name="typeValue">The type of value to create.</param>
		public SqlToken(string strValue, bool blnQuoted, TokenType2 typeValue) {
			// Fields are assigned as given and never checked, so Text may be null. Only Equals,
			// IsParameter and FormatText read Text as a string.
			this.Type = typeValue;
			this.Text = strValue;
			this.Quoted = blnQuoted;
		}

		/// <summary>
		/// Gets whether or not this SQLValue is empty.
		/// </summary>
		/// <returns>True if this SQLValue is empty or false if not.</returns>
		public bool IsEmpty() {
			// Compares text and type with the shared Empty token. Any token with empty text and
			// type Empty counts as empty, whatever its Quoted flag.
			return (this.Equals(Empty));
		}
		/// <summary>
		/// The type of SQLValue that this is.
		/// </summary>
		public TokenType2 Type;
		/// <summary>
		/// The literal string representation of this SQLValue.
		/// </summary>
		public string Text;
		/// <summary>
		/// Indicates if this value should be surrounded with quotes (such as when it specifies a string).
		/// </summary>
		public bool Quoted;

		/// <summary>
		/// Pre-defined field SQLValue that is empty, which also means that no other value may be empty.
		/// </summary>
		public static SqlToken Empty = new SqlToken("", TokenType2.Empty);
		/// <summary>
		/// Pre-defined field SQLValue representing SQL-style NULL.
		/// </summary>
		public static SqlToken Null = new SqlToken("NULL", TokenType2.Null);
		/// <summary>
		/// Pre-defined field SQLValue representing a parameter in a parameterized query.
		/// </summary>
		public static SqlToken Placeholder = new SqlToken("?", TokenType2.Empty);
		/// <summary>
		/// Returns this SQLValue's literal string value.
		/// <returns>This SQLValue's literal string value.</returns>
		/// </summary>
		public override string ToString() {
			return this.Text;
		}
		/// <summary>
		/// Gets whether or not this SQLValue equals the specified string value. When performing this
		/// comparison, any surrounding quotes are ignored.
		/// </summary>
		/// <param name="strValue">The string value to compare.</param>
		/// <returns>True if they are equal or false if they are not.</returns>
		public bool MatchesIdentifier(string strValue) {
			// Type Empty is the identifier type here. Quoted names such as [Select] are rejected,
			// so a bracketed column cannot be taken for a keyword.
			return (this.Type == TokenType2.Empty) &&
				   (!this.Quoted) &&
				   (TextHelper.UT(this.Text, strValue));
		}

		/// <summary>
		/// Gets whether or not this SQLValue is an unquoted operand equal to the specified string value.
		/// </summary>
		/// <param name="strValue">The string value to compare.</param>
		/// <returns>True if they are equal or false if they are not.</returns>
		public bool MatchesOperator(string strValue) {
			return (this.Type == TokenType2.Operand) &&
				   (!this.Quoted) &&
				   (TextHelper.UT(this.Text, strValue));
		}
		/// <summary>
		/// Compares another SQLValue or string to this SQLValue.
		/// </summary>
		/// <param name="objValue">The object to compare to, either a SQLValue or a string.</param>
		/// <returns>True if they are equal or false if they are not.</returns>
		public override bool Equals(object objValue)
		{
			if (objValue is SqlToken) {
				SqlToken typeValue = (SqlToken)objValue;
				// Both text and type must match. A String token "NULL" therefore does not equal
				// SqlToken.Null.
				return (TextHelper.UT(this.Text, typeValue.Text) && (typeValue.Type == this.Type));
			} else if (objValue is string) {
				string strValue = (string)objValue;
				// A plain string is compared on text alone, so the Operand "(" and an identifier
				// "(" both equal "(".
				return (TextHelper.UT(this.Text, strValue));
			}
			return false;
		}

		/// <summary>
		/// Returns a value indicating if this is the parameter placeholder or if it's a query parameter identifier.
		/// </summary>
		/// <returns>True if this is a parameter or false if not.</returns>
		public bool IsParameter() {
			// Placeholder has type Empty and text "?", so a bare "?" and names such as "@id" both
			// count as parameters.
			return (this.Equals(Placeholder)) || ((Type == TokenType2.Empty) && this.Text.StartsWith("@"));
		}

		/// <summary>
		/// Returns a string representation of this object appropriate for use in an SQL query statement.
		/// </summary>
		/// <param name="tbl">The dialect used to format the value.</param>
		/// <returns>A string representation of this object appropriate for use in an SQL query statement.</returns>
		public string FormatText(SqlDialect tbl) {
			if (IsParameter()) {
				// The first character, "?" or "@", is replaced by the dialect prefix. With prefix
				// ":", "@id" becomes ":id" and "?" becomes ":".
				return tbl.k() + (string.IsNullOrEmpty(Text) ? Text : Text.Substring(1));
			}
			return this.Text;
		}
	}

	/// <summary>
	/// Provides functionality for parsing SQL statements. Tokens are read one at a time
	/// from the statement text via the <code>NextToken</code> method.
	/// </summary>
	public class SqlTokenizer {

		/// <summary>
		/// Creates a new instance of the Parser class.
		/// </summary>
		/// <param name="strText">The text to be parsed.</param>
		public SqlTokenizer(string strText) {
			this.text = strText;
			position = 0;
			tokenStart = 0;
			currentToken = SqlToken.Empty;
		}

		/// <summary>
		/// Reads the next token and returns its text.
		/// </summary>
		/// <returns>The text of the next token.</returns>
		public string NextText() {
			return NextToken().Text;
		}
		/// <summary>
		/// Gets the token most recently read by this parser.
		/// </summary>
		/// <returns>The current SQLValue object.</returns>
		public SqlToken CurrentToken() {
			// SqlToken is a class, so this returns the same object the tokenizer holds, not a
			// copy.
			SqlToken copyOfPeek = currentToken;
			return copyOfPeek;
		}

		/// <summary>
		/// Gets the text read since the last marked start.
		/// </summary>
		/// <returns>The text read since the last marked start.</returns>
		public string ReadSegment() {
			int end = position;
			// Keeps the end within the text if position has run one past it.
			if (end > text.Length)
				end--;
			string txt = TextHelper.J(text, tokenStart, end);
			// Trailing semicolons and whitespace are stripped, so "a = 1 ;" yields "a = 1".
			txt = txt.Trim(' ', '\t', '\r', '\n', ';');
			return txt;
		}

		/// <summary>
		/// Skips whitespace and marks the start of the next segment.
		/// </summary>
		public void MarkStart() {
			SkipWhitespace();
			// Mark the start of the next token
			tokenStart = position;
		}

		/// <summary>
		/// Returns the column position that this parser is currently focused on.
		/// </summary>
		/// <returns>The column position that this parser is currently focused on.</returns>
		public int Position() {
			return position;
		}
		
		/// <summary>
		/// Pulls out and returns the next SQLValue object in the list.
		/// </summary>
		/// <returns>The next SQLValue object that this Parser has parsed.</returns>
		public SqlToken ExpectIdentifier() {
			SqlToken nextToken = this.NextToken();
			// The end of the statement is accepted as well as an identifier, so callers must check
			// IsEmpty themselves.
			if (nextToken.IsEmpty() || nextToken.Type == TokenType2.Empty) {
				return nextToken;
			} else {
				throw this.CreateError("Expecting identifier but found " + nextToken.Type +
					" with value \"" + nextToken.Text + "\" instead.");
			}
		}
		/// <summary>
		/// Checks to make sure that the next value available in the Parser matches the value
		/// passed to it. If it does not, an exception will be thrown.
		/// </summary>
		/// <param name="strValue">The token to check.</param>
		public void ExpectKeyword(string strValue) {
			// Find the next non-whitespace token
			SqlToken nextToken = this.NextToken();
			// Tested before the match, so running out of input gets its own message.
			if (nextToken.IsEmpty()) {
				throw this.CreateError("Expected \"" + strValue + "\" but found end of statement instead.");
			}
			if (!nextToken.MatchesIdentifier(strValue)) {
				throw this.CreateError("Expecting identifier \"" + strValue + "\" but found " +
					nextToken.Type + " with value \"" + nextToken.Text + "\" instead.");
			}
		}

		/// <summary>
		/// Checks to make sure that the next value available in the Parser matches the value
		/// passed to it. If it does not, an exception will be thrown.
		/// </summary>
		/// <param name="strValue">The token to check.</param>
		public void ExpectToken(string strValue) {
			// Find the next non-whitespace token
			SqlToken nextToken = this.NextToken();
			if (nextToken.IsEmpty()) {
				throw this.CreateError("Expected \"" + strValue + "\" but found end of statement instead.");
			}
			// Matches on text only, so an operator, identifier or string with this text all pass.
			if (!nextToken.Equals(strValue)) {
				throw this.CreateError("Expecting token \"" + strValue + "\" but found " +
					nextToken.Type + " with value \"" + nextToken.Text + "\" instead.");
			}
		}

		/// <summary>
		/// Reads and returns the next available SQLValue object found in the parser's text.
		/// </summary>
		/// <returns>The next available SQLValue object or SQLValue.Empty if there are none left to parse.</returns>
		public SqlToken NextToken() {
			// The end of text, a lone ";" and an empty comment all return Empty. Callers cannot
			// tell these apart.
			SkipWhitespace();
			if (this.AtEnd()) {
				currentToken = SqlToken.Empty;
				isQuoted = false;
				return SqlToken.Empty;	// Return SQLValue.Empty
			}

			char ch = PeekChar();
			currentToken = SqlToken.Empty;
			isQuoted = false;

			// Check for "?" character that represents a parameter
			if (ch == '?') {
				this.ReadChar();
				currentToken = SqlToken.Placeholder;
				return currentToken;
			}

			// Check to see if this is an identifier (must start with a letter)
			// or if this is a parameter (such as "@param1")
			if (IsIdentifierStart(ch)) {
				currentToken = ReadIdentifier();
				return currentToken;
			}

			// Check to see if this is a quoted string
			if (IsStringStart(ch)) {
				currentToken = ReadString();
				return currentToken;
			}

			// Check to see if this is a decimal or negative-number
			if (char.IsDigit(ch) || (ch == '-')) {
				currentToken = ReadNumber();
				return currentToken;
			}

			// Check to see if this is an operand ("/*" starts a comment instead)
			if (IsOperatorChar(ch) && !((ch == '/') && (position + 1 < text.Length) && (text[position + 1] == '*'))) {
				currentToken = ReadOperator();
				return currentToken;
			}

			// Check to see if this is a semicolon
			if (ch == ';') {
				this.ReadChar();
				currentToken = SqlToken.Empty;
				return currentToken;	// Return SQLValue.Empty
			}

			// Check to see if this a comment of the "/* */" type
			if ((ch == '/') && (this.PeekNextChar() == '*')) {
				char tempChar = this.ReadChar();
				tempChar = this.ReadChar();
				currentToken = this.ReadComment();
				return currentToken;
			}

			// If the character we're looking at isn't recognized, return an exception
			throw this.CreateError("Unknown token " + ch + " encountered during parsing at position " + position);
		}

		/// <summary>
		/// Allows you to look at the first value in the object without changing the
		/// state of the object. The next value currently in the object is unchanged.
		/// </summary>
		/// <returns>The next SQLValue object in the list.</returns>
		public SqlToken PeekToken() {
			// Restores position and the current token after a look-ahead. isQuoted is left as the
			// look-ahead set it.
			int startPos = position;
			SqlToken oldCurrentToken = currentToken;
			SqlToken copyOfPeek = this.NextToken();
			position = startPos;
			currentToken = oldCurrentToken;
			return copyOfPeek;
		}


		/// <summary>
		/// Returns the properly-quoted string for the specified string.
		/// </summary>
		/// <param name="strValue">The value to be quoted.</param>
		/// <returns>The quoted value.</returns>
		internal static string ToSql(SqlToken strValue) {
			return FormatToken(strValue, SqlDialect.W);
		}

		/// <summary>
		/// Identifiers go through the dialect. Numbers, booleans, NULL and expression lists are
		/// written bare, and everything else is written as a single-quoted literal.
		/// </summary>
		internal static string FormatToken(SqlToken strValue, SqlDialect cfg) {
			switch (strValue.Type)
			{
				case TokenType2.Empty:
					return SqlTokenizer.FormatIdentifier(strValue.Text, cfg);

				case TokenType2.LabeledValue:
				case TokenType2.Double:
				case TokenType2.Boolean:
				case TokenType2.Null:
					return strValue.Text;

				default:
					// Default to putting it out single-quoted
					string temp = strValue.Text;
					StringBuilder buffer = new StringBuilder("'");
					for (int charIndex = 0; charIndex < temp.Length; charIndex++)
					{
						char current = temp[charIndex];
						// Backslashes and single quotes are doubled: O'Neil becomes 'O''Neil' and
						// a\b becomes 'a\\b'.
						if (current == '\\')
						{
							buffer.Append('\\');
						}
						else if (current == '\'')
						{
							buffer.Append('\'');
						}
						buffer.Append(current);
					}
					buffer.Append("'");
					return buffer.ToString();
			}
		}
		internal static string FormatIdentifier(string strValue, SqlDialect cfg) {
			string trimmedValue = strValue.Trim();
			// "*" is left unquoted so that "SELECT *" keeps its wildcard meaning.
			if (trimmedValue != "*") {
				return cfg.f(trimmedValue);
			} else {
				return trimmedValue;
			}
		}

		private void SkipWhitespace() {
			while(!AtEnd()) {
				// Reads one character too far and then rewinds, so position ends on the first
				// non-space character.
				char ch = this.ReadChar();
				if (char.IsWhiteSpace(ch)) {
					continue;
				}
				
				Rewind();
				break;
			}
		}

		/// <summary>
		/// Reads an identifier, which may be quoted, from the parser.
		/// </summary>
		/// <returns>A SQLValue object representing the identifier.</returns>
		private SqlToken ReadIdentifier() {
			char nextChar = PeekChar();
			/* Check if the given string is enclosed as [abc], "abc" or `abc`. */
			
			bool shouldLoopAgain = false;
			SqlToken result = null;		// If it's not a quoted string, this variable represents the string.

			// Check for square brackets
			if (nextChar == '[') {
				result = new SqlToken(ReadBracketQuoted(), true, TokenType2.Empty);
				shouldLoopAgain = true;
			}

			// Check for double-quotes
			if (nextChar == '"') {
				result = new SqlToken(ReadDoubleQuoted(), true, TokenType2.Empty);
				shouldLoopAgain = true;
			}

			// Check for backticks
			if (nextChar == '`') {
				result = new SqlToken(this.ReadBacktickQuoted(), true, TokenType2.Empty);
				shouldLoopAgain = true;
			}

			// Check for the asterisk character
			if (nextChar == '*') {
				// A lone "*" becomes an identifier token, not an operator.
				result = new SqlToken(this.ReadChar() + "", TokenType2.Empty);
				shouldLoopAgain = true;
			}

			if (!shouldLoopAgain) {
				// No square brackets, double-quotes or backticks - read the unquoted identifier
				System.Text.StringBuilder value = new System.Text.StringBuilder();
				string prevString = "";
				while (!this.AtEnd()) {
					char ch = this.ReadChar();
					if (char.IsWhiteSpace(ch)) {
						Rewind();
						break;
					} else if (ch == '.') {
						// Check for a period (.) - this means that the name is
						// qualified. In this case, we need to read the rest of
						// the name so qualified table names are handled properly.
						SqlToken qualifiedToken = this.ReadIdentifier();
						prevString = qualifiedToken.Text;
						
						value.Append(ch); // Append the '.' we just read from text
						if (prevString.Length > 0) {
							value.Append(prevString);
						}
						break;
					} else if (IsIdentifierTerminator(ch)) {
						Rewind();
						break;
					} else {
						value.Append(ch);
					}
				}

				if (value.Length <= 0) {
					result = SqlToken.Empty;
				}

				string sValue = value.ToString();
				// Check for keywords
				if (TextHelper.UT(sValue,"null")) {
					result = SqlToken.Null;
				} else if (TextHelper.UT(sValue,"true") || TextHelper.UT(sValue,"false")) {
					result = new SqlToken(sValue.ToLower(), TokenType2.Boolean);
				} else {
					result = new SqlToken(sValue, TokenType2.Empty);
				}
			}

			// Joins adjacent pieces of a quoted name. "[dbo].[Acct]" becomes the unquoted
			// identifier "dbo.Acct", because the joined token loses Quoted.
			while(shouldLoopAgain) {
				// The loop stops at the end of text, at a character that cannot start an
				// identifier, or once the result is no longer an identifier.
				if (this.AtEnd() || (!this.IsIdentifierStart(PeekChar())) || (!result.Type.Equals(TokenType2.Empty))) {
					break;
				}

				SqlToken additionalToken = this.ReadIdentifier();

				result = new SqlToken(result.Text + additionalToken.Text, TokenType2.Empty);
			}

			return result;
		}

		/// <summary>
		/// Reads a quoted string from the parser.
		/// </summary>
		/// <returns>A SQLValue object representing the quoted string.</returns>
		private SqlToken ReadString() {
			// Allow single or double quotes
			char ch = PeekChar();
			if ((ch == '\'') || (ch == '"')) {
				// "'" closes a single-quoted string, since ReadBracketQuoted uses the opening
				// quote as the closer.
				return new SqlToken(ReadBracketQuoted(), true, TokenType2.String);
			} else {
				// If it isn't a quoted string, return the unquoted text
				System.Text.StringBuilder value = new System.Text.StringBuilder();
				while(!this.AtEnd()) {
					ch = this.ReadChar();
					// Whitespace is consumed, but a terminator is rewound so that the next token
					// can read it.
					if (char.IsWhiteSpace(ch)) {
						break;
					}
					if (IsStringTerminator(ch)) {
						Rewind();
						break;
					}
					value.Append(ch);
				}

				if (value.Length > 0) {
					return new SqlToken(value.ToString(), TokenType2.String);
				} else {
					return SqlToken.Empty;
				}
			}
		}

		/// <summary>
		/// Reads a decimal or number characters from the parser.
		/// </summary>
		/// <returns>A SQLValue object representing the decimal or number.</returns>
		private SqlToken ReadNumber() {
			SqlToken result = SqlToken.Empty;
			System.Text.StringBuilder value = new System.Text.StringBuilder();
			while(!this.AtEnd()) {
				char ch = this.ReadChar();
				// ",", ")", ";" and operators other than "-" and "." end the number and are left
				// for the next token ("+" after an exponent "e" does not). Whitespace ends it and is
				// consumed.
				if ((ch == ',') || (ch == ')') || (ch == '=') || (ch == ';') || (("!<>*+/".IndexOf(ch) >= 0) && !((ch == '+') && (value.Length > 0) && (char.ToUpper(value[value.Length - 1]) == 'E')))) {
					this.Rewind();
					break;
				}

				if (char.IsWhiteSpace(ch)) {
					break;
				} else {
					value.Append(ch);
				}
			}
			if (value.Length > 0) {
				try {
					// The text is kept only if NumberParser.t does not throw. Otherwise the same
					// text becomes a String token, e.g. "-x".
					double t = NumberParser.t(value.ToString(), 0.0);
					result = new SqlToken(value.ToString(), TokenType2.Double);
				} catch(Exception) {
					result = new SqlToken(value.ToString(), TokenType2.String);
				}
			}
			return result;
		}

		/// <summary>
		/// Reads comment out of the statement.
		/// </summary>
		/// <returns>A SQLValue object representing the comment.</returns>
		private SqlToken ReadComment() {
			SqlToken result = SqlToken.Empty;
			System.Text.StringBuilder value = new System.Text.StringBuilder();
			while(!this.AtEnd()) {
				char ch = this.ReadChar();
				if ((ch == '*') && (this.PeekChar() == '/')) {
					this.ReadChar();
					break;
				}
				value.Append(ch);
			}
			if (value.Length > 0) {
				result = new SqlToken(value.ToString(), TokenType2.Literal);
			}
			return result;
		}


		/// <summary>
		/// Reads an operand token from the text.
		/// </summary>
		/// <returns>A SQLValue object representing the operand.</returns>
		private SqlToken ReadOperator() {
			if (this.AtEnd()) {
				return SqlToken.Empty;
			} else {
				char ch = this.ReadChar();
				// Two-character operators are only tried when another character follows. A
				// trailing "<" stays a single operator.
				if (((ch == '!') ||
					(ch == '<') ||
					(ch == '>') ||
					(ch == '=')) && (!this.AtEnd())) {
					char nextChar = this.ReadChar();
					
					if ((ch=='!') && (nextChar=='=')) {
						return new SqlToken(ch + "" + nextChar, TokenType2.Operand);
					} else if ((ch=='<') && (nextChar=='>')) {
						return new SqlToken(ch + "" + nextChar, TokenType2.Operand);
					} else if ((ch=='<') && (nextChar=='=')) {
						return new SqlToken(ch + "" + nextChar, TokenType2.Operand);
					} else if ((ch=='>') && (nextChar=='=')) {
						return new SqlToken(ch + "" + nextChar, TokenType2.Operand);
					} else if ((ch=='=') && (nextChar=='=')) {
						return new SqlToken(ch + "" + nextChar, TokenType2.Operand);
					} else {
						// The second character is not part of the operator, so it is given back.
						Rewind();
					}
				}
				// Return a single-character operand
				return new SqlToken(ch + "", TokenType2.Operand);
			}
		}

		/// <summary>
		/// Reads a string quoted with double-quotes.
		/// </summary>
		/// <returns>The string read.</returns>
		private string ReadDoubleQuoted() {
			char chRead = this.ReadChar();//advance marker past quote
			char quoteType = '"';
			isQuoted = true;
			string result = ReadQuoted(quoteType);
			return result;
		}

		/// <summary>
		/// Reads a string quoted with backticks.
		/// </summary>
		/// <returns>The string read.</returns>
		private string ReadBacktickQuoted() {
			char chRead = this.ReadChar();//advance marker past quote
			char quoteType = '`';
			isQuoted = true;
			string result = ReadQuoted(quoteType);
			return result;
		}

		/// <summary>
		/// Reads a string quoted with square brackets, single-quotes or double-quotes.
		/// </summary>
		/// <returns>The string read.</returns>
		private string ReadBracketQuoted() {
			char chRead = this.ReadChar(); //advance marker past quote
			char quoteType = ']';
			if ((chRead == '"') || (chRead == '\'')) {
				quoteType = chRead;
			}
			isQuoted = true;
			string result = ReadQuoted(quoteType);
			return result;
		}

		/// <summary>
		/// Reads a quoted string.
		/// </summary>
		/// <param name="cChar">The character that specificies a quoted string.</param>
		/// <returns>The quoted string.</returns>
		private string ReadQuoted(char cChar) {
			System.Text.StringBuilder buffer = new System.Text.StringBuilder();
			// Position of the opening delimiter, used only in the error message.
			int StartPos = position - 1;
			bool EndQuoteFound = false;
			bool EscapeCharFound = false;
			bool singleQuotehit = false;

			while (!this.AtEnd()) {
				char ch = this.ReadChar();

				// A backslash makes the next character literal, so "\]" inside brackets does not
				// close the name.
				if (EscapeCharFound) {
					buffer.Append(ch);
					EscapeCharFound = false;
				} else {
					// Check for the quote
					if (ch == cChar) {
						// For single quotes, "''" yields one quote. In 'it''s', the first ' is
						// appended and flags the pair, the second is skipped, and the result is
						// it's.
						if (cChar == '\'' && !AtEnd() && (PeekChar() == '\'' || singleQuotehit)) {
							// This is a double-single quote. so keep reading thru the quote.
							if (!singleQuotehit) {
								buffer.Append(ch);
							}
							singleQuotehit = !singleQuotehit;
							continue;
						}

						EndQuoteFound = true;
						break;
					} else if (ch == '\\') {
						EscapeCharFound = true;
					} else {
						buffer.Append(ch);
					}
				}
			}
			if (!EndQuoteFound) {
				// An unclosed quote always throws; partial text is never returned.
				throw this.CreateError("Could not find expected closing quote character " + 
					cChar + " matching the one found at position " + StartPos);
			}
			string result = buffer.ToString();
			return result;
		}


		/// <summary>
		/// Reads a character from the text, just peeking and not changing the position of the marker.
		/// </summary>
		/// <returns>The character at the position of the marker.</returns>
		private char PeekChar() {
			// No bounds check is made. Callers test AtEnd first, or the index throws.
			char nextChar = text[position];
			return nextChar;
		}

		/// <summary>
		/// Returns whether or not the specified character ends an unquoted string value.
		/// Letters, digits and characters that can start a string do not end it.
		/// </summary>
		/// <param name="ch">The character to be checked.</param>
		/// <returns>true if it ends the value and false if it does not.</returns>
		private bool IsStringTerminator(char ch) {
			if (char.IsLetterOrDigit(ch)) {
				return false;
			} else if (IsStringStart(ch)) {
				return false;
			} else {
				return true;
			}
		}

		/// <summary>
		/// Returns whether or not the specified character ends an unquoted identifier.
		/// </summary>
		/// <param name="ch">The character to be checked.</param>
		/// <returns>true if it ends the identifier and false if it does not.</returns>
		private bool IsIdentifierTerminator(char ch) {
			if (char.IsLetterOrDigit(ch)) {
				return false;
			} else {
				// These symbols can appear inside an unquoted name, e.g. "a-b", "#tmp" or "x.y".
				return ("$@:_-#.*".IndexOf(ch) < 0);
			}
		}

		/// <summary>
		/// Returns whether or not the specified character is a valid character to start
		/// an identifier.
		/// </summary>
		/// <param name="ch">The character to be checked.</param>
		/// <returns>true if it is a valid character and false if it is not.</returns>
		private bool IsIdentifierStart(char ch) {
			if (char.IsLetter(ch)) {
				return true;
			}
			if (ch == '"') {
				return true;
			}
			// "$@:_" allow parameter names such as "@p1" and ":p1". '[', '"' and '`' start quoted
			// names.
			return ("$@:_[*`.".IndexOf(ch) >= 0);
		}

		/// <summary>
		/// Returns whether or not the specified character can start a string value.
		/// </summary>
		/// <param name="ch">The character to be checked.</param>
		/// <returns>true if it can start a string value and false if it cannot.</returns>
		private bool IsStringStart(char ch)
		{
			if (char.IsLetter(ch))
			{
				return true;
			}
			if (ch == '#')
			{
				return true;
			}
			return ((ch == '\'') || (ch == '"'));
		}

		/// <summary>
		/// Returns whether or not the specified character is an operand.
		/// </summary>
		/// <param name="ch">The character to be checked.</param>
		/// <returns>true if it is an operand and false if it is not.</returns>
		private bool IsOperatorChar(char ch) {
			return ("!<=>()*,.+/".IndexOf(ch) >= 0);
		}

		/// <summary>
		/// Indicates whether or not the parser is at the end of the text.
		/// </summary>
		/// <returns>True if no more characters are left to parse and false if they are.</returns>
		public bool AtEnd() {
			return position >= text.Length;
		}

		/// <summary>
		/// Reads one character ahead from the current character, but doesn't change the
		/// position of the marker.
		/// </summary>
		/// <returns>The character one space after the current one.</returns>
		private char PeekNextChar() {
			// Needs two characters left. It reads, peeks and then rewinds, leaving position
			// unchanged.
			char result = ReadChar();
			result = PeekChar();
			Rewind();
			return result;
		}

		/// <summary>
		/// Returns the next character from the string, throwing an exception if this is called
		/// when past the end of the string.
		/// </summary>
		/// <returns>The character at the position of the marker.</returns>
		private char ReadChar() {
			if (!AtEnd()) {
				// Post-increment advances the marker past the character returned.
				return text[position++];
			} else {
				throw this.CreateError("Tried to read from input text when it was ended.");
			}
		}


		/// <summary>
		/// Moves the marker back one character position.
		/// </summary>
		internal void Rewind() {
			// There is no lower bound check. Call this only after a successful ReadChar.
			position--;
		}

		/// <summary>
		/// Changes the column pointer to a specific position.
		/// </summary>
		/// <param name="pos">The position to use to set the position pointer.</param>
		internal void SeekTo(int pos) {
			position = pos;
		}

		/// <summary>
		/// Throws an exception describing a parsing error - used by other classes to raise
		/// exceptions related to parsing errors.
		/// </summary>
		/// <param name="errorMsg">The error message to be included in the exception.</param>
		/// <returns>Never returns; the exception is thrown.</returns>
		public System.Exception CreateError(string errorMsg) {
			string exceptionMsg = "Malformed SQL Statement: " + errorMsg + "\r\n" +
				"Statement: " + this.text;
			// Throws itself and never returns. The return type lets call sites write "throw
			// CreateError(...)" so the compiler treats that path as ending.
			throw new System.Exception(exceptionMsg);
		}

		/// <summary>
		/// Contains the list of valid operand values.
		/// </summary>
		private static string[] operatorTokens = 
			new string[] { "+", "-", "*", "/", ">", "<", "==", ">=", "<=", "!="};

		private string text;
		private int position;
		private int tokenStart;
		private SqlToken currentToken;
		private bool isQuoted;
		internal int savedPosition = 0;
	}
}
