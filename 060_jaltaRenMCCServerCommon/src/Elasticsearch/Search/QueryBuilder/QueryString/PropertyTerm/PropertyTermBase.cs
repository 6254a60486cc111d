/*
 * Base for property terms: a lowercased string in mString, with operations that prepend a prefix
 * or '-' and append sub-properties, plus abstract checks for id, nested and collection status.
 */
using jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryString.PropertyTerm
{
    internal abstract class PropertyTermBase<TPropertyTerm> : ImplicitStringBase<TPropertyTerm>
        where TPropertyTerm : PropertyTermBase<TPropertyTerm>, new()
    {
        public abstract bool IsId();

        public abstract bool IsNestedProperty();

        public abstract bool IsCollectionProperty();

        /// <summary>
        /// Example: 'Attachments' becomes 'attachments', and AppendAllSubPropertiesWildcard then
        /// yields 'attachments.\*', the escaped form the subclasses list as nested.
        /// </summary>
        public static implicit operator PropertyTermBase<TPropertyTerm>(string searchString)
        {
            TPropertyTerm propertyTerm = new TPropertyTerm() { mString = searchString.ToLower() };
            return propertyTerm;
        }

        public void Prepend(string antecedent)
        {
            mString = $"{antecedent.ToLower()}{mString}";
        }

        /// <summary>
        /// Once '-' is in front, the term no longer equals any nested or collection name the
        /// subclasses compare against.
        /// </summary>
        public void PrependNotCharacter()
        {
            mString = $"-{mString}";
        }

        public void AppendAllSubPropertiesWildcard()
        {

            AppendSubProperty("\\*");
        }

        public void AppendSubProperty(string subProperty)
        {
            mString = $"{mString}.{subProperty.ToLower()}";
        }

        protected PropertyTermBase() { }
    }
}
