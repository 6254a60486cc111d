namespace Ignite.Extensibility.Utilities.XamlToHTML {
    /// <summary>
    /// Lexical tokens for Html content
    /// </summary>
    internal enum HtmlTokenType {
        OpeningTagStart,   // "<" Starting of opening tag
        ClosingTagStart,   // "</" Starting of closing tag
        TagEnd,            // ">" Finishing bracket of any tag
        EmptyTagEnd,       // "/>" Transition from attributes to content in empty tags (like <img .../>)
        EqualSign,         // "=" Attribute-value separator in tags
        Name,              // Identifier (tag name, unquoted attribute name
        Atom,              // Unquoted attribute value
        Text,              // Free text content
        /// <summary>
        /// Markup comments get their own token kind rather than Text, so a consumer can drop them
        /// instead of emitting their body as content.
        /// </summary>
        Comment,
        /// <summary>
        /// Marks the end of input; a lexer returns it once the source is used up.
        /// </summary>
        EOF
    }
}
