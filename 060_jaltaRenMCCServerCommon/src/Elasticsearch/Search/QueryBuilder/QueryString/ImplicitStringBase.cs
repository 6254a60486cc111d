/*
 * Wraps a string so that derived types convert to and from string implicitly. The type constraint
 * lets the base create the exact derived type with new(). Converting from a string builds a fresh
 * instance holding the text. Converting back returns an empty string for a null instance or null
 * text.
 */
using System.Diagnostics;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString
{
    #region IMPLICIT SEARCH STRING

    [DebuggerDisplay("{mString}")]
    internal abstract class ImplicitStringBase<TImplicitString>
        where TImplicitString : ImplicitStringBase<TImplicitString>, new()
    {
        #region FIELDS

        /// <summary>
        /// Starts empty, but the from-string operator can set it to null. ToString would then
        /// return null, while the string conversion returns empty.
        /// </summary>
        protected string mString = string.Empty;

        #endregion FIELDS

        #region METHODS

        /// <summary>
        /// Returns a new derived instance under the base type. Callers such as MakeQuery cast it
        /// down to the derived type.
        /// </summary>
        public static implicit operator ImplicitStringBase<TImplicitString>(string searchString)
        {
            var searchStringObj = new TImplicitString
            {
                mString = searchString,
            };

            return searchStringObj;
        }

        public static implicit operator string(ImplicitStringBase<TImplicitString> implicitString) =>
            implicitString?.mString ?? string.Empty;

        public override string ToString() => mString;

        #endregion METHODS

        #region UTILITY METHODS

        /// <summary>
        /// Makes an independent instance of the same derived type holding a new copy of the text.
        /// Null text is copied as an empty string.
        /// </summary>
        public TImplicitString Copy()
        {
            var newString = new TImplicitString
            {
                mString = string.Copy(mString ?? string.Empty),
            };

            return newString;
        }

        #endregion UTILITY METHODS
    }

    #endregion IMPLICIT SEARCH STRING
}
