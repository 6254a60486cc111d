using System;

namespace jaltaRen.CustomControls.Types
{
    /// <summary>
    /// Holds data about a token found when tokenizing search string.
    /// </summary>
    public class SearchStringToken
    {
        private bool m_isSurroundedByQuotes;
        private string m_token;

        /// <summary>
        /// Gets or sets a value indicating whether this token is surrounded by quotes
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is surrounded by quotes; otherwise, <c>false</c>.
        /// </value>
        public bool IsSurroundedByQuotes
        {
            get { return m_isSurroundedByQuotes; }
            set { m_isSurroundedByQuotes = value; }
        }

        /// <summary>
        /// Gets or sets the token.
        /// </summary>
        /// <value>The token.</value>
        public string Token
        {
            get { return m_token; }
            set { m_token = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchStringToken"/> class.
        /// </summary>
        /// <param name="stringToken">The string token.</param>
        public SearchStringToken(string stringToken)
            : this(stringToken, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SearchStringToken"/> class.
        /// </summary>
        /// <param name="stringToken">The string token.</param>
        /// <param name="isSurroundedByQuotes">if set to <c>true</c> [is surrounded by quotes].</param>
        public SearchStringToken(string stringToken, bool isSurroundedByQuotes)
        {
            // The text is stored as given, with no trimming or null check. The quote flag is kept
            // apart from the text.
            m_token = stringToken;
            // The one-argument constructor passes false here, so a token is treated as unquoted
            // unless the caller says otherwise.
            m_isSurroundedByQuotes = isSurroundedByQuotes;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // Returns only the token text, so a quoted token and an unquoted one with the same
            // text print alike. A null token gives a null result.
            return m_token;
        }
    }
}
