using System.Text;

namespace Ignite.Extensibility.Utilities.XamlToHTML {
    /// <summary>
    /// Splits Html source into HtmlTokenType tokens. Outside a tag it gives Text, Comment (also for
    /// &lt;!DOCTYPE&gt; and &lt;?...?&gt;) and tag starts; inside one, Name, EqualSign, Atom (a quoted
    /// value comes without its quotes) and the tag ends.
    /// </summary>
    internal class HtmlLexer {
        private readonly string _source;
        private int _position;
        private bool _insideTag;

        public HtmlLexer(string source) {
            _source = source ?? string.Empty;
        }

        public HtmlTokenType TokenType { get; private set; }

        /// <summary>
        /// The text, name or value of the last token; names are lower case.
        /// </summary>
        public string Value { get; private set; }

        public HtmlTokenType NextToken() {
            Value = string.Empty;
            TokenType = _insideTag ? NextTagToken() : NextContentToken();
            return TokenType;
        }

        private HtmlTokenType NextContentToken() {
            if (_position >= _source.Length) {
                return HtmlTokenType.EOF;
            }
            if (StartsWith("<!--")) {
                int end = _source.IndexOf("-->", _position + 4);
                Value = end < 0 ? _source.Substring(_position + 4) : _source.Substring(_position + 4, end - _position - 4);
                _position = end < 0 ? _source.Length : end + 3;
                return HtmlTokenType.Comment;
            }
            if (StartsWith("<!") || StartsWith("<?")) {
                int end = _source.IndexOf('>', _position);
                Value = end < 0 ? _source.Substring(_position + 2) : _source.Substring(_position + 2, end - _position - 2);
                _position = end < 0 ? _source.Length : end + 1;
                return HtmlTokenType.Comment;
            }
            if (StartsWith("</") && _position + 2 < _source.Length && char.IsLetter(_source[_position + 2])) {
                _position += 2;
                _insideTag = true;
                return HtmlTokenType.ClosingTagStart;
            }
            if (_source[_position] == '<' && _position + 1 < _source.Length && char.IsLetter(_source[_position + 1])) {
                _position += 1;
                _insideTag = true;
                return HtmlTokenType.OpeningTagStart;
            }
            // Free text runs to the next '<' that starts markup; a lone '<' stays text.
            var text = new StringBuilder();
            do {
                text.Append(_source[_position++]);
            } while (_position < _source.Length && !StartsMarkup());
            Value = text.ToString();
            return HtmlTokenType.Text;
        }

        private HtmlTokenType NextTagToken() {
            while (_position < _source.Length && char.IsWhiteSpace(_source[_position])) {
                _position++;
            }
            if (_position >= _source.Length) {
                _insideTag = false;
                return HtmlTokenType.EOF;
            }
            char c = _source[_position];
            if (c == '>') {
                _position++;
                _insideTag = false;
                return HtmlTokenType.TagEnd;
            }
            if (StartsWith("/>")) {
                _position += 2;
                _insideTag = false;
                return HtmlTokenType.EmptyTagEnd;
            }
            if (c == '=') {
                _position++;
                return HtmlTokenType.EqualSign;
            }
            if (c == '"' || c == '\'') {
                int end = _source.IndexOf(c, _position + 1);
                if (end < 0) {
                    end = _source.Length;
                }
                Value = _source.Substring(_position + 1, end - _position - 1);
                _position = System.Math.Min(end + 1, _source.Length);
                return HtmlTokenType.Atom;
            }
            bool afterEqualSign = TokenType == HtmlTokenType.EqualSign;
            int start = _position;
            while (_position < _source.Length && !char.IsWhiteSpace(_source[_position]) && _source[_position] != '>'
                   && !StartsWith("/>") && (afterEqualSign || (_source[_position] != '=' && _source[_position] != '/'))) {
                _position++;
            }
            if (_position == start) {
                // A stray character such as '/' in "<br / >" is passed over.
                _position++;
                return NextTagToken();
            }
            Value = _source.Substring(start, _position - start);
            if (afterEqualSign) {
                return HtmlTokenType.Atom;
            }
            Value = Value.ToLowerInvariant();
            return HtmlTokenType.Name;
        }

        private bool StartsMarkup() {
            if (_source[_position] != '<' || _position + 1 >= _source.Length) {
                return false;
            }
            char next = _source[_position + 1];
            return char.IsLetter(next) || next == '!' || next == '?'
                || (next == '/' && _position + 2 < _source.Length && char.IsLetter(_source[_position + 2]));
        }

        private bool StartsWith(string value) {
            return string.CompareOrdinal(_source, _position, value, 0, value.Length) == 0;
        }
    }
}
