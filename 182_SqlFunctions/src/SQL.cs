/*
 * Splits a SQL statement string into SqlToken values and builds statement objects from them, such
 * as UPDATE and UPSERT, that can be written back out as SQL. SqlTokenizer keeps one cursor into
 * the text. NextToken advances it, PeekToken restores it afterwards, and BeginToken with
 * ReadSegment capture the raw text between two cursor positions. UpdateStatement reads its table
 * name, then either a SET list or a parenthesized column list followed by a SELECT, and FormatSql
 * reproduces whichever form was parsed. Parse errors surface as exceptions raised inside
 * CreateError, carrying the whole statement text. QueryOptions is a separate set of per-query
 * switches.
 */
using SqlFunctions;
using System;
namespace SqlFunctions
{
    /// <summary>
    /// Character-level scanner over a single statement. Every read moves the one shared position,
    /// so a lookahead has to save and restore it, as PeekToken does.
    /// </summary>
    internal class SqlTokenizer
    {
        /// <summary>
        /// The whole input. It is never changed after construction and is included in every error
        /// message.
        /// </summary>
        private string statement;
        /// <summary>
        /// Index of the next unread char, normally between 0 and statement.Length. StepBack and
        /// SetPosition can move it outside that range without any check.
        /// </summary>
        private int position;
        /// <summary>
        /// The last token produced by NextToken. It is Empty after the end of input or after a ';'.
        /// </summary>
        private SqlToken currentToken;
        /// <summary>
        /// Set true while a quoted name or literal is read. It is reset at the start of every
        /// NextToken call.
        /// </summary>
        private bool quoted;
        /// <summary>
        /// Start index for ReadSegment, set by BeginToken.
        /// </summary>
        private int segmentStart;
        internal int ParameterCount = 0;
        /// <summary>
        /// Starts at index 0 with an Empty current token. Nothing is scanned until the first read.
        /// </summary>
        public SqlTokenizer(string statement)
        {
            this.statement = statement;
            this.position = 0;
            this.segmentStart = 0;
            this.currentToken = SqlToken.Empty;
        }
        public string NextValue()
        {
            // Advances one token and returns only its text, so the kind and quoted flag are lost.
            string value = this.NextToken().Text;
            return value;
        }
        /// <summary>
        /// Returns the token last produced by NextToken without advancing. PeekToken leaves it as
        /// it was before the peek.
        /// </summary>
        public SqlToken CurrentToken()
        {
            SqlToken token = this.currentToken;
            return token;
        }
        /// <summary>
        /// Returns the raw text from the last BeginToken mark to the current position. It passes
        /// segmentStart and position to StringUtil.H, then strips spaces, tabs, CR, LF and ';' from
        /// both ends. This lets a caller recover a clause's original text instead of reformatting
        /// its tokens.
        /// </summary>
        public string ReadSegment()
        {
            int end = this.position;
            // Position can lie past the end after SetPosition. In that case the end index passed
            // on is lowered by one; at exactly statement.Length it is left as is.
            bool flag = end <= statement.Length;
            if (!flag)
            {
                end--;
            }
            string text = StringUtil.H(this.statement, this.segmentStart, end);
            string text2 = text;
            text = text2.Trim(new char[]
            {
                ' ',
                '\t',
                '\r',
                '\n',
                ';'
            });
            string result = text;
            return result;
        }
        public void BeginToken()
        {
            // Whitespace is skipped before marking, so the segment starts at the first real
            // character and not at leading blanks.
            this.SkipWhitespace();
            this.segmentStart = this.position;
        }
        public int GetPosition()
        {
            int current = this.position;
            return current;
        }
        public SqlToken ReadIdentifier()
        {
            SqlToken token = this.NextToken();
            // An empty token (end of input or a ';') is returned rather than rejected, so callers
            // must test IsEmpty themselves. Any other non-Identifier kind throws, such as String,
            // Number or Operator. Bracketed, backtick and double-quoted names come back as
            // Identifier and pass.
            bool flag = !token.IsEmpty() && !(token.Kind == ValueKind.Identifier);
            SqlToken result;
            if (flag)
            {
                string format = "Expected identifier but found {0} with value {1} instead.";
                object[] args = new object[]
                {
                    token.Kind,
                    token.Text
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
            result = token;
            return result;
        }
        public void ExpectKeyword(string keyword)
        {
            // Consumes exactly one token. It throws if the statement ended or if the token fails
            // IsKeyword for the given word, and returns nothing on success.
            SqlToken token = this.NextToken();
            bool flag = token.IsEmpty();
            object[] args;
            if (flag)
            {
                string format = "Expected {0} but statement ended prematurely.";
                args = new object[]
                {
                    keyword
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
            flag = !token.IsKeyword(keyword);
            if (flag)
            {
                string format = "Expected identifier but found {0} with value {1} instead.";
                args = new object[]
                {
                    token.Kind,
                    token.Text
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
        }
        public void ExpectToken(string expected)
        {
            // Like ExpectKeyword, but it matches with token.Equals(expected), which suits
            // punctuation such as ( or ,.
            SqlToken token = this.NextToken();
            bool flag = token.IsEmpty();
            object[] args;
            if (flag)
            {
                string format = "Expected {0} but statement ended prematurely.";
                args = new object[]
                {
                    expected
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
            flag = !token.Equals(expected);
            if (flag)
            {
                string format = "Expected token {0} but found {1} with value {2} instead.";
                args = new object[]
                {
                    expected,
                    token.Kind,
                    token.Text
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
        }
        public SqlToken NextToken()
        {
            // Dispatches on the first non-blank character, and the order of the tests settles
            // overlaps. Letters and the chars " [ ` * . $ @ : _ go to ReadIdentifierToken before
            // the literal and operator tests. So '*' and '.' never become operator tokens here,
            // and double-quoted text becomes an identifier. Of the literal starts, only ' and #
            // reach ReadLiteralToken. Digits and '-' are read as numbers, so '-' is never an
            // operator.
            this.SkipWhitespace();
            bool flag = this.AtEnd();
            SqlToken result;
            if (flag)
            {
                this.currentToken = SqlToken.Empty;
                this.quoted = false;
                result = SqlToken.Empty;
            }
            else
            {
                char c = this.PeekChar();
                this.currentToken = SqlToken.Empty;
                this.quoted = false;
                // An N is consumed and dropped when a single quote follows it, so N'abc' scans
                // exactly like 'abc' and yields a String. Any other N is pushed back and read as
                // the start of a name.
                flag = (c == 'N');
                if (flag)
                {
                    this.ReadChar();
                    char c2 = this.AtEnd() ? '\0' : this.PeekChar();
                    flag = (c2 == '\'');
                    if (flag)
                    {
                        c = c2;
                    }
                    else
                    {
                        this.StepBack();
                    }
                }
                flag = (c == '?');
                if (flag)
                {
                    this.ReadChar();
                    this.currentToken = SqlToken.Placeholder;
                }
                else
                {
                    flag = this.IsIdentifierStart(c);
                    if (flag)
                    {
                        this.currentToken = this.ReadIdentifierToken();
                    }
                    else
                    {
                        flag = this.IsLiteralStart(c);
                        if (flag)
                        {
                            this.currentToken = this.ReadLiteralToken();
                        }
                        else
                        {
                            flag = (char.IsDigit(c) || c == '-');
                            if (flag)
                            {
                                this.currentToken = this.ReadNumberToken();
                            }
                            else
                            {
                                flag = this.IsOperatorChar(c);
                                if (flag)
                                {
                                    this.currentToken = this.ReadOperatorToken();
                                }
                                else
                                {
                                    // A ';' is consumed but reported as Empty, which callers treat
                                    // like end of input. The next call continues scanning after
                                    // it.
                                    flag = (c == ';');
                                    if (flag)
                                    {
                                        this.ReadChar();
                                        this.currentToken = SqlToken.Empty;
                                    }
                                    else
                                    {
                                        flag = (c == '/' && this.PeekNextChar() == '*');
                                        if (flag)
                                        {
                                            this.ReadChar();
                                            this.ReadChar();
                                            this.currentToken = this.ReadCommentToken();
                                        }
                                        else
                                        {
                                            flag = (c == '{');
                                            if (flag)
                                            {
                                                this.ReadChar();
                                                this.currentToken = SqlToken.OpenBrace;
                                            }
                                            else
                                            {
                                                flag = (c == '}');
                                                if (flag)
                                                {
                                                    this.ReadChar();
                                                    this.currentToken = SqlToken.CloseBrace;
                                                }
                                                else
                                                {
                                                    // Any char outside all the classes above is fatal,
                                                    // and the error reports it together with the current
                                                    // index.
                                                    string format = "Unknown token {0} encountered during parsing at position {1}";
                                                    object[] args = new object[]
                                                    {
                                                        c,
                                                        this.position
                                                    };
                                                    throw this.CreateError(CacheErrors.i(format, args));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                result = this.currentToken;
            }
            return result;
        }
        public SqlToken PeekToken()
        {
            // Runs NextToken, then restores position and currentToken, giving a one-token
            // lookahead. segmentStart needs no restore because NextToken never touches it.
            int num = this.position;
            SqlToken token = this.currentToken;
            SqlToken result = this.NextToken();
            this.position = num;
            this.currentToken = token;
            return result;
        }
        internal static string ToSqlString(SqlToken token)
        {
            // Same as FormatToken with NameQuoter.Default.
            string result = SqlTokenizer.FormatToken(token, NameQuoter.Default);
            return result;
        }
        internal static string FormatToken(SqlToken token, NameQuoter quoter)
        {
            string result;
            // Identifiers go through FormatText. Group, Number, Boolean and Parameter text is
            // emitted as stored. Every other kind, including String, Comment and Operator, is
            // wrapped in single quotes.
            switch (token.Kind)
            {
                case ValueKind.Identifier:
                    {
                        result = SqlTokenizer.FormatText(token.Text, quoter);
                        break;
                    }
                case ValueKind.Group:
                case ValueKind.Number:
                case ValueKind.Boolean:
                case ValueKind.Parameter:
                    {
                        result = token.Text;
                        break;
                    }
                default:
                    {
                        string text = token.Text;
                        TextBuilder builder = new TextBuilder("'");
                        for (int i = 0; i < text.Length; i++)
                        {
                            char c = text[i];
                            // Each backslash and each single quote is handed to the builder once
                            // more before the char itself. For the text O'B, the builder receives
                            // ', O, ', ', B, ' in that order.
                            bool flag = c == '\\';
                            if (flag)
                            {
                                builder.JY('\\');
                            }
                            else
                            {
                                flag = (c == '\'');
                                if (flag)
                                {
                                    builder.JY('\'');
                                }
                            }
                            builder.JY(c);
                        }
                        builder.JY("'");
                        result = builder.ToString();
                        break;
                    }
            }
            return result;
        }
        internal static string FormatText(string name, NameQuoter quoter)
        {
            // The name is trimmed first. A bare * is then left unquoted so wildcards survive, and
            // anything else goes through quoter.QuoteName.
            string text = name.Trim();
            bool flag = text != "*";
            string result;
            if (flag)
            {
                result = quoter.QuoteName(text);
            }
            else
            {
                result = text;
            }
            return result;
        }
        private void SkipWhitespace()
        {
            // Reads chars while they are whitespace. The first non-blank char is read and then
            // stepped back, which leaves position on it.
            while (!this.AtEnd())
            {
                char c = this.ReadChar();
                bool flag = !char.IsWhiteSpace(c);
                if (flag)
                {
                    this.StepBack();
                    break;
                }
            }
        }
        private SqlToken ReadIdentifierToken()
        {
            char c = this.PeekChar();
            // flag marks the quoted and '*' branches. Only those may absorb the following name
            // parts in the loop after the branches.
            bool flag = false;
            SqlToken token;
            if (c == '[')
            {
                token = new SqlToken(this.ReadBracketQuoted(), true, ValueKind.Identifier);
                flag = true;
            }
            else
            {
                if (c == '"')
                {
                    token = new SqlToken(this.ReadDoubleQuoted(), true, ValueKind.Identifier);
                    flag = true;
                }
                else
                {
                    if (c == '`')
                    {
                        token = new SqlToken(this.ReadBacktickQuoted(), true, ValueKind.Identifier);
                        flag = true;
                    }
                    else
                    {
                        if (c == '*')
                        {
                            token = new SqlToken(this.ReadChar().ToString(), ValueKind.Identifier);
                            flag = true;
                        }
                        else
                        {
                            // A bare name is read up to whitespace or a char that
                            // IsIdentifierTerminator rejects. Either stopping char is pushed back.
                            TextBuilder builder = new TextBuilder();
                            string text = "";
                            while (!this.AtEnd())
                            {
                                c = this.ReadChar();
                                bool flag2 = char.IsWhiteSpace(c);
                                if (flag2)
                                {
                                    this.StepBack();
                                    break;
                                }
                                // On a dot, the rest of the dotted name is read by a nested call
                                // and handed to the builder after the '.', then the loop stops.
                                // For dbo.users this reads d, b, o and '.', and the nested call
                                // reads users.
                                flag2 = (c == '.');
                                if (flag2)
                                {
                                    SqlToken part = this.ReadIdentifierToken();
                                    text = part.Text;
                                    builder.JY(c);
                                    flag2 = (text.Length > 0);
                                    if (flag2)
                                    {
                                        builder.JY(text);
                                    }
                                    break;
                                }
                                flag2 = this.IsIdentifierTerminator(c);
                                if (flag2)
                                {
                                    this.StepBack();
                                    break;
                                }
                                builder.JY(c);
                            }
                            string text2 = builder.ToString();
                            // Bare null, true and false are tested with StringUtil.Jc. true and
                            // false are stored lowercased as Boolean tokens, and null becomes
                            // SqlToken.Null.
                            bool flag3 = StringUtil.Jc(text2, "null");
                            if (flag3)
                            {
                                token = SqlToken.Null;
                            }
                            else
                            {
                                flag3 = (StringUtil.Jc(text2, "true") || StringUtil.Jc(text2, "false"));
                                if (flag3)
                                {
                                    token = new SqlToken(text2.ToLower(), ValueKind.Boolean);
                                }
                                else
                                {
                                    token = new SqlToken(text2, ValueKind.Identifier);
                                }
                            }
                        }
                    }
                }
            }
            // After a quoted or '*' part, a following identifier-start char such as '.' or '['
            // joins the next part on. For [s].[t], the bracket read yields s. The '.' then starts
            // a nested bare read, which sees '[' and reads t, and its builder receives '.' then t.
            // The outer text is joined with + into one Identifier token created without the quoted
            // flag.
            while (flag && !this.AtEnd() && this.IsIdentifierStart(this.PeekChar()) && token.Kind == ValueKind.Identifier)
            {
                SqlToken next = this.ReadIdentifierToken();
                token = new SqlToken(token.Text + next.Text, ValueKind.Identifier);
            }
            return token;
        }
        private SqlToken ReadLiteralToken()
        {
            char c = this.PeekChar();
            // A leading ' or " is read through ReadBracketQuoted, which closes on the same char,
            // and gives a quoted String.
            bool flag = c == '\'' || c == '"';
            SqlToken result;
            if (flag)
            {
                result = new SqlToken(this.ReadBracketQuoted(), true, ValueKind.String);
            }
            else
            {
                TextBuilder builder = new TextBuilder();
                // Otherwise chars are collected while they are letters, digits, '#' or quotes. For
                // #a1, the scan reads #, a and 1, then pushes back the ','. Whitespace also ends
                // the run, but it is consumed rather than pushed back.
                while (!this.AtEnd())
                {
                    c = this.ReadChar();
                    bool flag2 = char.IsWhiteSpace(c);
                    if (flag2)
                    {
                        break;
                    }
                    flag = this.IsLiteralTerminator(c);
                    if (flag)
                    {
                        this.StepBack();
                        break;
                    }
                    builder.JY(c);
                }
                // When builder.JH() is not positive, the result is Empty instead of a String
                // token.
                result = ((builder.JH() > 0) ? new SqlToken(builder.ToString(), ValueKind.String) : SqlToken.Empty);
            }
            return result;
        }
        /// <summary>
        /// Reads up to whitespace, ',', ')' or '='. Text that does not parse as a double under the
        /// invariant culture still becomes a String token, e.g. "-abc". A lone '-' with nothing
        /// readable yields Empty.
        /// </summary>
        private SqlToken ReadNumberToken()
        {
            SqlToken token = SqlToken.Empty;
            TextBuilder builder = new TextBuilder();
            while (!this.AtEnd())
            {
                char c = this.ReadChar();
                // ',' ')' and '=' are pushed back so they come out next as their own operator
                // tokens, while whitespace is consumed. So 5) yields 5 and then ')'. Other chars,
                // '(' included, are kept in the number text.
                bool flag = (c == ',' || c == ')' || c == '=');
                if (flag)
                {
                    this.StepBack();
                    break;
                }
                flag = char.IsWhiteSpace(c);
                if (flag)
                {
                    break;
                }
                builder.JY(c);
            }
            bool flag2 = builder.JH() > 0;
            if (flag2)
            {
                try
                {
                    // Only the outcome of the parse matters. The parsed value is discarded, and
                    // the token keeps the collected text unchanged.
                    double n = CoreHelpers.ParseDoubleWithCulture(builder.ToString(), 0.0, System.Globalization.CultureInfo.InvariantCulture);
                    token = new SqlToken(builder.ToString(), ValueKind.Number);
                }
                catch (Exception)
                {
                    token = new SqlToken(builder.ToString(), ValueKind.String);
                }
            }
            return token;
        }
        private SqlToken ReadCommentToken()
        {
            SqlToken token = SqlToken.Empty;
            TextBuilder builder = new TextBuilder();
            while (!this.AtEnd())
            {
                char c = this.ReadChar();
                bool flag = (c == '*' && this.PeekChar() == '/');
                if (flag)
                {
                    this.ReadChar();
                    break;
                }
                builder.JY(c);
            }
            bool flag2 = builder.JH() > 0;
            if (flag2)
            {
                token = new SqlToken(builder.ToString(), ValueKind.Comment);
            }
            return token;
        }
        private SqlToken ReadOperatorToken()
        {
            bool flag = this.AtEnd();
            SqlToken result;
            if (flag)
            {
                result = SqlToken.Empty;
            }
            else
            {
                char c = this.ReadChar();
                // Only !, <, > and = can pair with a second char, and the pairs kept are !=, <>,
                // <=, >= and ==. Any other second char is pushed back. So <5 gives '<' and then a
                // number, and => gives '=' and then '>'. ( ) and , are always single.
                flag = (c == '!' || c == '<' || c == '>' || c == '=');
                if (flag)
                {
                    bool flag2 = !this.AtEnd();
                    if (flag2)
                    {
                        char c2 = this.ReadChar();
                        flag2 = (c == '!' && c2 == '=');
                        if (flag2)
                        {
                            result = new SqlToken(string.Concat(new object[]
                            {
                                c,
                                c2
                            }), ValueKind.Operator);
                            return result;
                        }
                        flag2 = (c == '<' && c2 == '>');
                        if (flag2)
                        {
                            result = new SqlToken(string.Concat(new object[]
                            {
                                c,
                                c2
                            }), ValueKind.Operator);
                            return result;
                        }
                        flag2 = (c == '<' && c2 == '=');
                        if (flag2)
                        {
                            result = new SqlToken(string.Concat(new object[]
                            {
                                c,
                                c2
                            }), ValueKind.Operator);
                            return result;
                        }
                        flag2 = (c == '>' && c2 == '=');
                        if (flag2)
                        {
                            result = new SqlToken(string.Concat(new object[]
                            {
                                c,
                                c2
                            }), ValueKind.Operator);
                            return result;
                        }
                        flag2 = (c == '=' && c2 == '=');
                        if (flag2)
                        {
                            result = new SqlToken(string.Concat(new object[]
                            {
                                c,
                                c2
                            }), ValueKind.Operator);
                            return result;
                        }
                        this.StepBack();
                    }
                }
                result = new SqlToken(c.ToString(), ValueKind.Operator);
            }
            return result;
        }
        private string ReadDoubleQuoted()
        {
            // The opening quote is consumed here, so ReadQuoted starts inside the text and closes
            // on the same char.
            char c = this.ReadChar();
            this.quoted = true;
            return this.ReadQuoted('"');
        }
        private string ReadBacktickQuoted()
        {
            // Same as ReadDoubleQuoted but with backticks. Backticks get no doubled-char escape,
            // because ReadQuoted applies that to single quotes only.
            char c = this.ReadChar();
            this.quoted = true;
            return this.ReadQuoted('`');
        }
        private string ReadBracketQuoted()
        {
            // Despite the name, this also serves quote-delimited text. An opening ' or " closes on
            // the same char, and any other opening char, normally '[', closes on ']'.
            char c = this.ReadChar();
            char closing = ']';
            bool flag = c == '"' || c == '\'';
            if (flag)
            {
                closing = c;
            }
            this.quoted = true;
            return this.ReadQuoted(closing);
        }
        private string ReadQuoted(char closing)
        {
            TextBuilder builder = new TextBuilder();
            // num is the index of the opening char, kept only for the error message.
            int num = this.position - 1;
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            while (!this.AtEnd())
            {
                char c = this.ReadChar();
                // A backslash is dropped, and the char after it is kept literally, including the
                // closing char.
                bool flag4 = flag2;
                if (flag4)
                {
                    builder.JY(c);
                    flag2 = false;
                }
                else
                {
                    flag4 = (c == closing);
                    if (flag4)
                    {
                        // Only single-quoted text treats a doubled quote as one quote. flag3 marks
                        // that the first quote of a pair was seen. The first is kept and flag3 is
                        // set; the second is dropped and flag3 is cleared. For 'It''s', this
                        // yields It's. A quote followed by anything else, or one at the end of
                        // input, closes the text.
                        flag4 = (closing == '\'' && !this.AtEnd() && (this.PeekChar() == '\'' || flag3));
                        if (flag4)
                        {
                            flag4 = !flag3;
                            if (flag4)
                            {
                                builder.JY(c);
                            }
                            flag3 = !flag3;
                            continue;
                        }
                        flag = true;
                        break;
                    }
                    else
                    {
                        flag4 = (c == '\\');
                        if (flag4)
                        {
                            flag2 = true;
                        }
                        else
                        {
                            builder.JY(c);
                        }
                    }
                }
            }
            // Running off the end without finding the closing char throws, naming that char and
            // the index of the opening one.
            bool flag5 = !flag;
            if (flag5)
            {
                string format = "Could not find expected closing quote character {0} matching the one found at position {1}";
                object[] args = new object[]
                {
                    closing,
                    num
                };
                throw this.CreateError(CacheErrors.i(format, args));
            }
            return builder.ToString();
        }
        private char PeekChar()
        {
            // Has no bounds check: at index statement.Length, the string indexer throws
            // IndexOutOfRangeException.
            char result = this.statement[this.position];
            return result;
        }
        private bool IsLiteralTerminator(char c)
        {
            bool result;
            // A bare literal continues through letters, digits, '#', ' and ". Any other char ends
            // it.
            bool flag = char.IsLetterOrDigit(c);
            if (flag)
            {
                result = false;
            }
            else
            {
                flag = this.IsLiteralStart(c);
                if (flag)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        private bool IsIdentifierTerminator(char c)
        {
            bool result;
            // A bare name continues through letters, digits and $ @ : _ - # . *, so a-b and x#1
            // each stay one token.
            bool flag = char.IsLetterOrDigit(c);
            if (flag)
            {
                result = false;
            }
            else
            {
                result = ("$@:_-#.*".IndexOf(c) < 0);
            }
            return result;
        }
        private bool IsIdentifierStart(char c)
        {
            bool result;
            // '-' and '#' may continue a name but cannot start one. This is what lets NextToken
            // send them to number and literal reading.
            bool flag = char.IsLetter(c);
            if (flag)
            {
                result = true;
            }
            else
            {
                flag = (c == '"');
                if (flag)
                {
                    result = true;
                }
                else
                {
                    result = ("$@:_[*`.".IndexOf(c) >= 0);
                }
            }
            return result;
        }
        private bool IsLiteralStart(char c)
        {
            bool result;
            // Letters are accepted here too, but NextToken tests IsIdentifierStart first, so only
            // ' and # reach the literal path from there. IsLiteralTerminator uses this test to
            // keep letters and quotes inside a literal.
            bool flag = char.IsLetter(c);
            if (flag)
            {
                result = true;
            }
            else
            {
                flag = (c == '#');
                if (flag)
                {
                    result = true;
                }
                else
                {
                    result = (c == '\'' || c == '"');
                }
            }
            return result;
        }
        private bool IsOperatorChar(char c)
        {
            // Of these chars, '*' and '.' are claimed earlier in NextToken by IsIdentifierStart.
            bool result = "!<=>()*,.".IndexOf(c) >= 0;
            return result;
        }
        public bool AtEnd()
        {
            // Also true when position has been moved past the end.
            bool result = this.position >= this.statement.Length;
            return result;
        }
        private char PeekNextChar()
        {
            // Looks one char past the current one by reading and then stepping back, so position
            // ends where it started.
            this.ReadChar();
            char c = this.PeekChar();
            this.StepBack();
            char result = c;
            return result;
        }
        private char ReadChar()
        {
            // The only bounds-checked read. At the end it goes through CreateError, so callers get
            // the malformed-statement error instead of an index error.
            bool flag = this.AtEnd();
            if (flag)
            {
                throw this.CreateError(CacheErrors.i("End of input text was reached.", new object[0]));
            }
            string source = this.statement;
            int num = this.position;
            this.position = num + 1;
            char result = source[num];
            return result;
        }
        internal void StepBack()
        {
            // No lower bound is checked, so it has to follow a ReadChar to stay in range.
            this.position--;
        }
        internal void SetPosition(int position)
        {
            // Sets the cursor without validation. ReadSegment allows for a position beyond the
            // end.
            this.position = position;
        }
        public Exception CreateError(string message)
        {
            // Throws here rather than returning. It throws what CacheErrors.l builds under the
            // name SqlException, with the message and the full statement, so the throw at each
            // call site is never reached.
            throw CacheErrors.l("SqlException", "Malformed SQL Statement: {0}\r\nStatement:{1}", new object[]
            {
                message,
                this.statement
            });
        }
    }
    /// <summary>
    /// A token of kind Group with empty text that holds child tokens in the order they were added.
    /// </summary>
    internal class TokenGroup : SqlToken
    {
        private ItemList<SqlToken> tokens = new ItemList<SqlToken>();
        public TokenGroup() : base("", ValueKind.Group)
        {
        }
        public void AddToken(SqlToken token)
        {
            this.tokens.Add(token);
        }
        public override string ToString()
        {
            // Hands the builder '(' and then each child's text, with ',' before every child except
            // the first. Text is wrapped in single quotes when IsQuoted is set, and ')' comes
            // last. Quoted text is not escaped here, unlike in FormatToken.
            TextBuilder builder = new TextBuilder();
            builder.JY("(");
            for (int i = 0; i < this.tokens.Jn(); i++)
            {
                SqlToken token = this.tokens.JY(i);
                bool flag = i > 0;
                if (flag)
                {
                    builder.JY(",");
                }
                flag = token.IsQuoted;
                if (flag)
                {
                    builder.JY("'").JY(token.Text).JY("'");
                }
                else
                {
                    builder.JY(token.Text);
                }
            }
            builder.JY(")");
            return builder.ToString();
        }
    }
    /// <summary>
    /// Parses the rest of an UPDATE after the keyword, in one of two shapes: table SET col = value,
    /// ... with an optional WHERE, or table (cols) SELECT .... Whether selectSource ends up null
    /// decides which branch FormatSql writes.
    /// </summary>
    internal class UpdateStatement : ResolveContext
    {
        /// <summary>
        /// Non-null only for the (cols) SELECT form.
        /// </summary>
        private SelectQuery selectSource;
        /// <summary>
        /// Blank instance, as returned by CreateInstance.
        /// </summary>
        public UpdateStatement()
        {
        }
        public UpdateStatement(SqlTokenizer tokenizer)
        {
            this.ReadTableName(tokenizer);
            // A one-token lookahead: a '(' straight after the table name selects the
            // column-list-plus-SELECT form.
            SqlToken token = tokenizer.PeekToken();
            bool flag = !token.Equals("(");
            if (flag)
            {
                this.ReadSetClause(tokenizer);
                this.H(tokenizer, true);
                this.u(tokenizer);
            }
            else
            {
                // The '(' is consumed before T is given the tokenizer and ")", and SELECT must
                // follow right after.
                tokenizer.NextToken();
                this.T(tokenizer, ")");
                tokenizer.ExpectKeyword("SELECT");
                this.selectSource = new SelectQuery(tokenizer);
                // The acy entries of this statement and of the SELECT are paired by index, so
                // their Jn() values must match.
                flag = (this.selectSource.acy.Jn() != this.acy.Jn());
                if (flag)
                {
                    throw tokenizer.CreateError(CacheErrors.i("SQL column count does not match.", new object[0]));
                }
                for (int i = 0; i < this.acy.Jn(); i++)
                {
                    // A * on either side is refused with a QueryException, not with the
                    // malformed-statement error.
                    flag = (this.acy.JY(i).Name.Equals("*") || this.selectSource.acy.JY(i).Name.Equals("*"));
                    if (flag)
                    {
                        throw CacheErrors.l("QueryException", "Column name '*' cannot be used for UPDATE-SELECT query.", new object[0]);
                    }
                    // Each SELECT entry's Text is overwritten with the target column name at the
                    // same index, so the i-th selected value carries the i-th listed name.
                    this.selectSource.acy.JY(i).Text = this.acy.JY(i).Name;
                }
            }
        }
        protected internal override ResolveContext CreateInstance()
        {
            ResolveContext result = new UpdateStatement();
            return result;
        }
        public override string FormatSql(NameQuoter quoter)
        {
            TextBuilder builder = new TextBuilder();
            // The table name ada and every column name go through quoter.QuoteName. After the
            // name, the builder gets a space, and the SET branch then adds its own leading space,
            // giving two spaces before SET.
            builder.JY("UPDATE ").JY(quoter.QuoteName(this.ada)).JY(" ");
            bool flag = this.selectSource != null;
            string result;
            if (flag)
            {
                builder.JY("(");
                for (int i = 0; i < this.acy.Jn(); i++)
                {
                    flag = (i > 0);
                    if (flag)
                    {
                        builder.JY(",");
                    }
                    builder.JY(quoter.QuoteName(this.acy.JY(i).Name));
                }
                builder.JY(") ").JY(this.selectSource.BuildSql(quoter));
            }
            else
            {
                builder.JY(" SET ");
                for (int i = 0; i < this.acy.Jn(); i++)
                {
                    flag = (i > 0);
                    if (flag)
                    {
                        builder.JY(", ");
                    }
                    builder.JY(quoter.QuoteName(this.acy.JY(i).Name)).JY(" = ");
                    // Parameter values use their own Render with the quoter, and every other value
                    // goes through FormatToken.
                    flag = this.acy.JY(i).Value.IsParameter();
                    if (flag)
                    {
                        builder.JY(this.acy.JY(i).Value.Render(quoter));
                    }
                    else
                    {
                        builder.JY(SqlTokenizer.FormatToken(this.acy.JY(i).Value, quoter));
                    }
                }
                // WHERE is written only when adb is non-null.
                flag = (this.adb != null);
                if (flag)
                {
                    builder.JY(" WHERE ");
                    this.Q(builder, quoter);
                }
            }
            result = builder.ToString();
            return result;
        }
        public void ReadTableName(SqlTokenizer tokenizer)
        {
            // Any non-empty token is taken as the table name. The token is kept in acz and its
            // text in ada, which FormatSql later quotes.
            SqlToken token = tokenizer.NextToken();
            bool flag = token.IsEmpty();
            if (flag)
            {
                throw tokenizer.CreateError(CacheErrors.i("Expected table name but statement ended prematurely.", new object[0]));
            }
            this.acz = token;
            this.ada = token.Text;
        }
        public void ReadSetClause(SqlTokenizer tokenizer)
        {
            // Each assignment is read as three consecutive tokens: column, operator and value. The
            // list ends at end of input, at a ';', or at a WHERE token, which is left unread for
            // the caller.
            tokenizer.ExpectKeyword("SET");
            while (true)
            {
                SqlToken column = tokenizer.NextToken();
                SqlToken op = tokenizer.NextToken();
                SqlToken value = tokenizer.NextToken();
                bool flag = column.IsEmpty() || op.IsEmpty() || value.IsEmpty();
                if (flag)
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected column=value expression but statement ended prematurely.", new object[0]));
                }
                // A ? placeholder becomes an identifier made of @ and adm's value before the
                // increment. With adm at 0, the first becomes @0 and adm becomes 1, and the next
                // becomes @1.
                flag = value.Equals(SqlToken.Placeholder);
                if (flag)
                {
                    string text = "@";
                    int num;
                    this.adm = (num = this.adm) + 1;
                    value = new SqlToken(text + num, ValueKind.Identifier);
                }
                this.acy.Add(new SqlArgument(column.Text, "", value));
                SqlToken next = tokenizer.PeekToken();
                flag = (next.IsEmpty() || next.Equals("WHERE"));
                if (flag)
                {
                    break;
                }
                // Anything but ',' after an assignment throws, for example a second assignment
                // written without a comma.
                flag = !next.Equals(",");
                if (flag)
                {
                    throw tokenizer.CreateError(CacheErrors.i("Expected ',', found '{0}'", new object[]
                    {
                        next
                    }));
                }
                // Consumes the ',' that the peek above only looked at.
                tokenizer.NextToken();
            }
        }
        public SelectQuery GetSelectSource()
        {
            // Null unless the statement used the (cols) SELECT form.
            SelectQuery result = this.selectSource;
            return result;
        }
    }
    /// <summary>
    /// SqlStatement subclass that sets M to UPSERT.
    /// </summary>
    internal class UpsertStatement : SqlStatement
    {
        public UpsertStatement()
        {
            this.M = "UPSERT";
        }
        public UpsertStatement(SqlTokenizer tokenizer) : base(tokenizer)
        {
            // M is assigned after the base constructor has run, replacing whatever value it set.
            this.M = "UPSERT";
        }
        protected internal override ResolveContext CreateInstance()
        {
            // Returns a new blank UpsertStatement rather than a base instance.
            ResolveContext result = new UpsertStatement();
            return result;
        }
    }
    /// <summary>
    /// Holds literal SQL text. FormatSql ignores the quoter and returns the text unchanged, so no
    /// quoting or escaping is applied.
    /// </summary>
    internal class RawSqlFragment : ResolveContext
    {
        internal string text;
        public RawSqlFragment(string text)
        {
            this.text = text;
        }
        public string GetText()
        {
            string value = this.text;
            return value;
        }
        public override string FormatSql(NameQuoter quoter)
        {
            string value = this.text;
            return value;
        }
    }
    /// <summary>
    /// Mutable per-query switches. The defaults come from the field initializers: buffered is true,
    /// commandTimeout is 300, and everything else is false or 0.
    /// </summary>
    internal class QueryOptions
    {
        public bool HasFlag(int flag)
        {
            // Tests bits of setFlags. Bit 1 is recorded by SetEnabled and bit 2 by SetStrict,
            // which lets a caller tell an explicit false from an untouched default. HasFlag(3) is
            // true if either setter was called.
            bool result = (this.setFlags & flag) != 0;
            return result;
        }
        public bool IsEnabled()
        {
            bool value = this.enabled;
            return value;
        }
        public void SetEnabled(bool value)
        {
            this.enabled = value;
            // The bit is set whatever value is passed, false included.
            this.setFlags |= 1;
        }
        public bool IsStrict()
        {
            bool value = this.strict;
            return value;
        }
        public void SetStrict(bool value)
        {
            this.strict = value;
            this.setFlags |= 2;
        }
        public bool IsDistinct()
        {
            bool value = this.distinct;
            return value;
        }
        public void SetDistinct(bool value)
        {
            // Unlike SetEnabled and SetStrict, this and the later setters record no bit in
            // setFlags.
            this.distinct = value;
        }
        public bool IsTop()
        {
            bool value = this.top;
            return value;
        }
        public void SetTop(bool value)
        {
            this.top = value;
        }
        public bool IsNoLock()
        {
            bool value = this.noLock;
            return value;
        }
        public void SetNoLock(bool value)
        {
            this.noLock = value;
        }
        public void SetOrdered(bool value)
        {
            this.ordered = value;
        }
        public bool IsOrdered()
        {
            bool value = this.ordered;
            return value;
        }
        public bool IsCached()
        {
            bool value = this.cached;
            return value;
        }
        public void SetCached(bool value)
        {
            this.cached = value;
        }
        public bool IsBuffered()
        {
            bool value = this.buffered;
            return value;
        }
        public void SetBuffered(bool value)
        {
            this.buffered = value;
        }
        public void SetPooled(bool value)
        {
            this.pooled = value;
        }
        public bool IsPooled()
        {
            bool value = this.pooled;
            return value;
        }
        public int GetRetryCount()
        {
            int num = this.retryCount;
            return num;
        }
        public void SetRetryCount(int value)
        {
            // Stored as given, with no range check.
            this.retryCount = value;
        }
        public int GetCommandTimeout()
        {
            int num = this.commandTimeout;
            return num;
        }
        public void SetCommandTimeout(int value)
        {
            this.commandTimeout = value;
        }
        private bool enabled = false;
        private bool strict = false;
        /// <summary>
        /// The only switch that starts as true.
        /// </summary>
        private bool buffered = true;
        private bool cached = false;
        private bool top = false;
        private bool distinct = false;
        private bool noLock = false;
        private bool ordered = false;
        private bool pooled = false;
        private int retryCount = 0;
        private int commandTimeout = 300;
        /// <summary>
        /// Records which setters were called, one bit each; see HasFlag.
        /// </summary>
        private int setFlags = 0;
    }
}
